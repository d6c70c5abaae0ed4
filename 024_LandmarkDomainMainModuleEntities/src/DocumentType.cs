using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Transactions;
using FENRIZA.Domain.Core.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities
{
    [KnownType(typeof(DocumentTypeFee))]
    [KnownType(typeof(DocumentTypeField))]
    [KnownType(typeof(Endorsement))]
    [KnownType(typeof(BelmeTroDocumentType))]
    [DataContract(IsReference=true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class DocumentType : Publisher, IEndorsementRelation, INotifyPropertyChanged, IObjectWithChangeTracker, IPublisher, IDocumentType
    {
        #region Private Fields
        private bool _selected;
        public static bool DisplayDescriptionOnly;


        private long _id;
        private string _code;
        private string _description;
        private bool? _active;
        private long? _bookId;
        private string _stateCode;
        private int? _publicSecurity;
        private bool? _recordable;
        private int? _complexityLevel;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private string _docLegalFormula;
        private bool? _hideFromWeb;
        private int? _category;
        private string _programControl;
        private string _reportCategory;
        private long? _gLNumberId;
        private bool? _redaction;
        private bool? _sightVerify;
        private int? _docLinkNamePull;
        private bool? _docLinkPullLegal;
        private bool? _isMarriageDoc;
        private bool? _preventBelmeTroing;
        private int? _indexingComplexityLevel;
        private bool? _allowTransferForm;
        private int? _defaultSaveFormat;
        private bool? _sendToAssessor;
        private int? _webFilter;
        private bool? _forceIntoIndexQueue;
        private string _confidentialVerbiage;
        private int? _numberOfLabelCopies;
        private long? _endorsementId;
        private long? _endorsementMiddlePageId;
        private long? _endorsementLastPageId;
        private long? _transferFormSequenceId;
        private long? _childDocumentTypeId;
        private long? _endorsementLabelId;
        private bool? _printLabelPerPage;
        private bool? _marriageAssignCfnAtPost;
        private string _webHidePages;
        private bool? _showMargins;
        private bool? _registeredLand;
        private long? _endorsementCoverPageId;
        private long? _endorsementTrailingPageId;
        private string _belmeTroWebPrompt;
        private bool? _autoIndex;
        private bool? _disallowFillPage;
        private bool? _requireGroupLegal;
        private long? _bookNumberSequenceId;
        private long? _pageNumberSequenceId;
        private long? _cFNSequenceId;
        private int? _maxPageCount;
        private int? _allowedOveragePageCount;
        private bool? _qCAllNotAllowed;
        private string _rightName;
        private int? _belmeTroPriority;
        private bool? _freeViewOnWeb;
        private bool? _blindKeyVerifyDocType;
        private string _transactionAlert;
        private long? _endorsementCopyLabelId;
        private bool? _webHideFromFeeCalculator;
        private bool? _preventInternalBelmeTroing;
        private bool? _hideFromPFA;

        private TrackableCollection<DocumentTypeFee> _documentTypeFees;
        private TrackableCollection<DocumentTypeField> _documentTypeFields;
        private Endorsement _endorsement;
        private TrackableCollection<BelmeTroDocumentType> _belmeTroDocumentTypes;
        #endregion
        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString()
        {
            return Code + " " + Description;

        }
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
                }
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs("Selected"));
                }
            }
        }


        public string DisplayValue
        {
            get
            {
                return this.Description + "  (" + this.Code + ")";
            }
        }

        public DocumentType CopyWithoutIDs()
        {
            DocumentType copy = Copy();

            copy.Id = 0;
            for (int i = 0; i < copy.DocumentTypeFields.Count; i++)
            {
                copy.DocumentTypeFields[i].Id = 0;
                copy.DocumentTypeFields[i].DocumentTypeId = 0;

            }
            for (int i = 0; i < copy.DocumentTypeFees.Count; i++)
            {
                copy.DocumentTypeFees[i].Id = 0;
                copy.DocumentTypeFees[i].DocumentTypeId = 0;

            }
            
            return copy;
        }
        public DocumentType CopyWithoutIDsInFieldOrder()
        {
            DocumentType copy = Copy();

            copy.Id = 0;

            List<DocumentTypeField> list = new List<DocumentTypeField>();
            foreach (DocumentTypeField field in copy.DocumentTypeFields.OrderBy(t => t.DisplayOrder.GetValueOrDefault()).ThenBy(t => t.Id))
            {
                field.Id = 0;
                field.DocumentTypeId = 0;
                list.Add(field);
            }
            copy.DocumentTypeFields.Clear();
            foreach (DocumentTypeField field in list)
            {
                copy.DocumentTypeFields.Add(field);
            }
            foreach (DocumentTypeFee fee in copy.DocumentTypeFees)
            {
                fee.Id = 0;
                fee.DocumentTypeId = 0;
            }
            return copy;
        }
        public DocumentType Copy()
        {
            return DocumentTypeDTO.GetDomainEntityFromDTO(DocumentTypeDTO.GetDTOFromDomainEntity(this));
        }
        public string StateOrCode
        {
            get
            {
                if (StateCode.IsEmpty())
                {
                    return Code.NullSafeTrim();
                }
                return StateCode.NullSafeTrim();
            }
        }
        public string FileSafeDescription
        {
            get
            {
                string safe = this.Description;
                safe = safe.Replace("\\", "_").Replace("/", "_").Replace(":", "_").Replace("*", "_").Replace("?", "_").Replace("<", "_").Replace(">", "_").Replace("|", "_").Replace("\"", "_");
                foreach (char character in Path.GetInvalidFileNameChars())
                {
                    safe = safe.Replace(character.ToString(), "");
                }
                foreach (char character2 in Path.GetInvalidPathChars())
                {
                    safe = safe.Replace(character2.ToString(), "");
                }
                return safe;
            }
        }

        public string BookDesc
        {
            get;
            set;
        }
        public string BookAndDocTypeDesc
        {
            get
            {
                return BookDesc+" - "+Description ;
            }           
        }
        public Book BookForBackPost
        {
            get;
            set;
        }
        public string CodeDesc
        {
            get { return Code + "-" + Description; }
        }
        public DocTypeCategory DocCategory
        {
            get
            {
                return !Category.HasValue ? DocTypeCategory.Recordable : (DocTypeCategory)Category.Value;
            }
        }
        public bool ShouldHidePageFromWeb(int page, int pageCount)
        {
            var result = false;
            if (!string.IsNullOrWhiteSpace(WebHidePages))
            {
                var pagesToHide = WebHidePages.ToLower().Split(',');
                if (pagesToHide != null && pagesToHide.Count() > 0)
                {
                    result = (page == 1 && pagesToHide.Contains("f")) || (page == pageCount && pagesToHide.Contains("l"));

                }
            }
            return result;
        }

        public string DisplayText
        {
            get
            {
                if (!DisplayDescriptionOnly)
                    return CodeDesc;
                else
                    return Description;
            }
        }
        #region fieldHelpers
    public string GetFieldGridFormat(string field)
        {
            
            if (FieldExists(field))
            {
                return DocumentTypeFields.FirstOrDefault(t => t.FieldName.CompareValue() == field.CompareValue()).NumericGridFormat;
            }
            else
            {
                return "";
            }
        }
        public string GetFieldLabel(string field)
        {
            if (FieldExists(field))
            {
                return DocumentTypeFields.FirstOrDefault(t => t.FieldName.CompareValue() == field.CompareValue()).Prompt;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// This should only be used in rare case because this is a configure area on document type
        /// </summary>
        public bool FieldExists(string field)
        {
            return DocumentTypeFields.Any(t => t.FieldName.CompareValue() == field.CompareValue());
        }
        public List<DocumentTypeFee> GetFees(DateTime? effectiveDate = null)
        {
            DateTime getDate = DateTime.Now;
            if (effectiveDate.HasValue && effectiveDate.Value > DateTime.MinValue)
            {
                getDate = effectiveDate.Value;
            }
            var list = new List<DocumentTypeFee>();
            if (DocumentTypeFees != null)
            {
                foreach (var fee in DocumentTypeFees)
                {
                    bool include = true;
                    //starts before get date
                    if (fee.StartEffectiveDate.GetValueOrDefault().Date > getDate)
                    {
                        include = false;
                    }
                    //ends after get date
                    if (fee.EndEffectiveDate.GetValueOrDefault() != DateTime.MinValue)
                    {
                        if (fee.EndEffectiveDate.GetValueOrDefault().Date < getDate.Date)
                        {
                            include = false;
                        }
                    }
                    if (include)
                    {
                        list.Add(fee);
                    }
                }
            }
            return list;
        }
        #endregion
        #region Primitive Properties
	    [DataMember]
        public long Id
	    {
		    get
		    {
			    return _id;
		    }
		    set
		    {
                if (_id != value)
                {
                    this.PublishChanged("Id", _id, value);
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
				    _id = value;
				    OnPropertyChanged("Id");
			    }
		    }
	    }
	    [DataMember]
        public string Code
	    {
		    get
		    {
			    return _code;
		    }
		    set
		    {
                if (_code != value)
                {
                    this.PublishChanged("Code", _code, value);
				    if (_code != null || typeof(string) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("Code", _code);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_code);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Code", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Code", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Code", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Code", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Code", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Code", new decimal(0));
                        }
                    }
				    _code = value;
				    OnPropertyChanged("Code");
			    }
		    }
	    }
	    [DataMember]
        public string Description
	    {
		    get
		    {
			    return _description;
		    }
		    set
		    {
                if (_description != value)
                {
                    this.PublishChanged("Description", _description, value);
				    if (_description != null || typeof(string) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("Description", _description);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_description);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Description", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Description", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Description", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Description", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Description", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Description", new decimal(0));
                        }
                    }
				    _description = value;
				    OnPropertyChanged("Description");
			    }
		    }
	    }
	    [DataMember]
        public bool? Active
	    {
		    get
		    {
			    return _active;
		    }
		    set
		    {
                if (_active != value)
                {
                    this.PublishChanged("Active", _active, value);
				    if (_active != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("Active", _active);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_active);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Active", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Active", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Active", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Active", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Active", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Active", new decimal(0));
                        }
                    }
				    _active = value;
				    OnPropertyChanged("Active");
			    }
		    }
	    }
	    [DataMember]
        public long? BookId
	    {
		    get
		    {
			    return _bookId;
		    }
		    set
		    {
                if (_bookId != value)
                {
                    this.PublishChanged("BookId", _bookId, value);
				    if (_bookId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("BookId", _bookId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_bookId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("BookId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("BookId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("BookId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("BookId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("BookId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("BookId", new decimal(0));
                        }
                    }
				    _bookId = value;
				    OnPropertyChanged("BookId");
			    }
		    }
	    }
	    [DataMember]
        public string StateCode
	    {
		    get
		    {
			    return _stateCode;
		    }
		    set
		    {
                if (_stateCode != value)
                {
                    this.PublishChanged("StateCode", _stateCode, value);
				    if (_stateCode != null || typeof(string) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("StateCode", _stateCode);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_stateCode);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("StateCode", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("StateCode", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("StateCode", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("StateCode", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("StateCode", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("StateCode", new decimal(0));
                        }
                    }
				    _stateCode = value;
				    OnPropertyChanged("StateCode");
			    }
		    }
	    }
	    [DataMember]
        public int? PublicSecurity
	    {
		    get
		    {
			    return _publicSecurity;
		    }
		    set
		    {
                if (_publicSecurity != value)
                {
                    this.PublishChanged("PublicSecurity", _publicSecurity, value);
				    if (_publicSecurity != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("PublicSecurity", _publicSecurity);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_publicSecurity);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PublicSecurity", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PublicSecurity", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PublicSecurity", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PublicSecurity", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PublicSecurity", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PublicSecurity", new decimal(0));
                        }
                    }
				    _publicSecurity = value;
				    OnPropertyChanged("PublicSecurity");
			    }
		    }
	    }
	    [DataMember]
        public bool? Recordable
	    {
		    get
		    {
			    return _recordable;
		    }
		    set
		    {
                if (_recordable != value)
                {
                    this.PublishChanged("Recordable", _recordable, value);
				    if (_recordable != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("Recordable", _recordable);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_recordable);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Recordable", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Recordable", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Recordable", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Recordable", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Recordable", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Recordable", new decimal(0));
                        }
                    }
				    _recordable = value;
				    OnPropertyChanged("Recordable");
			    }
		    }
	    }
	    [DataMember]
        public int? ComplexityLevel
	    {
		    get
		    {
			    return _complexityLevel;
		    }
		    set
		    {
                if (_complexityLevel != value)
                {
                    this.PublishChanged("ComplexityLevel", _complexityLevel, value);
				    if (_complexityLevel != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("ComplexityLevel", _complexityLevel);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_complexityLevel);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ComplexityLevel", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ComplexityLevel", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ComplexityLevel", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ComplexityLevel", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ComplexityLevel", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ComplexityLevel", new decimal(0));
                        }
                    }
				    _complexityLevel = value;
				    OnPropertyChanged("ComplexityLevel");
			    }
		    }
	    }
	    [DataMember]
        public long CreateByUserId
	    {
		    get
		    {
			    return _createByUserId;
		    }
		    set
		    {
                if (_createByUserId != value)
                {
                    this.PublishChanged("CreateByUserId", _createByUserId, value);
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
                {
                    return DateTime.Now;
                }
			    return _createDate;
		    }
		    set
		    {
                if (_createDate != value)
                {
                    this.PublishChanged("CreateDate", _createDate, value);
				    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
				    _createDate = value;
				    OnPropertyChanged("CreateDate");
			    }
		    }
	    }
	    [DataMember]
        public long? ModifyByUserId
	    {
		    get
		    {
			    return _modifyByUserId;
		    }
		    set
		    {
                if (_modifyByUserId != value)
                {
                    this.PublishChanged("ModifyByUserId", _modifyByUserId, value);
				    if (_modifyByUserId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_modifyByUserId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", new decimal(0));
                        }
                    }
				    _modifyByUserId = value;
				    OnPropertyChanged("ModifyByUserId");
			    }
		    }
	    }
	    [DataMember]
        public DateTime? ModifyDate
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
                    this.PublishChanged("ModifyDate", _modifyDate, value);
				    if (_modifyDate != null || typeof(DateTime?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<DateTime?>(_modifyDate);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", new decimal(0));
                        }
                    }
				    _modifyDate = value;
				    OnPropertyChanged("ModifyDate");
			    }
		    }
	    }
	    [DataMember]
        public string DocLegalFormula
	    {
		    get
		    {
			    return _docLegalFormula;
		    }
		    set
		    {
                if (_docLegalFormula != value)
                {
                    this.PublishChanged("DocLegalFormula", _docLegalFormula, value);
				    if (_docLegalFormula != null || typeof(string) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("DocLegalFormula", _docLegalFormula);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_docLegalFormula);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DocLegalFormula", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DocLegalFormula", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DocLegalFormula", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DocLegalFormula", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DocLegalFormula", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DocLegalFormula", new decimal(0));
                        }
                    }
				    _docLegalFormula = value;
				    OnPropertyChanged("DocLegalFormula");
			    }
		    }
	    }
	    [DataMember]
        public bool? HideFromWeb
	    {
		    get
		    {
			    return _hideFromWeb;
		    }
		    set
		    {
                if (_hideFromWeb != value)
                {
                    this.PublishChanged("HideFromWeb", _hideFromWeb, value);
				    if (_hideFromWeb != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("HideFromWeb", _hideFromWeb);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_hideFromWeb);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromWeb", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromWeb", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromWeb", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromWeb", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromWeb", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromWeb", new decimal(0));
                        }
                    }
				    _hideFromWeb = value;
				    OnPropertyChanged("HideFromWeb");
			    }
		    }
	    }
	    [DataMember]
        public int? Category
	    {
		    get
		    {
			    return _category;
		    }
		    set
		    {
                if (_category != value)
                {
                    this.PublishChanged("Category", _category, value);
				    if (_category != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("Category", _category);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_category);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Category", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Category", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Category", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Category", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Category", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Category", new decimal(0));
                        }
                    }
				    _category = value;
				    OnPropertyChanged("Category");
			    }
		    }
	    }
	    [DataMember]
        public string ProgramControl
	    {
		    get
		    {
			    return _programControl;
		    }
		    set
		    {
                if (_programControl != value)
                {
                    this.PublishChanged("ProgramControl", _programControl, value);
				    if (_programControl != null || typeof(string) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("ProgramControl", _programControl);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_programControl);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ProgramControl", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ProgramControl", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ProgramControl", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ProgramControl", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ProgramControl", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ProgramControl", new decimal(0));
                        }
                    }
				    _programControl = value;
				    OnPropertyChanged("ProgramControl");
			    }
		    }
	    }

        [DataMember]
        public string ReportCategory
        {
            get
            {
                return _reportCategory;
            }
            set
            {
                if (_reportCategory != value)
                {
                    this.PublishChanged("ReportCategory", _reportCategory, value);
                    if (_reportCategory != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ReportCategory", _reportCategory);
                    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_reportCategory);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", new decimal(0));
                        }
                    }
                    _reportCategory = value;
                    OnPropertyChanged("ReportCategory");
                }
            }
        }


	    [DataMember]
        public long? GLNumberId
	    {
		    get
		    {
			    return _gLNumberId;
		    }
		    set
		    {
                if (_gLNumberId != value)
                {
                    this.PublishChanged("GLNumberId", _gLNumberId, value);
				    if (_gLNumberId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("GLNumberId", _gLNumberId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_gLNumberId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumberId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumberId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumberId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumberId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumberId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumberId", new decimal(0));
                        }
                    }
				    _gLNumberId = value;
				    OnPropertyChanged("GLNumberId");
			    }
		    }
	    }
	    [DataMember]
        public bool? Redaction
	    {
		    get
		    {
			    return _redaction;
		    }
		    set
		    {
                if (_redaction != value)
                {
                    this.PublishChanged("Redaction", _redaction, value);
				    if (_redaction != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("Redaction", _redaction);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_redaction);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Redaction", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Redaction", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Redaction", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Redaction", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Redaction", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Redaction", new decimal(0));
                        }
                    }
				    _redaction = value;
				    OnPropertyChanged("Redaction");
			    }
		    }
	    }
	    [DataMember]
        public bool? SightVerify
	    {
		    get
		    {
			    return _sightVerify;
		    }
		    set
		    {
                if (_sightVerify != value)
                {
                    this.PublishChanged("SightVerify", _sightVerify, value);
				    if (_sightVerify != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("SightVerify", _sightVerify);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_sightVerify);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SightVerify", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SightVerify", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SightVerify", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SightVerify", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SightVerify", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SightVerify", new decimal(0));
                        }
                    }
				    _sightVerify = value;
				    OnPropertyChanged("SightVerify");
			    }
		    }
	    }
	    [DataMember]
        public int? DocLinkNamePull
	    {
		    get
		    {
			    return _docLinkNamePull;
		    }
		    set
		    {
                if (_docLinkNamePull != value)
                {
                    this.PublishChanged("DocLinkNamePull", _docLinkNamePull, value);
				    if (_docLinkNamePull != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("DocLinkNamePull", _docLinkNamePull);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_docLinkNamePull);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkNamePull", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkNamePull", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkNamePull", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkNamePull", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkNamePull", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkNamePull", new decimal(0));
                        }
                    }
				    _docLinkNamePull = value;
				    OnPropertyChanged("DocLinkNamePull");
			    }
		    }
	    }
	    [DataMember]
        public bool? DocLinkPullLegal
	    {
		    get
		    {
			    return _docLinkPullLegal;
		    }
		    set
		    {
                if (_docLinkPullLegal != value)
                {
                    this.PublishChanged("DocLinkPullLegal", _docLinkPullLegal, value);
				    if (_docLinkPullLegal != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("DocLinkPullLegal", _docLinkPullLegal);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_docLinkPullLegal);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkPullLegal", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkPullLegal", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkPullLegal", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkPullLegal", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkPullLegal", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DocLinkPullLegal", new decimal(0));
                        }
                    }
				    _docLinkPullLegal = value;
				    OnPropertyChanged("DocLinkPullLegal");
			    }
		    }
	    }
	    [DataMember]
        public bool? IsMarriageDoc
	    {
		    get
		    {
			    return _isMarriageDoc;
		    }
		    set
		    {
                if (_isMarriageDoc != value)
                {
                    this.PublishChanged("IsMarriageDoc", _isMarriageDoc, value);
				    if (_isMarriageDoc != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("IsMarriageDoc", _isMarriageDoc);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_isMarriageDoc);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("IsMarriageDoc", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("IsMarriageDoc", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("IsMarriageDoc", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("IsMarriageDoc", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("IsMarriageDoc", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("IsMarriageDoc", new decimal(0));
                        }
                    }
				    _isMarriageDoc = value;
				    OnPropertyChanged("IsMarriageDoc");
			    }
		    }
	    }
	    [DataMember]
        public bool? PreventBelmeTroing
	    {
		    get
		    {
			    return _preventBelmeTroing;
		    }
		    set
		    {
                if (_preventBelmeTroing != value)
                {
                    this.PublishChanged("PreventBelmeTroing", _preventBelmeTroing, value);
				    if (_preventBelmeTroing != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("PreventBelmeTroing", _preventBelmeTroing);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_preventBelmeTroing);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PreventBelmeTroing", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PreventBelmeTroing", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PreventBelmeTroing", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PreventBelmeTroing", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PreventBelmeTroing", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PreventBelmeTroing", new decimal(0));
                        }
                    }
				    _preventBelmeTroing = value;
				    OnPropertyChanged("PreventBelmeTroing");
			    }
		    }
	    }
	    [DataMember]
        public int? IndexingComplexityLevel
	    {
		    get
		    {
			    return _indexingComplexityLevel;
		    }
		    set
		    {
                if (_indexingComplexityLevel != value)
                {
                    this.PublishChanged("IndexingComplexityLevel", _indexingComplexityLevel, value);
				    if (_indexingComplexityLevel != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("IndexingComplexityLevel", _indexingComplexityLevel);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_indexingComplexityLevel);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("IndexingComplexityLevel", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("IndexingComplexityLevel", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("IndexingComplexityLevel", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("IndexingComplexityLevel", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("IndexingComplexityLevel", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("IndexingComplexityLevel", new decimal(0));
                        }
                    }
				    _indexingComplexityLevel = value;
				    OnPropertyChanged("IndexingComplexityLevel");
			    }
		    }
	    }
	    [DataMember]
        public bool? AllowTransferForm
	    {
		    get
		    {
			    return _allowTransferForm;
		    }
		    set
		    {
                if (_allowTransferForm != value)
                {
                    this.PublishChanged("AllowTransferForm", _allowTransferForm, value);
				    if (_allowTransferForm != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("AllowTransferForm", _allowTransferForm);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_allowTransferForm);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AllowTransferForm", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AllowTransferForm", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AllowTransferForm", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AllowTransferForm", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AllowTransferForm", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AllowTransferForm", new decimal(0));
                        }
                    }
				    _allowTransferForm = value;
				    OnPropertyChanged("AllowTransferForm");
			    }
		    }
	    }
	    [DataMember]
        public int? DefaultSaveFormat
	    {
		    get
		    {
			    return _defaultSaveFormat;
		    }
		    set
		    {
                if (_defaultSaveFormat != value)
                {
                    this.PublishChanged("DefaultSaveFormat", _defaultSaveFormat, value);
				    if (_defaultSaveFormat != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("DefaultSaveFormat", _defaultSaveFormat);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_defaultSaveFormat);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DefaultSaveFormat", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DefaultSaveFormat", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DefaultSaveFormat", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DefaultSaveFormat", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DefaultSaveFormat", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DefaultSaveFormat", new decimal(0));
                        }
                    }
				    _defaultSaveFormat = value;
				    OnPropertyChanged("DefaultSaveFormat");
			    }
		    }
	    }
	    [DataMember]
        public bool? SendToAssessor
	    {
		    get
		    {
			    return _sendToAssessor;
		    }
		    set
		    {
                if (_sendToAssessor != value)
                {
                    this.PublishChanged("SendToAssessor", _sendToAssessor, value);
				    if (_sendToAssessor != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("SendToAssessor", _sendToAssessor);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_sendToAssessor);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SendToAssessor", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SendToAssessor", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SendToAssessor", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SendToAssessor", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SendToAssessor", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SendToAssessor", new decimal(0));
                        }
                    }
				    _sendToAssessor = value;
				    OnPropertyChanged("SendToAssessor");
			    }
		    }
	    }
	    [DataMember]
        public int? WebFilter
	    {
		    get
		    {
			    return _webFilter;
		    }
		    set
		    {
                if (_webFilter != value)
                {
                    this.PublishChanged("WebFilter", _webFilter, value);
				    if (_webFilter != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("WebFilter", _webFilter);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_webFilter);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("WebFilter", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("WebFilter", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("WebFilter", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("WebFilter", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("WebFilter", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("WebFilter", new decimal(0));
                        }
                    }
				    _webFilter = value;
				    OnPropertyChanged("WebFilter");
			    }
		    }
	    }
	    [DataMember]
        public bool? ForceIntoIndexQueue
	    {
		    get
		    {
			    return _forceIntoIndexQueue;
		    }
		    set
		    {
                if (_forceIntoIndexQueue != value)
                {
                    this.PublishChanged("ForceIntoIndexQueue", _forceIntoIndexQueue, value);
				    if (_forceIntoIndexQueue != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("ForceIntoIndexQueue", _forceIntoIndexQueue);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_forceIntoIndexQueue);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ForceIntoIndexQueue", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ForceIntoIndexQueue", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ForceIntoIndexQueue", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ForceIntoIndexQueue", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ForceIntoIndexQueue", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ForceIntoIndexQueue", new decimal(0));
                        }
                    }
				    _forceIntoIndexQueue = value;
				    OnPropertyChanged("ForceIntoIndexQueue");
			    }
		    }
	    }
	    [DataMember]
        public string ConfidentialVerbiage
	    {
		    get
		    {
			    return _confidentialVerbiage;
		    }
		    set
		    {
                if (_confidentialVerbiage != value)
                {
                    this.PublishChanged("ConfidentialVerbiage", _confidentialVerbiage, value);
				    if (_confidentialVerbiage != null || typeof(string) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("ConfidentialVerbiage", _confidentialVerbiage);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_confidentialVerbiage);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ConfidentialVerbiage", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ConfidentialVerbiage", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ConfidentialVerbiage", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ConfidentialVerbiage", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ConfidentialVerbiage", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ConfidentialVerbiage", new decimal(0));
                        }
                    }
				    _confidentialVerbiage = value;
				    OnPropertyChanged("ConfidentialVerbiage");
			    }
		    }
	    }
	    [DataMember]
        public int? NumberOfLabelCopies
	    {
		    get
		    {
			    return _numberOfLabelCopies;
		    }
		    set
		    {
                if (_numberOfLabelCopies != value)
                {
                    this.PublishChanged("NumberOfLabelCopies", _numberOfLabelCopies, value);
				    if (_numberOfLabelCopies != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("NumberOfLabelCopies", _numberOfLabelCopies);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_numberOfLabelCopies);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("NumberOfLabelCopies", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("NumberOfLabelCopies", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("NumberOfLabelCopies", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("NumberOfLabelCopies", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("NumberOfLabelCopies", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("NumberOfLabelCopies", new decimal(0));
                        }
                    }
				    _numberOfLabelCopies = value;
				    OnPropertyChanged("NumberOfLabelCopies");
			    }
		    }
	    }
	    [DataMember]
        public long? EndorsementId
	    {
		    get
		    {
			    return _endorsementId;
		    }
		    set
		    {
                if (_endorsementId != value)
                {
                    this.PublishChanged("EndorsementId", _endorsementId, value);
				    if (_endorsementId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("EndorsementId", _endorsementId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_endorsementId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", new decimal(0));
                        }
                    }
				    if (!IsDeserializing)
				    {
					    if (Endorsement != null)
					    {
						    if (Endorsement.Id != value)
						    {
							    Endorsement = null;
						    }
					    }
				    }
				    _endorsementId = value;
				    OnPropertyChanged("EndorsementId");
			    }
		    }
	    }
	    [DataMember]
        public long? EndorsementMiddlePageId
	    {
		    get
		    {
			    return _endorsementMiddlePageId;
		    }
		    set
		    {
                if (_endorsementMiddlePageId != value)
                {
                    this.PublishChanged("EndorsementMiddlePageId", _endorsementMiddlePageId, value);
				    if (_endorsementMiddlePageId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", _endorsementMiddlePageId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_endorsementMiddlePageId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", new decimal(0));
                        }
                    }
				    _endorsementMiddlePageId = value;
				    OnPropertyChanged("EndorsementMiddlePageId");
			    }
		    }
	    }
	    [DataMember]
        public long? EndorsementLastPageId
	    {
		    get
		    {
			    return _endorsementLastPageId;
		    }
		    set
		    {
                if (_endorsementLastPageId != value)
                {
                    this.PublishChanged("EndorsementLastPageId", _endorsementLastPageId, value);
				    if (_endorsementLastPageId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("EndorsementLastPageId", _endorsementLastPageId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_endorsementLastPageId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", new decimal(0));
                        }
                    }
				    _endorsementLastPageId = value;
				    OnPropertyChanged("EndorsementLastPageId");
			    }
		    }
	    }

	    [DataMember]
        public long? TransferFormSequenceId
	    {
		    get
		    {
			    return _transferFormSequenceId;
		    }
		    set
		    {
                if (_transferFormSequenceId != value)
                {
                    this.PublishChanged("TransferFormSequenceId", _transferFormSequenceId, value);
				    if (_transferFormSequenceId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("TransferFormSequenceId", _transferFormSequenceId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_transferFormSequenceId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TransferFormSequenceId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TransferFormSequenceId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TransferFormSequenceId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TransferFormSequenceId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TransferFormSequenceId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TransferFormSequenceId", new decimal(0));
                        }
                    }
				    _transferFormSequenceId = value;
				    OnPropertyChanged("TransferFormSequenceId");
			    }
		    }
	    }
	    [DataMember]
        public long? ChildDocumentTypeId
	    {
		    get
		    {
			    return _childDocumentTypeId;
		    }
		    set
		    {
                if (_childDocumentTypeId != value)
                {
                    this.PublishChanged("ChildDocumentTypeId", _childDocumentTypeId, value);
				    if (_childDocumentTypeId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("ChildDocumentTypeId", _childDocumentTypeId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_childDocumentTypeId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ChildDocumentTypeId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ChildDocumentTypeId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ChildDocumentTypeId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ChildDocumentTypeId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ChildDocumentTypeId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ChildDocumentTypeId", new decimal(0));
                        }
                    }
				    _childDocumentTypeId = value;
				    OnPropertyChanged("ChildDocumentTypeId");
			    }
		    }
	    }
	    [DataMember]
        public long? EndorsementLabelId
	    {
		    get
		    {
			    return _endorsementLabelId;
		    }
		    set
		    {
                if (_endorsementLabelId != value)
                {
                    this.PublishChanged("EndorsementLabelId", _endorsementLabelId, value);
				    if (_endorsementLabelId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("EndorsementLabelId", _endorsementLabelId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_endorsementLabelId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", new decimal(0));
                        }
                    }
				    _endorsementLabelId = value;
				    OnPropertyChanged("EndorsementLabelId");
			    }
		    }
	    }
	    [DataMember]
        public bool? PrintLabelPerPage
	    {
		    get
		    {
			    return _printLabelPerPage;
		    }
		    set
		    {
                if (_printLabelPerPage != value)
                {
                    this.PublishChanged("PrintLabelPerPage", _printLabelPerPage, value);
				    if (_printLabelPerPage != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("PrintLabelPerPage", _printLabelPerPage);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_printLabelPerPage);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PrintLabelPerPage", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PrintLabelPerPage", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PrintLabelPerPage", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PrintLabelPerPage", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PrintLabelPerPage", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PrintLabelPerPage", new decimal(0));
                        }
                    }
				    _printLabelPerPage = value;
				    OnPropertyChanged("PrintLabelPerPage");
			    }
		    }
	    }
	    [DataMember]
        public bool? MarriageAssignCfnAtPost
	    {
		    get
		    {
			    return _marriageAssignCfnAtPost;
		    }
		    set
		    {
                if (_marriageAssignCfnAtPost != value)
                {
                    this.PublishChanged("MarriageAssignCfnAtPost", _marriageAssignCfnAtPost, value);
				    if (_marriageAssignCfnAtPost != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("MarriageAssignCfnAtPost", _marriageAssignCfnAtPost);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_marriageAssignCfnAtPost);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("MarriageAssignCfnAtPost", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("MarriageAssignCfnAtPost", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("MarriageAssignCfnAtPost", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("MarriageAssignCfnAtPost", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("MarriageAssignCfnAtPost", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("MarriageAssignCfnAtPost", new decimal(0));
                        }
                    }
				    _marriageAssignCfnAtPost = value;
				    OnPropertyChanged("MarriageAssignCfnAtPost");
			    }
		    }
	    }
	    [DataMember]
        public string WebHidePages
	    {
		    get
		    {
			    return _webHidePages;
		    }
		    set
		    {
                if (_webHidePages != value)
                {
                    this.PublishChanged("WebHidePages", _webHidePages, value);
				    if (_webHidePages != null || typeof(string) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("WebHidePages", _webHidePages);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_webHidePages);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("WebHidePages", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("WebHidePages", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("WebHidePages", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("WebHidePages", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("WebHidePages", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("WebHidePages", new decimal(0));
                        }
                    }
				    _webHidePages = value;
				    OnPropertyChanged("WebHidePages");
			    }
		    }
	    }
	    [DataMember]
        public bool? ShowMargins
	    {
		    get
		    {
			    return _showMargins;
		    }
		    set
		    {
                if (_showMargins != value)
                {
                    this.PublishChanged("ShowMargins", _showMargins, value);
				    if (_showMargins != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("ShowMargins", _showMargins);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_showMargins);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ShowMargins", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ShowMargins", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ShowMargins", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ShowMargins", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ShowMargins", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ShowMargins", new decimal(0));
                        }
                    }
				    _showMargins = value;
				    OnPropertyChanged("ShowMargins");
			    }
		    }
	    }
	    [DataMember]
        public bool? RegisteredLand
	    {
		    get
		    {
			    return _registeredLand;
		    }
		    set
		    {
                if (_registeredLand != value)
                {
                    this.PublishChanged("RegisteredLand", _registeredLand, value);
				    if (_registeredLand != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("RegisteredLand", _registeredLand);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_registeredLand);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("RegisteredLand", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("RegisteredLand", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("RegisteredLand", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("RegisteredLand", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("RegisteredLand", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("RegisteredLand", new decimal(0));
                        }
                    }
				    _registeredLand = value;
				    OnPropertyChanged("RegisteredLand");
			    }
		    }
	    }
	    [DataMember]
        public long? EndorsementCoverPageId
	    {
		    get
		    {
			    return _endorsementCoverPageId;
		    }
		    set
		    {
                if (_endorsementCoverPageId != value)
                {
                    this.PublishChanged("EndorsementCoverPageId", _endorsementCoverPageId, value);
				    if (_endorsementCoverPageId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", _endorsementCoverPageId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_endorsementCoverPageId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", new decimal(0));
                        }
                    }
				    _endorsementCoverPageId = value;
				    OnPropertyChanged("EndorsementCoverPageId");
			    }
		    }
	    }
	    [DataMember]
        public long? EndorsementTrailingPageId
	    {
		    get
		    {
			    return _endorsementTrailingPageId;
		    }
		    set
		    {
                if (_endorsementTrailingPageId != value)
                {
                    this.PublishChanged("EndorsementTrailingPageId", _endorsementTrailingPageId, value);
				    if (_endorsementTrailingPageId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", _endorsementTrailingPageId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_endorsementTrailingPageId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", new decimal(0));
                        }
                    }
				    _endorsementTrailingPageId = value;
				    OnPropertyChanged("EndorsementTrailingPageId");
			    }
		    }
	    }
	    [DataMember]
        public string belmeTroWebPrompt
	    {
		    get
		    {
			    return _belmeTroWebPrompt;
		    }
		    set
		    {
                if (_belmeTroWebPrompt != value)
                {
                    this.PublishChanged("belmeTroWebPrompt", _belmeTroWebPrompt, value);
				    if (_belmeTroWebPrompt != null || typeof(string) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("belmeTroWebPrompt", _belmeTroWebPrompt);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_belmeTroWebPrompt);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroWebPrompt", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroWebPrompt", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroWebPrompt", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroWebPrompt", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroWebPrompt", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroWebPrompt", new decimal(0));
                        }
                    }
				    _belmeTroWebPrompt = value;
				    OnPropertyChanged("belmeTroWebPrompt");
			    }
		    }
	    }
	    [DataMember]
        public bool? AutoIndex
	    {
		    get
		    {
			    return _autoIndex;
		    }
		    set
		    {
                if (_autoIndex != value)
                {
                    this.PublishChanged("AutoIndex", _autoIndex, value);
				    if (_autoIndex != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("AutoIndex", _autoIndex);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_autoIndex);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AutoIndex", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AutoIndex", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AutoIndex", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AutoIndex", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AutoIndex", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AutoIndex", new decimal(0));
                        }
                    }
				    _autoIndex = value;
				    OnPropertyChanged("AutoIndex");
			    }
		    }
	    }
	    [DataMember]
        public bool? DisallowFillPage
	    {
		    get
		    {
			    return _disallowFillPage;
		    }
		    set
		    {
                if (_disallowFillPage != value)
                {
                    this.PublishChanged("DisallowFillPage", _disallowFillPage, value);
				    if (_disallowFillPage != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("DisallowFillPage", _disallowFillPage);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_disallowFillPage);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DisallowFillPage", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DisallowFillPage", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DisallowFillPage", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DisallowFillPage", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DisallowFillPage", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DisallowFillPage", new decimal(0));
                        }
                    }
				    _disallowFillPage = value;
				    OnPropertyChanged("DisallowFillPage");
			    }
		    }
	    }
	    [DataMember]
        public bool? RequireGroupLegal
	    {
		    get
		    {
			    return _requireGroupLegal;
		    }
		    set
		    {
                if (_requireGroupLegal != value)
                {
                    this.PublishChanged("RequireGroupLegal", _requireGroupLegal, value);
				    if (_requireGroupLegal != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("RequireGroupLegal", _requireGroupLegal);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_requireGroupLegal);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("RequireGroupLegal", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("RequireGroupLegal", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("RequireGroupLegal", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("RequireGroupLegal", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("RequireGroupLegal", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("RequireGroupLegal", new decimal(0));
                        }
                    }
				    _requireGroupLegal = value;
				    OnPropertyChanged("RequireGroupLegal");
			    }
		    }
	    }
	    [DataMember]
        public long? BookNumberSequenceId
	    {
		    get
		    {
			    return _bookNumberSequenceId;
		    }
		    set
		    {
                if (_bookNumberSequenceId != value)
                {
                    this.PublishChanged("BookNumberSequenceId", _bookNumberSequenceId, value);
				    if (_bookNumberSequenceId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("BookNumberSequenceId", _bookNumberSequenceId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_bookNumberSequenceId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", new decimal(0));
                        }
                    }
				    _bookNumberSequenceId = value;
				    OnPropertyChanged("BookNumberSequenceId");
			    }
		    }
	    }
	    [DataMember]
        public long? PageNumberSequenceId
	    {
		    get
		    {
			    return _pageNumberSequenceId;
		    }
		    set
		    {
                if (_pageNumberSequenceId != value)
                {
                    this.PublishChanged("PageNumberSequenceId", _pageNumberSequenceId, value);
				    if (_pageNumberSequenceId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("PageNumberSequenceId", _pageNumberSequenceId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_pageNumberSequenceId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PageNumberSequenceId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PageNumberSequenceId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PageNumberSequenceId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PageNumberSequenceId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PageNumberSequenceId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PageNumberSequenceId", new decimal(0));
                        }
                    }
				    _pageNumberSequenceId = value;
				    OnPropertyChanged("PageNumberSequenceId");
			    }
		    }
	    }
	    [DataMember]
        public long? CFNSequenceId
	    {
		    get
		    {
			    return _cFNSequenceId;
		    }
		    set
		    {
                if (_cFNSequenceId != value)
                {
                    this.PublishChanged("CFNSequenceId", _cFNSequenceId, value);
				    if (_cFNSequenceId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("CFNSequenceId", _cFNSequenceId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_cFNSequenceId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", new decimal(0));
                        }
                    }
				    _cFNSequenceId = value;
				    OnPropertyChanged("CFNSequenceId");
			    }
		    }
	    }
	    [DataMember]
        public int? MaxPageCount
	    {
		    get
		    {
			    return _maxPageCount;
		    }
		    set
		    {
                if (_maxPageCount != value)
                {
                    this.PublishChanged("MaxPageCount", _maxPageCount, value);
				    if (_maxPageCount != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("MaxPageCount", _maxPageCount);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_maxPageCount);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", new decimal(0));
                        }
                    }
				    _maxPageCount = value;
				    OnPropertyChanged("MaxPageCount");
			    }
		    }
	    }
	    [DataMember]
        public int? AllowedOveragePageCount
	    {
		    get
		    {
			    return _allowedOveragePageCount;
		    }
		    set
		    {
                if (_allowedOveragePageCount != value)
                {
                    this.PublishChanged("AllowedOveragePageCount", _allowedOveragePageCount, value);
				    if (_allowedOveragePageCount != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", _allowedOveragePageCount);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_allowedOveragePageCount);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", new decimal(0));
                        }
                    }
				    _allowedOveragePageCount = value;
				    OnPropertyChanged("AllowedOveragePageCount");
			    }
		    }
	    }
	    [DataMember]
        public bool? QCAllNotAllowed
	    {
		    get
		    {
			    return _qCAllNotAllowed;
		    }
		    set
		    {
                if (_qCAllNotAllowed != value)
                {
                    this.PublishChanged("QCAllNotAllowed", _qCAllNotAllowed, value);
				    if (_qCAllNotAllowed != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("QCAllNotAllowed", _qCAllNotAllowed);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_qCAllNotAllowed);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("QCAllNotAllowed", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("QCAllNotAllowed", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("QCAllNotAllowed", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("QCAllNotAllowed", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("QCAllNotAllowed", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("QCAllNotAllowed", new decimal(0));
                        }
                    }
				    _qCAllNotAllowed = value;
				    OnPropertyChanged("QCAllNotAllowed");
			    }
		    }
	    }
	    [DataMember]
        public string RightName
	    {
		    get
		    {
			    return _rightName;
		    }
		    set
		    {
                if (_rightName != value)
                {
                    this.PublishChanged("RightName", _rightName, value);
				    if (_rightName != null || typeof(string) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("RightName", _rightName);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_rightName);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("RightName", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("RightName", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("RightName", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("RightName", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("RightName", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("RightName", new decimal(0));
                        }
                    }
				    _rightName = value;
				    OnPropertyChanged("RightName");
			    }
		    }
	    }
	    [DataMember]
        public int? belmeTroPriority
	    {
		    get
		    {
			    return _belmeTroPriority;
		    }
		    set
		    {
                if (_belmeTroPriority != value)
                {
                    this.PublishChanged("belmeTroPriority", _belmeTroPriority, value);
				    if (_belmeTroPriority != null || typeof(int?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("belmeTroPriority", _belmeTroPriority);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<int?>(_belmeTroPriority);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroPriority", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroPriority", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroPriority", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroPriority", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroPriority", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("belmeTroPriority", new decimal(0));
                        }
                    }
				    _belmeTroPriority = value;
				    OnPropertyChanged("belmeTroPriority");
			    }
		    }
	    }
	    [DataMember]
        public bool? FreeViewOnWeb
	    {
		    get
		    {
			    return _freeViewOnWeb;
		    }
		    set
		    {
                if (_freeViewOnWeb != value)
                {
                    this.PublishChanged("FreeViewOnWeb", _freeViewOnWeb, value);
				    if (_freeViewOnWeb != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("FreeViewOnWeb", _freeViewOnWeb);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_freeViewOnWeb);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("FreeViewOnWeb", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("FreeViewOnWeb", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("FreeViewOnWeb", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("FreeViewOnWeb", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("FreeViewOnWeb", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("FreeViewOnWeb", new decimal(0));
                        }
                    }
				    _freeViewOnWeb = value;
				    OnPropertyChanged("FreeViewOnWeb");
			    }
		    }
	    }
	    [DataMember]
        public bool? BlindKeyVerifyDocType
	    {
		    get
		    {
			    return _blindKeyVerifyDocType;
		    }
		    set
		    {
                if (_blindKeyVerifyDocType != value)
                {
                    this.PublishChanged("BlindKeyVerifyDocType", _blindKeyVerifyDocType, value);
				    if (_blindKeyVerifyDocType != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("BlindKeyVerifyDocType", _blindKeyVerifyDocType);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_blindKeyVerifyDocType);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("BlindKeyVerifyDocType", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("BlindKeyVerifyDocType", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("BlindKeyVerifyDocType", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("BlindKeyVerifyDocType", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("BlindKeyVerifyDocType", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("BlindKeyVerifyDocType", new decimal(0));
                        }
                    }
				    _blindKeyVerifyDocType = value;
				    OnPropertyChanged("BlindKeyVerifyDocType");
			    }
		    }
	    }
	    [DataMember]
        public string TransactionAlert
	    {
		    get
		    {
			    return _transactionAlert;
		    }
		    set
		    {
                if (_transactionAlert != value)
                {
                    this.PublishChanged("TransactionAlert", _transactionAlert, value);
				    if (_transactionAlert != null || typeof(string) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("TransactionAlert", _transactionAlert);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<string>(_transactionAlert);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("TransactionAlert", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("TransactionAlert", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("TransactionAlert", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("TransactionAlert", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("TransactionAlert", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("TransactionAlert", new decimal(0));
                        }
                    }
				    _transactionAlert = value;
				    OnPropertyChanged("TransactionAlert");
			    }
		    }
	    }
	    [DataMember]
        public long? EndorsementCopyLabelId
	    {
		    get
		    {
			    return _endorsementCopyLabelId;
		    }
		    set
		    {
                if (_endorsementCopyLabelId != value)
                {
                    this.PublishChanged("EndorsementCopyLabelId", _endorsementCopyLabelId, value);
				    if (_endorsementCopyLabelId != null || typeof(long?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", _endorsementCopyLabelId);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<long?>(_endorsementCopyLabelId);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", new decimal(0));
                        }
                    }
				    _endorsementCopyLabelId = value;
				    OnPropertyChanged("EndorsementCopyLabelId");
			    }
		    }
	    }
	    [DataMember]
        public bool? WebHideFromFeeCalculator
	    {
		    get
		    {
			    return _webHideFromFeeCalculator;
		    }
		    set
		    {
                if (_webHideFromFeeCalculator != value)
                {
                    this.PublishChanged("WebHideFromFeeCalculator", _webHideFromFeeCalculator, value);
				    if (_webHideFromFeeCalculator != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("WebHideFromFeeCalculator", _webHideFromFeeCalculator);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_webHideFromFeeCalculator);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("WebHideFromFeeCalculator", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("WebHideFromFeeCalculator", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("WebHideFromFeeCalculator", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("WebHideFromFeeCalculator", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("WebHideFromFeeCalculator", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("WebHideFromFeeCalculator", new decimal(0));
                        }
                    }
				    _webHideFromFeeCalculator = value;
				    OnPropertyChanged("WebHideFromFeeCalculator");
			    }
		    }
	    }
	    [DataMember]
        public bool? PreventInternalBelmeTroing
	    {
		    get
		    {
			    return _preventInternalBelmeTroing;
		    }
		    set
		    {
                if (_preventInternalBelmeTroing != value)
                {
                    this.PublishChanged("PreventInternalBelmeTroing", _preventInternalBelmeTroing, value);
				    if (_preventInternalBelmeTroing != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("PreventInternalBelmeTroing", _preventInternalBelmeTroing);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_preventInternalBelmeTroing);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PreventInternalBelmeTroing", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PreventInternalBelmeTroing", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PreventInternalBelmeTroing", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PreventInternalBelmeTroing", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PreventInternalBelmeTroing", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PreventInternalBelmeTroing", new decimal(0));
                        }
                    }
				    _preventInternalBelmeTroing = value;
				    OnPropertyChanged("PreventInternalBelmeTroing");
			    }
		    }
	    }
	    [DataMember]
        public bool? HideFromPFA
	    {
		    get
		    {
			    return _hideFromPFA;
		    }
		    set
		    {
                if (_hideFromPFA != value)
                {
                    this.PublishChanged("HideFromPFA", _hideFromPFA, value);
				    if (_hideFromPFA != null || typeof(bool?) == typeof(string))
				    {
					    ChangeTracker.RecordOriginalValue("HideFromPFA", _hideFromPFA);
				    }
                    else
                    {
                        Type typeForNull = TypeExtensions.GetDeclaredType<bool?>(_hideFromPFA);
                        if (typeForNull == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromPFA", new DateTime());
                        }
                        else if (typeForNull == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromPFA", false);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromPFA", 0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromPFA", 0L);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromPFA", (short)0);
                        }
                        else if (typeForNull == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("HideFromPFA", new decimal(0));
                        }
                    }
				    _hideFromPFA = value;
				    OnPropertyChanged("HideFromPFA");
			    }
		    }
	    }

        #endregion
        #region Navigation Properties
    
	    [DataMember]
	    public TrackableCollection<DocumentTypeFee> DocumentTypeFees
	    {
		    get
		    {
    			if (_documentTypeFees == null)
    			{
				    _documentTypeFees = new TrackableCollection<DocumentTypeFee>();
				    _documentTypeFees.CollectionChanged += FixupDocumentTypeFees;
    			}
    			return _documentTypeFees;
		    }
		    set
		    {
    			if (!ReferenceEquals(_documentTypeFees, value))
    			{
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				    }
    
				    if (_documentTypeFees != null)
				    {
					    _documentTypeFees.CollectionChanged -= FixupDocumentTypeFees;
				    }
				    _documentTypeFees = value;
				    if (_documentTypeFees != null)
				    {
					    _documentTypeFees.CollectionChanged += FixupDocumentTypeFees;
				    }
				    OnNavigationPropertyChanged("DocumentTypeFees");
    			}
		    }
	    }
	    [DataMember]
	    public TrackableCollection<DocumentTypeField> DocumentTypeFields
	    {
		    get
		    {
    			if (_documentTypeFields == null)
    			{
				    _documentTypeFields = new TrackableCollection<DocumentTypeField>();
				    _documentTypeFields.CollectionChanged += FixupDocumentTypeFields;
    			}
    			return _documentTypeFields;
		    }
		    set
		    {
    			if (!ReferenceEquals(_documentTypeFields, value))
    			{
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				    }
    
				    if (_documentTypeFields != null)
				    {
					    _documentTypeFields.CollectionChanged -= FixupDocumentTypeFields;
				    }
				    _documentTypeFields = value;
				    if (_documentTypeFields != null)
				    {
					    _documentTypeFields.CollectionChanged += FixupDocumentTypeFields;
				    }
				    OnNavigationPropertyChanged("DocumentTypeFields");
    			}
		    }
	    }
	    [DataMember]
	    public Endorsement Endorsement
	    {
		    get
		    {
			    return _endorsement;
		    }
		    set
		    {
    			if (!ReferenceEquals(_endorsement, value))
    			{
				    var previousValue = _endorsement;
				    _endorsement = value;
				    FixupEndorsement(previousValue);
				    OnNavigationPropertyChanged("Endorsement");
    			}
		    }
	    }
	    [DataMember]
	    public TrackableCollection<BelmeTroDocumentType> BelmeTroDocumentTypes
	    {
		    get
		    {
    			if (_belmeTroDocumentTypes == null)
    			{
				    _belmeTroDocumentTypes = new TrackableCollection<BelmeTroDocumentType>();
				    _belmeTroDocumentTypes.CollectionChanged += FixupBelmeTroDocumentTypes;
    			}
    			return _belmeTroDocumentTypes;
		    }
		    set
		    {
    			if (!ReferenceEquals(_belmeTroDocumentTypes, value))
    			{
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				    }
    
				    if (_belmeTroDocumentTypes != null)
				    {
					    _belmeTroDocumentTypes.CollectionChanged -= FixupBelmeTroDocumentTypes;
				    }
				    _belmeTroDocumentTypes = value;
				    if (_belmeTroDocumentTypes != null)
				    {
					    _belmeTroDocumentTypes.CollectionChanged += FixupBelmeTroDocumentTypes;
				    }
				    OnNavigationPropertyChanged("BelmeTroDocumentTypes");
    			}
		    }
	    }

        #endregion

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

	    void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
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
		    DocumentTypeFees.Clear();
		    DocumentTypeFields.Clear();
		    this.Endorsement = null;
		    BelmeTroDocumentTypes.Clear();
	    }


	    private void FixupEndorsement(Endorsement previousValue, bool skipKeys = false)
	    {
		    if (IsDeserializing)
		    {
			    return;
		    }
    
		    if (previousValue != null && previousValue.DocumentTypes.Contains(this))
		    {
			    previousValue.DocumentTypes.Remove(this);
		    }
    
		    if (Endorsement != null)
		    {
			    if (!Endorsement.DocumentTypes.Contains(this))
			    {
				    Endorsement.DocumentTypes.Add(this);
			    }
			    EndorsementId = Endorsement.Id;
		    }
		    else if (!skipKeys)
		    {
			    EndorsementId = null;
		    }
    
		    if (ChangeTracker.ChangeTrackingEnabled)
		    {
			    if (ChangeTracker.OriginalValues.ContainsKey("Endorsement")
			        && ChangeTracker.OriginalValues["Endorsement"] == Endorsement)
			    {
				    ChangeTracker.OriginalValues.Remove("Endorsement");
			    }
			    else
			    {
				    ChangeTracker.RecordOriginalValue("Endorsement", previousValue);
			    }
			    if (Endorsement != null && !Endorsement.ChangeTracker.ChangeTrackingEnabled)
			    {
				    Endorsement.StartTracking();
			    }
		    }
	    }
	    
	    private void FixupDocumentTypeFees(object sender, NotifyCollectionChangedEventArgs e)
	    {
		    if (IsDeserializing)
		    {
			    return;
		    }
    
		    if (e.NewItems != null)
		    {
			    foreach (DocumentTypeFee item in e.NewItems)
			    {
				    item.DocumentTypeId = Id;
    
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    if (!item.ChangeTracker.ChangeTrackingEnabled)
					    {
						    item.StartTracking();
					    }
					    ChangeTracker.RecordAdditionToCollectionProperties("DocumentTypeFees", item);
				    }
			    }
		    }
    
		    if (e.OldItems != null)
		    {
			    foreach (DocumentTypeFee item in e.OldItems)
			    {
				    item.DocumentTypeId = null;
    
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    ChangeTracker.RecordRemovalFromCollectionProperties("DocumentTypeFees", item);
				    }
			    }
		    }
	    }
	    
	    private void FixupDocumentTypeFields(object sender, NotifyCollectionChangedEventArgs e)
	    {
		    if (IsDeserializing)
		    {
			    return;
		    }
    
		    if (e.NewItems != null)
		    {
			    foreach (DocumentTypeField item in e.NewItems)
			    {
				    item.DocumentTypeId = Id;
    
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    if (!item.ChangeTracker.ChangeTrackingEnabled)
					    {
						    item.StartTracking();
					    }
					    ChangeTracker.RecordAdditionToCollectionProperties("DocumentTypeFields", item);
				    }
			    }
		    }
    
		    if (e.OldItems != null)
		    {
			    foreach (DocumentTypeField item in e.OldItems)
			    {
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    ChangeTracker.RecordRemovalFromCollectionProperties("DocumentTypeFields", item);
				    }
			    }
		    }
	    }
	    
	    private void FixupBelmeTroDocumentTypes(object sender, NotifyCollectionChangedEventArgs e)
	    {
		    if (IsDeserializing)
		    {
			    return;
		    }
    
		    if (e.NewItems != null)
		    {
			    foreach (BelmeTroDocumentType item in e.NewItems)
			    {
				    item.DocumentType = this;
    
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    if (!item.ChangeTracker.ChangeTrackingEnabled)
					    {
						    item.StartTracking();
					    }
					    ChangeTracker.RecordAdditionToCollectionProperties("BelmeTroDocumentTypes", item);
				    }
			    }
		    }
    
		    if (e.OldItems != null)
		    {
			    foreach (BelmeTroDocumentType item in e.OldItems)
			    {
				    if (ReferenceEquals(item.DocumentType, this))
				    {
					    item.DocumentType = null;
				    }
				    if (ChangeTracker.ChangeTrackingEnabled)
				    {
					    ChangeTracker.RecordRemovalFromCollectionProperties("BelmeTroDocumentTypes", item);
				    }
			    }
		    }
	    }
    
    }
}

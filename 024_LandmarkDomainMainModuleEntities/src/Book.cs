using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;


namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference=true)]
    [KnownType(typeof(Endorsement))]
    [KnownType(typeof(SequenceNumber))]
    [KnownType(typeof(DocumentType))]
    [ExcludeFromCodeCoverage]
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public class Book: Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IBook, IEndorsementRelation
    {
        #region Private Fields
    
        private long _id;
        private string _code;
        private string _description;
        private Nullable<System.DateTime> _startDate;
        private Nullable<System.DateTime> _endDate;
        private bool _active;
        private Nullable<int> _maxPageCount;
        private Nullable<long> _endorsementId;
        private Nullable<long> _bookNumberSequenceId;
        private Nullable<long> _cFNSequenceId;
        private Nullable<System.DateTime> _releasedThroughDate;
        private string _releasedThroughBookNumber;
        private string _releasedThroughPageNumber;
        private string _releasedThroughCFN;
        private long _createByUserId;
        private System.DateTime _createDate;
        private Nullable<long> _modifyByUserId;
        private Nullable<System.DateTime> _modifyDate;
        private Nullable<long> _endorsementMiddlePageId;
        private Nullable<long> _endorsementLastPageId;
        private Nullable<long> _pageSequenceId;
        private Nullable<long> _endorsementLabelId;
        private Nullable<long> _endorsementCheckId;
        private Nullable<System.DateTime> _earliestDateRepresented;
        private Nullable<long> _endorsementCoverPageId;
        private Nullable<long> _endorsementTrailingPageId;
        private Nullable<int> _allowedOveragePageCount;
        private Nullable<long> _endorsementCopyLabelId;
        private Nullable<bool> _hideBook;
        private Endorsement _endorsement;
        private SequenceNumber _bookSequenceNumber;
        private SequenceNumber _cFNSequenceNumber;
        private TrackableCollection<DocumentType> _documentTypes;
        private SequenceNumber _sequenceNumber2;
    
        #endregion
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

       [DataMember]
        public string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    PublishChanged("Code", _code, value);
                    if (_code != null|| typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Code", _code);
                    }
                    else
                    {
                        var declaredType = _code.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Code", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Code", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Code", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Code", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Code", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Code", default(decimal));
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
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    if (_description != null|| typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Description", _description);
                    }
                    else
                    {
                        var declaredType = _description.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Description", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Description", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Description", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Description", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Description", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Description", default(decimal));
                        }
                    }
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

      [DataMember]
        public Nullable<System.DateTime> StartDate
        {
            get { return _startDate; }
            set
            {
                if (_startDate != value)
                {
                    PublishChanged("StartDate", _startDate, value);
                    if (_startDate != null|| typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("StartDate", _startDate);
                    }
                    else
                    {
                        var declaredType = _startDate.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("StartDate", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("StartDate", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("StartDate", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("StartDate", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("StartDate", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("StartDate", default(decimal));
                        }
                    }
                    _startDate = value;
                    OnPropertyChanged("StartDate");
                }
            }
        }

      [DataMember]
        public Nullable<System.DateTime> EndDate
        {
            get { return _endDate; }
            set
            {
                if (_endDate != value)
                {
                    PublishChanged("EndDate", _endDate, value);
                    if (_endDate != null|| typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EndDate", _endDate);
                    }
                    else
                    {
                        var declaredType = _endDate.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndDate", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndDate", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndDate", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndDate", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndDate", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndDate", default(decimal));
                        }
                    }
                    _endDate = value;
                    OnPropertyChanged("EndDate");
                }
            }
        }

       [DataMember]
        public bool Active
        {
            get { return _active; }
            set
            {
                if (_active != value)
                {
                    PublishChanged("Active", _active, value);
                    ChangeTracker.RecordOriginalValue("Active", _active);
                    _active = value;
                    OnPropertyChanged("Active");
                }
            }
        }

       [DataMember]
        public Nullable<int> MaxPageCount
        {
            get { return _maxPageCount; }
            set
            {
                if (_maxPageCount != value)
                {
                    PublishChanged("MaxPageCount", _maxPageCount, value);
                    if (_maxPageCount != null|| typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("MaxPageCount", _maxPageCount);
                    }
                    else
                    {
                        var declaredType = _maxPageCount.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("MaxPageCount", default(decimal));
                        }
                    }
                    _maxPageCount = value;
                    OnPropertyChanged("MaxPageCount");
                }
            }
        }

       [DataMember]
        public Nullable<long> EndorsementId
        {
            get { return _endorsementId; }
            set
            {
                if (_endorsementId != value)
                {
                    PublishChanged("EndorsementId", _endorsementId, value);
                    if (_endorsementId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EndorsementId", _endorsementId);
                    }
                    else
                    {
                        var declaredType = _endorsementId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementId", default(decimal));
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
        public Nullable<long> BookNumberSequenceId
        {
            get { return _bookNumberSequenceId; }
            set
            {
                if (_bookNumberSequenceId != value)
                {
                    PublishChanged("BookNumberSequenceId", _bookNumberSequenceId, value);
                    if (_bookNumberSequenceId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("BookNumberSequenceId", _bookNumberSequenceId);
                    }
                    else
                    {
                        var declaredType = _bookNumberSequenceId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("BookNumberSequenceId", default(decimal));
                        }
                    }
                    if (!IsDeserializing)
                    {
                        if (BookSequenceNumber != null)
                        {
                            if (BookSequenceNumber.Id != value)
                            {
                                BookSequenceNumber = null;
                            }
                        }
                    }
                    _bookNumberSequenceId = value;
                    OnPropertyChanged("BookNumberSequenceId");
                }
            }
        }

       [DataMember]
        public Nullable<long> CFNSequenceId
        {
            get { return _cFNSequenceId; }
            set
            {
                if (_cFNSequenceId != value)
                {
                    PublishChanged("CFNSequenceId", _cFNSequenceId, value);
                    if (_cFNSequenceId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("CFNSequenceId", _cFNSequenceId);
                    }
                    else
                    {
                        var declaredType = _cFNSequenceId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CFNSequenceId", default(decimal));
                        }
                    }
                    if (!IsDeserializing)
                    {
                        if (CFNSequenceNumber != null)
                        {
                            if (CFNSequenceNumber.Id != value)
                            {
                                CFNSequenceNumber = null;
                            }
                        }
                    }
                    _cFNSequenceId = value;
                    OnPropertyChanged("CFNSequenceId");
                }
            }
        }

      [DataMember]
        public Nullable<System.DateTime> ReleasedThroughDate
        {
            get { return _releasedThroughDate; }
            set
            {
                if (_releasedThroughDate != value)
                {
                    PublishChanged("ReleasedThroughDate", _releasedThroughDate, value);
                    if (_releasedThroughDate != null|| typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ReleasedThroughDate", _releasedThroughDate);
                    }
                    else
                    {
                        var declaredType = _releasedThroughDate.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughDate", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughDate", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughDate", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughDate", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughDate", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughDate", default(decimal));
                        }
                    }
                    _releasedThroughDate = value;
                    OnPropertyChanged("ReleasedThroughDate");
                }
            }
        }

       [DataMember]
        public string ReleasedThroughBookNumber
        {
            get { return _releasedThroughBookNumber; }
            set
            {
                if (_releasedThroughBookNumber != value)
                {
                    PublishChanged("ReleasedThroughBookNumber", _releasedThroughBookNumber, value);
                    if (_releasedThroughBookNumber != null|| typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ReleasedThroughBookNumber", _releasedThroughBookNumber);
                    }
                    else
                    {
                        var declaredType = _releasedThroughBookNumber.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughBookNumber", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughBookNumber", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughBookNumber", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughBookNumber", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughBookNumber", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughBookNumber", default(decimal));
                        }
                    }
                    _releasedThroughBookNumber = value;
                    OnPropertyChanged("ReleasedThroughBookNumber");
                }
            }
        }

       [DataMember]
        public string ReleasedThroughPageNumber
        {
            get { return _releasedThroughPageNumber; }
            set
            {
                if (_releasedThroughPageNumber != value)
                {
                    PublishChanged("ReleasedThroughPageNumber", _releasedThroughPageNumber, value);
                    if (_releasedThroughPageNumber != null|| typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ReleasedThroughPageNumber", _releasedThroughPageNumber);
                    }
                    else
                    {
                        var declaredType = _releasedThroughPageNumber.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughPageNumber", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughPageNumber", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughPageNumber", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughPageNumber", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughPageNumber", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughPageNumber", default(decimal));
                        }
                    }
                    _releasedThroughPageNumber = value;
                    OnPropertyChanged("ReleasedThroughPageNumber");
                }
            }
        }

        [DataMember]
        public string ReleasedThroughCFN
        {
            get { return _releasedThroughCFN; }
            set
            {
                if (_releasedThroughCFN != value)
                {
                    PublishChanged("ReleasedThroughCFN", _releasedThroughCFN, value);
                    if (_releasedThroughCFN != null|| typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ReleasedThroughCFN", _releasedThroughCFN);
                    }
                    else
                    {
                        var declaredType = _releasedThroughCFN.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughCFN", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughCFN", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughCFN", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughCFN", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughCFN", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ReleasedThroughCFN", default(decimal));
                        }
                    }
                    _releasedThroughCFN = value;
                    OnPropertyChanged("ReleasedThroughCFN");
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
            public System.DateTime CreateDate
        {
            get { return _createDate == DateTime.MinValue ? DateTime.Now : _createDate; }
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
                    if (_modifyByUserId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var declaredType = _modifyByUserId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(decimal));
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }

       [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get { return _modifyDate == null ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null|| typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var declaredType = _modifyDate.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(decimal));
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

       [DataMember]
        public Nullable<long> EndorsementMiddlePageId
        {
            get { return _endorsementMiddlePageId; }
            set
            {
                if (_endorsementMiddlePageId != value)
                {
                    PublishChanged("EndorsementMiddlePageId", _endorsementMiddlePageId, value);
                    if (_endorsementMiddlePageId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", _endorsementMiddlePageId);
                    }
                    else
                    {
                        var declaredType = _endorsementMiddlePageId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementMiddlePageId", default(decimal));
                        }
                    }
                    _endorsementMiddlePageId = value;
                    OnPropertyChanged("EndorsementMiddlePageId");
                }
            }
        }

       [DataMember]
        public Nullable<long> EndorsementLastPageId
        {
            get { return _endorsementLastPageId; }
            set
            {
                if (_endorsementLastPageId != value)
                {
                    PublishChanged("EndorsementLastPageId", _endorsementLastPageId, value);
                    if (_endorsementLastPageId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EndorsementLastPageId", _endorsementLastPageId);
                    }
                    else
                    {
                        var declaredType = _endorsementLastPageId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLastPageId", default(decimal));
                        }
                    }
                    _endorsementLastPageId = value;
                    OnPropertyChanged("EndorsementLastPageId");
                }
            }
        }

        [DataMember]
        public Nullable<long> PageSequenceId
        {
            get { return _pageSequenceId; }
            set
            {
                if (_pageSequenceId != value)
                {
                    PublishChanged("PageSequenceId", _pageSequenceId, value);
                    if (_pageSequenceId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("PageSequenceId", _pageSequenceId);
                    }
                    else
                    {
                        var declaredType = _pageSequenceId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PageSequenceId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PageSequenceId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PageSequenceId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PageSequenceId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PageSequenceId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PageSequenceId", default(decimal));
                        }
                    }
                    if (!IsDeserializing)
                    {
                        if (SequenceNumber2 != null)
                        {
                            if (SequenceNumber2.Id != value)
                            {
                                SequenceNumber2 = null;
                            }
                        }
                    }
                    _pageSequenceId = value;
                    OnPropertyChanged("PageSequenceId");
                }
            }
        }

       [DataMember]
        public Nullable<long> EndorsementLabelId
        {
            get { return _endorsementLabelId; }
            set
            {
                if (_endorsementLabelId != value)
                {
                    PublishChanged("EndorsementLabelId", _endorsementLabelId, value);
                    if (_endorsementLabelId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EndorsementLabelId", _endorsementLabelId);
                    }
                    else
                    {
                        var declaredType = _endorsementLabelId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementLabelId", default(decimal));
                        }
                    }
                    _endorsementLabelId = value;
                    OnPropertyChanged("EndorsementLabelId");
                }
            }
        }

       [DataMember]
        public Nullable<long> EndorsementCheckId
        {
            get { return _endorsementCheckId; }
            set
            {
                if (_endorsementCheckId != value)
                {
                    PublishChanged("EndorsementCheckId", _endorsementCheckId, value);
                    if (_endorsementCheckId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EndorsementCheckId", _endorsementCheckId);
                    }
                    else
                    {
                        var declaredType = _endorsementCheckId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCheckId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCheckId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCheckId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCheckId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCheckId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCheckId", default(decimal));
                        }
                    }
                    _endorsementCheckId = value;
                    OnPropertyChanged("EndorsementCheckId");
                }
            }
        }

       [DataMember]
        public Nullable<System.DateTime> EarliestDateRepresented
        {
            get { return _earliestDateRepresented; }
            set
            {
                if (_earliestDateRepresented != value)
                {
                    PublishChanged("EarliestDateRepresented", _earliestDateRepresented, value);
                    if (_earliestDateRepresented != null|| typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EarliestDateRepresented", _earliestDateRepresented);
                    }
                    else
                    {
                        var declaredType = _earliestDateRepresented.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EarliestDateRepresented", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EarliestDateRepresented", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EarliestDateRepresented", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EarliestDateRepresented", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EarliestDateRepresented", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EarliestDateRepresented", default(decimal));
                        }
                    }
                    _earliestDateRepresented = value;
                    OnPropertyChanged("EarliestDateRepresented");
                }
            }
        }

       [DataMember]
        public Nullable<long> EndorsementCoverPageId
        {
            get { return _endorsementCoverPageId; }
            set
            {
                if (_endorsementCoverPageId != value)
                {
                    PublishChanged("EndorsementCoverPageId", _endorsementCoverPageId, value);
                    if (_endorsementCoverPageId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", _endorsementCoverPageId);
                    }
                    else
                    {
                        var declaredType = _endorsementCoverPageId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCoverPageId", default(decimal));
                        }
                    }
                    _endorsementCoverPageId = value;
                    OnPropertyChanged("EndorsementCoverPageId");
                }
            }
        }

       [DataMember]
        public Nullable<long> EndorsementTrailingPageId
        {
            get { return _endorsementTrailingPageId; }
            set
            {
                if (_endorsementTrailingPageId != value)
                {
                    PublishChanged("EndorsementTrailingPageId", _endorsementTrailingPageId, value);
                    if (_endorsementTrailingPageId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", _endorsementTrailingPageId);
                    }
                    else
                    {
                        var declaredType = _endorsementTrailingPageId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementTrailingPageId", default(decimal));
                        }
                    }
                    _endorsementTrailingPageId = value;
                    OnPropertyChanged("EndorsementTrailingPageId");
                }
            }
        }

       [DataMember]
        public Nullable<int> AllowedOveragePageCount
        {
            get { return _allowedOveragePageCount; }
            set
            {
                if (_allowedOveragePageCount != value)
                {
                    PublishChanged("AllowedOveragePageCount", _allowedOveragePageCount, value);
                    if (_allowedOveragePageCount != null|| typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", _allowedOveragePageCount);
                    }
                    else
                    {
                        var declaredType = _allowedOveragePageCount.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AllowedOveragePageCount", default(decimal));
                        }
                    }
                    _allowedOveragePageCount = value;
                    OnPropertyChanged("AllowedOveragePageCount");
                }
            }
        }

       [DataMember]
        public Nullable<long> EndorsementCopyLabelId
        {
            get { return _endorsementCopyLabelId; }
            set
            {
                if (_endorsementCopyLabelId != value)
                {
                    PublishChanged("EndorsementCopyLabelId", _endorsementCopyLabelId, value);
                    if (_endorsementCopyLabelId != null|| typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", _endorsementCopyLabelId);
                    }
                    else
                    {
                        var declaredType = _endorsementCopyLabelId.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EndorsementCopyLabelId", default(decimal));
                        }
                    }
                    _endorsementCopyLabelId = value;
                    OnPropertyChanged("EndorsementCopyLabelId");
                }
            }
        }

       [DataMember]
        public Nullable<bool> HideBook
        {
            get { return _hideBook; }
            set
            {
                if (_hideBook != value)
                {
                    PublishChanged("HideBook", _hideBook, value);
                    if (_hideBook != null|| typeof(Nullable<bool>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("HideBook", _hideBook);
                    }
                    else
                    {
                        var declaredType = _hideBook.GetDeclaredType(); 
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("HideBook", default(System.DateTime));
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("HideBook", default(bool));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("HideBook", default(int));
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("HideBook", default(long));
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("HideBook", default(System.Int16));
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("HideBook", default(decimal));
                        }
                    }
                    _hideBook = value;
                    OnPropertyChanged("HideBook");
                }
            }
        }
    
        #endregion
        #region Navigation Properties
    
    	[DataMember]
        public Endorsement Endorsement
        {
            get { return _endorsement; }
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
        public SequenceNumber BookSequenceNumber
        {
            get { return _bookSequenceNumber; }
            set
            {
                if (!ReferenceEquals(_bookSequenceNumber, value))
                {
                    var previousValue = _bookSequenceNumber;
                    _bookSequenceNumber = value;
                    FixupBookSequenceNumber(previousValue);
                    OnNavigationPropertyChanged("BookSequenceNumber");
                }
            }
        }
    
    	[DataMember]
        public SequenceNumber CFNSequenceNumber
        {
            get { return _cFNSequenceNumber; }
            set
            {
                if (!ReferenceEquals(_cFNSequenceNumber, value))
                {
                    var previousValue = _cFNSequenceNumber;
                    _cFNSequenceNumber = value;
                    FixupCFNSequenceNumber(previousValue);
                    OnNavigationPropertyChanged("CFNSequenceNumber");
                }
            }
        }

		[DataMember]
        public TrackableCollection<DocumentType> DocumentTypes
        {
            get
            {
                if (_documentTypes == null)
                {
                    _documentTypes = new TrackableCollection<DocumentType>();
                    _documentTypes.CollectionChanged += FixupDocumentTypes;
                }
                return _documentTypes;
            }
            set
            {
                if (!ReferenceEquals(_documentTypes, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_documentTypes != null)
                    {
                        _documentTypes.CollectionChanged -= FixupDocumentTypes;
                    }
                    _documentTypes = value;
                    if (_documentTypes != null)
                    {
                        _documentTypes.CollectionChanged += FixupDocumentTypes;
                    }
                    OnNavigationPropertyChanged("DocumentTypes");
                }
            }
        }

    	[DataMember]
        public SequenceNumber SequenceNumber2
        {
            get { return _sequenceNumber2; }
            set
            {
                if (!ReferenceEquals(_sequenceNumber2, value))
                {
                    var previousValue = _sequenceNumber2;
                    _sequenceNumber2 = value;
                    FixupSequenceNumber2(previousValue);
                    OnNavigationPropertyChanged("SequenceNumber2");
                }
            }
        }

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
                if(_changeTracker == null)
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

        // This entity does not have relationships that are set to cascade the changes made to its principal
        // to the dependent entities in the relationship when the state of the principal changes.
        // Therefore, there is no need to override the ApplyChanges method from the base class.
        
        // For more information, see http://go.microsoft.com/fwlink/?LinkId=260815.
        
        protected bool IsDeserializing { get; private set; }
        
        [OnDeserializingAttribute]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserializedAttribute]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            Endorsement = null;
            BookSequenceNumber = null;
            CFNSequenceNumber = null;
            DocumentTypes.Clear();
            SequenceNumber2 = null;
        }
        #endregion
    
	#region Association Fixup
    
        private void FixupEndorsement(Endorsement previousValue, bool skipKeys = false)
        {
    
            if (IsDeserializing)
            {
                return;
            }
             
            if (previousValue != null && previousValue.Books.Contains(this))
            {
                previousValue.Books.Remove(this);
            }
            
            if (Endorsement != null)
            {
                if (!Endorsement.Books.Contains(this))
                {
                    Endorsement.Books.Add(this);
                }
                EndorsementId = Endorsement.Id;
            }
            else if(!skipKeys)
            {
                EndorsementId = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Endorsement")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Endorsement"], Endorsement))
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
    
        private void FixupBookSequenceNumber(SequenceNumber previousValue, bool skipKeys = false)
        {
    
            if (IsDeserializing)
            {
                return;
            }
             
            if (previousValue != null && previousValue.BooksForBookNumber.Contains(this))
            {
                previousValue.BooksForBookNumber.Remove(this);
            }
            
            if (BookSequenceNumber != null)
            {
                if (!BookSequenceNumber.BooksForBookNumber.Contains(this))
                {
                    BookSequenceNumber.BooksForBookNumber.Add(this);
                }
                BookNumberSequenceId = BookSequenceNumber.Id;
            }
            else if(!skipKeys)
            {
                BookNumberSequenceId = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("BookSequenceNumber")
                    && ReferenceEquals(ChangeTracker.OriginalValues["BookSequenceNumber"], BookSequenceNumber))
                {
                    ChangeTracker.OriginalValues.Remove("BookSequenceNumber");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("BookSequenceNumber", previousValue);
                }
                if (BookSequenceNumber != null && !BookSequenceNumber.ChangeTracker.ChangeTrackingEnabled)
                {
                    BookSequenceNumber.StartTracking();
                }
            }
        }
    
        private void FixupCFNSequenceNumber(SequenceNumber previousValue, bool skipKeys = false)
        {
    
            if (IsDeserializing)
            {
                return;
            }
             
            if (previousValue != null && previousValue.BooksForCFN.Contains(this))
            {
                previousValue.BooksForCFN.Remove(this);
            }
            
            if (CFNSequenceNumber != null)
            {
                if (!CFNSequenceNumber.BooksForCFN.Contains(this))
                {
                    CFNSequenceNumber.BooksForCFN.Add(this);
                }
                CFNSequenceId = CFNSequenceNumber.Id;
            }
            else if(!skipKeys)
            {
                CFNSequenceId = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CFNSequenceNumber")
                    && ReferenceEquals(ChangeTracker.OriginalValues["CFNSequenceNumber"], CFNSequenceNumber))
                {
                    ChangeTracker.OriginalValues.Remove("CFNSequenceNumber");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CFNSequenceNumber", previousValue);
                }
                if (CFNSequenceNumber != null && !CFNSequenceNumber.ChangeTracker.ChangeTrackingEnabled)
                {
                    CFNSequenceNumber.StartTracking();
                }
            }
        }
    
        private void FixupSequenceNumber2(SequenceNumber previousValue, bool skipKeys = false)
        {
    
            if (IsDeserializing)
            {
                return;
            }
             
            if (previousValue != null && previousValue.Books2.Contains(this))
            {
                previousValue.Books2.Remove(this);
            }
            
            if (SequenceNumber2 != null)
            {
                if (!SequenceNumber2.Books2.Contains(this))
                {
                    SequenceNumber2.Books2.Add(this);
                }
                PageSequenceId = SequenceNumber2.Id;
            }
            else if(!skipKeys)
            {
                PageSequenceId = null;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SequenceNumber2")
                    && ReferenceEquals(ChangeTracker.OriginalValues["SequenceNumber2"], SequenceNumber2))
                {
                    ChangeTracker.OriginalValues.Remove("SequenceNumber2");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SequenceNumber2", previousValue);
                }
                if (SequenceNumber2 != null && !SequenceNumber2.ChangeTracker.ChangeTrackingEnabled)
                {
                    SequenceNumber2.StartTracking();
                }
            }
        }
    
        private void FixupDocumentTypes(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentType item in e.NewItems)
                {
                    item.BookId = Id;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentTypes", item);
                    }
                }                
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentType item in e.OldItems)
                {
                    item.BookId = null;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentTypes", item);
                    }
					
                }
            }
        }  
	  #endregion
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region implemented abstract class

        public override string ToString()
        {
            return Code + " " + Description;
        }
        #endregion 
    
    public static  Book CreateNew()
        {
            return new Book
            {
                 Code = "",
                 Description = "",
                 EndorsementId = 0,
                 EndorsementMiddlePageId = 0,
                 EndorsementLastPageId = 0,
                 CFNSequenceId = 0,
                 BookNumberSequenceId = 0,
                 PageSequenceId = 0,
                 HideBook = false,
                 Active=true
            };
        }
    
        public  DocumentType CreateNewDocumentType()
        {
            return new DocumentType
            {
                 Code = "",
                 Description = "",
                 Active = true,
                 BookId = Id,
                 PublicSecurity = 0,
                 Recordable = true,
                 ComplexityLevel = 0,
                 DocLegalFormula = "",
                 HideFromWeb = false,
                 Category = 0,
                 ProgramControl = "",
                 ReportCategory = "",
                 GLNumberId = 0
            };
        }
    
       
        public Book CopyWithoutIDs()
        {
            var newItem = Copy();
            newItem.Id = 0;
            return newItem;
        }
    
        public Book Copy()
        {
            return BookDTO.GetDomainEntityFromDTO(BookDTO.GetDTOFromDomainEntity(this));
        }
        bool _selected = false;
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
                    PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
                OnNavigationPropertyChanged("Selected");
            }
        }

        public string DisplayValue
        {
            get
            {
                return this.Code  + " " + this.Description;
            }
        }
    }
}

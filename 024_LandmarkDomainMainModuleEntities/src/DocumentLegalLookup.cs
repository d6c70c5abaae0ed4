namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using global::FENRIZA.Domain.Core.Entities;

    [DataContract(IsReference = true)]
    [KnownType(typeof(DocumentLegalLookupDetail))]
    [KnownType(typeof(DocumentLegalLookupNote))]
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class DocumentLegalLookup : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentLegalLookup
    {
        #region Business Properties

        public bool ValidateOnly { get; set; }
        public bool IsValid { get; set; }
        public string ValidationError { get; set; }

        public static DocumentLegalLookup CreateNew()
        {
            return new DocumentLegalLookup() { LotStatus = "A" };
        }

        public DocumentLegalLookup CopyWithoutIDs()
        {
            DocumentLegalLookup copy = Copy();
            copy.Id = 0;
            return copy;
        }

        public DocumentLegalLookup Copy()
        {
            return DocumentLegalLookupDTO.GetDomainEntityFromDTO(DocumentLegalLookupDTO.GetDTOFromDomainEntity(this));
        }

        public string LotSort
        {
            get
            {
                return Lot == null ? null : Lot.PadLeft(10, '0');
            }
            set
            {
            }
        }

        public string BlockSort
        {
            get
            {
                return Block == null ? null : Block.PadLeft(10, '0');
            }
            set
            {
            }
        }

        public string LotStatusFull
        {
            get
            {
                String status = StringExtensions.NullSafeTrimToLower(LotStatus);
                switch (status)
                {
                    case "a":
                        return "ACTIVE";
                    case "v":
                        return "VACATED";
                    case "d":
                        return "AMENDED";
                    case "m":
                        return "MASTER DEED";
                    case "i":
                        return "INACTIVE";
                    default:
                        return LotStatus;
                }
            }
            set
            {
            }
        }

        public string ParcelStatusFull
        {
            get
            {
                String status = StringExtensions.NullSafeTrimToLower(RecordStatus);
                switch (status)
                {
                    case "2":
                        return "ACTIVE";
                    case "4":
                        return "REFERENCE";
                    case "5":
                        return "INACTIVE";
                    default:
                        return RecordStatus;
                }
            }
        }

        public string PlatPageTo
        {
            get
            {
                return TextField2;
            }
            set
            {
                TextField2 = value;
                if(_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs("PlatPageTo"));
                }
            }
        }

        public int PlatBookNumeric
        {
            get
            {
                int output = 0;
                int.TryParse(PlatBook, out output);
                return output;
            }
            set
            {
                PlatBook = value.ToString();
                if(_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs("PlatBookNumeric"));
                }
            }
        }

        public int PlatPageNumeric
        {
            get
            {
                int output = 0;
                int.TryParse(PlatPage, out output);
                return output;
            }
            set
            {
                PlatPage = value.ToString();
                if(_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs("PlatPageNumeric"));
                }
            }
        }

        public int PlatPageToNumeric
        {
            get
            {
                int output = 0;
                int.TryParse(PlatPageTo, out output);
                return output;
            }
            set
            {
                PlatPageTo = value.ToString();
                if(_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs("PlatPageToNumeric"));
                }
            }
        }

        #endregion

        public DocumentLegalLookup()
        {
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
        public string Legal
        {
            get { return _legal; }
            set
            {
                if (_legal != value)
                {
                    PublishChanged("Legal", _legal, value);
                    ChangeTracker.RecordOriginalValue("Legal", _legal);
                    _legal = value;
                    OnPropertyChanged("Legal");
                }
            }
        }
        private string _legal;

        [DataMember]
        public string CaseNumber
        {
            get { return _caseNumber; }
            set
            {
                if (_caseNumber != value)
                {
                    PublishChanged("CaseNumber", _caseNumber, value);
                    ChangeTracker.RecordOriginalValue("CaseNumber", _caseNumber);
                    _caseNumber = value;
                    OnPropertyChanged("CaseNumber");
                }
            }
        }
        private string _caseNumber;

        [DataMember]
        public string ParcelId
        {
            get { return _parcelId; }
            set
            {
                if (_parcelId != value)
                {
                    PublishChanged("ParcelId", _parcelId, value);
                    ChangeTracker.RecordOriginalValue("ParcelId", _parcelId);
                    _parcelId = value;
                    OnPropertyChanged("ParcelId");
                }
            }
        }
        private string _parcelId;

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
            get
            {
                if (_createDate == DateTime.MinValue)
                    return DateTime.Now;
                else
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
                    if (_modifyByUserId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<Nullable<long>>(_modifyByUserId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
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
                if(!_modifyDate.HasValue)
                    return DateTime.Now;
                else
                    return _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(_modifyDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;

        [DataMember]
        public string DocLegal
        {
            get { return _docLegal; }
            set
            {
                if (_docLegal != value)
                {
                    PublishChanged("DocLegal", _docLegal, value);
                    ChangeTracker.RecordOriginalValue("DocLegal", _docLegal);
                    _docLegal = value;
                    OnPropertyChanged("DocLegal");
                }
            }
        }
        private string _docLegal;

        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    ChangeTracker.RecordOriginalValue("Description", _description);
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string _description;

        [DataMember]
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (_comment != value)
                {
                    PublishChanged("Comment", _comment, value);
                    ChangeTracker.RecordOriginalValue("Comment", _comment);
                    _comment = value;
                    OnPropertyChanged("Comment");
                }
            }
        }
        private string _comment;

        [DataMember]
        public string Section
        {
            get { return _section; }
            set
            {
                if (_section != value)
                {
                    PublishChanged("Section", _section, value);
                    ChangeTracker.RecordOriginalValue("Section", _section);
                    _section = value;
                    OnPropertyChanged("Section");
                }
            }
        }
        private string _section;

        [DataMember]
        public string Township
        {
            get { return _township; }
            set
            {
                if (_township != value)
                {
                    PublishChanged("Township", _township, value);
                    ChangeTracker.RecordOriginalValue("Township", _township);
                    _township = value;
                    OnPropertyChanged("Township");
                }
            }
        }
        private string _township;

        [DataMember]
        public string Range
        {
            get { return _range; }
            set
            {
                if (_range != value)
                {
                    PublishChanged("Range", _range, value);
                    ChangeTracker.RecordOriginalValue("Range", _range);
                    _range = value;
                    OnPropertyChanged("Range");
                }
            }
        }
        private string _range;

        [DataMember]
        public string AddressLine1
        {
            get { return _addressLine1; }
            set
            {
                if (_addressLine1 != value)
                {
                    PublishChanged("AddressLine1", _addressLine1, value);
                    ChangeTracker.RecordOriginalValue("AddressLine1", _addressLine1);
                    _addressLine1 = value;
                    OnPropertyChanged("AddressLine1");
                }
            }
        }
        private string _addressLine1;

        [DataMember]
        public string AddressLine2
        {
            get { return _addressLine2; }
            set
            {
                if (_addressLine2 != value)
                {
                    PublishChanged("AddressLine2", _addressLine2, value);
                    ChangeTracker.RecordOriginalValue("AddressLine2", _addressLine2);
                    _addressLine2 = value;
                    OnPropertyChanged("AddressLine2");
                }
            }
        }
        private string _addressLine2;

        [DataMember]
        public string StreetNumber
        {
            get { return _streetNumber; }
            set
            {
                if (_streetNumber != value)
                {
                    PublishChanged("StreetNumber", _streetNumber, value);
                    ChangeTracker.RecordOriginalValue("StreetNumber", _streetNumber);
                    _streetNumber = value;
                    OnPropertyChanged("StreetNumber");
                }
            }
        }
        private string _streetNumber;

        [DataMember]
        public string StreetName
        {
            get { return _streetName; }
            set
            {
                if (_streetName != value)
                {
                    PublishChanged("StreetName", _streetName, value);
                    ChangeTracker.RecordOriginalValue("StreetName", _streetName);
                    _streetName = value;
                    OnPropertyChanged("StreetName");
                }
            }
        }
        private string _streetName;
        #endregion
    }
}

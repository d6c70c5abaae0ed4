using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(DocumentGA))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class DocumentLegalGA : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        [DataMember]
        public long Id
        {
            get { return this._id; }
            set
            {
                if (this._id != value)
                {
                    this.PublishChanged("Id", this._id, value);
                    if (this.ChangeTracker.ChangeTrackingEnabled && this.ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    this._id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public long? DocumentId
        {
            get { return this._documentId; }
            set
            {
                if (this._documentId != value)
                {
                    this.PublishChanged("DocumentId", this._documentId, value);
                    if (this._documentId == null && typeof(long?) != typeof(string))
                    {
                        Type declaredType = this._documentId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocumentId", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocumentId", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocumentId", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocumentId", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocumentId", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocumentId", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("DocumentId", this._documentId);
                    }
                    if (!this.IsDeserializing)
                    {
                        if (this.DocumentGA != null && this.DocumentGA.Id != value)
                        {
                            this.DocumentGA = null;
                        }
                    }
                    this._documentId = value;
                    this.OnPropertyChanged("DocumentId");
                }
            }
        }
        private Nullable<long> _documentId;
    
        [DataMember]
        public string Legal
        {
            get { return this._legal; }
            set
            {
                if (this._legal != value)
                {
                    this.PublishChanged("Legal", this._legal, value);
                    if (this._legal == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Legal", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Legal", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Legal", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Legal", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Legal", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Legal", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Legal", this._legal);
                    }
                    this._legal = value;
                    this.OnPropertyChanged("Legal");
                }
            }
        }
        private string _legal;
    
        [DataMember]
        public string CaseNumber
        {
            get { return this._caseNumber; }
            set
            {
                if (this._caseNumber != value)
                {
                    this.PublishChanged("CaseNumber", this._caseNumber, value);
                    if (this._caseNumber == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("CaseNumber", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("CaseNumber", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("CaseNumber", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("CaseNumber", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("CaseNumber", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("CaseNumber", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("CaseNumber", this._caseNumber);
                    }
                    this._caseNumber = value;
                    this.OnPropertyChanged("CaseNumber");
                }
            }
        }
        private string _caseNumber;
    
        [DataMember]
        public string ParcelId
        {
            get { return this._parcelId; }
            set
            {
                if (this._parcelId != value)
                {
                    this.PublishChanged("ParcelId", this._parcelId, value);
                    if (this._parcelId == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("ParcelId", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("ParcelId", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("ParcelId", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("ParcelId", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("ParcelId", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("ParcelId", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("ParcelId", this._parcelId);
                    }
                    this._parcelId = value;
                    this.OnPropertyChanged("ParcelId");
                }
            }
        }
        private string _parcelId;
    
        [DataMember]
        public long CreateByUserId
        {
            get { return this._createByUserId; }
            set
            {
                if (this._createByUserId != value)
                {
                    this.PublishChanged("CreateByUserId", this._createByUserId, value);
                    this.ChangeTracker.RecordOriginalValue("CreateByUserId", this._createByUserId);
                    this._createByUserId = value;
                    this.OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        [DataMember]
        public System.DateTime CreateDate
        {
            get { return (this._createDate != default(System.DateTime)) ? this._createDate : System.DateTime.Now; }
            set
            {
                if (this._createDate != value)
                {
                    this.PublishChanged("CreateDate", this._createDate, value);
                    this.ChangeTracker.RecordOriginalValue("CreateDate", this._createDate);
                    this._createDate = value;
                    this.OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
    
        [DataMember]
        public long? ModifyByUserId
        {
            get { return this._modifyByUserId; }
            set
            {
                if (this._modifyByUserId != value)
                {
                    this.PublishChanged("ModifyByUserId", this._modifyByUserId, value);
                    if (this._modifyByUserId == null && typeof(long?) != typeof(string))
                    {
                        Type declaredType = this._modifyByUserId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", this._modifyByUserId);
                    }
                    this._modifyByUserId = value;
                    this.OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get { return (this._modifyDate != null) ? this._modifyDate : System.DateTime.Now; }
            set
            {
                if (this._modifyDate != value)
                {
                    this.PublishChanged("ModifyDate", this._modifyDate, value);
                    if (this._modifyDate == null && typeof(Nullable<System.DateTime>) != typeof(string))
                    {
                        Type declaredType = this._modifyDate.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("ModifyDate", this._modifyDate);
                    }
                    this._modifyDate = value;
                    this.OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public string DocLegal
        {
            get { return this._docLegal; }
            set
            {
                if (this._docLegal != value)
                {
                    this.PublishChanged("DocLegal", this._docLegal, value);
                    if (this._docLegal == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocLegal", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocLegal", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocLegal", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocLegal", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocLegal", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("DocLegal", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("DocLegal", this._docLegal);
                    }
                    this._docLegal = value;
                    this.OnPropertyChanged("DocLegal");
                }
            }
        }
        private string _docLegal;
    
        [DataMember]
        public string Description
        {
            get { return this._description; }
            set
            {
                if (this._description != value)
                {
                    this.PublishChanged("Description", this._description, value);
                    if (this._description == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Description", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Description", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Description", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Description", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Description", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Description", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Description", this._description);
                    }
                    this._description = value;
                    this.OnPropertyChanged("Description");
                }
            }
        }
        private string _description;
    
        [DataMember]
        public string Comment
        {
            get { return this._comment; }
            set
            {
                if (this._comment != value)
                {
                    this.PublishChanged("Comment", this._comment, value);
                    if (this._comment == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Comment", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Comment", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Comment", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Comment", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Comment", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Comment", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Comment", this._comment);
                    }
                    this._comment = value;
                    this.OnPropertyChanged("Comment");
                }
            }
        }
        private string _comment;
    
        [DataMember]
        public string Section
        {
            get { return this._section; }
            set
            {
                if (this._section != value)
                {
                    this.PublishChanged("Section", this._section, value);
                    if (this._section == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Section", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Section", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Section", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Section", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Section", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Section", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Section", this._section);
                    }
                    this._section = value;
                    this.OnPropertyChanged("Section");
                }
            }
        }
        private string _section;
    
        [DataMember]
        public string Township
        {
            get { return this._township; }
            set
            {
                if (this._township != value)
                {
                    this.PublishChanged("Township", this._township, value);
                    if (this._township == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Township", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Township", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Township", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Township", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Township", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Township", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Township", this._township);
                    }
                    this._township = value;
                    this.OnPropertyChanged("Township");
                }
            }
        }
        private string _township;
    
        [DataMember]
        public string Range
        {
            get { return this._range; }
            set
            {
                if (this._range != value)
                {
                    this.PublishChanged("Range", this._range, value);
                    if (this._range == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Range", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Range", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Range", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Range", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Range", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Range", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Range", this._range);
                    }
                    this._range = value;
                    this.OnPropertyChanged("Range");
                }
            }
        }
        private string _range;
    
        [DataMember]
        public string AddressLine1
        {
            get { return this._addressLine1; }
            set
            {
                if (this._addressLine1 != value)
                {
                    this.PublishChanged("AddressLine1", this._addressLine1, value);
                    if (this._addressLine1 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine1", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine1", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine1", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine1", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine1", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine1", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("AddressLine1", this._addressLine1);
                    }
                    this._addressLine1 = value;
                    this.OnPropertyChanged("AddressLine1");
                }
            }
        }
        private string _addressLine1;
    
        [DataMember]
        public string AddressLine2
        {
            get { return this._addressLine2; }
            set
            {
                if (this._addressLine2 != value)
                {
                    this.PublishChanged("AddressLine2", this._addressLine2, value);
                    if (this._addressLine2 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine2", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine2", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine2", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine2", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine2", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("AddressLine2", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("AddressLine2", this._addressLine2);
                    }
                    this._addressLine2 = value;
                    this.OnPropertyChanged("AddressLine2");
                }
            }
        }
        private string _addressLine2;
    
        [DataMember]
        public string StreetNumber
        {
            get { return this._streetNumber; }
            set
            {
                if (this._streetNumber != value)
                {
                    this.PublishChanged("StreetNumber", this._streetNumber, value);
                    if (this._streetNumber == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetNumber", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetNumber", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetNumber", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetNumber", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetNumber", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetNumber", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("StreetNumber", this._streetNumber);
                    }
                    this._streetNumber = value;
                    this.OnPropertyChanged("StreetNumber");
                }
            }
        }
        private string _streetNumber;
    
        [DataMember]
        public string StreetName
        {
            get { return this._streetName; }
            set
            {
                if (this._streetName != value)
                {
                    this.PublishChanged("StreetName", this._streetName, value);
                    if (this._streetName == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetName", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetName", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetName", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetName", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetName", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetName", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("StreetName", this._streetName);
                    }
                    this._streetName = value;
                    this.OnPropertyChanged("StreetName");
                }
            }
        }
        private string _streetName;
    
        [DataMember]
        public string StreetSuffix
        {
            get { return this._streetSuffix; }
            set
            {
                if (this._streetSuffix != value)
                {
                    this.PublishChanged("StreetSuffix", this._streetSuffix, value);
                    if (this._streetSuffix == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetSuffix", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetSuffix", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetSuffix", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetSuffix", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetSuffix", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetSuffix", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("StreetSuffix", this._streetSuffix);
                    }
                    this._streetSuffix = value;
                    this.OnPropertyChanged("StreetSuffix");
                }
            }
        }
        private string _streetSuffix;
    
        [DataMember]
        public string StreetDirection
        {
            get { return this._streetDirection; }
            set
            {
                if (this._streetDirection != value)
                {
                    this.PublishChanged("StreetDirection", this._streetDirection, value);
                    if (this._streetDirection == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetDirection", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetDirection", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetDirection", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetDirection", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetDirection", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("StreetDirection", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("StreetDirection", this._streetDirection);
                    }
                    this._streetDirection = value;
                    this.OnPropertyChanged("StreetDirection");
                }
            }
        }
        private string _streetDirection;
    
        [DataMember]
        public string City
        {
            get { return this._city; }
            set
            {
                if (this._city != value)
                {
                    this.PublishChanged("City", this._city, value);
                    if (this._city == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("City", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("City", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("City", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("City", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("City", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("City", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("City", this._city);
                    }
                    this._city = value;
                    this.OnPropertyChanged("City");
                }
            }
        }
        private string _city;
    
        [DataMember]
        public string State
        {
            get { return this._state; }
            set
            {
                if (this._state != value)
                {
                    this.PublishChanged("State", this._state, value);
                    if (this._state == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("State", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("State", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("State", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("State", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("State", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("State", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("State", this._state);
                    }
                    this._state = value;
                    this.OnPropertyChanged("State");
                }
            }
        }
        private string _state;
    
        [DataMember]
        public string Zip
        {
            get { return this._zip; }
            set
            {
                if (this._zip != value)
                {
                    this.PublishChanged("Zip", this._zip, value);
                    if (this._zip == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Zip", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Zip", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Zip", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Zip", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Zip", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Zip", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Zip", this._zip);
                    }
                    this._zip = value;
                    this.OnPropertyChanged("Zip");
                }
            }
        }
        private string _zip;
    
        [DataMember]
        public string PlatBook
        {
            get { return this._platBook; }
            set
            {
                if (this._platBook != value)
                {
                    this.PublishChanged("PlatBook", this._platBook, value);
                    if (this._platBook == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatBook", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatBook", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatBook", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatBook", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatBook", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatBook", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("PlatBook", this._platBook);
                    }
                    this._platBook = value;
                    this.OnPropertyChanged("PlatBook");
                }
            }
        }
        private string _platBook;
    
        [DataMember]
        public string PlatPage
        {
            get { return this._platPage; }
            set
            {
                if (this._platPage != value)
                {
                    this.PublishChanged("PlatPage", this._platPage, value);
                    if (this._platPage == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatPage", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatPage", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatPage", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatPage", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatPage", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("PlatPage", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("PlatPage", this._platPage);
                    }
                    this._platPage = value;
                    this.OnPropertyChanged("PlatPage");
                }
            }
        }
        private string _platPage;
    
        [DataMember]
        public string FolioNumber
        {
            get { return this._folioNumber; }
            set
            {
                if (this._folioNumber != value)
                {
                    this.PublishChanged("FolioNumber", this._folioNumber, value);
                    if (this._folioNumber == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioNumber", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioNumber", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioNumber", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioNumber", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioNumber", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioNumber", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("FolioNumber", this._folioNumber);
                    }
                    this._folioNumber = value;
                    this.OnPropertyChanged("FolioNumber");
                }
            }
        }
        private string _folioNumber;
    
        [DataMember]
        public string FolioType
        {
            get { return this._folioType; }
            set
            {
                if (this._folioType != value)
                {
                    this.PublishChanged("FolioType", this._folioType, value);
                    if (this._folioType == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioType", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioType", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioType", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioType", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioType", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("FolioType", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("FolioType", this._folioType);
                    }
                    this._folioType = value;
                    this.OnPropertyChanged("FolioType");
                }
            }
        }
        private string _folioType;
    
        [DataMember]
        public string Lot
        {
            get { return this._lot; }
            set
            {
                if (this._lot != value)
                {
                    this.PublishChanged("Lot", this._lot, value);
                    if (this._lot == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Lot", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Lot", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Lot", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Lot", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Lot", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Lot", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Lot", this._lot);
                    }
                    this._lot = value;
                    this.OnPropertyChanged("Lot");
                }
            }
        }
        private string _lot;
    
        [DataMember]
        public string Block
        {
            get { return this._block; }
            set
            {
                if (this._block != value)
                {
                    this.PublishChanged("Block", this._block, value);
                    if (this._block == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Block", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Block", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Block", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Block", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Block", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Block", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Block", this._block);
                    }
                    this._block = value;
                    this.OnPropertyChanged("Block");
                }
            }
        }
        private string _block;
    
        [DataMember]
        public string Unit
        {
            get { return this._unit; }
            set
            {
                if (this._unit != value)
                {
                    this.PublishChanged("Unit", this._unit, value);
                    if (this._unit == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Unit", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Unit", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Unit", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Unit", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Unit", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Unit", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Unit", this._unit);
                    }
                    this._unit = value;
                    this.OnPropertyChanged("Unit");
                }
            }
        }
        private string _unit;
    
        [DataMember]
        public string Building
        {
            get { return this._building; }
            set
            {
                if (this._building != value)
                {
                    this.PublishChanged("Building", this._building, value);
                    if (this._building == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Building", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Building", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Building", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Building", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Building", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Building", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Building", this._building);
                    }
                    this._building = value;
                    this.OnPropertyChanged("Building");
                }
            }
        }
        private string _building;
    
        [DataMember]
        public string Subdivision
        {
            get { return this._subdivision; }
            set
            {
                if (this._subdivision != value)
                {
                    this.PublishChanged("Subdivision", this._subdivision, value);
                    if (this._subdivision == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Subdivision", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Subdivision", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Subdivision", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Subdivision", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Subdivision", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Subdivision", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Subdivision", this._subdivision);
                    }
                    this._subdivision = value;
                    this.OnPropertyChanged("Subdivision");
                }
            }
        }
        private string _subdivision;
    
        [DataMember]
        public string Period
        {
            get { return this._period; }
            set
            {
                if (this._period != value)
                {
                    this.PublishChanged("Period", this._period, value);
                    if (this._period == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Period", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Period", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Period", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Period", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Period", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Period", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Period", this._period);
                    }
                    this._period = value;
                    this.OnPropertyChanged("Period");
                }
            }
        }
        private string _period;
    
        [DataMember]
        public string Week
        {
            get { return this._week; }
            set
            {
                if (this._week != value)
                {
                    this.PublishChanged("Week", this._week, value);
                    if (this._week == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Week", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Week", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Week", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Week", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Week", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Week", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Week", this._week);
                    }
                    this._week = value;
                    this.OnPropertyChanged("Week");
                }
            }
        }
        private string _week;
    
        [DataMember]
        public string Apt
        {
            get { return this._apt; }
            set
            {
                if (this._apt != value)
                {
                    this.PublishChanged("Apt", this._apt, value);
                    if (this._apt == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Apt", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Apt", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Apt", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Apt", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Apt", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Apt", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Apt", this._apt);
                    }
                    this._apt = value;
                    this.OnPropertyChanged("Apt");
                }
            }
        }
        private string _apt;
    
        [DataMember]
        public string Tract
        {
            get { return this._tract; }
            set
            {
                if (this._tract != value)
                {
                    this.PublishChanged("Tract", this._tract, value);
                    if (this._tract == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Tract", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Tract", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Tract", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Tract", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Tract", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Tract", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Tract", this._tract);
                    }
                    this._tract = value;
                    this.OnPropertyChanged("Tract");
                }
            }
        }
        private string _tract;
    
        [DataMember]
        public string Phase
        {
            get { return this._phase; }
            set
            {
                if (this._phase != value)
                {
                    this.PublishChanged("Phase", this._phase, value);
                    if (this._phase == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Phase", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Phase", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Phase", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Phase", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Phase", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Phase", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Phase", this._phase);
                    }
                    this._phase = value;
                    this.OnPropertyChanged("Phase");
                }
            }
        }
        private string _phase;
    
        [DataMember]
        public string LandLot
        {
            get { return this._landLot; }
            set
            {
                if (this._landLot != value)
                {
                    this.PublishChanged("LandLot", this._landLot, value);
                    if (this._landLot == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("LandLot", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("LandLot", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("LandLot", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("LandLot", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("LandLot", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("LandLot", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("LandLot", this._landLot);
                    }
                    this._landLot = value;
                    this.OnPropertyChanged("LandLot");
                }
            }
        }
        private string _landLot;
    
        [DataMember]
        public string District
        {
            get { return this._district; }
            set
            {
                if (this._district != value)
                {
                    this.PublishChanged("District", this._district, value);
                    if (this._district == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("District", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("District", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("District", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("District", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("District", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("District", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("District", this._district);
                    }
                    this._district = value;
                    this.OnPropertyChanged("District");
                }
            }
        }
        private string _district;
    
        [DataMember]
        public string PropertySection
        {
            get { return this._propertySection; }
            set
            {
                if (this._propertySection != value)
                {
                    this.PublishChanged("PropertySection", this._propertySection, value);
                    if (this._propertySection == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("PropertySection", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("PropertySection", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("PropertySection", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("PropertySection", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("PropertySection", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("PropertySection", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("PropertySection", this._propertySection);
                    }
                    this._propertySection = value;
                    this.OnPropertyChanged("PropertySection");
                }
            }
        }
        private string _propertySection;
    
        [DataMember]
        public string Condo
        {
            get { return this._condo; }
            set
            {
                if (this._condo != value)
                {
                    this.PublishChanged("Condo", this._condo, value);
                    if (this._condo == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("Condo", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("Condo", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("Condo", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("Condo", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("Condo", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("Condo", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("Condo", this._condo);
                    }
                    this._condo = value;
                    this.OnPropertyChanged("Condo");
                }
            }
        }
        private string _condo;
    
        [DataMember]
        public string SUBID
        {
            get { return this._sUBID; }
            set
            {
                if (this._sUBID != value)
                {
                    this.PublishChanged("SUBID", this._sUBID, value);
                    if (this._sUBID == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = value.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("SUBID", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("SUBID", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("SUBID", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("SUBID", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("SUBID", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("SUBID", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("SUBID", this._sUBID);
                    }
                    this._sUBID = value;
                    this.OnPropertyChanged("SUBID");
                }
            }
        }
        private string _sUBID;
    
        [DataMember]
        public long? GADocumentId
        {
            get { return this._gADocumentId; }
            set
            {
                if (this._gADocumentId != value)
                {
                    this.PublishChanged("GADocumentId", this._gADocumentId, value);
                    if (this._gADocumentId == null && typeof(long?) != typeof(string))
                    {
                        Type declaredType = this._gADocumentId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            this.ChangeTracker.RecordOriginalValue("GADocumentId", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            this.ChangeTracker.RecordOriginalValue("GADocumentId", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            this.ChangeTracker.RecordOriginalValue("GADocumentId", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            this.ChangeTracker.RecordOriginalValue("GADocumentId", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            this.ChangeTracker.RecordOriginalValue("GADocumentId", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            this.ChangeTracker.RecordOriginalValue("GADocumentId", 0M);
                        }
                    }
                    else
                    {
                        this.ChangeTracker.RecordOriginalValue("GADocumentId", this._gADocumentId);
                    }
                    this._gADocumentId = value;
                    this.OnPropertyChanged("GADocumentId");
                }
            }
        }
        private Nullable<long> _gADocumentId;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public DocumentGA DocumentGA
        {
            get { return this._documentGA; }
            set
            {
                if (!ReferenceEquals(this._documentGA, value))
                {
                    var previousValue = this._documentGA;
                    this._documentGA = value;
                    this.FixupDocumentGA(previousValue);
                    this.OnNavigationPropertyChanged("DocumentGA");
                }
            }
        }
        private DocumentGA _documentGA;

        #endregion


        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (this.ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Added && this.ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Deleted)
            {
                this.ChangeTracker.State = FENRIZA.Domain.Core.Entities.ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
            if (this.ChangeTracker.State == FENRIZA.Domain.Core.Entities.ObjectState.Modified)
            {
                this.Dirty = true;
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
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
    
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
        private FENRIZA.Domain.Core.Entities.ObjectChangeTracker _changeTracker;
    
        private void HandleObjectStateChanging(object sender, FENRIZA.Domain.Core.Entities.ObjectStateChangingEventArgs e)
        {
            if (e.NewState == FENRIZA.Domain.Core.Entities.ObjectState.Deleted)
            {
                this.ClearNavigationProperties();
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
            this.DocumentGA = null;
        }

        #endregion

        #region Association Fixup
    
        private void FixupDocumentGA(DocumentGA previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.DocumentLegalGAs.Contains(this))
            {
                previousValue.DocumentLegalGAs.Remove(this);
            }
            if (this.DocumentGA != null)
            {
                if (!this.DocumentGA.DocumentLegalGAs.Contains(this))
                {
                    this.DocumentGA.DocumentLegalGAs.Add(this);
                }
                this.DocumentId = DocumentGA.Id;
            }
            else if (!skipKeys)
            {
                this.DocumentId = null;
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if (this.ChangeTracker.OriginalValues.ContainsKey("DocumentGA")
                    && (this.ChangeTracker.OriginalValues["DocumentGA"] == this.DocumentGA))
                {
                    this.ChangeTracker.OriginalValues.Remove("DocumentGA");
                }
                else
                {
                    this.ChangeTracker.RecordOriginalValue("DocumentGA", previousValue);
                }
                if (this.DocumentGA != null && !this.DocumentGA.ChangeTracker.ChangeTrackingEnabled)
                {
                    FENRIZA.Domain.Core.Entities.ObjectWithChangeTrackerExtensions.StartTracking(this.DocumentGA);
                }
            }
        }

        #endregion

    }
}

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using FENRIZA.Domain.Core.Entities;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class AlphaPage : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IAlphaPage
    {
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
                    PublishChanged("Id", _id, value);
    
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException(
                            "The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
    
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public string AlphaIndex
        {
            get
            {
                return _alphaIndex;
            }
            set
            {
                if (_alphaIndex != value)
                {
                    PublishChanged("AlphaIndex", _alphaIndex, value);

                    if(_alphaIndex != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("AlphaIndex", _alphaIndex);
                    else
                    {
                        Type declaringType = ((string)_alphaIndex).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("AlphaIndex", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("AlphaIndex", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("AlphaIndex", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("AlphaIndex", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("AlphaIndex", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("AlphaIndex", 0.0M);
                    }
                    _alphaIndex = value;
                    OnPropertyChanged("AlphaIndex");
                }
            }
        }
        private string _alphaIndex;
    
        [DataMember]
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                if (_status != value)
                {
                    PublishChanged("Status", _status, value);

                    if(_status != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("Status", _status);
                    else
                    {
                        Type declaringType = ((string)_status).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Status", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Status", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Status", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Status", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Status", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Status", 0.0M);
                    }
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
        private string _status;
    
        [DataMember]
        public string ImageShare
        {
            get
            {
                return _imageShare;
            }
            set
            {
                if (_imageShare != value)
                {
                    PublishChanged("ImageShare", _imageShare, value);

                    if(_imageShare != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ImageShare", _imageShare);
                    else
                    {
                        Type declaringType = ((string)_imageShare).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ImageShare", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ImageShare", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ImageShare", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ImageShare", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ImageShare", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ImageShare", 0.0M);
                    }
                    _imageShare = value;
                    OnPropertyChanged("ImageShare");
                }
            }
        }
        private string _imageShare;
    
        [DataMember]
        public string ImagePath
        {
            get
            {
                return _imagePath;
            }
            set
            {
                if (_imagePath != value)
                {
                    PublishChanged("ImagePath", _imagePath, value);

                    if(_imagePath != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ImagePath", _imagePath);
                    else
                    {
                        Type declaringType = ((string)_imagePath).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ImagePath", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ImagePath", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ImagePath", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ImagePath", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ImagePath", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ImagePath", 0.0M);
                    }
                    _imagePath = value;
                    OnPropertyChanged("ImagePath");
                }
            }
        }
        private string _imagePath;
    
        [DataMember]
        public string RollNumber
        {
            get
            {
                return _rollNumber;
            }
            set
            {
                if (_rollNumber != value)
                {
                    PublishChanged("RollNumber", _rollNumber, value);

                    if(_rollNumber != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("RollNumber", _rollNumber);
                    else
                    {
                        Type declaringType = ((string)_rollNumber).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("RollNumber", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("RollNumber", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("RollNumber", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("RollNumber", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("RollNumber", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("RollNumber", 0.0M);
                    }
                    _rollNumber = value;
                    OnPropertyChanged("RollNumber");
                }
            }
        }
        private string _rollNumber;
    
        [DataMember]
        public string ImageNumber
        {
            get
            {
                return _imageNumber;
            }
            set
            {
                if (_imageNumber != value)
                {
                    PublishChanged("ImageNumber", _imageNumber, value);

                    if(_imageNumber != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ImageNumber", _imageNumber);
                    else
                    {
                        Type declaringType = ((string)_imageNumber).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ImageNumber", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ImageNumber", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ImageNumber", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ImageNumber", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ImageNumber", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ImageNumber", 0.0M);
                    }
                    _imageNumber = value;
                    OnPropertyChanged("ImageNumber");
                }
            }
        }
        private string _imageNumber;
    
        [DataMember]
        public Nullable<int> SequenceNumber
        {
            get
            {
                return _sequenceNumber;
            }
            set
            {
                if (_sequenceNumber != value)
                {
                    PublishChanged("SequenceNumber", _sequenceNumber, value);

                    if(_sequenceNumber != null || typeof(Nullable<int>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("SequenceNumber", _sequenceNumber);
                    else
                    {
                        Type declaringType = ((Nullable<int>)_sequenceNumber).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("SequenceNumber", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("SequenceNumber", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("SequenceNumber", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("SequenceNumber", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("SequenceNumber", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("SequenceNumber", 0.0M);
                    }
                    _sequenceNumber = value;
                    OnPropertyChanged("SequenceNumber");
                }
            }
        }
        private Nullable<int> _sequenceNumber;
    
        [DataMember]
        public string IndexText
        {
            get
            {
                return _indexText;
            }
            set
            {
                if (_indexText != value)
                {
                    PublishChanged("IndexText", _indexText, value);

                    if(_indexText != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("IndexText", _indexText);
                    else
                    {
                        Type declaringType = ((string)_indexText).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("IndexText", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("IndexText", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("IndexText", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("IndexText", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("IndexText", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("IndexText", 0.0M);
                    }
                    _indexText = value;
                    OnPropertyChanged("IndexText");
                }
            }
        }
        private string _indexText;
    
        [DataMember]
        public string QuickIndexText
        {
            get
            {
                return _quickIndexText;
            }
            set
            {
                if (_quickIndexText != value)
                {
                    PublishChanged("QuickIndexText", _quickIndexText, value);

                    if(_quickIndexText != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("QuickIndexText", _quickIndexText);
                    else
                    {
                        Type declaringType = ((string)_quickIndexText).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("QuickIndexText", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("QuickIndexText", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("QuickIndexText", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("QuickIndexText", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("QuickIndexText", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("QuickIndexText", 0.0M);
                    }
                    _quickIndexText = value;
                    OnPropertyChanged("QuickIndexText");
                }
            }
        }
        private string _quickIndexText;
    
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
                    PublishChanged("CreateByUserId", _createByUserId, value);
    
                    var oldValue = _createByUserId;
                    ChangeTracker.RecordOriginalValue("CreateByUserId", oldValue);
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
    
                    var oldValue = _createDate;
                    ChangeTracker.RecordOriginalValue("CreateDate", oldValue);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
    
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get
            {
                return _modifyByUserId;
            }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);

                    if(_modifyByUserId != null || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    else
                    {
                        Type declaringType = ((Nullable<long>)_modifyByUserId).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0.0M);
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
                    return DateTime.Now;
                else
                    return _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);

                    if(_modifyDate != null || typeof(Nullable<System.DateTime>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                    {
                        Type declaringType = ((Nullable<System.DateTime>)_modifyDate).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0.0M);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public string NbSearchType
        {
            get
            {
                return _nbSearchType;
            }
            set
            {
                if (_nbSearchType != value)
                {
                    PublishChanged("NbSearchType", _nbSearchType, value);

                    if(_nbSearchType != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NbSearchType", _nbSearchType);
                    else
                    {
                        Type declaringType = ((string)_nbSearchType).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("NbSearchType", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("NbSearchType", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("NbSearchType", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("NbSearchType", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("NbSearchType", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("NbSearchType", 0.0M);
                    }
                    _nbSearchType = value;
                    OnPropertyChanged("NbSearchType");
                }
            }
        }
        private string _nbSearchType;
    
        [DataMember]
        public string NbIndexType
        {
            get
            {
                return _nbIndexType;
            }
            set
            {
                if (_nbIndexType != value)
                {
                    PublishChanged("NbIndexType", _nbIndexType, value);

                    if(_nbIndexType != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NbIndexType", _nbIndexType);
                    else
                    {
                        Type declaringType = ((string)_nbIndexType).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("NbIndexType", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("NbIndexType", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("NbIndexType", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("NbIndexType", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("NbIndexType", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("NbIndexType", 0.0M);
                    }
                    _nbIndexType = value;
                    OnPropertyChanged("NbIndexType");
                }
            }
        }
        private string _nbIndexType;
    
        [DataMember]
        public Nullable<int> NbSection
        {
            get
            {
                return _nbSection;
            }
            set
            {
                if (_nbSection != value)
                {
                    PublishChanged("NbSection", _nbSection, value);

                    if(_nbSection != null || typeof(Nullable<int>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NbSection", _nbSection);
                    else
                    {
                        Type declaringType = ((Nullable<int>)_nbSection).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("NbSection", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("NbSection", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("NbSection", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("NbSection", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("NbSection", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("NbSection", 0.0M);
                    }
                    _nbSection = value;
                    OnPropertyChanged("NbSection");
                }
            }
        }
        private Nullable<int> _nbSection;
    
        [DataMember]
        public Nullable<int> NbTown
        {
            get
            {
                return _nbTown;
            }
            set
            {
                if (_nbTown != value)
                {
                    PublishChanged("NbTown", _nbTown, value);

                    if(_nbTown != null || typeof(Nullable<int>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NbTown", _nbTown);
                    else
                    {
                        Type declaringType = ((Nullable<int>)_nbTown).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("NbTown", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("NbTown", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("NbTown", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("NbTown", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("NbTown", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("NbTown", 0.0M);
                    }
                    _nbTown = value;
                    OnPropertyChanged("NbTown");
                }
            }
        }
        private Nullable<int> _nbTown;
    
        [DataMember]
        public Nullable<int> NbRange
        {
            get
            {
                return _nbRange;
            }
            set
            {
                if (_nbRange != value)
                {
                    PublishChanged("NbRange", _nbRange, value);

                    if(_nbRange != null || typeof(Nullable<int>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NbRange", _nbRange);
                    else
                    {
                        Type declaringType = ((Nullable<int>)_nbRange).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("NbRange", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("NbRange", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("NbRange", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("NbRange", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("NbRange", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("NbRange", 0.0M);
                    }
                    _nbRange = value;
                    OnPropertyChanged("NbRange");
                }
            }
        }
        private Nullable<int> _nbRange;
    
        [DataMember]
        public string NbAdditionsNoFormat
        {
            get
            {
                return _nbAdditionsNoFormat;
            }
            set
            {
                if (_nbAdditionsNoFormat != value)
                {
                    PublishChanged("NbAdditionsNoFormat", _nbAdditionsNoFormat, value);

                    if(_nbAdditionsNoFormat != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NbAdditionsNoFormat", _nbAdditionsNoFormat);
                    else
                    {
                        Type declaringType = ((string)_nbAdditionsNoFormat).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("NbAdditionsNoFormat", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("NbAdditionsNoFormat", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("NbAdditionsNoFormat", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("NbAdditionsNoFormat", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("NbAdditionsNoFormat", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("NbAdditionsNoFormat", 0.0M);
                    }
                    _nbAdditionsNoFormat = value;
                    OnPropertyChanged("NbAdditionsNoFormat");
                }
            }
        }
        private string _nbAdditionsNoFormat;
    
        [DataMember]
        public string NbAdditions
        {
            get
            {
                return _nbAdditions;
            }
            set
            {
                if (_nbAdditions != value)
                {
                    PublishChanged("NbAdditions", _nbAdditions, value);

                    if(_nbAdditions != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NbAdditions", _nbAdditions);
                    else
                    {
                        Type declaringType = ((string)_nbAdditions).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("NbAdditions", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("NbAdditions", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("NbAdditions", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("NbAdditions", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("NbAdditions", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("NbAdditions", 0.0M);
                    }
                    _nbAdditions = value;
                    OnPropertyChanged("NbAdditions");
                }
            }
        }
        private string _nbAdditions;
    
        [DataMember]
        public string NbBook
        {
            get
            {
                return _nbBook;
            }
            set
            {
                if (_nbBook != value)
                {
                    PublishChanged("NbBook", _nbBook, value);

                    if(_nbBook != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NbBook", _nbBook);
                    else
                    {
                        Type declaringType = ((string)_nbBook).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("NbBook", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("NbBook", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("NbBook", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("NbBook", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("NbBook", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("NbBook", 0.0M);
                    }
                    _nbBook = value;
                    OnPropertyChanged("NbBook");
                }
            }
        }
        private string _nbBook;
    
        [DataMember]
        public string NbPage
        {
            get
            {
                return _nbPage;
            }
            set
            {
                if (_nbPage != value)
                {
                    PublishChanged("NbPage", _nbPage, value);

                    if(_nbPage != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NbPage", _nbPage);
                    else
                    {
                        Type declaringType = ((string)_nbPage).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("NbPage", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("NbPage", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("NbPage", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("NbPage", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("NbPage", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("NbPage", 0.0M);
                    }
                    _nbPage = value;
                    OnPropertyChanged("NbPage");
                }
            }
        }
        private string _nbPage;
    
        [DataMember]
        public string NbMigrationRevision
        {
            get
            {
                return _nbMigrationRevision;
            }
            set
            {
                if (_nbMigrationRevision != value)
                {
                    PublishChanged("NbMigrationRevision", _nbMigrationRevision, value);

                    if(_nbMigrationRevision != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NbMigrationRevision", _nbMigrationRevision);
                    else
                    {
                        Type declaringType = ((string)_nbMigrationRevision).GetDeclaredType();
                        if (declaringType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("NbMigrationRevision", DateTime.MinValue);
                        else if (declaringType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("NbMigrationRevision", false);
                        else if (declaringType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("NbMigrationRevision", 0);
                        else if (declaringType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("NbMigrationRevision", 0L);
                        else if (declaringType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("NbMigrationRevision", (short)0);
                        else if (declaringType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("NbMigrationRevision", 0.0M);
                    }
                    _nbMigrationRevision = value;
                    OnPropertyChanged("NbMigrationRevision");
                }
            }
        }
        private string _nbMigrationRevision;
    
        #endregion

        #region Notification Methods
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
                ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    
            if (ChangeTracker.State == ObjectState.Modified)
                Dirty = true;
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region INotifyPropertyChanged
    
        private event PropertyChangedEventHandler _propertyChanged;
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
        #endregion
    
        #region Change Tracking
    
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
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value; 
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }
        private ObjectChangeTracker _changeTracker;
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
                ClearNavigationProperties();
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
        }
        #endregion
    
        public void OnSearchTypeChanged()
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs("IsAddition"));
                _propertyChanged(this, new PropertyChangedEventArgs("IsLand"));
            }    
        }

        public bool IsAddition => NbSearchType.NullSafeTrimToLower() == "addition";
        public bool IsLand => !IsAddition;
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(ReceiptPayment))]
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ReceiptPaymentImage : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IReceiptPaymentImage 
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
        public long ReceiptPaymentId
        {
            get { return _receiptPaymentId; }
            set
            {
                if (_receiptPaymentId != value)
                {
                    PublishChanged("ReceiptPaymentId", _receiptPaymentId, value);
                    ChangeTracker.RecordOriginalValue("ReceiptPaymentId", _receiptPaymentId);
                    if (!IsDeserializing)
                    {
                        if (ReceiptPayment != null && ReceiptPayment.Id != value)
                        {
                            ReceiptPayment = null;
                        }
                    }
                    _receiptPaymentId = value;
                    OnPropertyChanged("ReceiptPaymentId");
                }
            }
        }
        private long _receiptPaymentId;
    
        [DataMember]
        public string ImageType
        {
            get { return _imageType; }
            set
            {
                if (_imageType != value)
                {
                    PublishChanged("ImageType", _imageType, value);
                    ChangeTracker.RecordOriginalValue("ImageType", _imageType);
                    _imageType = value;
                    OnPropertyChanged("ImageType");
                }
            }
        }
        private string _imageType;
    
        [DataMember]
        public Nullable<int> ImageSequence
        {
            get { return _imageSequence; }
            set
            {
                if (_imageSequence != value)
                {
                    PublishChanged("ImageSequence", _imageSequence, value);
                    if (_imageSequence.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ImageSequence", _imageSequence);
                    }
                    else
                    {
                        RecordNullOriginalValue("ImageSequence", _imageSequence);
                    }
                    _imageSequence = value;
                    OnPropertyChanged("ImageSequence");
                }
            }
        }
        private Nullable<int> _imageSequence;
    
        [DataMember]
        public string ImageShare
        {
            get { return _imageShare; }
            set
            {
                if (_imageShare != value)
                {
                    PublishChanged("ImageShare", _imageShare, value);
                    ChangeTracker.RecordOriginalValue("ImageShare", _imageShare);
                    _imageShare = value;
                    OnPropertyChanged("ImageShare");
                }
            }
        }
        private string _imageShare;
    
        [DataMember]
        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                if (_imagePath != value)
                {
                    PublishChanged("ImagePath", _imagePath, value);
                    ChangeTracker.RecordOriginalValue("ImagePath", _imagePath);
                    _imagePath = value;
                    OnPropertyChanged("ImagePath");
                }
            }
        }
        private string _imagePath;
    
        [DataMember]
        public string ImageExtension
        {
            get { return _imageExtension; }
            set
            {
                if (_imageExtension != value)
                {
                    PublishChanged("ImageExtension", _imageExtension, value);
                    ChangeTracker.RecordOriginalValue("ImageExtension", _imageExtension);
                    _imageExtension = value;
                    OnPropertyChanged("ImageExtension");
                }
            }
        }
        private string _imageExtension;
    
        [DataMember]
        public byte[] ImageBytes
        {
            get { return _imageBytes; }
            set
            {
                if (_imageBytes != value)
                {
                    PublishChanged("ImageBytes", _imageBytes, value);
                    if (_imageBytes != null)
                    {
                        ChangeTracker.RecordOriginalValue("ImageBytes", _imageBytes);
                    }
                    else
                    {
                        RecordNullOriginalValue("ImageBytes", _imageBytes);
                    }
                    _imageBytes = value;
                    OnPropertyChanged("ImageBytes");
                }
            }
        }
        private byte[] _imageBytes;
    
        [DataMember]
        public Nullable<int> Security
        {
            get { return _security; }
            set
            {
                if (_security != value)
                {
                    PublishChanged("Security", _security, value);
                    if (_security.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("Security", _security);
                    }
                    else
                    {
                        RecordNullOriginalValue("Security", _security);
                    }
                    _security = value;
                    OnPropertyChanged("Security");
                }
            }
        }
        private Nullable<int> _security;
    
        [DataMember]
        public Nullable<bool> Redacted
        {
            get { return _redacted; }
            set
            {
                if (_redacted != value)
                {
                    PublishChanged("Redacted", _redacted, value);
                    if (_redacted.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("Redacted", _redacted);
                    }
                    else
                    {
                        RecordNullOriginalValue("Redacted", _redacted);
                    }
                    _redacted = value;
                    OnPropertyChanged("Redacted");
                }
            }
        }
        private Nullable<bool> _redacted;
    
        [DataMember]
        public Nullable<bool> Endorsed
        {
            get { return _endorsed; }
            set
            {
                if (_endorsed != value)
                {
                    PublishChanged("Endorsed", _endorsed, value);
                    if (_endorsed.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("Endorsed", _endorsed);
                    }
                    else
                    {
                        RecordNullOriginalValue("Endorsed", _endorsed);
                    }
                    _endorsed = value;
                    OnPropertyChanged("Endorsed");
                }
            }
        }
        private Nullable<bool> _endorsed;
    
        [DataMember]
        public string BookType
        {
            get { return _bookType; }
            set
            {
                if (_bookType != value)
                {
                    PublishChanged("BookType", _bookType, value);
                    ChangeTracker.RecordOriginalValue("BookType", _bookType);
                    _bookType = value;
                    OnPropertyChanged("BookType");
                }
            }
        }
        private string _bookType;
    
        [DataMember]
        public string BookNumber
        {
            get { return _bookNumber; }
            set
            {
                if (_bookNumber != value)
                {
                    PublishChanged("BookNumber", _bookNumber, value);
                    ChangeTracker.RecordOriginalValue("BookNumber", _bookNumber);
                    _bookNumber = value;
                    OnPropertyChanged("BookNumber");
                }
            }
        }
        private string _bookNumber;
    
        [DataMember]
        public string PageNumber
        {
            get { return _pageNumber; }
            set
            {
                if (_pageNumber != value)
                {
                    PublishChanged("PageNumber", _pageNumber, value);
                    ChangeTracker.RecordOriginalValue("PageNumber", _pageNumber);
                    _pageNumber = value;
                    OnPropertyChanged("PageNumber");
                }
            }
        }
        private string _pageNumber;
    
        [DataMember]
        public string ClerkFileNumber
        {
            get { return _clerkFileNumber; }
            set
            {
                if (_clerkFileNumber != value)
                {
                    PublishChanged("ClerkFileNumber", _clerkFileNumber, value);
                    ChangeTracker.RecordOriginalValue("ClerkFileNumber", _clerkFileNumber);
                    _clerkFileNumber = value;
                    OnPropertyChanged("ClerkFileNumber");
                }
            }
        }
        private string _clerkFileNumber;
    
        [DataMember]
        public Nullable<bool> HasSignature
        {
            get { return _hasSignature; }
            set
            {
                if (_hasSignature != value)
                {
                    PublishChanged("HasSignature", _hasSignature, value);
                    if (_hasSignature.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("HasSignature", _hasSignature);
                    }
                    else
                    {
                        RecordNullOriginalValue("HasSignature", _hasSignature);
                    }
                    _hasSignature = value;
                    OnPropertyChanged("HasSignature");
                }
            }
        }
        private Nullable<bool> _hasSignature;
    
        [DataMember]
        public Nullable<bool> BadImageQuality
        {
            get { return _badImageQuality; }
            set
            {
                if (_badImageQuality != value)
                {
                    PublishChanged("BadImageQuality", _badImageQuality, value);
                    if (_badImageQuality.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("BadImageQuality", _badImageQuality);
                    }
                    else
                    {
                        RecordNullOriginalValue("BadImageQuality", _badImageQuality);
                    }
                    _badImageQuality = value;
                    OnPropertyChanged("BadImageQuality");
                }
            }
        }
        private Nullable<bool> _badImageQuality;
    
        [DataMember]
        public Nullable<bool> RescanImage
        {
            get { return _rescanImage; }
            set
            {
                if (_rescanImage != value)
                {
                    PublishChanged("RescanImage", _rescanImage, value);
                    if (_rescanImage.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("RescanImage", _rescanImage);
                    }
                    else
                    {
                        RecordNullOriginalValue("RescanImage", _rescanImage);
                    }
                    _rescanImage = value;
                    OnPropertyChanged("RescanImage");
                }
            }
        }
        private Nullable<bool> _rescanImage;
    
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
        public System.DateTime CreateDate
        {
            get
            {
                if (this._createDate == DateTime.MinValue) return DateTime.Now;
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
                    if (_modifyByUserId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        RecordNullOriginalValue("ModifyByUserId", _modifyByUserId);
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
                if (this._modifyDate == null)
                    return DateTime.Now;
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
                        RecordNullOriginalValue("ModifyDate", _modifyDate);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<bool> HideFromWeb
        {
            get { return _hideFromWeb; }
            set
            {
                if (_hideFromWeb != value)
                {
                    PublishChanged("HideFromWeb", _hideFromWeb, value);
                    if (_hideFromWeb.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("HideFromWeb", _hideFromWeb);
                    }
                    else
                    {
                        RecordNullOriginalValue("HideFromWeb", _hideFromWeb);
                    }
                    _hideFromWeb = value;
                    OnPropertyChanged("HideFromWeb");
                }
            }
        }
        private Nullable<bool> _hideFromWeb;

        private void RecordNullOriginalValue<T>(string propertyName, T originalValue)
        {
            Type declaredType = TypeExtensions.GetDeclaredType<T>(originalValue);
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
        public ReceiptPayment ReceiptPayment
        {
            get { return _receiptPayment; }
            set
            {
                if (!ReferenceEquals(_receiptPayment, value))
                {
                    var previousValue = _receiptPayment;
                    _receiptPayment = value;
                    FixupReceiptPayment(previousValue);
                    OnNavigationPropertyChanged("ReceiptPayment");
                }
            }
        }
        private ReceiptPayment _receiptPayment;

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
            ReceiptPayment = null;
        }

        #endregion
    
        #region Association Fixup
    
        private void FixupReceiptPayment(ReceiptPayment previousValue)
        {
            
            if (IsDeserializing)
            {
                return;
            }
            
            if (previousValue != null && previousValue.ReceiptPaymentImages.Contains(this))
            {
                previousValue.ReceiptPaymentImages.Remove(this);
            }
    
            if (ReceiptPayment != null)
            {
                if (!ReceiptPayment.ReceiptPaymentImages.Contains(this))
                {
                    ReceiptPayment.ReceiptPaymentImages.Add(this);
                }
                ReceiptPaymentId = ReceiptPayment.Id;
            }
                
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ReceiptPayment")
                    && (ChangeTracker.OriginalValues["ReceiptPayment"] == ReceiptPayment))
                {
                    ChangeTracker.OriginalValues.Remove("ReceiptPayment");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ReceiptPayment", previousValue);
                }
                if (ReceiptPayment != null && !ReceiptPayment.ChangeTracker.ChangeTrackingEnabled)
                {
                    ReceiptPayment.StartTracking();
                }
            }
        }

        #endregion
    }
}

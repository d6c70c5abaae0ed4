using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Book))]
    [KnownType(typeof(DocumentType))]
    [KnownType(typeof(PaymentType))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class Endorsement : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IEndorsement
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
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    PublishChanged("Code", _code, value);
                    RecordOriginalPropertyValue("Code", _code);
                    _code = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        private string _code;
    
        [DataMember]
        public string EndorsementText
        {
            get { return _endorsementText; }
            set
            {
                if (_endorsementText != value)
                {
                    PublishChanged("EndorsementText", _endorsementText, value);
                    RecordOriginalPropertyValue("EndorsementText", _endorsementText);
                    _endorsementText = value;
                    OnPropertyChanged("EndorsementText");
                }
            }
        }
        private string _endorsementText;
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    RecordOriginalPropertyValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    RecordOriginalPropertyValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private DateTime _createDate;
    
        [DataMember]
        public long? ModifyByUserId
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
        private long? _modifyByUserId;
    
        [DataMember]
        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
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
        private DateTime? _modifyDate;
    
        [DataMember]
        public int? XLoc
        {
            get { return _xLoc; }
            set
            {
                if (_xLoc != value)
                {
                    PublishChanged("XLoc", _xLoc, value);
                    RecordOriginalPropertyValue("XLoc", _xLoc);
                    _xLoc = value;
                    OnPropertyChanged("XLoc");
                }
            }
        }
        private int? _xLoc;
    
        [DataMember]
        public int? YLoc
        {
            get { return _yLoc; }
            set
            {
                if (_yLoc != value)
                {
                    PublishChanged("YLoc", _yLoc, value);
                    RecordOriginalPropertyValue("YLoc", _yLoc);
                    _yLoc = value;
                    OnPropertyChanged("YLoc");
                }
            }
        }
        private int? _yLoc;
    
        [DataMember]
        public int? FontSize
        {
            get { return _fontSize; }
            set
            {
                if (_fontSize != value)
                {
                    PublishChanged("FontSize", _fontSize, value);
                    RecordOriginalPropertyValue("FontSize", _fontSize);
                    _fontSize = value;
                    OnPropertyChanged("FontSize");
                }
            }
        }
        private int? _fontSize;
    
        [DataMember]
        public string FontName
        {
            get { return _fontName; }
            set
            {
                if (_fontName != value)
                {
                    PublishChanged("FontName", _fontName, value);
                    RecordOriginalPropertyValue("FontName", _fontName);
                    _fontName = value;
                    OnPropertyChanged("FontName");
                }
            }
        }
        private string _fontName;
    
        [DataMember]
        public string TextColor
        {
            get { return _textColor; }
            set
            {
                if (_textColor != value)
                {
                    PublishChanged("TextColor", _textColor, value);
                    RecordOriginalPropertyValue("TextColor", _textColor);
                    _textColor = value;
                    OnPropertyChanged("TextColor");
                }
            }
        }
        private string _textColor;
    
        [DataMember]
        public string AnnotationTextDirection
        {
            get { return _annotationTextDirection; }
            set
            {
                if (_annotationTextDirection != value)
                {
                    PublishChanged("AnnotationTextDirection", _annotationTextDirection, value);
                    RecordOriginalPropertyValue("AnnotationTextDirection", _annotationTextDirection);
                    _annotationTextDirection = value;
                    OnPropertyChanged("AnnotationTextDirection");
                }
            }
        }
        private string _annotationTextDirection;
    
        [DataMember]
        public bool? AddWhiteSpace
        {
            get { return _addWhiteSpace; }
            set
            {
                if (_addWhiteSpace != value)
                {
                    PublishChanged("AddWhiteSpace", _addWhiteSpace, value);
                    RecordOriginalPropertyValue("AddWhiteSpace", _addWhiteSpace);
                    _addWhiteSpace = value;
                    OnPropertyChanged("AddWhiteSpace");
                }
            }
        }
        private bool? _addWhiteSpace;
    
        [DataMember]
        public bool? PreserveOriginalImageDimensions
        {
            get { return _preserveOriginalImageDimensions; }
            set
            {
                if (_preserveOriginalImageDimensions != value)
                {
                    PublishChanged("PreserveOriginalImageDimensions", _preserveOriginalImageDimensions, value);
                    RecordOriginalPropertyValue("PreserveOriginalImageDimensions", _preserveOriginalImageDimensions);
                    _preserveOriginalImageDimensions = value;
                    OnPropertyChanged("PreserveOriginalImageDimensions");
                }
            }
        }
        private bool? _preserveOriginalImageDimensions;
    
        [DataMember]
        public string PageSideToApplyAnnotation
        {
            get { return _pageSideToApplyAnnotation; }
            set
            {
                if (_pageSideToApplyAnnotation != value)
                {
                    PublishChanged("PageSideToApplyAnnotation", _pageSideToApplyAnnotation, value);
                    RecordOriginalPropertyValue("PageSideToApplyAnnotation", _pageSideToApplyAnnotation);
                    _pageSideToApplyAnnotation = value;
                    OnPropertyChanged("PageSideToApplyAnnotation");
                }
            }
        }
        private string _pageSideToApplyAnnotation;
    
        [DataMember]
        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set
            {
                if (_sequenceNumber != value)
                {
                    PublishChanged("SequenceNumber", _sequenceNumber, value);
                    RecordOriginalPropertyValue("SequenceNumber", _sequenceNumber);
                    _sequenceNumber = value;
                    OnPropertyChanged("SequenceNumber");
                }
            }
        }
        private int _sequenceNumber;
    
        [DataMember]
        public string ImageFile
        {
            get { return _imageFile; }
            set
            {
                if (_imageFile != value)
                {
                    PublishChanged("ImageFile", _imageFile, value);
                    RecordOriginalPropertyValue("ImageFile", _imageFile);
                    _imageFile = value;
                    OnPropertyChanged("ImageFile");
                }
            }
        }
        private string _imageFile;
    
        [DataMember]
        public int? HorzTextOffset
        {
            get { return _horzTextOffset; }
            set
            {
                if (_horzTextOffset != value)
                {
                    PublishChanged("HorzTextOffset", _horzTextOffset, value);
                    RecordOriginalPropertyValue("HorzTextOffset", _horzTextOffset);
                    _horzTextOffset = value;
                    OnPropertyChanged("HorzTextOffset");
                }
            }
        }
        private int? _horzTextOffset;
    
        [DataMember]
        public bool? IsHtml
        {
            get { return _isHtml; }
            set
            {
                if (_isHtml != value)
                {
                    PublishChanged("IsHtml", _isHtml, value);
                    RecordOriginalPropertyValue("IsHtml", _isHtml);
                    _isHtml = value;
                    OnPropertyChanged("IsHtml");
                }
            }
        }
        private bool? _isHtml;
    
        [DataMember]
        public bool? IsBarcode
        {
            get { return _isBarcode; }
            set
            {
                if (_isBarcode != value)
                {
                    PublishChanged("IsBarcode", _isBarcode, value);
                    RecordOriginalPropertyValue("IsBarcode", _isBarcode);
                    _isBarcode = value;
                    OnPropertyChanged("IsBarcode");
                }
            }
        }
        private bool? _isBarcode;
    
        [DataMember]
        public string PrinterType
        {
            get { return _printerType; }
            set
            {
                if (_printerType != value)
                {
                    PublishChanged("PrinterType", _printerType, value);
                    RecordOriginalPropertyValue("PrinterType", _printerType);
                    _printerType = value;
                    OnPropertyChanged("PrinterType");
                }
            }
        }
        private string _printerType;
    
        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    RecordOriginalPropertyValue("Description", _description);
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string _description;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<Book> Books
        {
            get
            {
                if (_books == null)
                {
                    _books = new TrackableCollection<Book>();
                    _books.CollectionChanged += FixupBooks;
                }
                return _books;
            }
            set
            {
                if (!ReferenceEquals(_books, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_books != null)
                        _books.CollectionChanged -= FixupBooks;
                    _books = value;
                    if (_books != null)
                        _books.CollectionChanged += FixupBooks;
                    OnNavigationPropertyChanged("Books");
                }
            }
        }
        private TrackableCollection<Book> _books;
    
        [DataMember]
        public TrackableCollection<PaymentType> PaymentTypes
        {
            get
            {
                if (_paymentTypes == null)
                {
                    _paymentTypes = new TrackableCollection<PaymentType>();
                    _paymentTypes.CollectionChanged += FixupPaymentTypes;
                }
                return _paymentTypes;
            }
            set
            {
                if (!ReferenceEquals(_paymentTypes, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_paymentTypes != null)
                        _paymentTypes.CollectionChanged -= FixupPaymentTypes;
                    _paymentTypes = value;
                    if (_paymentTypes != null)
                        _paymentTypes.CollectionChanged += FixupPaymentTypes;
                    OnNavigationPropertyChanged("PaymentTypes");
                }
            }
        }
        private TrackableCollection<PaymentType> _paymentTypes;
    
        [DataMember]
        public TrackableCollection<Book> Books1
        {
            get
            {
                if (_books1 == null)
                {
                    _books1 = new TrackableCollection<Book>();
                    _books1.CollectionChanged += FixupBooks1;
                }
                return _books1;
            }
            set
            {
                if (!ReferenceEquals(_books1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_books1 != null)
                        _books1.CollectionChanged -= FixupBooks1;
                    _books1 = value;
                    if (_books1 != null)
                        _books1.CollectionChanged += FixupBooks1;
                    OnNavigationPropertyChanged("Books1");
                }
            }
        }
        private TrackableCollection<Book> _books1;
    
        [DataMember]
        public TrackableCollection<Book> Books11
        {
            get
            {
                if (_books11 == null)
                {
                    _books11 = new TrackableCollection<Book>();
                    _books11.CollectionChanged += FixupBooks11;
                }
                return _books11;
            }
            set
            {
                if (!ReferenceEquals(_books11, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_books11 != null)
                        _books11.CollectionChanged -= FixupBooks11;
                    _books11 = value;
                    if (_books11 != null)
                        _books11.CollectionChanged += FixupBooks11;
                    OnNavigationPropertyChanged("Books11");
                }
            }
        }
        private TrackableCollection<Book> _books11;
    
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
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_documentTypes != null)
                        _documentTypes.CollectionChanged -= FixupDocumentTypes;
                    _documentTypes = value;
                    if (_documentTypes != null)
                        _documentTypes.CollectionChanged += FixupDocumentTypes;
                    OnNavigationPropertyChanged("DocumentTypes");
                }
            }
        }
        private TrackableCollection<DocumentType> _documentTypes;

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

        // Records the original value; a null nullable value is recorded as the default of its underlying type
        private void RecordOriginalPropertyValue<T>(string propertyName, T originalValue)
        {
            if (originalValue != null || typeof(T) == typeof(string))
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }

            Type declaredType = TypeExtensions.GetDeclaredType(originalValue);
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
                ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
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
            Books.Clear();
            PaymentTypes.Clear();
            Books1.Clear();
            Books11.Clear();
            DocumentTypes.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupBooks(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Book item in e.NewItems)
                {
                    item.Endorsement = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Books", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Book item in e.OldItems)
                {
                    if (ReferenceEquals(item.Endorsement, this))
                    {
                        item.Endorsement = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Books", item);
                    }
                }
            }
        }
    
        private void FixupPaymentTypes(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PaymentType item in e.NewItems)
                {
                    item.Endorsement = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PaymentTypes", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PaymentType item in e.OldItems)
                {
                    if (ReferenceEquals(item.Endorsement, this))
                    {
                        item.Endorsement = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PaymentTypes", item);
                    }
                }
            }
        }
    
        private void FixupBooks1(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Book item in e.NewItems)
                {
                    item.Endorsement = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Books1", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Book item in e.OldItems)
                {
                    if (ReferenceEquals(item.Endorsement, this))
                    {
                        item.Endorsement = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Books1", item);
                    }
                }
            }
        }
    
        private void FixupBooks11(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Book item in e.NewItems)
                {
                    item.Endorsement = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Books11", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Book item in e.OldItems)
                {
                    if (ReferenceEquals(item.Endorsement, this))
                    {
                        item.Endorsement = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Books11", item);
                    }
                }
            }
        }
    
        private void FixupDocumentTypes(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentType item in e.NewItems)
                {
                    item.Endorsement = this;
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
                    if (ReferenceEquals(item.Endorsement, this))
                    {
                        item.Endorsement = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentTypes", item);
                    }
                }
            }
        }

        #endregion
    }
}

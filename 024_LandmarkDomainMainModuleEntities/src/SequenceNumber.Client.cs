using System;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.Specialized;

using FENRIZA.Domain.Core.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference=true)]
    [GeneratedCode("STE-EF", ".NET 4.0"), ExcludeFromCodeCoverage]
    [KnownType(typeof(Book))]
    public partial class SequenceNumber : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ISequenceNumber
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
        public string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    PublishChanged("Code", _code, value);
                    ChangeTracker.RecordOriginalValue("Code", _code);
                    _code = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        private string _code;
    
        [DataMember]
        public Nullable<long> SequenceNumber1
        {
            get { return _sequenceNumber1; }
            set
            {
                if (_sequenceNumber1 != value)
                {
                    PublishChanged("SequenceNumber1", _sequenceNumber1, value);
                    if (_sequenceNumber1.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("SequenceNumber1", _sequenceNumber1);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<Nullable<long>>(_sequenceNumber1);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("SequenceNumber1", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("SequenceNumber1", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("SequenceNumber1", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("SequenceNumber1", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("SequenceNumber1", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("SequenceNumber1", decimal.Zero);
                    }
                    _sequenceNumber1 = value;

                    OnPropertyChanged("SequenceNumber1");
                }
            }
        }
        private Nullable<long> _sequenceNumber1;
    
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
            get { return _createDate != DateTime.MinValue ? _createDate : DateTime.Now; }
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
            get { return _modifyDate ?? DateTime.Now; } 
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
        public string Prefix
        {
            get { return _prefix; }
            set
            {
                if (_prefix != value)
                {
                    PublishChanged("Prefix", _prefix, value);
                    ChangeTracker.RecordOriginalValue("Prefix", _prefix);
                    _prefix = value;
                    OnPropertyChanged("Prefix");
                }
            }
        }
        private string _prefix;
    
        [DataMember]
        public string Format
        {
            get { return _format; }
            set
            {
                if (_format != value)
                {
                    PublishChanged("Format", _format, value);
                    ChangeTracker.RecordOriginalValue("Format", _format);
                    _format = value;
                    OnPropertyChanged("Format");
                }
            }
        }
        private string _format;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<Book> BooksForBookNumber
        {
            get
            {
                if (_booksForBookNumber == null)
                {
                    _booksForBookNumber = new TrackableCollection<Book>();
                    _booksForBookNumber.CollectionChanged += FixupBooksForBookNumber;
                }
                return _booksForBookNumber;
            }
            set
            {
                if (!ReferenceEquals(_booksForBookNumber, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_booksForBookNumber != null)
                    {
                        _booksForBookNumber.CollectionChanged -= FixupBooksForBookNumber;
                    }
                    _booksForBookNumber = value;
                    if (_booksForBookNumber != null)
                    {
                        _booksForBookNumber.CollectionChanged += FixupBooksForBookNumber;
                    }
                    OnNavigationPropertyChanged("BooksForBookNumber");
                }
            }
        }
        private TrackableCollection<Book> _booksForBookNumber;
    
        [DataMember]
        public TrackableCollection<Book> BooksForCFN
        {
            get
            {
                if (_booksForCFN == null)
                {
                    _booksForCFN = new TrackableCollection<Book>();
                    _booksForCFN.CollectionChanged += FixupBooksForCFN;
                }
                return _booksForCFN;
            }
            set
            {
                if (!ReferenceEquals(_booksForCFN, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_booksForCFN != null)
                    {
                        _booksForCFN.CollectionChanged -= FixupBooksForCFN;
                    }
                    _booksForCFN = value;
                    if (_booksForCFN != null)
                    {
                        _booksForCFN.CollectionChanged += FixupBooksForCFN;
                    }
                    OnNavigationPropertyChanged("BooksForCFN");
                }
            }
        }
        private TrackableCollection<Book> _booksForCFN;
    
        [DataMember]
        public TrackableCollection<Book> Books2
        {
            get
            {
                if (_books2 == null)
                {
                    _books2 = new TrackableCollection<Book>();
                    _books2.CollectionChanged += FixupBooks2;
                }
                return _books2;
            }
            set
            {
                if (!ReferenceEquals(_books2, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_books2 != null)
                    {
                        _books2.CollectionChanged -= FixupBooks2;
                    }
                    _books2 = value;
                    if (_books2 != null)
                    {
                        _books2.CollectionChanged += FixupBooks2;
                    }
                    OnNavigationPropertyChanged("Books2");
                }
            }
        }
        private TrackableCollection<Book> _books2;

        #endregion

    
        #region ChangeTracking
    
        #region INotifyPropertyChanged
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
            if(ChangeTracker.State == ObjectState.Modified)
                Dirty = true;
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
        #endregion
    
        #region IObjectWithChangeTracker
    
        /// <summary>
        /// Track this object, and all of its tracked children
        /// </summary>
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

        /// <summary>
        /// When setting the object state to Deleted, clear the object's references to break any relationships so that Find will not
        /// return this object. This will also cause the context to treat these relationships as severed.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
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
            this.ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            BooksForBookNumber.Clear();
            BooksForCFN.Clear();
            Books2.Clear();
        }

        #endregion
    
        #region Association Fixup
    
        private void FixupBooksForBookNumber(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Book item in e.NewItems)
                {
                    item.BookSequenceNumber = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("BooksForBookNumber", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Book item in e.OldItems)
                {
                    if (ReferenceEquals(item.BookSequenceNumber, this))
                    {
                        item.BookSequenceNumber = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("BooksForBookNumber", item);
                    }
                }
            }
        }
    
        private void FixupBooksForCFN(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Book item in e.NewItems)
                {
                    item.CFNSequenceNumber = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("BooksForCFN", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Book item in e.OldItems)
                {
                    if (ReferenceEquals(item.CFNSequenceNumber, this))
                    {
                        item.CFNSequenceNumber = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("BooksForCFN", item);
                    }
                }
            }
        }
    
        private void FixupBooks2(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Book item in e.NewItems)
                {
                    item.SequenceNumber2 = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Books2", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Book item in e.OldItems)
                {
                    if (ReferenceEquals(item.SequenceNumber2, this))
                    {
                        item.SequenceNumber2 = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Books2", item);
                    }
                }
            }
        }

        #endregion
    
        #endregion

    }
}

using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(TorrenMemorial))]
    [KnownType(typeof(TorrenParty))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class Torren : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ITorren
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
        public Nullable<long> CurrentCertificateNumber
        {
            get { return _currentCertificateNumber; }
            set
            {
                if (_currentCertificateNumber != value)
                {
                    PublishChanged("CurrentCertificateNumber", _currentCertificateNumber, value);
                    RecordOriginalPropertyValue("CurrentCertificateNumber", _currentCertificateNumber);
                    _currentCertificateNumber = value;
                    OnPropertyChanged("CurrentCertificateNumber");
                }
            }
        }
        private Nullable<long> _currentCertificateNumber;
    
        [DataMember]
        public Nullable<DateTime> CurrentCertificateDate
        {
            get { return _currentCertificateDate; }
            set
            {
                if (_currentCertificateDate != value)
                {
                    PublishChanged("CurrentCertificateDate", _currentCertificateDate, value);
                    RecordOriginalPropertyValue("CurrentCertificateDate", _currentCertificateDate);
                    _currentCertificateDate = value;
                    OnPropertyChanged("CurrentCertificateDate");
                }
            }
        }
        private Nullable<DateTime> _currentCertificateDate;
    
        [DataMember]
        public Nullable<long> CurrentBookNumber
        {
            get { return _currentBookNumber; }
            set
            {
                if (_currentBookNumber != value)
                {
                    PublishChanged("CurrentBookNumber", _currentBookNumber, value);
                    RecordOriginalPropertyValue("CurrentBookNumber", _currentBookNumber);
                    _currentBookNumber = value;
                    OnPropertyChanged("CurrentBookNumber");
                }
            }
        }
        private Nullable<long> _currentBookNumber;
    
        [DataMember]
        public Nullable<long> CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                if (_currentPageNumber != value)
                {
                    PublishChanged("CurrentPageNumber", _currentPageNumber, value);
                    RecordOriginalPropertyValue("CurrentPageNumber", _currentPageNumber);
                    _currentPageNumber = value;
                    OnPropertyChanged("CurrentPageNumber");
                }
            }
        }
        private Nullable<long> _currentPageNumber;
    
        [DataMember]
        public Nullable<long> CurrentTitleNumber
        {
            get { return _currentTitleNumber; }
            set
            {
                if (_currentTitleNumber != value)
                {
                    PublishChanged("CurrentTitleNumber", _currentTitleNumber, value);
                    RecordOriginalPropertyValue("CurrentTitleNumber", _currentTitleNumber);
                    _currentTitleNumber = value;
                    OnPropertyChanged("CurrentTitleNumber");
                }
            }
        }
        private Nullable<long> _currentTitleNumber;
    
        [DataMember]
        public Nullable<long> FromCertificateNumber
        {
            get { return _fromCertificateNumber; }
            set
            {
                if (_fromCertificateNumber != value)
                {
                    PublishChanged("FromCertificateNumber", _fromCertificateNumber, value);
                    RecordOriginalPropertyValue("FromCertificateNumber", _fromCertificateNumber);
                    _fromCertificateNumber = value;
                    OnPropertyChanged("FromCertificateNumber");
                }
            }
        }
        private Nullable<long> _fromCertificateNumber;
    
        [DataMember]
        public Nullable<DateTime> FromCertificateDate
        {
            get { return _fromCertificateDate; }
            set
            {
                if (_fromCertificateDate != value)
                {
                    PublishChanged("FromCertificateDate", _fromCertificateDate, value);
                    RecordOriginalPropertyValue("FromCertificateDate", _fromCertificateDate);
                    _fromCertificateDate = value;
                    OnPropertyChanged("FromCertificateDate");
                }
            }
        }
        private Nullable<DateTime> _fromCertificateDate;
    
        [DataMember]
        public Nullable<long> FromBookNumber
        {
            get { return _fromBookNumber; }
            set
            {
                if (_fromBookNumber != value)
                {
                    PublishChanged("FromBookNumber", _fromBookNumber, value);
                    RecordOriginalPropertyValue("FromBookNumber", _fromBookNumber);
                    _fromBookNumber = value;
                    OnPropertyChanged("FromBookNumber");
                }
            }
        }
        private Nullable<long> _fromBookNumber;
    
        [DataMember]
        public Nullable<long> FromPageNumber
        {
            get { return _fromPageNumber; }
            set
            {
                if (_fromPageNumber != value)
                {
                    PublishChanged("FromPageNumber", _fromPageNumber, value);
                    RecordOriginalPropertyValue("FromPageNumber", _fromPageNumber);
                    _fromPageNumber = value;
                    OnPropertyChanged("FromPageNumber");
                }
            }
        }
        private Nullable<long> _fromPageNumber;
    
        [DataMember]
        public Nullable<long> OrigCertificateNumber
        {
            get { return _origCertificateNumber; }
            set
            {
                if (_origCertificateNumber != value)
                {
                    PublishChanged("OrigCertificateNumber", _origCertificateNumber, value);
                    RecordOriginalPropertyValue("OrigCertificateNumber", _origCertificateNumber);
                    _origCertificateNumber = value;
                    OnPropertyChanged("OrigCertificateNumber");
                }
            }
        }
        private Nullable<long> _origCertificateNumber;
    
        [DataMember]
        public Nullable<DateTime> OrigCertificateDate
        {
            get { return _origCertificateDate; }
            set
            {
                if (_origCertificateDate != value)
                {
                    PublishChanged("OrigCertificateDate", _origCertificateDate, value);
                    RecordOriginalPropertyValue("OrigCertificateDate", _origCertificateDate);
                    _origCertificateDate = value;
                    OnPropertyChanged("OrigCertificateDate");
                }
            }
        }
        private Nullable<DateTime> _origCertificateDate;
    
        [DataMember]
        public Nullable<long> OrigBookNumber
        {
            get { return _origBookNumber; }
            set
            {
                if (_origBookNumber != value)
                {
                    PublishChanged("OrigBookNumber", _origBookNumber, value);
                    RecordOriginalPropertyValue("OrigBookNumber", _origBookNumber);
                    _origBookNumber = value;
                    OnPropertyChanged("OrigBookNumber");
                }
            }
        }
        private Nullable<long> _origBookNumber;
    
        [DataMember]
        public Nullable<long> OrigPageNumber
        {
            get { return _origPageNumber; }
            set
            {
                if (_origPageNumber != value)
                {
                    PublishChanged("OrigPageNumber", _origPageNumber, value);
                    RecordOriginalPropertyValue("OrigPageNumber", _origPageNumber);
                    _origPageNumber = value;
                    OnPropertyChanged("OrigPageNumber");
                }
            }
        }
        private Nullable<long> _origPageNumber;
    
        [DataMember]
        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    PublishChanged("Status", _status, value);
                    RecordOriginalPropertyValue("Status", _status);
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
        private string _status;
    
        [DataMember]
        public string DocumentClerkFileNumber
        {
            get { return _documentClerkFileNumber; }
            set
            {
                if (_documentClerkFileNumber != value)
                {
                    PublishChanged("DocumentClerkFileNumber", _documentClerkFileNumber, value);
                    RecordOriginalPropertyValue("DocumentClerkFileNumber", _documentClerkFileNumber);
                    _documentClerkFileNumber = value;
                    OnPropertyChanged("DocumentClerkFileNumber");
                }
            }
        }
        private string _documentClerkFileNumber;
    
        [DataMember]
        public string Lots
        {
            get { return _lots; }
            set
            {
                if (_lots != value)
                {
                    PublishChanged("Lots", _lots, value);
                    RecordOriginalPropertyValue("Lots", _lots);
                    _lots = value;
                    OnPropertyChanged("Lots");
                }
            }
        }
        private string _lots;
    
        [DataMember]
        public string Block
        {
            get { return _block; }
            set
            {
                if (_block != value)
                {
                    PublishChanged("Block", _block, value);
                    RecordOriginalPropertyValue("Block", _block);
                    _block = value;
                    OnPropertyChanged("Block");
                }
            }
        }
        private string _block;
    
        [DataMember]
        public string Subdivision
        {
            get { return _subdivision; }
            set
            {
                if (_subdivision != value)
                {
                    PublishChanged("Subdivision", _subdivision, value);
                    RecordOriginalPropertyValue("Subdivision", _subdivision);
                    _subdivision = value;
                    OnPropertyChanged("Subdivision");
                }
            }
        }
        private string _subdivision;
    
        [DataMember]
        public string Section
        {
            get { return _section; }
            set
            {
                if (_section != value)
                {
                    PublishChanged("Section", _section, value);
                    RecordOriginalPropertyValue("Section", _section);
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
                    RecordOriginalPropertyValue("Township", _township);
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
                    RecordOriginalPropertyValue("Range", _range);
                    _range = value;
                    OnPropertyChanged("Range");
                }
            }
        }
        private string _range;
    
        [DataMember]
        public string MapPage
        {
            get { return _mapPage; }
            set
            {
                if (_mapPage != value)
                {
                    PublishChanged("MapPage", _mapPage, value);
                    RecordOriginalPropertyValue("MapPage", _mapPage);
                    _mapPage = value;
                    OnPropertyChanged("MapPage");
                }
            }
        }
        private string _mapPage;
    
        [DataMember]
        public string LegalDescription
        {
            get { return _legalDescription; }
            set
            {
                if (_legalDescription != value)
                {
                    PublishChanged("LegalDescription", _legalDescription, value);
                    RecordOriginalPropertyValue("LegalDescription", _legalDescription);
                    _legalDescription = value;
                    OnPropertyChanged("LegalDescription");
                }
            }
        }
        private string _legalDescription;
    
        [DataMember]
        public string Remarks
        {
            get { return _remarks; }
            set
            {
                if (_remarks != value)
                {
                    PublishChanged("Remarks", _remarks, value);
                    RecordOriginalPropertyValue("Remarks", _remarks);
                    _remarks = value;
                    OnPropertyChanged("Remarks");
                }
            }
        }
        private string _remarks;
    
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
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<DateTime> ModifyDate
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
        private Nullable<DateTime> _modifyDate;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<TorrenMemorial> TorrenMemorials
        {
            get
            {
                if (_torrenMemorials == null)
                {
                    _torrenMemorials = new TrackableCollection<TorrenMemorial>();
                    _torrenMemorials.CollectionChanged += FixupTorrenMemorials;
                }
                return _torrenMemorials;
            }
            set
            {
                if (!ReferenceEquals(_torrenMemorials, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_torrenMemorials != null)
                        _torrenMemorials.CollectionChanged -= FixupTorrenMemorials;
                    _torrenMemorials = value;
                    if (_torrenMemorials != null)
                        _torrenMemorials.CollectionChanged += FixupTorrenMemorials;
                    OnNavigationPropertyChanged("TorrenMemorials");
                }
            }
        }
        private TrackableCollection<TorrenMemorial> _torrenMemorials;
    
        [DataMember]
        public TrackableCollection<TorrenParty> TorrenParties
        {
            get
            {
                if (_torrenParties == null)
                {
                    _torrenParties = new TrackableCollection<TorrenParty>();
                    _torrenParties.CollectionChanged += FixupTorrenParties;
                }
                return _torrenParties;
            }
            set
            {
                if (!ReferenceEquals(_torrenParties, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_torrenParties != null)
                        _torrenParties.CollectionChanged -= FixupTorrenParties;
                    _torrenParties = value;
                    if (_torrenParties != null)
                        _torrenParties.CollectionChanged += FixupTorrenParties;
                    OnNavigationPropertyChanged("TorrenParties");
                }
            }
        }
        private TrackableCollection<TorrenParty> _torrenParties;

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
            TorrenMemorials.Clear();
            TorrenParties.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupTorrenMemorials(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TorrenMemorial item in e.NewItems)
                {
                    item.Torren = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TorrenMemorials", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TorrenMemorial item in e.OldItems)
                {
                    if (ReferenceEquals(item.Torren, this))
                    {
                        item.Torren = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TorrenMemorials", item);
                    }
                }
            }
        }
    
        private void FixupTorrenParties(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (TorrenParty item in e.NewItems)
                {
                    item.Torren = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TorrenParties", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TorrenParty item in e.OldItems)
                {
                    if (ReferenceEquals(item.Torren, this))
                    {
                        item.Torren = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TorrenParties", item);
                    }
                }
            }
        }

        #endregion
    }
}

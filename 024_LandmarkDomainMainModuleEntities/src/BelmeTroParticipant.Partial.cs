/*
 * Holds a self-tracking participant entity that links to one BelmeTro and one Order, through
 * nullable key values and through navigation references. Each scalar setter publishes the change
 * with PublishChanged and stores the old value in the ObjectChangeTracker. It then saves the field
 * and calls OnPropertyChanged, which can move the entity to Modified and set Dirty. The navigation
 * setters replace their field and then run a fixup that moves this participant between the
 * parents' BelmeTroParticipants collections and copies the parent's Id into the matching key,
 * while setting a key that no longer matches a loaded parent clears that parent. IsDeserializing
 * pauses these cross-updates while members arrive, and entering the Deleted state clears both
 * parents.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;

    // CompositeKey Start <- Don't Remove.
    public partial class BelmeTroParticipant: IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IBelmeTroParticipant
    {
        #region Primitive Properties
    
        /// <summary>
        /// Id is the entity key: while change tracking is on, it may change only in the Added
        /// state, and any other tracked state makes the setter throw.
        /// </summary>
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
                    this.PublishChanged("Id", this._id, value);
                    // For example, an Unchanged tracked entity with Id 5 set to 6 throws
                    // InvalidOperationException, while the same assignment with tracking off, or
                    // in the Added state, stores 6 and raises Id.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != _id)
                    {
                        throw new InvalidOperationException(string.Format("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state."));
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public Nullable<long> BelmeTroId
        {
            get
            {
                return _belmeTroId;
            }
            set
            {
                // The comparison is lifted Nullable equality, so null to null is no change and
                // null to 0 is a change.
                if(BelmeTroId != value)
                {
                    this.PublishChanged("BelmeTroId", this._belmeTroId, value);
                    // A non-null old key is recorded as it stands, so the tracker keeps the value
                    // that was present before this assignment.
                    if (_belmeTroId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("BelmeTroId", _belmeTroId);
                    }
                    else
                    {
                        // When the old value is null, the recorded original is a typed default
                        // picked by the type that GetDeclaredType reports: DateTime.MinValue,
                        // false, or zero as int, long, short or decimal. If no branch matches,
                        // nothing is recorded for this change.
                        Type dataType = _belmeTroId.GetDeclaredType();
                        if (dataType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("BelmeTroId", Convert.ToDateTime(DateTime.MinValue));
                        }
                        else if (dataType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("BelmeTroId", Convert.ToBoolean(false));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("BelmeTroId", Convert.ToInt32(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("BelmeTroId", Convert.ToInt64(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("BelmeTroId", Convert.ToInt16(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("BelmeTroId", Convert.ToDecimal (0));
                        }
                    }
                    // Outside deserialization, a new key that no longer matches the loaded
                    // BelmeTro's Id drops that reference, so the key and the navigation property
                    // never disagree. During deserialization the members arrive one by one, so the
                    // check is skipped.
                    if (!IsDeserializing)
                    {
                        if (this.BelmeTro != null && this.BelmeTro.Id != value)
                        {
                            // Clearing BelmeTro runs FixupBelmeTro, which sets BelmeTroId to null
                            // through this same setter. The assignment below runs after that, so
                            // the new value still wins.
                            this.BelmeTro = null;
                        }
                    }
                    _belmeTroId = value;
                    OnPropertyChanged("BelmeTroId");
                }
            }
        }
        private Nullable<long> _belmeTroId;
    
        [DataMember]
        public Nullable<long> OrderId
        {
            get
            {
                return _orderId;
            }
            set
            {
                // The null-to-value and value-to-null cases follow the same recording rule as
                // BelmeTroId.
                if(OrderId != value)
                {
                    this.PublishChanged("OrderId", this._orderId, value);
                    if (_orderId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("OrderId", _orderId);
                    }
                    else
                    {
                        // The same typed-default choice as BelmeTroId is used when the old OrderId
                        // is null.
                        Type dataType = _orderId.GetDeclaredType();
                        if (dataType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", Convert.ToDateTime(DateTime.MinValue));
                        }
                        else if (dataType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", Convert.ToBoolean(false));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", Convert.ToInt32(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", Convert.ToInt64(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", Convert.ToInt16(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", Convert.ToDecimal (0));
                        }
                    }
                    // The same rule as BelmeTroId applies: a key that no longer matches the loaded
                    // Order's Id clears Order, and the key is then set below.
                    if (!IsDeserializing)
                    {
                        if (this.Order != null && this.Order.Id != value)
                        {
                            this.Order = null;
                        }
                    }
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        private Nullable<long> _orderId;
    
        [DataMember]
        public DateTime CreateDate
        {
            get
            {
                // An unset CreateDate still holds DateTime.MinValue and reads as the current local
                // time, so two reads can differ until a real value is stored.
                if (_createDate == DateTime.MinValue)
                    return DateTime.Now;
                return _createDate;
            }
            set
            {
                // The setter compares against the raw field, not the getter, so assigning any date
                // to an unset entity counts as a change and records MinValue as the original.
                if (_createDate != value)
                {
                    this.PublishChanged("CreateDate", this._createDate, value);
                    var oldvalue = _createDate;
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private DateTime _createDate;
    
        [DataMember]
        public long CreateByUserId
        {
            get
            {
                return _createByUserId;
            }
            set
            {
                // The key is a plain long, so the recorded original is the old number itself, 0 on
                // an entity that was never given a creator.
                if (_createByUserId != value)
                {
                    this.PublishChanged("CreateByUserId", this._createByUserId, value);
                    var oldvalue = _createByUserId;
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get
            {
                // A null ModifyDate reads as the current local time, so this getter does not
                // return null even though the field can hold null.
                if(_modifyDate == null) return DateTime.Now;
                return _modifyDate;
            }
            set
            {
                // The setter tests the raw field, so the HasValue branch below sees the stored
                // null, not the time the getter would report.
                if(_modifyDate != value)
                {
                    this.PublishChanged("ModifyDate", this._modifyDate, value);
                    if (_modifyDate.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        // The same typed-default rule as BelmeTroId applies here.
                        Type dataType = _modifyDate.GetDeclaredType();
                        if (dataType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", Convert.ToDateTime(DateTime.MinValue));
                        }
                        else if (dataType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", Convert.ToBoolean(false));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", Convert.ToInt32(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", Convert.ToInt64(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", Convert.ToInt16(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", Convert.ToDecimal (0));
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get
            {
                return _modifyByUserId;
            }
            set
            {
                // Null and non-null originals are recorded in the same way as BelmeTroId.
                if(ModifyByUserId != value)
                {
                    this.PublishChanged("ModifyByUserId", this._modifyByUserId, value);
                    if (_modifyByUserId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type dataType = _modifyByUserId.GetDeclaredType();
                        if (dataType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", Convert.ToDateTime(DateTime.MinValue));
                        }
                        else if (dataType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", Convert.ToBoolean(false));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", Convert.ToInt32(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", Convert.ToInt64(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", Convert.ToInt16(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", Convert.ToDecimal (0));
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public string ContactName
        {
            get
            {
                return _contactName;
            }
            set
            {
                // String == is an ordinal comparison, so a change only in case counts as a change,
                // and the old string, null included, is recorded.
                if (_contactName != value)
                {
                    this.PublishChanged("ContactName", this._contactName, value);
                    ChangeTracker.RecordOriginalValue("ContactName", _contactName);
                    _contactName = value;
                    OnPropertyChanged("ContactName");
                }
            }
        }
        private string _contactName;
    
        [DataMember]
        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                // Recorded and raised in the same way as ContactName.
                if (_companyName != value)
                {
                    this.PublishChanged("CompanyName", this._companyName, value);
                    ChangeTracker.RecordOriginalValue("CompanyName", _companyName);
                    _companyName = value;
                    OnPropertyChanged("CompanyName");
                }
            }
        }
        private string _companyName;
    
        [DataMember]
        public string ReferenceNumber
        {
            get
            {
                return _referenceNumber;
            }
            set
            {
                // Recorded and raised in the same way as ContactName.
                if (_referenceNumber != value)
                {
                    this.PublishChanged("ReferenceNumber", this._referenceNumber, value);
                    ChangeTracker.RecordOriginalValue("ReferenceNumber", _referenceNumber);
                    _referenceNumber = value;
                    OnPropertyChanged("ReferenceNumber");
                }
            }
        }
        private string _referenceNumber;
    
        [DataMember]
        public string ParticipationStatus
        {
            get
            {
                return _participationStatus;
            }
            set
            {
                // Recorded and raised in the same way as ContactName.
                if (_participationStatus != value)
                {
                    this.PublishChanged("ParticipationStatus", this._participationStatus, value);
                    ChangeTracker.RecordOriginalValue("ParticipationStatus", _participationStatus);
                    _participationStatus = value;
                    OnPropertyChanged("ParticipationStatus");
                }
            }
        }
        private string _participationStatus;
    
        [DataMember]
        public string ParticipantType
        {
            get
            {
                return _participantType;
            }
            set
            {
                // IsSubmitter reads this value trimmed and lower-cased and compares it with
                // "submitter", so case and surrounding spaces don't affect that check.
                if (_participantType != value)
                {
                    this.PublishChanged("ParticipantType", this._participantType, value);
                    ChangeTracker.RecordOriginalValue("ParticipantType", _participantType);
                    _participantType = value;
                    OnPropertyChanged("ParticipantType");
                }
            }
        }
        private string _participantType;
    
        [DataMember]
        public Nullable<DateTime> EffectiveDate
        {
            get
            {
                return _effectiveDate;
            }
            set
            {
                // Unlike ModifyDate, the getter returns the stored value, so a null EffectiveDate
                // reads as null.
                if(EffectiveDate != value)
                {
                    this.PublishChanged("EffectiveDate", this._effectiveDate, value);
                    if (_effectiveDate.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("EffectiveDate", _effectiveDate);
                    }
                    else
                    {
                        // The same typed-default rule as BelmeTroId applies when the old date is
                        // null.
                        Type dataType = _effectiveDate.GetDeclaredType();
                        if (dataType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveDate", Convert.ToDateTime(DateTime.MinValue));
                        }
                        else if (dataType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveDate", Convert.ToBoolean(false));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveDate", Convert.ToInt32(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveDate", Convert.ToInt64(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveDate", Convert.ToInt16(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EffectiveDate", Convert.ToDecimal (0));
                        }
                    }
                    _effectiveDate = value;
                    OnPropertyChanged("EffectiveDate");
                }
            }
        }
        private Nullable<DateTime> _effectiveDate;
    
        [DataMember]
        public string VenderDocumentIds
        {
            get
            {
                return _venderDocumentIds;
            }
            set
            {
                // DocumentInfo, IsLinkedToDoc and SeqPosForDoc split this text on commas and then
                // on '|', reading the part before '|' as a vendor document id and the part after
                // it as a sequence number.
                if (_venderDocumentIds != value)
                {
                    this.PublishChanged("VenderDocumentIds", this._venderDocumentIds, value);
                    ChangeTracker.RecordOriginalValue("VenderDocumentIds", _venderDocumentIds);
                    _venderDocumentIds = value;
                    OnPropertyChanged("VenderDocumentIds");
                }
            }
        }
        private string _venderDocumentIds;
    
        [DataMember]
        public Nullable<DateTime> LastValidatedDate
        {
            get
            {
                return _lastValidatedDate;
            }
            set
            {
                // ValidationInfo is computed from this value, but the setter raises only
                // LastValidatedDate; OnValidationInfoChanged raises ValidationInfo on its own.
                if(LastValidatedDate != value)
                {
                    this.PublishChanged("LastValidatedDate", this._lastValidatedDate, value);
                    if (_lastValidatedDate.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("LastValidatedDate", _lastValidatedDate);
                    }
                    else
                    {
                        // The same typed-default rule as BelmeTroId applies when the old date is
                        // null.
                        Type dataType = _lastValidatedDate.GetDeclaredType();
                        if (dataType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("LastValidatedDate", Convert.ToDateTime(DateTime.MinValue));
                        }
                        else if (dataType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("LastValidatedDate", Convert.ToBoolean(false));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("LastValidatedDate", Convert.ToInt32(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("LastValidatedDate", Convert.ToInt64(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("LastValidatedDate", Convert.ToInt16(0));
                        }
                        else if (dataType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("LastValidatedDate", Convert.ToDecimal (0));
                        }
                    }
                    _lastValidatedDate = value;
                    OnPropertyChanged("LastValidatedDate");
                }
            }
        }
        private Nullable<DateTime> _lastValidatedDate;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Assigning null removes this participant from the old BelmeTro's collection and, through
        /// the fixup, sets BelmeTroId to null. The navigation event itself does not mark the entity
        /// Modified, but the key change made by the fixup can.
        /// </summary>
        [DataMember]
        public BelmeTro BelmeTro
        {
            get { return _belmeTro; }
            set
            {
                // This is a reference comparison, so assigning a different BelmeTro instance with
                // the same Id still runs the fixup.
                if (!ReferenceEquals(_belmeTro, value))
                {
                    var previousValue = _belmeTro;
                    // The field is set before the fixup runs. FixupBelmeTro reads the new parent
                    // through the property and the old parent through previousValue.
                    _belmeTro = value;
                    FixupBelmeTro(previousValue);
                    OnNavigationPropertyChanged("BelmeTro");
                }
            }
        }
        private BelmeTro _belmeTro;
    
        /// <summary>
        /// For example, setting Order to an Order whose Id is 7 adds this participant to that
        /// Order's BelmeTroParticipants and sets OrderId to 7. When tracking is on, it also records
        /// the previous Order as the original.
        /// </summary>
        [DataMember]
        public Order Order
        {
            get { return _order; }
            set
            {
                if (!ReferenceEquals(_order, value))
                {
                    var previousValue = _order;
                    _order = value;
                    // The field is already updated, so FixupOrder sees the new Order through the
                    // property and the old one through previousValue.
                    FixupOrder(previousValue);
                    OnNavigationPropertyChanged("Order");
                }
            }
        }
        private Order _order;

        #endregion

        #region ChangeTracking
        /// <summary>
        /// State moves only from a tracked, unchanged state to Modified. An Added or Deleted entity
        /// keeps its state, so editing a new entity leaves it Added and does not set Dirty.
        /// </summary>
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
            // Dirty is set only after the event handlers have run, and only when the resulting
            // state is Modified.
            if (ChangeTracker.State == ObjectState.Modified)
                Dirty = true;
        }
    
        /// <summary>
        /// This only raises PropertyChanged and leaves ChangeTracker.State alone, so a changed
        /// reference by itself does not mark the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// The event is exposed only through INotifyPropertyChanged. Selected and
        /// OnValidationInfoChanged raise the same private _propertyChanged field.
        /// </summary>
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
    
        /// <summary>
        /// Backing field for ChangeTracker; it can be null until the first read or after null is
        /// assigned.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            // The first read creates a tracker and subscribes to its state changes, so reading
            // ChangeTracker never yields null.
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // The handler is moved from the old tracker to the new one, so only the current
            // tracker's move to Deleted clears this entity's parents. Assigning null unsubscribes,
            // and the next read creates a fresh tracker.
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
            // Entering Deleted detaches the entity from both parents. The fixups remove it from
            // their BelmeTroParticipants collections and set BelmeTroId and OrderId to null.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// True only between OnDeserializing and OnDeserialized. While it is true, the key setters
        /// keep their navigation references and both fixups return at once.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Deserialization ends with tracking switched on, whatever flag the serialized tracker
            // carried, so edits made after loading are recorded.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// BelmeTro is cleared before Order. Each assignment runs its own fixup, which removes this
        /// participant from that parent's collection and clears the matching key.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.BelmeTro = null;
            this.Order = null;
        }
    
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// This keeps both sides of the link in step: the parent's BelmeTroParticipants collection,
        /// this entity's BelmeTroId, and the original value the tracker records.
        /// </summary>
        private void FixupBelmeTro(BelmeTro previousValue, bool skipKeys = false)
        {
            // While members are still arriving, the parent and its collection may be only partly
            // built, so no collection, key or original-value change is made.
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains check means that an old parent which no longer lists this participant
            // is left untouched.
            if (previousValue != null && previousValue.BelmeTroParticipants.Contains(this))
            {
                previousValue.BelmeTroParticipants.Remove(this);
            }
    
            if (BelmeTro != null)
            {
                // Contains prevents a second entry when the new parent already lists this
                // participant.
                if (!BelmeTro.BelmeTroParticipants.Contains(this))
                {
                    BelmeTro.BelmeTroParticipants.Add(this);
                }
                // The key is copied from the parent, so it is only as current as BelmeTro.Id is at
                // this moment.
                BelmeTroId = BelmeTro.Id;
            } 
            else if (!skipKeys)
            {
                // When skipKeys is true, clearing the navigation keeps the existing BelmeTroId.
                BelmeTroId = null;
            }
    
            // Original values for the link are kept only while tracking is on. With tracking off,
            // only the collections and the key change.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the new parent is the one already recorded as original, the link is back
                // where tracking started, and the entry is dropped. For example, moving from A to
                // B records A, and moving back from B to A removes the entry. The == compares
                // object references.
                if (ChangeTracker.OriginalValues.ContainsKey("BelmeTro")
                    && (ChangeTracker.OriginalValues["BelmeTro"] == BelmeTro))
                {
                    ChangeTracker.OriginalValues.Remove("BelmeTro");
                }
                else
                {
                    // Otherwise previousValue is passed to RecordOriginalValue, and it is null
                    // when this participant had no parent before.
                    ChangeTracker.RecordOriginalValue("BelmeTro", previousValue);
                }
                // A newly attached parent whose tracking is off gets StartTracking, so edits made
                // on it afterwards are recorded as well.
                if (BelmeTro != null && !BelmeTro.ChangeTracker.ChangeTrackingEnabled)
                {
                    BelmeTro.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Called from the Order setter after _order is replaced. Its assignment to OrderId goes
        /// back through the OrderId setter, whose mismatch check doesn't clear Order because
        /// Order.Id equals the new key.
        /// </summary>
        private void FixupOrder(Order previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The same rules as FixupBelmeTro apply, for Order, Order.BelmeTroParticipants and
            // OrderId.
            if (previousValue != null && previousValue.BelmeTroParticipants.Contains(this))
            {
                previousValue.BelmeTroParticipants.Remove(this);
            }
    
            if (Order != null)
            {
                if (!Order.BelmeTroParticipants.Contains(this))
                {
                    Order.BelmeTroParticipants.Add(this);
                }
                OrderId = Order.Id;
            } 
            else if (!skipKeys)
            {
                OrderId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // The original-value entry for Order is removed or recorded in the same way as for
                // BelmeTro.
                if (ChangeTracker.OriginalValues.ContainsKey("Order")
                    && (ChangeTracker.OriginalValues["Order"] == Order))
                {
                    ChangeTracker.OriginalValues.Remove("Order");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Order", previousValue);
                }
                // A newly attached Order whose tracking is off gets StartTracking, as for
                // BelmeTro.
                if (Order != null && !Order.ChangeTracker.ChangeTrackingEnabled)
                {
                    Order.StartTracking();
                }
            }
        }

            #endregion

    }
    // CompositeKey End <- Don't Remove.
}

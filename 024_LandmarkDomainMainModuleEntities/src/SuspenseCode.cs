/*
 * Holds a suspense-code entity that tracks its own changes. Each scalar setter publishes the
 * change, records the previous value in a lazily created ObjectChangeTracker, stores the new value
 * and then calls OnPropertyChanged, which moves the tracker to Modified and raises
 * PropertyChanged. The Suspenses collection is kept in step with each Suspense's back reference by
 * FixupSuspenses, which listens to the collection's CollectionChanged event. Data contract
 * callbacks suspend that fixup while deserializing and switch change tracking on afterwards, and a
 * move to the Deleted state empties the navigation collection.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class SuspenseCode : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ISuspenseCode
    {
        #region Class Members

        private long _id;
        private string _code;
        private string _description;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        /// <summary>
        /// Created by the Suspenses getter on first use; FixupSuspenses stays subscribed to
        /// whichever collection is held here.
        /// </summary>
        private TrackableCollection<Suspense> _suspenses;
        /// <summary>
        /// Created on first access of ChangeTracker; every setter reads it, so assigning any
        /// changed value creates a tracker.
        /// </summary>
        private ObjectChangeTracker _changeTracker;

        public SuspenseCode()
        {
        }

        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                // Once tracking is on, a key change is refused unless the entity is still Added;
                // for example a tracked Unchanged entity whose Id goes from 5 to 6 throws, and _id
                // stays 5.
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
                // Strings compare by value here, so assigning an equal string records nothing and
                // raises no events.
                if (_code != value)
                {
                    PublishChanged("Code", _code, value);
                    // For string this test is always true, so the previous value, null included,
                    // is recorded as the original.
                    if (_code != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Code", _code);
                    }
                    else
                    {
                        RecordDefaultOriginalValue("Code", TypeExtensions.GetDeclaredType<string>(_code));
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
                    // As with Code, the previous description, null included, is recorded as the
                    // original value.
                    if (_description != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Description", _description);
                    }
                    else
                    {
                        RecordDefaultOriginalValue("Description", TypeExtensions.GetDeclaredType<string>(_description));
                    }
                    _description = value;
                    OnPropertyChanged("Description");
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
                    // A long has no null case, so the previous value is recorded directly.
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
                // An unset date (DateTime.MinValue) reads as the current local time, so two reads
                // can differ until a date is stored; the setter still compares against the raw
                // field.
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
                    PublishChanged("CreateDate", _createDate, value);
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }

        [DataMember]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    // A previous value that exists is recorded as is; a null previous value goes
                    // to RecordDefaultOriginalValue, which records a zero-like default when the
                    // declared type matches one of its nullable types.
                    if (_modifyByUserId.HasValue || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        RecordDefaultOriginalValue("ModifyByUserId", TypeExtensions.GetDeclaredType<long?>(_modifyByUserId));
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
                // The getter never returns null: a missing value reads as the current local time,
                // while the setter compares against the raw field.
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
                    PublishChanged("ModifyDate", _modifyDate, value);
                    // Same split as ModifyByUserId: an existing old date is recorded, a null one
                    // goes through the default-value path.
                    if (_modifyDate.HasValue || typeof(DateTime?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        RecordDefaultOriginalValue("ModifyDate", TypeExtensions.GetDeclaredType<DateTime?>(_modifyDate));
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Suspense> Suspenses
        {
            get
            {
                // Created on demand so callers can add items without assigning the collection
                // first.
                if (_suspenses == null)
                {
                    _suspenses = new TrackableCollection<Suspense>();
                    _suspenses.CollectionChanged += FixupSuspenses;
                }
                return _suspenses;
            }
            set
            {
                if (!ReferenceEquals(_suspenses, value))
                {
                    // Replacing the collection is only allowed while tracking is off; otherwise it
                    // throws and the current collection stays in place.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler moves from the old collection to the new one, so only the held
                    // collection drives FixupSuspenses; assigning null leaves none hooked until
                    // the getter builds a new one.
                    if (_suspenses != null)
                    {
                        _suspenses.CollectionChanged -= FixupSuspenses;
                    }
                    _suspenses = value;
                    if (_suspenses != null)
                    {
                        _suspenses.CollectionChanged += FixupSuspenses;
                    }
                    // Uses the navigation variant, which raises PropertyChanged without touching
                    // the tracker state or Dirty.
                    OnNavigationPropertyChanged("Suspenses");
                }
            }
        }

        /// <summary>
        /// Maps a nullable declared type to a zero-like original value: DateTime.MinValue, false,
        /// 0, 0L, (short)0 or decimal.Zero, checked in that order; any other type records nothing.
        /// </summary>
        private void RecordDefaultOriginalValue(string propertyName, Type declaredType)
        {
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

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Added and Deleted states are kept, so editing a new entity leaves it Added rather
            // than Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            // Dirty is set only when the state is Modified, so a change to an Added or Deleted
            // entity leaves Dirty as it was.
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

        /// <summary>
        /// Explicit implementation forwards subscriptions to the private _propertyChanged event,
        /// which both change methods raise.
        /// </summary>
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
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    // The state-change handler is hooked as the tracker is created, so deletion
                    // cleanup works from first use.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is unhooked from the old tracker and hooked to the new one, so a
                // tracker assigned during deserialization also triggers the delete cleanup;
                // assigning null makes the next get create a fresh tracker.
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
            // Only the move to Deleted empties the navigation collection; other transitions are
            // ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before members are read, so FixupSuspenses skips back-reference and tracking
            // work while the serializer fills Suspenses.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only after the whole object has been read, so it starts from
            // the deserialized values.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Virtual so a subclass can clear further navigation properties on delete.
            Suspenses.Clear();
        }

        private void FixupSuspenses(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Each added Suspense gets its back reference set to this entity; when this entity is
            // tracked, the item starts tracking too if it was not already, and the addition is
            // recorded under "Suspenses".
            if (e.NewItems != null)
            {
                foreach (Suspense item in e.NewItems)
                {
                    item.SuspenseCode = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Suspenses", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Suspense item in e.OldItems)
                {
                    // The back reference is cleared only if it still points here, so an item
                    // already moved to another SuspenseCode keeps its new owner.
                    if (ReferenceEquals(item.SuspenseCode, this))
                    {
                        item.SuspenseCode = null;
                    }
                    // The removal is recorded whether or not the back reference was cleared.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Suspenses", item);
                    }
                }
            }
        }

        #endregion
    }
}

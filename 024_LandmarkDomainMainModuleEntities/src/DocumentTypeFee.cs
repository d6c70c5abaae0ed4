/*
 * Holds one link between a document type and a fee as a change-tracked entity, with audit users
 * and dates and an effective date range. Every scalar setter follows the same sequence: it skips
 * equal values, publishes the old and new value, records the original value in the
 * ObjectChangeTracker, stores the field, then calls OnPropertyChanged. OnPropertyChanged moves the
 * tracker to Modified and raises PropertyChanged. The tracker is created lazily, and its
 * state-change event triggers navigation cleanup on deletion. Copies are made by a round trip
 * through DocumentTypeFeeDTO.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using FENRIZA.Domain.Core.Entities;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities {
    /// <summary>
    /// Serialized by reference through DataContract, so an instance reached twice in one object
    /// graph is written once. The class combines publishing of changes from the Publisher base with
    /// self-tracking of state through ChangeTracker.
    /// </summary>
    [DataContract(IsReference=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class DocumentTypeFee : Publisher, IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, IDocumentTypeFee
    {
        #region Primitive Properties
    
        /// <summary>
        /// Id is the key. Unlike the other properties, its setter records no original value;
        /// instead it refuses a change once tracking is on, unless the object is still Added.
        /// </summary>
        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    // PublishChanged runs before the key check, so a change that then throws has
                    // already been published with its old and new values.
                    PublishChanged("Id", _id, value);
                    // Example: a tracked entity in Unchanged or Modified state throws here and
                    // keeps its old Id, while an Added one, or one with tracking disabled, accepts
                    // the new key.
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
        public Nullable<long> DocumentTypeId
        {
            get { return _documentTypeId; }
            set
            {
                if (_documentTypeId != value)
                {
                    PublishChanged("DocumentTypeId", _documentTypeId, value);
                    // The typeof comparison is false for a Nullable<long> property, so the old
                    // value is recorded as it is only when it is non-null.
                    if (_documentTypeId.HasValue || (typeof(Nullable<long>) == typeof(string)))
                        ChangeTracker.RecordOriginalValue("DocumentTypeId", _documentTypeId);
                    else
                    {
                        // When the old value is null, a default of the matching type is recorded
                        // instead of null: DateTime.MinValue, false, 0, 0L, (short)0 or
                        // decimal.Zero. If the declared type matches none of the six checks, no
                        // original value is recorded for this change.
                        var x = _documentTypeId.GetDeclaredType();

                        if (x == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("DocumentTypeId", DateTime.MinValue);
                        else if (x == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("DocumentTypeId", false);
                        else if (x == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("DocumentTypeId", 0);
                        else if (x == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("DocumentTypeId", 0L);
                        else if (x == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("DocumentTypeId", (short)0);
                        else if (x == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("DocumentTypeId", decimal.Zero);
                    }

                    // Example: moving DocumentTypeId from null to 5 publishes (null, 5), records
                    // 0L if the declared type matches the nullable long check, then stores 5.
                    // Moving it later from 5 to 8 records 5.
                    _documentTypeId = value;
                    OnPropertyChanged("DocumentTypeId");
                }
            }
        }
        private Nullable<long> _documentTypeId;

        [DataMember]
        public Nullable<long> FeeId
        {
            get { return _feeId; }
            set
            {
                if (_feeId != value)
                {
                    PublishChanged("FeeId", _feeId, value);
                    // Same rule as DocumentTypeId: a non-null old value is recorded directly, and
                    // a null one falls through to the typed default below.
                    if (_feeId.HasValue || (typeof(Nullable<long>) == typeof(string)))
                        ChangeTracker.RecordOriginalValue("FeeId", _feeId);
                    else
                    {
                        // Which default is recorded depends on the type found here, so a fee id
                        // going from null to 12 records a zero of that type, not null.
                        var x = _feeId.GetDeclaredType();

                        if (x == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("FeeId", DateTime.MinValue);
                        else if (x == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("FeeId", false);
                        else if (x == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("FeeId", 0);
                        else if (x == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("FeeId", 0L);
                        else if (x == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("FeeId", (short)0);
                        else if (x == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("FeeId", decimal.Zero);
                    }

                    _feeId = value;
                    OnPropertyChanged("FeeId");
                }
            }
        }
        private Nullable<long> _feeId;

        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    // The non-nullable long is recorded directly, with no null branch; a first
                    // assignment over the default 0 records 0 as the original.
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
            get {
                // An unset field (DateTime.MinValue, the default for a new object) reads as the
                // current local time. Two reads of an unset value can therefore differ, and a
                // serializer reading the property sees a time that was never stored.
                if (_createDate == DateTime.MinValue) return DateTime.Now;
                return _createDate;
            }
            set
            {
                // The comparison uses the raw field, not the getter, so assigning a date to an
                // unset CreateDate counts as a change and is tracked even if it equals what the
                // getter just returned.
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    // The recorded original can be DateTime.MinValue when the date had never been
                    // set.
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
                    // The creating user is a plain long, but the modifying user is nullable, so it
                    // takes the same null-aware recording path as the foreign keys.
                    if (_modifyByUserId.HasValue || (typeof(Nullable<long>) == typeof(string)))
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    else
                    {
                        var x = _modifyByUserId.GetDeclaredType();

                        if (x == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (x == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (x == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (x == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        else if (x == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        else if (x == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
                    }

                    // Stored only after the original value is recorded, so the tracker holds the
                    // value from before this assignment.
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;

        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get {
                // A null modify date reads as the current local time, so this getter does not
                // return null even though the property type is nullable.
                if (!_modifyDate.HasValue) return DateTime.Now;
                return _modifyDate;
            }
            set
            {
                // The setter compares against the raw field. Setting null on a null field is
                // skipped, while any value set over a null field goes through the null branch
                // below.
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue || (typeof(Nullable<DateTime>) == typeof(string)))
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                    {
                        var x = _modifyDate.GetDeclaredType();

                        // If the declared type matches the nullable date check, DateTime.MinValue
                        // is recorded as the original instead of null.
                        if (x == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (x == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (x == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (x == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (x == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        else if (x == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
                    }

                    // The field may stay null after construction, so the value seen by readers is
                    // the current time until a date is assigned here.
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<DateTime> _modifyDate;

        [DataMember]
        public Nullable<DateTime> StartEffectiveDate
        {
            // Unlike CreateDate and ModifyDate, the effective dates read back exactly what was
            // stored, null included. The setters do not compare the start against the end.
            get { return _startEffectiveDate; }
            set
            {
                if (_startEffectiveDate != value)
                {
                    PublishChanged("StartEffectiveDate", _startEffectiveDate, value);
                    if (_startEffectiveDate.HasValue || (typeof(Nullable<DateTime>) == typeof(string)))
                        ChangeTracker.RecordOriginalValue("StartEffectiveDate", _startEffectiveDate);
                    else
                    {
                        var x = _startEffectiveDate.GetDeclaredType();

                        if (x == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("StartEffectiveDate", DateTime.MinValue);
                        else if (x == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("StartEffectiveDate", false);
                        else if (x == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("StartEffectiveDate", 0);
                        else if (x == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("StartEffectiveDate", 0L);
                        else if (x == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("StartEffectiveDate", (short)0);
                        else if (x == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("StartEffectiveDate", decimal.Zero);
                    }

                    _startEffectiveDate = value;
                    OnPropertyChanged("StartEffectiveDate");
                }
            }
        }
        private Nullable<DateTime> _startEffectiveDate;

        [DataMember]
        public Nullable<DateTime> EndEffectiveDate
        {
            get { return _endEffectiveDate; }
            set
            {
                if (_endEffectiveDate != value)
                {
                    PublishChanged("EndEffectiveDate", _endEffectiveDate, value);
                    if (_endEffectiveDate.HasValue || (typeof(Nullable<DateTime>) == typeof(string)))
                        ChangeTracker.RecordOriginalValue("EndEffectiveDate", _endEffectiveDate);
                    else
                    {
                        var x = _endEffectiveDate.GetDeclaredType();

                        if (x == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("EndEffectiveDate", DateTime.MinValue);
                        else if (x == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("EndEffectiveDate", false);
                        else if (x == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("EndEffectiveDate", 0);
                        else if (x == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("EndEffectiveDate", 0L);
                        else if (x == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("EndEffectiveDate", (short)0);
                        else if (x == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("EndEffectiveDate", decimal.Zero);
                    }

                    _endEffectiveDate = value;
                    OnPropertyChanged("EndEffectiveDate");
                }
            }
        }
        private Nullable<DateTime> _endEffectiveDate;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Added and Deleted stay as they are, so a pending insert or delete is not turned into
            // an update. Any other state, such as Unchanged, becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }

            // Dirty is set only after the handlers have run and only when the state is Modified,
            // so changes on an Added object leave the inherited Dirty flag untouched here.
            if (ChangeTracker.State == ObjectState.Modified)
                this.Dirty = true;
        }

        /// <summary>
        /// Raises PropertyChanged for navigation properties without touching the tracker state or
        /// Dirty.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The event is implemented explicitly over the private _propertyChanged backing event, so
        /// subscribers must go through the INotifyPropertyChanged interface.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get 
            {
                // Reading ChangeTracker does not return null: the first read creates a tracker and
                // wires its state-change handler. Any setter that checks ChangeTracker therefore
                // creates one as a side effect.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Detaching from the old tracker first stops it from calling
                // ClearNavigationProperties on this object after replacement. Assigning null is
                // accepted, and the next read then creates a fresh tracker.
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
            // Only a transition to Deleted triggers clearing. ClearNavigationProperties is empty
            // in this class, so overriding types decide what is cleared.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// True only between the two serialization callbacks below, so derived code can use it to
        /// tell deserialization apart from ordinary edits.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        
        [global::System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = true;
        }
        
        [global::System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            // Each deserialized instance ends with tracking on, so from then on key changes are
            // refused unless the state is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

        #region Aggregate Report
        
        public DocumentTypeFee CopyWithoutIDs()
        {
            // Only Id is reset to 0; DocumentTypeId, FeeId, the audit fields and the dates are
            // kept from the source. The reset goes through the Id setter, so it is subject to the
            // key check against the copy's tracker.
            var newObj = Copy();
            newObj.Id = 0;
            return newObj;
        }

        public DocumentTypeFee Copy()
        {
            // Copy goes entity to DTO and back, so its content is whatever the DTO mapping carries
            // across, and the result is a separate instance from this one.
            return DocumentTypeFeeDTO.GetDomainEntityFromDTO( DocumentTypeFeeDTO.GetDTOFromDomainEntity(this));
        }

        #endregion
        
        public override string ToString()
        {
            // Example: an entity with Id 42 prints as Item 42, and an unsaved one with Id 0 prints
            // as Item 0.
            return "Item " + Id;
       }
    }
}

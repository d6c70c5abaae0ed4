/*
 * Holds a refund approval record as a self-tracking entity that records its own changes and keeps
 * its links to a Refund and a RefundApprovalLevel consistent. Each scalar setter follows the same
 * sequence: it skips equal values, calls PublishChanged, stores the old value in ChangeTracker,
 * assigns the field and calls OnPropertyChanged, which moves the state to Modified and sets Dirty.
 * The two navigation setters hand off to their Fixup methods. Those methods move this object
 * between the related entities' RefundApprovals collections and copy the related Id into the
 * matching foreign key. While IsDeserializing is true, the fixup and the foreign-key
 * reconciliation are suspended. When the entity's state turns to Deleted, both navigation
 * references are cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;
using System.ComponentModel;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// IsReference keeps object identity when serializing, so the cycle between this object and
    /// Refund.RefundApprovals or RefundApprovalLevel.RefundApprovals is written as references
    /// rather than recursed into forever.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Refund))]
    [KnownType(typeof(RefundApprovalLevel))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage] 
    public class RefundApproval : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IRefundApproval
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key property: once tracking is enabled, it can change only while the state is Added.
        /// Example: an entity loaded with Id 5 in state Unchanged throws when set to 6, but a new
        /// Added entity accepts 6 and stays Added.
        /// </summary>
        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                // The equality guard means assigning the current value raises no events and leaves
                // the tracker state untouched; the same guard appears in every scalar setter.
                if (_id != value)
                {
                    PublishChanged("Id", _id, value);
                    // Unlike the other scalar setters, this one records no original value, because
                    // a tracked key is not allowed to change anyway.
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
        public System.DateTime CreateDate
        {
            // An unset field holds DateTime.MinValue, and the getter reports the current clock
            // time in its place, so repeated reads return different times. Because DataMember is
            // on the property, serialization also writes that clock value, while the field itself
            // stays MinValue.
            get { return (_createDate == DateTime.MinValue) ? DateTime.Now : _createDate; }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    var oldValue = _createDate;
                    // The old value is stored before the field is overwritten so the tracker can
                    // still report what the property held before this change.
                    ChangeTracker.RecordOriginalValue("CreateDate", oldValue);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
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
        public Nullable<System.DateTime> ModifyDate
        {
            // A null field is read as DateTime.Now, so callers never see null through the getter.
            // The setter's equality check still compares against the raw field, null included.
            get { return (_modifyDate == null) ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    // The type comparison is false for this property's type, so the old value is
                    // recorded as is only when it is non-null.
                    if (_modifyDate != null || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        // When the old value is null, a typed placeholder is recorded instead,
                        // chosen by comparing the result of TypeExtensions.GetDeclaredType with
                        // six nullable type descriptors. If none of them matches, no original
                        // value is recorded for this change.
                        var oldValue = TypeExtensions.GetDeclaredType(_modifyDate);
                        if (oldValue == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (oldValue == TypeExtensions.GetNullableBool())
                        {
                            // Each branch records the zero or default of one type. For example, a
                            // match against GetNullableLong records 0L.
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0m);
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    // Same null handling as ModifyDate: a non-null old value is recorded directly,
                    // and a null one goes through the placeholder selection below.
                    if (_modifyByUserId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var oldValue = TypeExtensions.GetDeclaredType(_modifyByUserId);
                        if (oldValue == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (oldValue == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0m);
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<long> RefundId
        {
            get { return _refundId; }
            set
            {
                if (_refundId != value)
                {
                    PublishChanged("RefundId", _refundId, value);
                    // A non-null old foreign key is recorded directly; a null one goes through the
                    // placeholder comparisons.
                    if (_refundId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("RefundId", _refundId);
                    }
                    else
                    {
                        var oldValue = TypeExtensions.GetDeclaredType(_refundId);
                        if (oldValue == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("RefundId", DateTime.MinValue);
                        }
                        else if (oldValue == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("RefundId", false);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("RefundId", 0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("RefundId", 0L);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("RefundId", (short)0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("RefundId", 0m);
                        }
                    }
                    // This keeps the foreign key and the navigation reference consistent. Example:
                    // Refund.Id is 7 and RefundId is set to 9. Setting Refund to null runs
                    // FixupRefund, which removes this object from the old refund's collection and
                    // sets RefundId to null through this setter. Control then returns here and
                    // assigns 9, leaving RefundId 9 and Refund null. During deserialization the
                    // check is skipped, so members arriving in any order do not drop references.
                    if (!IsDeserializing && this.Refund != null && this.Refund.Id != value)
                    {
                        this.Refund = null;
                    }
                    _refundId = value;
                    OnPropertyChanged("RefundId");
                }
            }
        }
        private Nullable<long> _refundId;

        [DataMember]
        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    PublishChanged("Status", _status, value);
                    // For a string property the type test is true, so the old value, null
                    // included, is recorded directly.
                    if (_status != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Status", _status);
                    }
                    else
                    {
                        var oldValue = TypeExtensions.GetDeclaredType(_status);
                        if (oldValue == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Status", DateTime.MinValue);
                        }
                        else if (oldValue == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Status", false);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Status", 0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Status", 0L);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Status", (short)0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Status", 0m);
                        }
                    }
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
        private string _status;
    
        [DataMember]
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (_comment != value)
                {
                    PublishChanged("Comment", _comment, value);
                    // Same as Status: the previous comment, whether null or not, is recorded as
                    // the original value.
                    if (_comment != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Comment", _comment);
                    }
                    else
                    {
                        var oldValue = TypeExtensions.GetDeclaredType(_comment);
                        if (oldValue == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", DateTime.MinValue);
                        }
                        else if (oldValue == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", false);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", 0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", 0L);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", (short)0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", 0m);
                        }
                    }
                    _comment = value;
                    OnPropertyChanged("Comment");
                }
            }
        }
        private string _comment;

        [DataMember]
        public Nullable<long> RefundApprovalLevelId
        {
            get { return _refundApprovalLevelId; }
            set
            {
                if (_refundApprovalLevelId != value)
                {
                    PublishChanged("RefundApprovalLevelId", _refundApprovalLevelId, value);
                    // The old level key is recorded directly when non-null; otherwise the
                    // placeholder comparisons run.
                    if (_refundApprovalLevelId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("RefundApprovalLevelId", _refundApprovalLevelId);
                    }
                    else
                    {
                        var oldValue = TypeExtensions.GetDeclaredType(_refundApprovalLevelId);
                        if (oldValue == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("RefundApprovalLevelId", DateTime.MinValue);
                        }
                        else if (oldValue == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("RefundApprovalLevelId", false);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("RefundApprovalLevelId", 0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("RefundApprovalLevelId", 0L);
                        }
                        else if (oldValue == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("RefundApprovalLevelId", (short)0);
                        }
                        else if (oldValue == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("RefundApprovalLevelId", 0m);
                        }
                    }
                    // Mirrors the RefundId check: if the attached level's Id differs from the new
                    // key, the reference is dropped before the new key is stored.
                    if (!IsDeserializing && this.RefundApprovalLevel != null && this.RefundApprovalLevel.Id != value)
                    {
                        this.RefundApprovalLevel = null;
                    }
                    _refundApprovalLevelId = value;
                    OnPropertyChanged("RefundApprovalLevelId");
                }
            }
        }
        private Nullable<long> _refundApprovalLevelId;

        #endregion
    
        #region Navigation Properties
    	
        [DataMember]
        public Refund Refund
        {
            get { return _refund; }
            set
            {
                // Reference equality is used, so assigning a different instance with the same Id
                // still counts as a change and runs the fixup.
                if (!ReferenceEquals(_refund, value))
                {
                    var previousValue = _refund;
                    // The field is assigned before FixupRefund runs, because the fixup reads the
                    // Refund property to link the new side and copy its Id.
                    _refund = value;
                    FixupRefund(previousValue);
                    // The navigation change notification leaves the tracker state alone; the state
                    // moves to Modified through the RefundId setter that the fixup calls.
                    OnNavigationPropertyChanged("Refund");
                }
            }
        }
        private Refund _refund;
    
        [DataMember]
        public RefundApprovalLevel RefundApprovalLevel
        {
            get { return _refundApprovalLevel; }
            set
            {
                if (!ReferenceEquals(_refundApprovalLevel, value))
                {
                    var previousValue = _refundApprovalLevel;
                    // As with Refund, the new reference is stored before FixupRefundApprovalLevel
                    // reads it to update the collection and RefundApprovalLevelId.
                    _refundApprovalLevel = value;
                    FixupRefundApprovalLevel(previousValue);
                    OnNavigationPropertyChanged("RefundApprovalLevel");
                }
            }
        }
        private RefundApprovalLevel _refundApprovalLevel;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Added and Deleted states are kept, and any other state becomes Modified. Dirty is set
        /// only when the resulting state is Modified. Example: an Unchanged entity becomes Modified
        /// with Dirty true, while an Added entity stays Added and Dirty is not touched here.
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
            if (ChangeTracker.State == ObjectState.Modified)
            {
                Dirty = true;
            }
        }
    
        /// <summary>
        /// Navigation changes only notify listeners; they do not change the tracker state or Dirty.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The event is exposed only through the INotifyPropertyChanged interface, so handlers must
        /// be attached through an interface reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Created lazily on first access and serialized with the entity, so the state and original
        /// values travel with it.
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
                // The handler is detached from the old tracker before the swap, so the old tracker
                // no longer calls back into this entity.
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

        /// <summary>
        /// Moving to Deleted clears both references. Through the fixup methods, this removes the
        /// object from the related RefundApprovals collections and sets both foreign keys to null.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Set only by the serialization callbacks below. The setters and fixup methods read it to
        /// skip their reconciliation while members are still being filled in.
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
            IsDeserializing = false;
            // Tracking is switched on after every deserialization, whatever its value was before.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Assigning null goes through the normal setters, so each clear runs its fixup and records
        /// the previous reference when tracking is enabled.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Refund = null;
            RefundApprovalLevel = null;
        }

        #endregion    
        #region Association Fixup
    
        /// <summary>
        /// Moves this object from the previous refund's RefundApprovals to the new one's and syncs
        /// RefundId. With skipKeys true, clearing the reference leaves RefundId unchanged; the
        /// calls in this class use the default false.
        /// </summary>
        private void FixupRefund(Refund previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks avoid duplicate adds and pointless removes, since the other
            // side's collection may already have been updated.
            if (previousValue != null && previousValue.RefundApprovals.Contains(this))
            {
                previousValue.RefundApprovals.Remove(this);
            }
    
            if (Refund != null)
            {
                if (!Refund.RefundApprovals.Contains(this))
                {
                    Refund.RefundApprovals.Add(this);
                }
                // Copying the key goes through the RefundId setter, so it is tracked and can
                // change the state to Modified.
                RefundId = Refund.Id;
            }
            else if (!skipKeys)
            {
                RefundId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the recorded original reference equals the current one, the change has been
                // undone, so the entry is removed. Example: changing from A to B records A;
                // setting it back to A then finds A stored and removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("Refund")
                    && (ChangeTracker.OriginalValues["Refund"] == Refund))
                {
                    ChangeTracker.OriginalValues.Remove("Refund");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Refund", previousValue);
                }
                // A newly attached refund starts tracking too, so its later changes are recorded.
                if (Refund != null && !Refund.ChangeTracker.ChangeTrackingEnabled)
                {
                    Refund.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupRefund, applied to RefundApprovalLevel, its RefundApprovals
        /// collection and RefundApprovalLevelId.
        /// </summary>
        private void FixupRefundApprovalLevel(RefundApprovalLevel previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.RefundApprovals.Contains(this))
            {
                previousValue.RefundApprovals.Remove(this);
            }
    
            if (RefundApprovalLevel != null)
            {
                if (!RefundApprovalLevel.RefundApprovals.Contains(this))
                {
                    RefundApprovalLevel.RefundApprovals.Add(this);
                }
                // Through the RefundApprovalLevelId setter, the copied key is recorded and marks
                // the entity Modified.
                RefundApprovalLevelId = RefundApprovalLevel.Id;
            }
            else if (!skipKeys)
            {
                RefundApprovalLevelId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // An undone change of the level reference removes its original entry; any other
                // change records the previous level.
                if (ChangeTracker.OriginalValues.ContainsKey("RefundApprovalLevel")
                    && (ChangeTracker.OriginalValues["RefundApprovalLevel"] == RefundApprovalLevel))
                {
                    ChangeTracker.OriginalValues.Remove("RefundApprovalLevel");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("RefundApprovalLevel", previousValue);
                }
                if (RefundApprovalLevel != null && !RefundApprovalLevel.ChangeTracker.ChangeTrackingEnabled)
                {
                    // An attached level that is not yet tracking is started, so edits made through
                    // it are tracked as well.
                    RefundApprovalLevel.StartTracking();
                }
            }
        }

        #endregion
    }
}

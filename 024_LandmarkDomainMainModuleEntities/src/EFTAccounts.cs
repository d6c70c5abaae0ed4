/*
 * Stores an EFT account record as a self-tracking entity, using the same scalar setter, tracker
 * and deserialization scheme as the other entities in this namespace. Two references,
 * eLenderPayment and eLenderTransfer, point back at this object through a single EFTAccount
 * property, and their fixups copy this entity's Id from the related object's Id. The third
 * reference, EFTUser, keeps EFTUser.EFTAccounts and the two-part key PartyTypeId plus PartyId in
 * step. When the tracker's new state is Deleted, all three references are cleared through their
 * setters.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;
 

namespace Landmark.Domain.MainModule.Entities
{
    [ExcludeFromCodeCoverage]
    [DataContract(IsReference = true)]
    [KnownType(typeof(eLenderPayment))]
    [KnownType(typeof(eLenderTransfer))]
    [KnownType(typeof(EFTUser))]
    public partial class EFTAccounts : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IEFTAccounts
    {
        #region Primitive Properties
    
        /// <summary>
        /// Primary key, and also the value shared with an attached eLenderPayment or
        /// eLenderTransfer. It can change only while untracked or in the Added state; otherwise the
        /// set throws.
        /// </summary>
        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    // This runs before the key check, so it is called even when the set then
                    // throws.
                    PublishChanged("Id", _id, value);
                    // The fixups below test the same condition before writing Id, so detaching a
                    // related object never triggers this exception. Attaching one with a different
                    // Id still can.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        /// <summary>
        /// String scalar. Content comparison means an equal string assigned again is ignored.
        /// </summary>
        [DataMember]
        public string DepositoryName
        {
            get { return _depositoryName; }
            set
            {
                if (_depositoryName != value)
                {
                    PublishChanged("DepositoryName", _depositoryName, value);
                    ChangeTracker.RecordOriginalValue("DepositoryName", _depositoryName);
                    _depositoryName = value;
                    OnPropertyChanged("DepositoryName");
                }
            }
        }
        private string _depositoryName;
    
        /// <summary>
        /// String scalar with the same rules. The value is stored as given; this setter does not
        /// check its format.
        /// </summary>
        [DataMember]
        public string Routing
        {
            get { return _routing; }
            set
            {
                if (_routing != value)
                {
                    PublishChanged("Routing", _routing, value);
                    ChangeTracker.RecordOriginalValue("Routing", _routing);
                    _routing = value;
                    OnPropertyChanged("Routing");
                }
            }
        }
        private string _routing;
    
        /// <summary>
        /// String scalar with the same rules. The previous value is recorded in the tracker before
        /// it is replaced.
        /// </summary>
        [DataMember]
        public string Account
        {
            get { return _account; }
            set
            {
                if (_account != value)
                {
                    PublishChanged("Account", _account, value);
                    ChangeTracker.RecordOriginalValue("Account", _account);
                    _account = value;
                    OnPropertyChanged("Account");
                }
            }
        }
        private string _account;
    
        /// <summary>
        /// Nullable bool, so null, false and true are three distinct states.
        /// </summary>
        [DataMember]
        public Nullable<bool> IsDefault
        {
            get { return _isDefault; }
            set
            {
                System.Nullable<bool> _isDefault1 = _isDefault;
                System.Nullable<bool> _isDefault2 = value;
                // Example: null to false is a change, because HasValue differs even though
                // GetValueOrDefault gives false for both.
                if (!(_isDefault1.GetValueOrDefault() == _isDefault2.GetValueOrDefault() & _isDefault1.HasValue == _isDefault2.HasValue))
                {
                    PublishChanged("IsDefault", _isDefault, value);
                    if (_isDefault.HasValue || typeof(Nullable<bool>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("IsDefault", _isDefault);
                    else
                    {
                        // The underlying type is bool, so a null previous value is recorded as
                        // false.
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<bool>)) ?? typeof(Nullable<bool>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("IsDefault", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("IsDefault", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("IsDefault", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("IsDefault", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("IsDefault", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("IsDefault", new decimal());
                    }
                    _isDefault = value;
                    OnPropertyChanged("IsDefault");
                }
            }
        }
        private Nullable<bool> _isDefault;
    
        /// <summary>
        /// An int scalar with the plain pattern. The old value is recorded before the assignment.
        /// </summary>
        [DataMember]
        public int TransactionCode
        {
            get { return _transactionCode; }
            set
            {
                if (_transactionCode != value)
                {
                    PublishChanged("TransactionCode", _transactionCode, value);
                    ChangeTracker.RecordOriginalValue("TransactionCode", _transactionCode);
                    _transactionCode = value;
                    OnPropertyChanged("TransactionCode");
                }
            }
        }
        private int _transactionCode;
    
        /// <summary>
        /// First half of the key copied from EFTUser by FixupEFTUser. It is reset to 0 when EFTUser
        /// is cleared or ClearForeignKeys is called.
        /// </summary>
        [DataMember]
        public long PartyTypeId
        {
            get { return _partyTypeId; }
            set
            {
                if (_partyTypeId != value)
                {
                    PublishChanged("PartyTypeId", _partyTypeId, value);
                    ChangeTracker.RecordOriginalValue("PartyTypeId", _partyTypeId);
                    _partyTypeId = value;
                    OnPropertyChanged("PartyTypeId");
                }
            }
        }
        private long _partyTypeId;
    
        /// <summary>
        /// Second half of the EFTUser key, handled together with PartyTypeId by the same fixup and
        /// reset paths.
        /// </summary>
        [DataMember]
        public long PartyId
        {
            get { return _partyId; }
            set
            {
                if (_partyId != value)
                {
                    PublishChanged("PartyId", _partyId, value);
                    ChangeTracker.RecordOriginalValue("PartyId", _partyId);
                    _partyId = value;
                    OnPropertyChanged("PartyId");
                }
            }
        }
        private long _partyId;
    
        /// <summary>
        /// A plain flag. Setting it only marks the entity Modified through OnPropertyChanged; it
        /// does not move the tracker to Deleted, so the references stay attached.
        /// </summary>
        [DataMember]
        public bool Deleted
        {
            get { return _deleted; }
            set
            {
                if (_deleted != value)
                {
                    PublishChanged("Deleted", _deleted, value);
                    ChangeTracker.RecordOriginalValue("Deleted", _deleted);
                    _deleted = value;
                    OnPropertyChanged("Deleted");
                }
            }
        }
        private bool _deleted;
    
        /// <summary>
        /// DateTime scalar, compared by ticks.
        /// </summary>
        [DataMember]
        public System.DateTime CreateDate
        {
            get { return _createDate; }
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
    
        /// <summary>
        /// Non-nullable long with the plain pattern.
        /// </summary>
        [DataMember]
        public long CreatedByUserId
        {
            get { return _createdByUserId; }
            set
            {
                if (_createdByUserId != value)
                {
                    PublishChanged("CreatedByUserId", _createdByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreatedByUserId", _createdByUserId);
                    _createdByUserId = value;
                    OnPropertyChanged("CreatedByUserId");
                }
            }
        }
        private long _createdByUserId;
    
        /// <summary>
        /// Nullable DateTime. A null previous value is recorded as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                System.Nullable<System.DateTime> _modifyDate1 = _modifyDate;
                System.Nullable<System.DateTime> _modifyDate2 = value;
                if (!(_modifyDate1.HasValue == _modifyDate2.HasValue && (!_modifyDate1.HasValue || _modifyDate1.GetValueOrDefault() == _modifyDate2.GetValueOrDefault())))
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue || typeof(Nullable<System.DateTime>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<System.DateTime>)) ?? typeof(Nullable<System.DateTime>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ModifyDate", new decimal());
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        /// <summary>
        /// Nullable long. A null previous value is recorded as 0L.
        /// </summary>
        [DataMember]
        public Nullable<long> ModifiedByUserId
        {
            get { return _modifiedByUserId; }
            set
            {
                System.Nullable<long> _modifiedByUserId1 = _modifiedByUserId;
                System.Nullable<long> _modifiedByUserId2 = value;
                if (!(_modifiedByUserId1.GetValueOrDefault() == _modifiedByUserId2.GetValueOrDefault() & _modifiedByUserId1.HasValue == _modifiedByUserId2.HasValue))
                {
                    PublishChanged("ModifiedByUserId", _modifiedByUserId, value);
                    if (_modifiedByUserId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifiedByUserId", _modifiedByUserId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ModifiedByUserId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ModifiedByUserId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ModifiedByUserId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ModifiedByUserId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ModifiedByUserId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ModifiedByUserId", new decimal());
                    }
                    _modifiedByUserId = value;
                    OnPropertyChanged("ModifiedByUserId");
                }
            }
        }
        private Nullable<long> _modifiedByUserId;
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Assigning this runs FixupeLenderPayment, which sets the payment's EFTAccount to this
        /// object and copies its Id.
        /// </summary>
        [DataMember]
        public eLenderPayment eLenderPayment
        {
            get { return _eLenderPayment; }
            set
            {
                if (!ReferenceEquals(_eLenderPayment, value))
                {
                    var previousValue = _eLenderPayment;
                    // The field is stored before the fixup so the fixup sees the new reference and
                    // can unlink previousValue.
                    _eLenderPayment = value;
                    FixupeLenderPayment(previousValue);
                    OnNavigationPropertyChanged("eLenderPayment");
                }
            }
        }
        private eLenderPayment _eLenderPayment;
    
        /// <summary>
        /// Handled like eLenderPayment, through FixupeLenderTransfer.
        /// </summary>
        [DataMember]
        public eLenderTransfer eLenderTransfer
        {
            get { return _eLenderTransfer; }
            set
            {
                if (!ReferenceEquals(_eLenderTransfer, value))
                {
                    var previousValue = _eLenderTransfer;
                    _eLenderTransfer = value;
                    FixupeLenderTransfer(previousValue);
                    OnNavigationPropertyChanged("eLenderTransfer");
                }
            }
        }
        private eLenderTransfer _eLenderTransfer;
    
        /// <summary>
        /// Assigning this runs FixupEFTUser, which maintains EFTUser.EFTAccounts and the two key
        /// fields.
        /// </summary>
        [DataMember]
        public EFTUser EFTUser
        {
            get { return _eFTUser; }
            set
            {
                if (!ReferenceEquals(_eFTUser, value))
                {
                    var previousValue = _eFTUser;
                    _eFTUser = value;
                    FixupEFTUser(previousValue);
                    OnNavigationPropertyChanged("EFTUser");
                }
            }
        }
        private EFTUser _eFTUser;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Marks Unchanged entities Modified, raises PropertyChanged, and sets Dirty when the
        /// resulting state is Modified. Added and Deleted entities keep their state and are not
        /// marked Dirty here.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added     // if the state is added then we don't want to change it due to property changes - it should be added only when we save
                && ChangeTracker.State != ObjectState.Deleted)         // if the state is deleted then we don't want to change it due to property changes
                ChangeTracker.State = ObjectState.Modified;            // if the state is unchanged then it should be changed to modified

            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));

            // Mark this entity as Dirty
            if (ChangeTracker.State == ObjectState.Modified)
                Dirty = true;
        }

        /// <summary>
        /// Reference changes only raise the event. Any key writes made inside a fixup go through
        /// OnPropertyChanged separately.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Created on first read. Replacing it moves the Deleted hook from the old tracker to the
        /// new one.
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
        /// A transition to Deleted clears all three references through their setters.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// This property represents the current state of serialization of this entity.
        /// True if the entity is currently being serialized over the wire otherwise False.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Call this method when this instance is being deserialized.
        /// To do this (in the code-generated partial class) implement the partial 
        /// method OnDeserializingMethod (without the "Method" suffix in the implementation name)
        /// and mark the new method with the attribute [OnDeserializing]
        /// </summary>
        /// <example>
        /// [OnDeserializing]
        /// public void OnDeserializingMethod(StreamingContext context)
        /// {
        ///     OnDeserializing(context);
        /// }
        /// </example>
        /// <param name="context"></param>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // While set, the three Fixup methods return at once without syncing either side.
            IsDeserializing = true;
        }

        /// <summary>
        /// Call this method when this instance has been deserialized.
        /// To do this (in the code-generated partial class) implement the partial 
        /// method OnDeserializedMethod (without the "Method" suffix in the implementation name)
        /// and mark the new method with the attribute [OnDeserialized]
        /// </summary>
        /// <example>
        /// [OnDeserialized]
        /// public void OnDeserializedMethod(StreamingContext context)
        /// {
        ///     OnDeserialized(context);
        /// }
        /// </example>
        /// <param name="context"></param>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // After deserialization, tracking is on, so an Id change then throws unless the state
            // is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // The first two nulls go through their fixups, which reset Id to 0 where the key may
            // still change. The third resets PartyTypeId and PartyId to 0.
            eLenderPayment = null;
            eLenderTransfer = null;
            EFTUser = null;
        }
    
        /// <summary>
        /// Keeps the eLenderPayment link consistent on both ends. It detaches the old payment if it
        /// still points here, attaches the new one, aligns Id, and records or cancels the original
        /// reference when tracking is on.
        /// </summary>
        private void FixupeLenderPayment(eLenderPayment previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The old payment is unlinked only if it still references this object, which leaves a
            // payment already moved to another account alone.
            if (previousValue != null && ReferenceEquals(previousValue.EFTAccount, this))
            {
                previousValue.EFTAccount = null;
            }
    
            if (eLenderPayment != null)
            {
                if (!ReferenceEquals(eLenderPayment.EFTAccount, this))
                {
                    // Points the payment back here, unless it already does.
                    eLenderPayment.EFTAccount = this;
                }
                // Compared first, so a matching Id causes no set. Example: payment Id 31 and this
                // Id 0 while Added: Id becomes 31. The same case while tracked and Unchanged
                // throws in the Id setter.
                if (Id != eLenderPayment.Id)
                {
                    Id = eLenderPayment.Id;
                }
            }
            else if (!skipKeys && !(ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added))
            {
                // Detaching sets Id to 0 only while the key may still change.
                Id = default(long);
            }
    
            // When tracking is on, the original reference is recorded, or dropped if the new
            // payment matches it.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original matches the payment now attached, the earlier change has
                // been undone and the entry is removed.
                if (ChangeTracker.OriginalValues.ContainsKey("eLenderPayment")
                    && ChangeTracker.OriginalValues["eLenderPayment"] == eLenderPayment)
                {
                    ChangeTracker.OriginalValues.Remove("eLenderPayment");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("eLenderPayment", previousValue);
                }
                // Starts tracking on a newly attached payment whose tracker is not enabled.
                if (eLenderPayment != null && !eLenderPayment.ChangeTracker.ChangeTrackingEnabled)
                    eLenderPayment.StartTracking();
            }
        }
    
        /// <summary>
        /// Same steps as FixupeLenderPayment for the transfer link.
        /// </summary>
        private void FixupeLenderTransfer(eLenderTransfer previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Detaches the old transfer only when it still points at this object.
            if (previousValue != null && ReferenceEquals(previousValue.EFTAccount, this))
            {
                previousValue.EFTAccount = null;
            }
    
            if (eLenderTransfer != null)
            {
                if (!ReferenceEquals(eLenderTransfer.EFTAccount, this))
                {
                    eLenderTransfer.EFTAccount = this;
                }
                // Both links write the same Id. With a payment of Id 5 and a transfer of Id 6
                // attached in turn while Added, the one set last decides Id.
                if (Id != eLenderTransfer.Id)
                {
                    Id = eLenderTransfer.Id;
                }
            }
            else if (!skipKeys && !(ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added))
            {
                // Reached only when skipKeys is false and the object is untracked or Added.
                Id = default(long);
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Reverting to the recorded transfer reference drops the "eLenderTransfer" entry.
                if (ChangeTracker.OriginalValues.ContainsKey("eLenderTransfer")
                    && ChangeTracker.OriginalValues["eLenderTransfer"] == eLenderTransfer)
                {
                    ChangeTracker.OriginalValues.Remove("eLenderTransfer");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("eLenderTransfer", previousValue);
                }
                if (eLenderTransfer != null && !eLenderTransfer.ChangeTracker.ChangeTrackingEnabled)
                    eLenderTransfer.StartTracking();
            }
        }
    
        /// <summary>
        /// Keeps the many-side link to EFTUser consistent. It removes this account from the old
        /// user's EFTAccounts, adds it to the new user's, and copies the two-part key field by
        /// field.
        /// </summary>
        private void FixupEFTUser(EFTUser previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Contains guards the Remove, so an account already gone from the old user's list is
            // skipped.
            if (previousValue != null && previousValue.EFTAccounts.Contains(this))
            {
                previousValue.EFTAccounts.Remove(this);
            }
    
            if (EFTUser != null)
            {
                // Prevents a duplicate entry in EFTUser.EFTAccounts.
                if (!EFTUser.EFTAccounts.Contains(this))
                {
                    EFTUser.EFTAccounts.Add(this);
                }
                // Each key half is compared and written separately. Example: user keys 2 and 77
                // against account keys 2 and 40 change only PartyId.
                if (PartyTypeId != EFTUser.PartyTypeId)
                {
                    PartyTypeId = EFTUser.PartyTypeId;
                }
                if (PartyId != EFTUser.PartyId)
                {
                    PartyId = EFTUser.PartyId;
                }
            }
            else if (!skipKeys)
            {
                // Detaching resets both key halves to 0. Each reset records its old value and
                // marks the entity Modified unless it is Added or Deleted.
                PartyTypeId = default(long);
                PartyId = default(long);
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // A revert to the recorded EFTUser reference removes its entry; otherwise the
                // previous user is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("EFTUser")
                    && ChangeTracker.OriginalValues["EFTUser"] == EFTUser)
                {
                    ChangeTracker.OriginalValues.Remove("EFTUser");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("EFTUser", previousValue);
                }
                // Starts tracking on a newly attached EFTUser when its tracker is off.
                if (EFTUser != null && !EFTUser.ChangeTracker.ChangeTrackingEnabled)
                    EFTUser.StartTracking();
            }
        }
        /// <summary>
        /// Resets the two-part key to 0 without touching the EFTUser reference, so the reference
        /// and keys can disagree until EFTUser is set again. Each reset goes through the setter,
        /// recording the old value.
        /// </summary>
        protected void ClearForeignKeys()
        {
            PartyTypeId = default(long);
            PartyId = default(long);
        }

        #endregion
    }
}

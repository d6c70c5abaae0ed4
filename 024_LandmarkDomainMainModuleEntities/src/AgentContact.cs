/*
 * Holds an agent's contact record (address, phone, fax, email, an active flag and audit fields) as
 * a serializable, change-tracked entity linked to one Agent. A scalar setter that sees a new value
 * calls PublishChanged with the old and new values, records the old value in the
 * ObjectChangeTracker in most cases, stores the field and then calls OnPropertyChanged, which
 * moves the tracker to Modified and sets Dirty. FixupAgent keeps Agent, AgentId and the agent's
 * AgentContacts collection consistent. Serialization callbacks toggle IsDeserializing, which
 * pauses that fixup, and switch tracking on once an instance is complete.
 */
using Landmark.Domain.MainModule;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Agent))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class AgentContact : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IAgentContact
    {
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public long Id
        {
            // Returns the stored key as is, with no fallback value.
            get
            {
                return _id;
            }
    
            // Id acts as a key: while tracking is on, a new value is refused with an exception
            // unless the entity is still Added. Example: a tracked entity in the Modified state
            // given Id 9 throws; the same entity with tracking off takes 9.
            set
            {
                // Assigning the current value does nothing, so there is no notification, no
                // tracking and no exception.
                if (_id != value)
                {
                    // PublishChanged receives the property name with the old and new Id before the
                    // key check below.
                    this.PublishChanged("Id", this._id, value);
                    // Unlike the other scalar setters, Id records no original value; the key is
                    // either rejected here or simply replaced.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    // OnPropertyChanged moves the tracker to Modified unless the entity is Added
                    // or Deleted, then raises PropertyChanged.
                    OnPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// Defaults to 0 for a new instance, which is also the value CopyWithoutIDs writes.
        /// </summary>
        private long _id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public long AgentId
        {
            // Returns the raw foreign key, which FixupAgent overwrites with Agent.Id whenever a
            // non-null Agent is assigned.
            get
            {
                return _agentId;
            }
    
            // Keeps the scalar key and the Agent reference from disagreeing: a loaded Agent with a
            // different Id is dropped. Example: Agent.Id is 5 and AgentId is set to 7, so Agent
            // becomes null, this contact leaves agent 5's AgentContacts, and AgentId ends as 7.
            set
            {
                if (_agentId != value)
                {
                    this.PublishChanged("AgentId", this._agentId, value);
                    // A long can't be null, so the old key is recorded on every change without the
                    // substitute logic the nullable setters use.
                    ChangeTracker.RecordOriginalValue("AgentId", _agentId);
                    // During deserialization Agent may not yet hold its final value, so the
                    // reference is left alone while IsDeserializing is true.
                    if (!IsDeserializing)
                    {
                        // When Agent.Id already equals the new key, as when FixupAgent copies
                        // Agent.Id into AgentId, the reference is kept.
                        if (Agent != null && Agent.Id != value)
                        {
                            // Going through the Agent setter runs FixupAgent, which removes this
                            // contact from the old agent's collection; with Agent now null it
                            // doesn't write AgentId back.
                            Agent = null;
                        }
                    }
                    // The field is written after the reference is cleared, so the requested key is
                    // what remains.
                    _agentId = value;
                    OnPropertyChanged("AgentId");
                }
            }
        }
        private long _agentId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string AgentName
        {
            // Also the value behind ToString and DisplayText; it is null until a name is assigned.
            get
            {
                return _agentName;
            }
    
            // Publishes the change, records the old name, stores the new one and notifies, in that
            // order.
            set
            {
                // String inequality compares text, so assigning equal text from another instance
                // causes no tracking or notification.
                if (_agentName != value)
                {
                    this.PublishChanged("AgentName", this._agentName, value);
                    // For a string property the type test compares string with string and is true,
                    // so this branch runs for every change and the previous value, null included,
                    // is recorded as the original.
                    if (_agentName != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("AgentName", _agentName);
                    }
                    else 
                    { 
                        var declaredType = this._agentName.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AgentName", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AgentName", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AgentName", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AgentName", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AgentName", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AgentName", 0m);            
                        }
                    }
                    _agentName = value;
                    // Called after the field is stored, so PropertyChanged handlers read the new
                    // name.
                    OnPropertyChanged("AgentName");
                }
            }
        }
        private string _agentName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string Address1
        {
            // Returns null until a first address line is assigned.
            get
            {
                return _address1;
            }
    
            // Follows the same publish, record, store, notify sequence as AgentName.
            set
            {
                if (_address1 != value)
                {
                    // At this point the field still holds the previous text; it changes only after
                    // the original value is recorded.
                    this.PublishChanged("Address1", this._address1, value);
                    if (_address1 != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Address1", _address1);
                    }
                    else 
                    { 
                        var declaredType = this._address1.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Address1", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Address1", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Address1", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Address1", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Address1", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Address1", 0m);            
                        }
                    }
                    _address1 = value;
                    // The tracker state change and the Dirty flag come from this call, not from
                    // the setter itself.
                    OnPropertyChanged("Address1");
                }
            }
        }
        private string _address1;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string Address2
        {
            // Returns the stored second line, possibly null or empty.
            get
            {
                return _address2;
            }
    
            // Assigning null to a non-null Address2 counts as a change: the old text is recorded
            // as the original and the field becomes null.
            set
            {
                if (_address2 != value)
                {
                    this.PublishChanged("Address2", this._address2, value);
                    if (_address2 != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Address2", _address2);
                    }
                    else 
                    { 
                        var declaredType = this._address2.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Address2", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Address2", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Address2", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Address2", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Address2", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Address2", 0m);            
                        }
                    }
                    _address2 = value;
                    // Notification follows the store so subscribers see the new second line.
                    OnPropertyChanged("Address2");
                }
            }
        }
        private string _address2;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string City
        {
            // Returns the stored city text unchanged.
            get
            {
                return _city;
            }
    
            // Each change passes the value current at that moment to RecordOriginalValue; how
            // several changes in a row are kept is up to the tracker.
            set
            {
                if (_city != value)
                {
                    this.PublishChanged("City", this._city, value);
                    if (_city != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("City", _city);
                    }
                    else 
                    { 
                        var declaredType = this._city.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("City", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("City", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("City", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("City", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("City", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("City", 0m);            
                        }
                    }
                    _city = value;
                    // Marks the entity Modified unless it is Added or Deleted.
                    OnPropertyChanged("City");
                }
            }
        }
        private string _city;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string State
        {
            // Unrelated to ChangeTracker.State; a stored text field with no validation here.
            get
            {
                return _state;
            }
    
            // Same string pattern: the previous text is recorded as the original before the field
            // changes.
            set
            {
                if (_state != value)
                {
                    this.PublishChanged("State", this._state, value);
                    if (_state != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("State", _state);
                    }
                    else 
                    { 
                        var declaredType = this._state.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("State", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("State", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("State", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("State", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("State", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("State", 0m);            
                        }
                    }
                    _state = value;
                    // Raises PropertyChanged with "State", the property name, not a tracking
                    // state.
                    OnPropertyChanged("State");
                }
            }
        }
        private string _state;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string Zip
        {
            // Returns the stored postal code text.
            get
            {
                return _zip;
            }
    
            // Kept as text, so leading zeros and formatting pass through unchanged; no format
            // check is made.
            set
            {
                if (_zip != value)
                {
                    this.PublishChanged("Zip", this._zip, value);
                    if (_zip != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Zip", _zip);
                    }
                    else 
                    { 
                        var declaredType = this._zip.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Zip", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Zip", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Zip", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Zip", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Zip", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Zip", 0m);            
                        }
                    }
                    _zip = value;
                    // Notification after the store, as in the other setters.
                    OnPropertyChanged("Zip");
                }
            }
        }
        private string _zip;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string WillCall
        {
            // Typed as string, so any text is accepted and returned as stored.
            get
            {
                return _willCall;
            }
    
            // Comparison is exact and case-sensitive, so changing only letter case is tracked as a
            // change.
            set
            {
                if (_willCall != value)
                {
                    this.PublishChanged("WillCall", this._willCall, value);
                    if (_willCall != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("WillCall", _willCall);
                    }
                    else 
                    { 
                        var declaredType = this._willCall.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("WillCall", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("WillCall", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("WillCall", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("WillCall", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("WillCall", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("WillCall", 0m);            
                        }
                    }
                    _willCall = value;
                    // Raises PropertyChanged for WillCall after the new text is stored.
                    OnPropertyChanged("WillCall");
                }
            }
        }
        private string _willCall;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string AttentionTo
        {
            // Returns the stored recipient text.
            get
            {
                return _attentionTo;
            }
    
            // An empty string and null are different values here, so switching between them is
            // tracked as a change.
            set
            {
                if (_attentionTo != value)
                {
                    this.PublishChanged("AttentionTo", this._attentionTo, value);
                    if (_attentionTo != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("AttentionTo", _attentionTo);
                    }
                    else 
                    { 
                        var declaredType = this._attentionTo.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AttentionTo", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AttentionTo", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AttentionTo", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AttentionTo", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AttentionTo", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AttentionTo", 0m);            
                        }
                    }
                    _attentionTo = value;
                    // Notification follows the store, as in the other text setters.
                    OnPropertyChanged("AttentionTo");
                }
            }
        }
        private string _attentionTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string Phone
        {
            // Returns the stored phone text with no formatting applied.
            get
            {
                return _phone;
            }
    
            // Records the old phone text as the original before storing the new one.
            set
            {
                if (_phone != value)
                {
                    this.PublishChanged("Phone", this._phone, value);
                    if (_phone != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Phone", _phone);
                    }
                    else 
                    { 
                        var declaredType = this._phone.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Phone", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Phone", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Phone", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Phone", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Phone", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Phone", 0m);            
                        }
                    }
                    _phone = value;
                    // Dirty is set inside this call when the resulting state is Modified.
                    OnPropertyChanged("Phone");
                }
            }
        }
        private string _phone;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string Fax
        {
            // Returns the stored fax text.
            get
            {
                return _fax;
            }
    
            // Same tracked string pattern as Phone.
            set
            {
                if (_fax != value)
                {
                    this.PublishChanged("Fax", this._fax, value);
                    if (_fax != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Fax", _fax);
                    }
                    else 
                    { 
                        var declaredType = this._fax.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Fax", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Fax", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Fax", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Fax", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Fax", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Fax", 0m);            
                        }
                    }
                    _fax = value;
                    // Notification follows the store so handlers read the new fax text.
                    OnPropertyChanged("Fax");
                }
            }
        }
        private string _fax;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public string Email
        {
            // Returns the stored email text; no address validation happens in this class.
            get
            {
                return _email;
            }
    
            // Any text is accepted; only inequality with the current value triggers tracking.
            set
            {
                if (_email != value)
                {
                    this.PublishChanged("Email", this._email, value);
                    if (_email != default(string) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Email", _email);
                    }
                    else 
                    { 
                        var declaredType = this._email.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Email", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Email", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Email", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Email", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Email", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Email", 0m);            
                        }
                    }
                    _email = value;
                    // Raises PropertyChanged for Email after the store.
                    OnPropertyChanged("Email");
                }
            }
        }
        private string _email;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public Nullable<bool> Active
        {
            // Can return null; CreateNew starts new contacts with true.
            get
            {
                return _active;
            }
    
            // Nullable setter: a non-null previous value is recorded directly, while a null
            // previous value goes to the substitute logic in the else branch.
            set
            {
                if (_active != value)
                {
                    this.PublishChanged("Active", this._active, value);
                    // The type test compares Nullable<bool> with string and is false, so the
                    // branch depends only on whether the old value was non-null. Example: true to
                    // false records true; null to true goes to the else branch.
                    if (_active != default(Nullable<bool>) || typeof(Nullable<bool>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Active", _active);
                    }
                    else 
                    { 
                        // GetDeclaredType's result for the old value is compared with the nullable
                        // type descriptors from TypeExtensions; the first match chooses the value
                        // recorded in place of null.
                        var declaredType = this._active.GetDeclaredType();
                        // If none of the six descriptors matches, no original value is recorded
                        // for this change.
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Active", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            // A match on the nullable bool descriptor records false as the
                            // original instead of null.
                            ChangeTracker.RecordOriginalValue("Active", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Active", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Active", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Active", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Active", 0m);            
                        }
                    }
                    _active = value;
                    // Runs after the store, so handlers see the new flag.
                    OnPropertyChanged("Active");
                }
            }
        }
        private Nullable<bool> _active;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public long CreateByUserId
        {
            // Returns the stored creator key; 0 for a new instance.
            get
            {
                return _createByUserId;
            }
    
            // Plain long: the old value is recorded on every change, with no null handling needed.
            set
            {
                if (_createByUserId != value)
                {
                    this.PublishChanged("CreateByUserId", this._createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public System.DateTime CreateDate
        {
            // An unset date reads as the current local time. DateTime.MinValue is the field's
            // default, so callers never see MinValue, and repeated reads of an unset entity can
            // return different times.
            get
            {
                if (_createDate == DateTime.MinValue)
                {
                    return DateTime.Now;
                }
                else
                {
                    return _createDate;
                }
            }
    
            // The setter compares against the field, not the getter, so assigning DateTime.Now to
            // an unset entity is still a change from MinValue, and MinValue is recorded as the
            // original.
            set
            {
                if (_createDate != value)
                {
                    this.PublishChanged("CreateDate", this._createDate, value);
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            // Returns null until a modifying user is assigned.
            get
            {
                return _modifyByUserId;
            }
    
            // Same nullable pattern as Active: a non-null old value is recorded as is, and a null
            // one takes the else branch.
            set
            {
                if (_modifyByUserId != value)
                {
                    this.PublishChanged("ModifyByUserId", this._modifyByUserId, value);
                    // The type test is false for Nullable<long>, so only a non-null old value
                    // takes this branch.
                    if (_modifyByUserId != default(Nullable<long>) || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else 
                    { 
                        var declaredType = this._modifyByUserId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            // A match on the nullable long descriptor records 0L in place of null.
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0m);            
                        }
                    }
                    _modifyByUserId = value;
                    // Notification after the store, like the other scalar setters.
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            // A null field reads as DateTime.Now, so the getter never returns null even though the
            // field can be null.
            get
            {
                if (_modifyDate == null)
                {
                    return DateTime.Now;
                }
                else
                {
                    return _modifyDate;
                }
            }
    
            // Compares the field rather than the getter, so setting null on an unset entity does
            // nothing, while setting any date is a change.
            set
            {
                if (_modifyDate != value)
                {
                    this.PublishChanged("ModifyDate", this._modifyDate, value);
                    // A non-null old date is recorded as is; a null one takes the else branch,
                    // where a match on the nullable DateTime descriptor records DateTime.MinValue.
                    if (_modifyDate != default(Nullable<System.DateTime>) || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else 
                    { 
                        var declaredType = this._modifyDate.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0);            
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0m);            
                        }
                    }
                    _modifyDate = value;
                    // Raises PropertyChanged and updates the tracker state after the date is
                    // stored.
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public Agent Agent
        {
            // Returns the current reference; it can be null while AgentId still holds a key.
            get
            {
                return _agent;
            }
            // Reference equality decides whether anything changed, so assigning a different Agent
            // object with the same Id still runs the fixup.
            set
            {
                if (!ReferenceEquals(_agent, value))
                {
                    // The old reference is kept so FixupAgent can remove this contact from the old
                    // agent's collection and record it as the original.
                    var previousValue = _agent;
                    _agent = value;
                    // The field is set before fixup because FixupAgent reads the new agent through
                    // the Agent property.
                    FixupAgent(previousValue);
                    // Raises PropertyChanged without touching the tracker state itself; the
                    // AgentId write inside FixupAgent marks the entity Modified when the key
                    // actually changes.
                    OnNavigationPropertyChanged("Agent");
                }
            }
        }
        private Agent _agent;

        #endregion

        #region ChangeTracking

        /// <summary>
        /// Runs after each scalar change. Any state other than Added or Deleted becomes Modified,
        /// PropertyChanged is raised, and Dirty is set only if the state is Modified afterwards.
        /// Example: an Added entity raises the event but Dirty is not set here.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // Invokes handlers attached through the explicit INotifyPropertyChanged event with the
            // property name.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            // Checked after the event, so a handler that changes the tracker state decides whether
            // Dirty is set.
            if (ChangeTracker.State == ObjectState.Modified)
            {
                this.Dirty = true;
            }
        }
    
        /// <summary>
        /// Navigation changes only notify; state bookkeeping for the association is done in
        /// FixupAgent.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Backing event; because the interface event is implemented explicitly, outside code
        /// subscribes only through an INotifyPropertyChanged reference.
        /// </summary>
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

        /// <summary>
        /// Serialized with the entity, so its state and original values travel with it. The getter
        /// creates a tracker on first use, which lets every setter use ChangeTracker without a null
        /// check.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazy creation also subscribes HandleObjectStateChanging, so a move to Deleted
                // clears the Agent link.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Replacing the tracker moves the subscription: the old tracker is unhooked before the
            // new one is hooked, so only the current tracker can trigger navigation clearing.
            // After null is assigned, the next getter call creates a fresh tracker.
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
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Reacts only to a transition into Deleted, detaching this contact from its Agent and,
        /// through FixupAgent, from the agent's AgentContacts.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Returns whether or not the POCO is currently being deserialized from a data source.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// The DataContract serializer calls this before members are populated; the flag makes the
        /// AgentId setter and FixupAgent skip their cross-reference work during that time.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Once all members are set, the flag is cleared and tracking is switched on, so a
        /// deserialized entity always starts with tracking enabled.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Clears out all navigation properties to allow the graph to be released cleanly.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            // Uses the Agent setter, so FixupAgent removes this contact from the agent's
            // AgentContacts and records the old agent when tracking is on.
            Agent = null;
        }
    
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// Brings the other side of the association and the AgentId key in line after Agent
        /// changes, then records the navigation change in the tracker.
        /// </summary>
        private void FixupAgent(Agent previousValue)
        {
            // While IsDeserializing is true, populating Agent from serialized data touches neither
            // collections, AgentId nor the tracker.
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks prevent removing a contact that isn't in the old collection and
            // adding a duplicate to the new one.
            if (previousValue != null && previousValue.AgentContacts.Contains(this))
            {
                previousValue.AgentContacts.Remove(this);
            }
    
            if (Agent != null)
            {
                if (!Agent.AgentContacts.Contains(this))
                {
                    Agent.AgentContacts.Add(this);
                }
                // Copies the key through the AgentId setter; since Agent.Id now equals the value,
                // that setter keeps Agent. Example: assigning an agent with Id 12 to a contact
                // whose AgentId is 4 sets AgentId to 12, records 4 and marks the entity Modified.
                AgentId = Agent.Id;
            }
    
            // If the stored "Agent" original already equals the new reference, the entry is
            // removed, so returning to the original agent leaves no pending navigation change;
            // otherwise the previous agent is recorded.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Agent")
                    && (ChangeTracker.OriginalValues["Agent"] == Agent))
                {
                    ChangeTracker.OriginalValues.Remove("Agent");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Agent", previousValue);
                }
                // A newly attached agent that isn't tracked yet starts tracking, so later changes
                // to it are recorded as well.
                if (Agent != null && !Agent.ChangeTracker.ChangeTrackingEnabled)
                {
                    Agent.StartTracking();
                }
            }
        }
    
        #endregion

        /// <summary>
        /// Returns AgentName, which is null for a contact without a name.
        /// </summary>
        public override String ToString()
        {
            return AgentName;
        }

        /// <summary>
        /// Active is set to true through its setter, so PublishChanged and the tracker see that
        /// assignment. Other fields keep their defaults: Id and AgentId are 0, and CreateDate reads
        /// as the current time.
        /// </summary>
        public static AgentContact CreateNew()
        {
            return new AgentContact()
            {
                Active = true,
            };
        }

        #region Members
        /// <summary>
        /// Same text as ToString; read-only and without DataMember, so the DataContract serializer
        /// leaves it out.
        /// </summary>
        public string DisplayText
        {
            get { return AgentName; }
        }

        /// <summary>
        /// Only Id is cleared; AgentId and other values stay as Copy produced them. Setting Id to 0
        /// goes through the key check, so it throws if the copy is tracked, not Added, and has a
        /// non-zero Id.
        /// </summary>
        public AgentContact CopyWithoutIDs()
        {
            AgentContact agentcontact = Copy();
            agentcontact.Id = 0;
            return agentcontact;
        }
        
        /// <summary>
        /// Builds the copy by converting this entity to an AgentContactDTO and back; which values
        /// carry over depends on those two conversions.
        /// </summary>
        public AgentContact Copy()
        {
            return AgentContactDTO.GetDomainEntityFromDTO(AgentContactDTO.GetDTOFromDomainEntity(this));
        }
        #endregion
    }
}

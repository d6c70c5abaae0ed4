using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using FENRIZA.Domain;
using FENRIZA.Domain.Core.Entities;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using Landmark.Domain;

namespace Landmark.Domain.MainModule.Entities
{
    public class RedactionRequestDocumentItem
    {
        public string FileName { get; set; }
        public byte[] File { get; set; }
    }

    [KnownType(typeof(RedactionRequestDocument))]
    [KnownType(typeof(Queue))]
    [DataContract(IsReference = true)]
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class RedactionRequest : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, IRedactionRequest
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
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    PublishChanged("Name", _name, value);
                    if (!(_name == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("Name", _name);
                    }
                    else
                    {
                        var declaredType = _name.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("Name", new DateTime()); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("Name", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("Name", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("Name", (long)0); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("Name", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("Name", (decimal)0); }
                    }
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        private string _name;
    
        [DataMember]
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    PublishChanged("Email", _email, value);
                    if (!(_email == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("Email", _email);
                    }
                    else
                    {
                        var declaredType = _email.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("Email", new DateTime()); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("Email", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("Email", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("Email", (long)0); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("Email", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("Email", (decimal)0); }
                    }
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        private string _email;
    
        [DataMember]
        public string Notes
        {
            get { return _notes; }
            set
            {
                if (_notes != value)
                {
                    PublishChanged("Notes", _notes, value);
                    if (!(_notes == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("Notes", _notes);
                    }
                    else
                    {
                        var declaredType = _notes.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("Notes", new DateTime()); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("Notes", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("Notes", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("Notes", (long)0); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("Notes", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("Notes", (decimal)0); }
                    }
                    _notes = value;
                    OnPropertyChanged("Notes");
                }
            }
        }
        private string _notes;
    
        [DataMember]
        public long QueueId
        {
            get { return _queueId; }
            set
            {
                if (_queueId != value)
                {
                    PublishChanged("QueueId", _queueId, value);
                    if (_queueId != value)
                    {
                        ChangeTracker.RecordOriginalValue("QueueId", _queueId);
                    }
                    if (!IsDeserializing)
                    {
                        if (Queue != null && Queue.Id != value)
                        {
                            Queue = null;
                        }
                    }
                    _queueId = value;
                    OnPropertyChanged("QueueId");
                }
            }
        }
        private long _queueId;
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    if (_createByUserId != value)
                    {
                        ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    }
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        [DataMember]
        public System.DateTime CreateDate
        {
            get { return _createDate == DateTime.MinValue ? DateTime.Now : _createDate;}
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    if (_createDate != value)
                    {
                        ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    }
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;

        public string RequestDate
        {
            get
            {
                return this.CreateDate.ToString("MM/dd/yyyy");
            }
            set
            {

            }
        }

        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (!(_modifyByUserId == null && typeof(Nullable<long>) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var declaredType = _modifyByUserId.GetDeclaredType<Nullable<long>>();
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", new DateTime()); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", (long)0); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", (decimal)0); }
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
            get { return _modifyDate == null ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (!(_modifyDate == null && typeof(Nullable<System.DateTime>) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var declaredType = _modifyDate.GetDeclaredType<Nullable<System.DateTime>>();
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("ModifyDate", new DateTime()); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("ModifyDate", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("ModifyDate", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("ModifyDate", (long)0); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("ModifyDate", (decimal)0); }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<System.DateTime> AcceptedDate
        {
            get { return _acceptedDate; }
            set
            {
                if (_acceptedDate != value)
                {
                    PublishChanged("AcceptedDate", _acceptedDate, value);
                    if (!(_acceptedDate == null && typeof(Nullable<System.DateTime>) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("AcceptedDate", _acceptedDate);
                    }
                    else
                    {
                        var declaredType = _acceptedDate.GetDeclaredType<Nullable<System.DateTime>>();
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("AcceptedDate", new DateTime()); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("AcceptedDate", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("AcceptedDate", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("AcceptedDate", (long)0); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("AcceptedDate", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("AcceptedDate", (decimal)0); }
                    }
                    _acceptedDate = value;
                    OnPropertyChanged("AcceptedDate");
                }
            }
        }
        private Nullable<System.DateTime> _acceptedDate;
    
        [DataMember]
        public Nullable<System.DateTime> RejectedDate
        {
            get { return _rejectedDate; }
            set
            {
                if (_rejectedDate != value)
                {
                    PublishChanged("RejectedDate", _rejectedDate, value);
                    if (!(_rejectedDate == null && typeof(Nullable<System.DateTime>) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("RejectedDate", _rejectedDate);
                    }
                    else
                    {
                        var declaredType = _rejectedDate.GetDeclaredType<Nullable<System.DateTime>>();
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("RejectedDate", new DateTime()); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("RejectedDate", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("RejectedDate", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("RejectedDate", (long)0); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("RejectedDate", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("RejectedDate", (decimal)0); }
                    }
                    _rejectedDate = value;
                    OnPropertyChanged("RejectedDate");
                }
            }
        }
        private Nullable<System.DateTime> _rejectedDate;
    
        [DataMember]
        public Nullable<long> DocumentId
        {
            get { return _documentId; }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    if (!(_documentId == null && typeof(Nullable<long>) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("DocumentId", _documentId);
                    }
                    else
                    {
                        var declaredType = _documentId.GetDeclaredType<Nullable<long>>();
                        if (declaredType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("DocumentId", new DateTime()); }
                        else if (declaredType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("DocumentId", false); }
                        else if (declaredType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("DocumentId", 0); }
                        else if (declaredType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("DocumentId", (long)0); }
                        else if (declaredType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("DocumentId", (Int16)0); }
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("DocumentId", (decimal)0); }
                    }
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        private Nullable<long> _documentId;
    
        #endregion
        #region Navigation Properties
    
        [DataMember]
        public Queue Queue
        {
            get { return _queue; }
            set
            {
                if (!ReferenceEquals(_queue, value))
                {
                    var previousValue = _queue;
                    _queue = value;
                    FixupQueue(previousValue);
                    OnNavigationPropertyChanged("Queue");
                }
            }
        }
        private Queue _queue;
    
        [DataMember]
        public TrackableCollection<RedactionRequestDocument> RedactionRequestDocuments
        {
            get
            {
                if (_redactionRequestDocuments == null)
                {
                    _redactionRequestDocuments = new TrackableCollection<RedactionRequestDocument>();
                    _redactionRequestDocuments.CollectionChanged += FixupRedactionRequestDocuments;
                }
                return _redactionRequestDocuments;
            }
            set
            {
                if (!ReferenceEquals(_redactionRequestDocuments, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_redactionRequestDocuments != null)
                    {
                        _redactionRequestDocuments.CollectionChanged -= FixupRedactionRequestDocuments;
                    }
                    _redactionRequestDocuments = value;
                    if (_redactionRequestDocuments != null)
                    {
                        _redactionRequestDocuments.CollectionChanged += FixupRedactionRequestDocuments;
                    }
                    OnNavigationPropertyChanged("RedactionRequestDocuments");
                }
            }
        }
        private TrackableCollection<RedactionRequestDocument> _redactionRequestDocuments;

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
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified)
            {
                this.Dirty = true;
            }
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged {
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
        private ObjectChangeTracker _changeTracker;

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
            this.Queue = null;
            this.RedactionRequestDocuments.Clear();
        }

        #endregion

        #region Association Fixup
    
        private void FixupQueue(Queue previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.RedactionRequests.Contains(this))
            {
                previousValue.RedactionRequests.Remove(this);
            }
    
            if (this.Queue != null)
            {
                if (!this.Queue.RedactionRequests.Contains(this))
                {
                    this.Queue.RedactionRequests.Add(this);
                }
                if (this.QueueId != this.Queue.Id)
                {
                    this.QueueId = this.Queue.Id;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Queue")
                    && (ChangeTracker.OriginalValues["Queue"] == this.Queue))
                {
                    ChangeTracker.OriginalValues.Remove("Queue");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Queue", previousValue);
                }
                if (this.Queue != null && !this.Queue.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.Queue.StartTracking();
                }
            }
        }
    
        private void FixupRedactionRequestDocuments(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (RedactionRequestDocument item in e.NewItems)
                {
                    item.RedactionRequest = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RedactionRequestDocuments", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (RedactionRequestDocument item in e.OldItems)
                {
                    if (ReferenceEquals(item.RedactionRequest, this))
                    {
                        item.RedactionRequest = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RedactionRequestDocuments", item);
                    }
                }
            }
        }

        #endregion
    
    }
}

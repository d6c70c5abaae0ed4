#pragma warning disable 1591

namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using FENRIZA.Domain.Core.Entities;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(EmailType))]
    [KnownType(typeof(Agent))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage()]
    public partial class EmailQueue : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IEmailQueue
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
                    if (_name != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Name", _name);
                    }
                    else
                    {
                        Type type = _name.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Name", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Name", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Name", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Name", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Name", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Name", 0M);
                        }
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
                    if (_email != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Email", _email);
                    }
                    else
                    {
                        Type type = _email.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Email", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Email", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Email", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Email", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Email", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Email", 0M);
                        }
                    }
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        private string _email;
    
        [DataMember]
        public string Subject
        {
            get { return _subject; }
            set
            {
                if (_subject != value)
                {
                    PublishChanged("Subject", _subject, value);
                    if (_subject != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Subject", _subject);
                    }
                    else
                    {
                        Type type = _subject.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Subject", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Subject", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Subject", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Subject", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Subject", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Subject", 0M);
                        }
                    }
                    _subject = value;
                    OnPropertyChanged("Subject");
                }
            }
        }
        private string _subject;
    
        [DataMember]
        public string Body
        {
            get { return _body; }
            set
            {
                if (_body != value)
                {
                    PublishChanged("Body", _body, value);
                    if (_body != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Body", _body);
                    }
                    else
                    {
                        Type type = _body.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Body", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Body", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Body", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Body", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Body", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Body", 0M);
                        }
                    }
                    _body = value;
                    OnPropertyChanged("Body");
                }
            }
        }
        private string _body;
    
        [DataMember]
        public Nullable<bool> IsHtml
        {
            get { return _isHtml; }
            set
            {
                if (_isHtml != value)
                {
                    PublishChanged("IsHtml", _isHtml, value);
                    if (_isHtml != null || typeof(Nullable<bool>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("IsHtml", _isHtml);
                    }
                    else
                    {
                        Type type = _isHtml.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("IsHtml", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("IsHtml", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("IsHtml", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("IsHtml", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("IsHtml", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("IsHtml", 0M);
                        }
                    }
                    _isHtml = value;
                    OnPropertyChanged("IsHtml");
                }
            }
        }
        private Nullable<bool> _isHtml;
    
        [DataMember]
        public Nullable<byte> Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    PublishChanged("Status", _status, value);
                    if (_status != null || typeof(Nullable<byte>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Status", _status);
                    }
                    else
                    {
                        Type type = _status.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Status", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Status", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Status", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Status", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Status", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Status", 0M);
                        }
                    }
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
        private Nullable<byte> _status;
    
        [DataMember]
        public Nullable<System.DateTime> SentDate
        {
            get { return _sentDate; }
            set
            {
                if (_sentDate != value)
                {
                    PublishChanged("SentDate", _sentDate, value);
                    if (_sentDate != null || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SentDate", _sentDate);
                    }
                    else
                    {
                        Type type = _sentDate.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SentDate", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SentDate", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SentDate", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SentDate", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SentDate", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SentDate", 0M);
                        }
                    }
                    _sentDate = value;
                    OnPropertyChanged("SentDate");
                }
            }
        }
        private Nullable<System.DateTime> _sentDate;
    
        [DataMember]
        public string Error
        {
            get { return _error; }
            set
            {
                if (_error != value)
                {
                    PublishChanged("Error", _error, value);
                    if (_error != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Error", _error);
                    }
                    else
                    {
                        Type type = _error.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Error", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Error", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Error", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Error", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Error", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Error", 0M);
                        }
                    }
                    _error = value;
                    OnPropertyChanged("Error");
                }
            }
        }
        private string _error;
    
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
            get
            {
                if (_createDate == DateTime.MinValue)
                    return DateTime.Now;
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
                    if (_modifyByUserId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type type = _modifyByUserId.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0M);
                        }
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
            get
            {
                if (_modifyDate == null)
                    return DateTime.Now;
                return _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type type = _modifyDate.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0M);
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<long> EmailTypeId
        {
            get { return _emailTypeId; }
            set
            {
                if (_emailTypeId != value)
                {
                    PublishChanged("EmailTypeId", _emailTypeId, value);
                    if (_emailTypeId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EmailTypeId", _emailTypeId);
                    }
                    else
                    {
                        Type type = _emailTypeId.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("EmailTypeId", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("EmailTypeId", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("EmailTypeId", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("EmailTypeId", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("EmailTypeId", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("EmailTypeId", 0M);
                        }
                    }
                    if (!IsDeserializing)
                    {
                        if (EmailType != null && EmailType.Id != value) 
                        {
                            EmailType = null; 
                        }
                    }
                    _emailTypeId = value;
                    OnPropertyChanged("EmailTypeId");
                }
            }
        }
        private Nullable<long> _emailTypeId;
    
        [DataMember]
        public Nullable<long> AgentId
        {
            get { return _agentId; }
            set
            {
                if (_agentId != value)
                {
                    PublishChanged("AgentId", _agentId, value);
                    if (_agentId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("AgentId", _agentId);
                    }
                    else
                    {
                        Type type = _agentId.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", 0M);
                        }
                    }
                    if (!IsDeserializing)
                    {
                        if (Agent != null && Agent.Id != value) 
                        {
                            Agent = null; 
                        }
                    }
                    _agentId = value;
                    OnPropertyChanged("AgentId");
                }
            }
        }
        private Nullable<long> _agentId;
    
        [DataMember]
        public byte[] Attachment
        {
            get { return _attachment; }
            set
            {
                if (_attachment != value)
                {
                    PublishChanged("Attachment", _attachment, value);
                    if (_attachment != null || typeof(byte[]) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Attachment", _attachment);
                    }
                    else
                    {
                        Type type = _attachment.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Attachment", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Attachment", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Attachment", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Attachment", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Attachment", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Attachment", 0M);
                        }
                    }
                    _attachment = value;
                    OnPropertyChanged("Attachment");
                }
            }
        }
        private byte[] _attachment;
    
        [DataMember]
        public string AttachmentName
        {
            get { return _attachmentName; }
            set
            {
                if (_attachmentName != value)
                {
                    PublishChanged("AttachmentName", _attachmentName, value);
                    if (_attachmentName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("AttachmentName", _attachmentName);
                    }
                    else
                    {
                        Type type = _attachmentName.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AttachmentName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AttachmentName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AttachmentName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AttachmentName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AttachmentName", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AttachmentName", 0M);
                        }
                    }
                    _attachmentName = value;
                    OnPropertyChanged("AttachmentName");
                }
            }
        }
        private string _attachmentName;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public EmailType EmailType
        {
            get { return _emailType; }
            set
            {
                if (!ReferenceEquals(_emailType, value))
                {
                    var previousValue = _emailType;
                    _emailType = value;
                    FixupEmailType(previousValue);
                    OnNavigationPropertyChanged("EmailType");
                }
            }
        }
        private EmailType _emailType;
    
        [DataMember]
        public Agent Agent
        {
            get { return _agent; }
            set
            {
                if (!ReferenceEquals(_agent, value))
                {
                    var previousValue = _agent;
                    _agent = value;
                    FixupAgent(previousValue);
                    OnNavigationPropertyChanged("Agent");
                }
            }
        }
        private Agent _agent;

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
    
        #region INotifyPropertyChanged
        private event PropertyChangedEventHandler _propertyChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        #endregion
    
        #region IObjectWithChangeTracker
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
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        #endregion
#endregion

        #region Association Fixup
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
            EmailType = null;
            Agent = null;
        }

        private void FixupEmailType(EmailType previousValue, bool skipKeys = false)
        {
            if (IsDeserializing) return;
        
            if (previousValue != null && previousValue.EmailQueues.Contains(this))
            {
                previousValue.EmailQueues.Remove(this);
            }
    
            if (EmailType != null)
            {
                if (!EmailType.EmailQueues.Contains(this))
                {
                    EmailType.EmailQueues.Add(this);
                }
                EmailTypeId = EmailType.Id;
            }
            else if (!skipKeys)
            {
                EmailTypeId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("EmailType") && ChangeTracker.OriginalValues["EmailType"] == EmailType)
                {
                    ChangeTracker.OriginalValues.Remove("EmailType");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("EmailType", previousValue);
                }
                if (EmailType != null && !EmailType.ChangeTracker.ChangeTrackingEnabled)
                {
                    EmailType.StartTracking();
                }
            }
        }

        private void FixupAgent(Agent previousValue, bool skipKeys = false)
        {
            if (IsDeserializing) return;
        
            if (previousValue != null && previousValue.EmailQueues.Contains(this))
            {
                previousValue.EmailQueues.Remove(this);
            }
    
            if (Agent != null)
            {
                if (!Agent.EmailQueues.Contains(this))
                {
                    Agent.EmailQueues.Add(this);
                }
                AgentId = Agent.Id;
            }
            else if (!skipKeys)
            {
                AgentId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Agent") && ChangeTracker.OriginalValues["Agent"] == Agent)
                {
                    ChangeTracker.OriginalValues.Remove("Agent");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Agent", previousValue);
                }
                if (Agent != null && !Agent.ChangeTracker.ChangeTrackingEnabled)
                {
                    Agent.StartTracking();
                }
            }
        }

        #endregion

    }

}

#pragma warning restore 1591

namespace Landmark.Domain.MainModule.Entities
{
    using FENRIZA.Domain.Core.Entities;
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DataContract(IsReference=true)]
    [KnownType(typeof(EmailQueue))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public class EmailType : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IEmailType
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EmailType object.
        /// </summary>
        public static EmailType CreateNew()
        {
            EmailType emailType = new EmailType();
            emailType.Category = ((int?)(0));
            emailType.Description = "";
            emailType.Code = "";
            emailType.Subject = "";
            emailType.Body = "";
            emailType.IsHtml = ((bool?)(false));
            emailType.SendInterval = "";
            return emailType;
        }
        
        public EmailType CopyWithoutIDs()
        {
            EmailType emailType = this.Copy();
            emailType.Id = 0L;
            return emailType;
        }

        public EmailType Copy()
        {
            return EmailTypeDTO.GetDomainEntityFromDTO(EmailTypeDTO.GetDTOFromDomainEntity(this));
        }
        #endregion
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
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public int? Category
        {
            get { return _category; }
            set
            {
                if (_category != value)
                {
                    PublishChanged("Category", _category, value);
                    if (_category.HasValue || typeof(int?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Category", _category);
                    }
                    else
                    {
                        var declaredType = (_category).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Category", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Category", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Category", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Category", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Category", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Category", default(decimal));
                    }
                    _category = value;
                    OnPropertyChanged("Category");
                }
            }
        }
        private int? _category;
    
        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    if (_description != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Description", _description);
                    }
                    else
                    {
                        var declaredType = (_description).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Description", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Description", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Description", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Description", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Description", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Description", default(decimal));
                    }
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string _description;
    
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
                        var declaredType = (_subject).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Subject", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Subject", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Subject", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Subject", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Subject", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Subject", default(decimal));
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
                        var declaredType = (_body).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Body", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Body", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Body", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Body", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Body", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Body", default(decimal));
                    }
                    _body = value;
                    OnPropertyChanged("Body");
                }
            }
        }
        private string _body;
    
        [DataMember]
        public bool? IsHtml
        {
            get { return _isHtml; }
            set
            {
                if (_isHtml != value)
                {
                    PublishChanged("IsHtml", _isHtml, value);
                    if (_isHtml.HasValue || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("IsHtml", _isHtml);
                    }
                    else
                    {
                        var declaredType = (_isHtml).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("IsHtml", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("IsHtml", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("IsHtml", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("IsHtml", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("IsHtml", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("IsHtml", default(decimal));
                    }
                    _isHtml = value;
                    OnPropertyChanged("IsHtml");
                }
            }
        }
        private bool? _isHtml;
    
        [DataMember]
        public string SendInterval
        {
            get { return _sendInterval; }
            set
            {
                if (_sendInterval != value)
                {
                    PublishChanged("SendInterval", _sendInterval, value);
                    if (_sendInterval != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SendInterval", _sendInterval);
                    }
                    else
                    {
                        var declaredType = (_sendInterval).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("SendInterval", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("SendInterval", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("SendInterval", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("SendInterval", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("SendInterval", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("SendInterval", default(decimal));
                    }
                    _sendInterval = value;
                    OnPropertyChanged("SendInterval");
                }
            }
        }
        private string _sendInterval;
    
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
            get { return _createDate == DateTime.MinValue ? DateTime.Now : _createDate; }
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
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId.HasValue || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var declaredType = (_modifyByUserId).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(decimal));
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private long? _modifyByUserId;
    
        [DataMember]
        public System.DateTime? ModifyDate
        {
            get { return _modifyDate == null ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue || typeof(System.DateTime?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var declaredType = (_modifyDate).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(decimal));
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private System.DateTime? _modifyDate;
    
        [DataMember]
        public string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    PublishChanged("Code", _code, value);
                    if (_code != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Code", _code);
                    }
                    else
                    {
                        var declaredType = (_code).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Code", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Code", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Code", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Code", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Code", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Code", default(decimal));
                    }
                    _code = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        private string _code;
    
        [DataMember]
        public string Header
        {
            get { return _header; }
            set
            {
                if (_header != value)
                {
                    PublishChanged("Header", _header, value);
                    if (_header != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Header", _header);
                    }
                    else
                    {
                        var declaredType = (_header).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Header", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Header", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Header", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Header", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Header", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Header", default(decimal));
                    }
                    _header = value;
                    OnPropertyChanged("Header");
                }
            }
        }
        private string _header;
    
        [DataMember]
        public string Footer
        {
            get { return _footer; }
            set
            {
                if (_footer != value)
                {
                    PublishChanged("Footer", _footer, value);
                    if (_footer != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Footer", _footer);
                    }
                    else
                    {
                        var declaredType = (_footer).GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Footer", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Footer", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Footer", default(int));
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Footer", default(long));
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Footer", default(short));
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Footer", default(decimal));
                    }
                    _footer = value;
                    OnPropertyChanged("Footer");
                }
            }
        }
        private string _footer;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<EmailQueue> EmailQueues
        {
            get
            {
                if (_emailQueues == null)
                {
                    _emailQueues = new TrackableCollection<EmailQueue>();
                    _emailQueues.CollectionChanged += FixupEmailQueues;
                }
                return _emailQueues;
            }
            set
            {
                if (!ReferenceEquals(_emailQueues, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_emailQueues != null)
                    {
                        _emailQueues.CollectionChanged -= FixupEmailQueues;
                    }
                    _emailQueues = value;
                    if (_emailQueues != null)
                    {
                        _emailQueues.CollectionChanged += FixupEmailQueues;
                    }
                    OnNavigationPropertyChanged("EmailQueues");
                }
            }
        }
        private TrackableCollection<EmailQueue> _emailQueues;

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
    
        protected bool IsDeserializing { get; private set; }

        [System.Runtime.Serialization.OnDeserializing]        
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        
        [System.Runtime.Serialization.OnDeserialized]        
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            EmailQueues.Clear();        }

        #endregion
        #region Association Fixup
    
        private void FixupEmailQueues(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (EmailQueue item in e.NewItems)
                {
                    item.EmailType = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            ((IObjectWithChangeTracker)item).StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EmailQueues", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (EmailQueue item in e.OldItems)
                {
                    if (ReferenceEquals(item.EmailType, this)) item.EmailType = null;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EmailQueues", item);
                    }
                }
            }
        }

        #endregion
    }
}

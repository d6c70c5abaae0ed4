using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(BelmeTro))]
    [KnownType(typeof(PrintHistory))]
    [KnownType(typeof(UserPreference))]
    [KnownType(typeof(UserRole))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class User : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IUser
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
        public string UserName
        {
            get { return _userName; }
            set
            {
                if (_userName != value)
                {
                    PublishChanged("UserName", _userName, value);
                    RecordOriginalPropertyValue("UserName", _userName);
                    _userName = value;
                    OnPropertyChanged("UserName");
                }
            }
        }
        private string _userName;
    
        [DataMember]
        public string PasswordHash
        {
            get { return _passwordHash; }
            set
            {
                if (_passwordHash != value)
                {
                    PublishChanged("PasswordHash", _passwordHash, value);
                    RecordOriginalPropertyValue("PasswordHash", _passwordHash);
                    _passwordHash = value;
                    OnPropertyChanged("PasswordHash");
                }
            }
        }
        private string _passwordHash;
    
        [DataMember]
        public int PasswordSalt
        {
            get { return _passwordSalt; }
            set
            {
                if (_passwordSalt != value)
                {
                    PublishChanged("PasswordSalt", _passwordSalt, value);
                    RecordOriginalPropertyValue("PasswordSalt", _passwordSalt);
                    _passwordSalt = value;
                    OnPropertyChanged("PasswordSalt");
                }
            }
        }
        private int _passwordSalt;
    
        [DataMember]
        public bool PromptForNewPassword
        {
            get { return _promptForNewPassword; }
            set
            {
                if (_promptForNewPassword != value)
                {
                    PublishChanged("PromptForNewPassword", _promptForNewPassword, value);
                    RecordOriginalPropertyValue("PromptForNewPassword", _promptForNewPassword);
                    _promptForNewPassword = value;
                    OnPropertyChanged("PromptForNewPassword");
                }
            }
        }
        private bool _promptForNewPassword;
    
        [DataMember]
        public string SecurityQuestion
        {
            get { return _securityQuestion; }
            set
            {
                if (_securityQuestion != value)
                {
                    PublishChanged("SecurityQuestion", _securityQuestion, value);
                    RecordOriginalPropertyValue("SecurityQuestion", _securityQuestion);
                    _securityQuestion = value;
                    OnPropertyChanged("SecurityQuestion");
                }
            }
        }
        private string _securityQuestion;
    
        [DataMember]
        public string SecurityAnswer
        {
            get { return _securityAnswer; }
            set
            {
                if (_securityAnswer != value)
                {
                    PublishChanged("SecurityAnswer", _securityAnswer, value);
                    RecordOriginalPropertyValue("SecurityAnswer", _securityAnswer);
                    _securityAnswer = value;
                    OnPropertyChanged("SecurityAnswer");
                }
            }
        }
        private string _securityAnswer;
    
        [DataMember]
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                if (_firstName != value)
                {
                    PublishChanged("FirstName", _firstName, value);
                    RecordOriginalPropertyValue("FirstName", _firstName);
                    _firstName = value;
                    OnPropertyChanged("FirstName");
                }
            }
        }
        private string _firstName;
    
        [DataMember]
        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (_lastName != value)
                {
                    PublishChanged("LastName", _lastName, value);
                    RecordOriginalPropertyValue("LastName", _lastName);
                    _lastName = value;
                    OnPropertyChanged("LastName");
                }
            }
        }
        private string _lastName;
    
        [DataMember]
        public string AddressLine1
        {
            get { return _addressLine1; }
            set
            {
                if (_addressLine1 != value)
                {
                    PublishChanged("AddressLine1", _addressLine1, value);
                    RecordOriginalPropertyValue("AddressLine1", _addressLine1);
                    _addressLine1 = value;
                    OnPropertyChanged("AddressLine1");
                }
            }
        }
        private string _addressLine1;
    
        [DataMember]
        public string AddressLine2
        {
            get { return _addressLine2; }
            set
            {
                if (_addressLine2 != value)
                {
                    PublishChanged("AddressLine2", _addressLine2, value);
                    RecordOriginalPropertyValue("AddressLine2", _addressLine2);
                    _addressLine2 = value;
                    OnPropertyChanged("AddressLine2");
                }
            }
        }
        private string _addressLine2;
    
        [DataMember]
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    PublishChanged("City", _city, value);
                    RecordOriginalPropertyValue("City", _city);
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }
        private string _city;
    
        [DataMember]
        public string State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    PublishChanged("State", _state, value);
                    RecordOriginalPropertyValue("State", _state);
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }
        private string _state;
    
        [DataMember]
        public string ZipCode
        {
            get { return _zipCode; }
            set
            {
                if (_zipCode != value)
                {
                    PublishChanged("ZipCode", _zipCode, value);
                    RecordOriginalPropertyValue("ZipCode", _zipCode);
                    _zipCode = value;
                    OnPropertyChanged("ZipCode");
                }
            }
        }
        private string _zipCode;
    
        [DataMember]
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    PublishChanged("Email", _email, value);
                    RecordOriginalPropertyValue("Email", _email);
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        private string _email;
    
        [DataMember]
        public string Website
        {
            get { return _website; }
            set
            {
                if (_website != value)
                {
                    PublishChanged("Website", _website, value);
                    RecordOriginalPropertyValue("Website", _website);
                    _website = value;
                    OnPropertyChanged("Website");
                }
            }
        }
        private string _website;
    
        [DataMember]
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                if (_phoneNumber != value)
                {
                    PublishChanged("PhoneNumber", _phoneNumber, value);
                    RecordOriginalPropertyValue("PhoneNumber", _phoneNumber);
                    _phoneNumber = value;
                    OnPropertyChanged("PhoneNumber");
                }
            }
        }
        private string _phoneNumber;
    
        [DataMember]
        public Nullable<int> LoginCount
        {
            get { return _loginCount; }
            set
            {
                if (_loginCount != value)
                {
                    PublishChanged("LoginCount", _loginCount, value);
                    RecordOriginalPropertyValue("LoginCount", _loginCount);
                    _loginCount = value;
                    OnPropertyChanged("LoginCount");
                }
            }
        }
        private Nullable<int> _loginCount;
    
        [DataMember]
        public Nullable<int> InvalidLoginAttempts
        {
            get { return _invalidLoginAttempts; }
            set
            {
                if (_invalidLoginAttempts != value)
                {
                    PublishChanged("InvalidLoginAttempts", _invalidLoginAttempts, value);
                    RecordOriginalPropertyValue("InvalidLoginAttempts", _invalidLoginAttempts);
                    _invalidLoginAttempts = value;
                    OnPropertyChanged("InvalidLoginAttempts");
                }
            }
        }
        private Nullable<int> _invalidLoginAttempts;
    
        [DataMember]
        public Nullable<bool> IsLockedOut
        {
            get { return _isLockedOut; }
            set
            {
                if (_isLockedOut != value)
                {
                    PublishChanged("IsLockedOut", _isLockedOut, value);
                    RecordOriginalPropertyValue("IsLockedOut", _isLockedOut);
                    _isLockedOut = value;
                    OnPropertyChanged("IsLockedOut");
                }
            }
        }
        private Nullable<bool> _isLockedOut;
    
        [DataMember]
        public Nullable<bool> IsTermsOfUseAgreed
        {
            get { return _isTermsOfUseAgreed; }
            set
            {
                if (_isTermsOfUseAgreed != value)
                {
                    PublishChanged("IsTermsOfUseAgreed", _isTermsOfUseAgreed, value);
                    RecordOriginalPropertyValue("IsTermsOfUseAgreed", _isTermsOfUseAgreed);
                    _isTermsOfUseAgreed = value;
                    OnPropertyChanged("IsTermsOfUseAgreed");
                }
            }
        }
        private Nullable<bool> _isTermsOfUseAgreed;
    
        [DataMember]
        public Nullable<bool> Active
        {
            get { return _active; }
            set
            {
                if (_active != value)
                {
                    PublishChanged("Active", _active, value);
                    RecordOriginalPropertyValue("Active", _active);
                    _active = value;
                    OnPropertyChanged("Active");
                }
            }
        }
        private Nullable<bool> _active;
    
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
    
        [DataMember]
        public Nullable<long> AgentId
        {
            get { return _agentId; }
            set
            {
                if (_agentId != value)
                {
                    PublishChanged("AgentId", _agentId, value);
                    RecordOriginalPropertyValue("AgentId", _agentId);
                    _agentId = value;
                    OnPropertyChanged("AgentId");
                }
            }
        }
        private Nullable<long> _agentId;
    
        [DataMember]
        public Nullable<int> ComplexityLevel
        {
            get { return _complexityLevel; }
            set
            {
                if (_complexityLevel != value)
                {
                    PublishChanged("ComplexityLevel", _complexityLevel, value);
                    RecordOriginalPropertyValue("ComplexityLevel", _complexityLevel);
                    _complexityLevel = value;
                    OnPropertyChanged("ComplexityLevel");
                }
            }
        }
        private Nullable<int> _complexityLevel;
    
        [DataMember]
        public Nullable<int> IndexingComplexityLevel
        {
            get { return _indexingComplexityLevel; }
            set
            {
                if (_indexingComplexityLevel != value)
                {
                    PublishChanged("IndexingComplexityLevel", _indexingComplexityLevel, value);
                    RecordOriginalPropertyValue("IndexingComplexityLevel", _indexingComplexityLevel);
                    _indexingComplexityLevel = value;
                    OnPropertyChanged("IndexingComplexityLevel");
                }
            }
        }
        private Nullable<int> _indexingComplexityLevel;
    
        [DataMember]
        public string IndexingAgencyId
        {
            get { return _indexingAgencyId; }
            set
            {
                if (_indexingAgencyId != value)
                {
                    PublishChanged("IndexingAgencyId", _indexingAgencyId, value);
                    RecordOriginalPropertyValue("IndexingAgencyId", _indexingAgencyId);
                    _indexingAgencyId = value;
                    OnPropertyChanged("IndexingAgencyId");
                }
            }
        }
        private string _indexingAgencyId;
    
        [DataMember]
        public string IndexingIndexerId
        {
            get { return _indexingIndexerId; }
            set
            {
                if (_indexingIndexerId != value)
                {
                    PublishChanged("IndexingIndexerId", _indexingIndexerId, value);
                    RecordOriginalPropertyValue("IndexingIndexerId", _indexingIndexerId);
                    _indexingIndexerId = value;
                    OnPropertyChanged("IndexingIndexerId");
                }
            }
        }
        private string _indexingIndexerId;
    
        [DataMember]
        public Nullable<bool> IncludeIndexingIDsInExport
        {
            get { return _includeIndexingIDsInExport; }
            set
            {
                if (_includeIndexingIDsInExport != value)
                {
                    PublishChanged("IncludeIndexingIDsInExport", _includeIndexingIDsInExport, value);
                    RecordOriginalPropertyValue("IncludeIndexingIDsInExport", _includeIndexingIDsInExport);
                    _includeIndexingIDsInExport = value;
                    OnPropertyChanged("IncludeIndexingIDsInExport");
                }
            }
        }
        private Nullable<bool> _includeIndexingIDsInExport;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<UserRole> UserRoles
        {
            get
            {
                if (_userRoles == null)
                {
                    _userRoles = new TrackableCollection<UserRole>();
                    _userRoles.CollectionChanged += FixupUserRoles;
                }
                return _userRoles;
            }
            set
            {
                if (!ReferenceEquals(_userRoles, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_userRoles != null)
                        _userRoles.CollectionChanged -= FixupUserRoles;
                    _userRoles = value;
                    if (_userRoles != null)
                        _userRoles.CollectionChanged += FixupUserRoles;
                    OnNavigationPropertyChanged("UserRoles");
                }
            }
        }
        private TrackableCollection<UserRole> _userRoles;
    
        [DataMember]
        public TrackableCollection<UserPreference> UserPreferences
        {
            get
            {
                if (_userPreferences == null)
                {
                    _userPreferences = new TrackableCollection<UserPreference>();
                    _userPreferences.CollectionChanged += FixupUserPreferences;
                }
                return _userPreferences;
            }
            set
            {
                if (!ReferenceEquals(_userPreferences, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_userPreferences != null)
                        _userPreferences.CollectionChanged -= FixupUserPreferences;
                    _userPreferences = value;
                    if (_userPreferences != null)
                        _userPreferences.CollectionChanged += FixupUserPreferences;
                    OnNavigationPropertyChanged("UserPreferences");
                }
            }
        }
        private TrackableCollection<UserPreference> _userPreferences;
    
        [DataMember]
        public TrackableCollection<BelmeTro> BelmeTros
        {
            get
            {
                if (_belmeTros == null)
                {
                    _belmeTros = new TrackableCollection<BelmeTro>();
                    _belmeTros.CollectionChanged += FixupBelmeTros;
                }
                return _belmeTros;
            }
            set
            {
                if (!ReferenceEquals(_belmeTros, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_belmeTros != null)
                        _belmeTros.CollectionChanged -= FixupBelmeTros;
                    _belmeTros = value;
                    if (_belmeTros != null)
                        _belmeTros.CollectionChanged += FixupBelmeTros;
                    OnNavigationPropertyChanged("BelmeTros");
                }
            }
        }
        private TrackableCollection<BelmeTro> _belmeTros;
    
        [DataMember]
        public TrackableCollection<BelmeTro> BelmeTros1
        {
            get
            {
                if (_belmeTros1 == null)
                {
                    _belmeTros1 = new TrackableCollection<BelmeTro>();
                    _belmeTros1.CollectionChanged += FixupBelmeTros1;
                }
                return _belmeTros1;
            }
            set
            {
                if (!ReferenceEquals(_belmeTros1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_belmeTros1 != null)
                        _belmeTros1.CollectionChanged -= FixupBelmeTros1;
                    _belmeTros1 = value;
                    if (_belmeTros1 != null)
                        _belmeTros1.CollectionChanged += FixupBelmeTros1;
                    OnNavigationPropertyChanged("BelmeTros1");
                }
            }
        }
        private TrackableCollection<BelmeTro> _belmeTros1;
    
        [DataMember]
        public TrackableCollection<PrintHistory> PrintHistories
        {
            get
            {
                if (_printHistories == null)
                {
                    _printHistories = new TrackableCollection<PrintHistory>();
                    _printHistories.CollectionChanged += FixupPrintHistories;
                }
                return _printHistories;
            }
            set
            {
                if (!ReferenceEquals(_printHistories, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_printHistories != null)
                        _printHistories.CollectionChanged -= FixupPrintHistories;
                    _printHistories = value;
                    if (_printHistories != null)
                        _printHistories.CollectionChanged += FixupPrintHistories;
                    OnNavigationPropertyChanged("PrintHistories");
                }
            }
        }
        private TrackableCollection<PrintHistory> _printHistories;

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
            UserRoles.Clear();
            UserPreferences.Clear();
            BelmeTros.Clear();
            BelmeTros1.Clear();
            PrintHistories.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupUserRoles(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (UserRole item in e.NewItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("UserRoles", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (UserRole item in e.OldItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("UserRoles", item);
                    }
                }
            }
        }
    
        private void FixupUserPreferences(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (UserPreference item in e.NewItems)
                {
                    item.User = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("UserPreferences", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (UserPreference item in e.OldItems)
                {
                    if (ReferenceEquals(item.User, this))
                    {
                        item.User = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("UserPreferences", item);
                    }
                }
            }
        }
    
        private void FixupBelmeTros(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (BelmeTro item in e.NewItems)
                {
                    item.User = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("BelmeTros", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (BelmeTro item in e.OldItems)
                {
                    if (ReferenceEquals(item.User, this))
                    {
                        item.User = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("BelmeTros", item);
                    }
                }
            }
        }
    
        private void FixupBelmeTros1(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (BelmeTro item in e.NewItems)
                {
                    item.User1 = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("BelmeTros1", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (BelmeTro item in e.OldItems)
                {
                    if (ReferenceEquals(item.User1, this))
                    {
                        item.User1 = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("BelmeTros1", item);
                    }
                }
            }
        }
    
        private void FixupPrintHistories(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PrintHistory item in e.NewItems)
                {
                    item.User = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PrintHistories", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PrintHistory item in e.OldItems)
                {
                    if (ReferenceEquals(item.User, this))
                    {
                        item.User = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PrintHistories", item);
                    }
                }
            }
        }

        #endregion
    }
}

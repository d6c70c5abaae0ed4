using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class WebUser : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IWebUser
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
        public string Country
        {
            get { return _country; }
            set
            {
                if (_country != value)
                {
                    PublishChanged("Country", _country, value);
                    RecordOriginalPropertyValue("Country", _country);
                    _country = value;
                    OnPropertyChanged("Country");
                }
            }
        }
        private string _country;
    
        [DataMember]
        public Nullable<bool> Authenticated
        {
            get { return _authenticated; }
            set
            {
                if (_authenticated != value)
                {
                    PublishChanged("Authenticated", _authenticated, value);
                    RecordOriginalPropertyValue("Authenticated", _authenticated);
                    _authenticated = value;
                    OnPropertyChanged("Authenticated");
                }
            }
        }
        private Nullable<bool> _authenticated;
    
        [DataMember]
        public Nullable<int> SubscriberLevel
        {
            get { return _subscriberLevel; }
            set
            {
                if (_subscriberLevel != value)
                {
                    PublishChanged("SubscriberLevel", _subscriberLevel, value);
                    RecordOriginalPropertyValue("SubscriberLevel", _subscriberLevel);
                    _subscriberLevel = value;
                    OnPropertyChanged("SubscriberLevel");
                }
            }
        }
        private Nullable<int> _subscriberLevel;
    
        [DataMember]
        public Nullable<bool> SubscriberPaidUp
        {
            get { return _subscriberPaidUp; }
            set
            {
                if (_subscriberPaidUp != value)
                {
                    PublishChanged("SubscriberPaidUp", _subscriberPaidUp, value);
                    RecordOriginalPropertyValue("SubscriberPaidUp", _subscriberPaidUp);
                    _subscriberPaidUp = value;
                    OnPropertyChanged("SubscriberPaidUp");
                }
            }
        }
        private Nullable<bool> _subscriberPaidUp;
    
        [DataMember]
        public Nullable<long> MasterAccountId
        {
            get { return _masterAccountId; }
            set
            {
                if (_masterAccountId != value)
                {
                    PublishChanged("MasterAccountId", _masterAccountId, value);
                    RecordOriginalPropertyValue("MasterAccountId", _masterAccountId);
                    _masterAccountId = value;
                    OnPropertyChanged("MasterAccountId");
                }
            }
        }
        private Nullable<long> _masterAccountId;
    
        [DataMember]
        public string CompanyName
        {
            get { return _companyName; }
            set
            {
                if (_companyName != value)
                {
                    PublishChanged("CompanyName", _companyName, value);
                    RecordOriginalPropertyValue("CompanyName", _companyName);
                    _companyName = value;
                    OnPropertyChanged("CompanyName");
                }
            }
        }
        private string _companyName;
    
        [DataMember]
        public Nullable<DateTime> PaidToDate
        {
            get { return _paidToDate; }
            set
            {
                if (_paidToDate != value)
                {
                    PublishChanged("PaidToDate", _paidToDate, value);
                    RecordOriginalPropertyValue("PaidToDate", _paidToDate);
                    _paidToDate = value;
                    OnPropertyChanged("PaidToDate");
                }
            }
        }
        private Nullable<DateTime> _paidToDate;
    
        [DataMember]
        public Nullable<bool> WantReceiptEmail
        {
            get { return _wantReceiptEmail; }
            set
            {
                if (_wantReceiptEmail != value)
                {
                    PublishChanged("WantReceiptEmail", _wantReceiptEmail, value);
                    RecordOriginalPropertyValue("WantReceiptEmail", _wantReceiptEmail);
                    _wantReceiptEmail = value;
                    OnPropertyChanged("WantReceiptEmail");
                }
            }
        }
        private Nullable<bool> _wantReceiptEmail;
    
        [DataMember]
        public Nullable<int> SubscriptionBank
        {
            get { return _subscriptionBank; }
            set
            {
                if (_subscriptionBank != value)
                {
                    PublishChanged("SubscriptionBank", _subscriptionBank, value);
                    RecordOriginalPropertyValue("SubscriptionBank", _subscriptionBank);
                    _subscriptionBank = value;
                    OnPropertyChanged("SubscriptionBank");
                }
            }
        }
        private Nullable<int> _subscriptionBank;
    
        [DataMember]
        public string SubscriptionType
        {
            get { return _subscriptionType; }
            set
            {
                if (_subscriptionType != value)
                {
                    PublishChanged("SubscriptionType", _subscriptionType, value);
                    RecordOriginalPropertyValue("SubscriptionType", _subscriptionType);
                    _subscriptionType = value;
                    OnPropertyChanged("SubscriptionType");
                }
            }
        }
        private string _subscriptionType;

        #endregion
        #region Navigation Properties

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
        }

        #endregion
        #region Association Fixup

        #endregion
    }
}

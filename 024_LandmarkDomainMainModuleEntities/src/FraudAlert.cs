namespace Landmark.Domain.MainModule.Entities
{
  using System;
  using System.Runtime.Serialization;
[DataContract(IsReference = true)]
[System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class FraudAlert : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, IFraudAlert
{
    #region Factory Method
    
    /// <summary>
    /// Create a new FraudAlert object.
    /// </summary>
    public static FraudAlert CreateNew()
    {
        FraudAlert fraudAlert = new FraudAlert();
		fraudAlert.FullName = "";
		fraudAlert.EMail = "";
		fraudAlert.FirstName = "";
		fraudAlert.LastName = "";
		fraudAlert.PasswordHash = "";		/* Initialize to a default value for required property */
        fraudAlert.PasswordSalt = 0;		/* Initialize to a default value for required property */		
		fraudAlert.Business = false;		/* Initialize to a default value for required property */
		
        return fraudAlert;
    }
    
    #endregion

    #region Primitive Properties

    private long _id;
    [DataMember]
    public long Id
    {
        get { return _id; }
        set
        {
            if (_id != value)
            {
                PublishChanged("Id", _id, value);
                if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Added)
                {
                    throw new System.InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                }
                _id = value;
                OnPropertyChanged("Id");
            }
        }
    }
    
    
    private string _eMail;
    [DataMember]
    public string EMail
    {
        get { return _eMail; }
        set
        {
            if (_eMail != value)
            {
                PublishChanged("EMail", _eMail, value);            
                if (_eMail != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("EMail", _eMail);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_eMail);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("EMail", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("EMail", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("EMail", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("EMail", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("EMail", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("EMail", 0M);
                    }            
                    
            }
                _eMail = value;
                OnPropertyChanged("EMail");
            }
        }
    }
    
    
    private string _passwordHash;
    [DataMember]
    public string PasswordHash
    {
        get { return _passwordHash; }
        set
        {
            if (_passwordHash != value)
            {
                PublishChanged("PasswordHash", _passwordHash, value);            
                if (_passwordHash != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("PasswordHash", _passwordHash);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_passwordHash);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordHash", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordHash", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordHash", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordHash", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordHash", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordHash", 0M);
                    }            
                    
            }
                _passwordHash = value;
                OnPropertyChanged("PasswordHash");
            }
        }
    }
    
    
    private int? _passwordSalt;
    [DataMember]
    public int? PasswordSalt
    {
        get { return _passwordSalt; }
        set
        {
            if (_passwordSalt != value)
            {
                PublishChanged("PasswordSalt", _passwordSalt, value);            
                if (_passwordSalt != null || typeof(int?) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("PasswordSalt", _passwordSalt);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_passwordSalt);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordSalt", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordSalt", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordSalt", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordSalt", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordSalt", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("PasswordSalt", 0M);
                    }            
                    
            }
                _passwordSalt = value;
                OnPropertyChanged("PasswordSalt");
            }
        }
    }
    
    
    private string _firstName;
    [DataMember]
    public string FirstName
    {
        get { return _firstName; }
        set
        {
            if (_firstName != value)
            {
                PublishChanged("FirstName", _firstName, value);            
                if (_firstName != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("FirstName", _firstName);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_firstName);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("FirstName", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("FirstName", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("FirstName", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("FirstName", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("FirstName", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("FirstName", 0M);
                    }            
                    
            }
                _firstName = value;
                OnPropertyChanged("FirstName");
            }
        }
    }
    
    
    private string _lastName;
    [DataMember]
    public string LastName
    {
        get { return _lastName; }
        set
        {
            if (_lastName != value)
            {
                PublishChanged("LastName", _lastName, value);            
                if (_lastName != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("LastName", _lastName);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_lastName);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("LastName", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("LastName", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("LastName", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("LastName", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("LastName", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("LastName", 0M);
                    }            
                    
            }
                _lastName = value;
                OnPropertyChanged("LastName");
            }
        }
    }
    
    
    private string _fullName;
    [DataMember]
    public string FullName
    {
        get { return _fullName; }
        set
        {
            if (_fullName != value)
            {
                PublishChanged("FullName", _fullName, value);            
                if (_fullName != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("FullName", _fullName);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_fullName);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("FullName", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("FullName", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("FullName", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("FullName", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("FullName", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("FullName", 0M);
                    }            
                    
            }
                _fullName = value;
                OnPropertyChanged("FullName");
            }
        }
    }
    
    
    private bool? _business;
    [DataMember]
    public bool? Business
    {
        get { return _business; }
        set
        {
            if (_business != value)
            {
                PublishChanged("Business", _business, value);            
                if (_business != null || typeof(bool?) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("Business", _business);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_business);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("Business", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("Business", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("Business", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("Business", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("Business", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("Business", 0M);
                    }            
                    
            }
                _business = value;
                OnPropertyChanged("Business");
            }
        }
    }
    
    
    private long _createByUserId;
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
    
    
    private System.DateTime _createDate;
    [DataMember]
    public System.DateTime CreateDate
    {
        get { return (_createDate == System.DateTime.MinValue) ? System.DateTime.Now : _createDate; }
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
    
    
    private long? _modifyByUserId;
    [DataMember]
    public long? ModifyByUserId
    {
        get { return _modifyByUserId; }
        set
        {
            if (_modifyByUserId != value)
            {
                PublishChanged("ModifyByUserId", _modifyByUserId, value);            
                if (_modifyByUserId != null || typeof(long?) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_modifyByUserId);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", System.DateTime.MinValue);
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
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", 0M);
                    }            
                    
            }
                _modifyByUserId = value;
                OnPropertyChanged("ModifyByUserId");
            }
        }
    }
    
    
    private System.DateTime? _modifyDate;
    [DataMember]
    public System.DateTime? ModifyDate
    {
        get { return (_modifyDate == null) ? System.DateTime.Now : _modifyDate; }
        set
        {
            if (_modifyDate != value)
            {
                PublishChanged("ModifyDate", _modifyDate, value);            
                if (_modifyDate != null || typeof(System.DateTime?) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_modifyDate);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", System.DateTime.MinValue);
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
                        ChangeTracker.RecordOriginalValue("ModifyDate", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", 0M);
                    }            
                    
            }
                _modifyDate = value;
                OnPropertyChanged("ModifyDate");
            }
        }
    }
    
    
    private string _phoneNumber;
    [DataMember]
    public string PhoneNumber
    {
        get { return _phoneNumber; }
        set
        {
            if (_phoneNumber != value)
            {
                PublishChanged("PhoneNumber", _phoneNumber, value);            
                if (_phoneNumber != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("PhoneNumber", _phoneNumber);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_phoneNumber);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("PhoneNumber", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("PhoneNumber", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("PhoneNumber", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("PhoneNumber", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("PhoneNumber", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("PhoneNumber", 0M);
                    }            
                    
            }
                _phoneNumber = value;
                OnPropertyChanged("PhoneNumber");
            }
        }
    }
    
    
    private string _address1;
    [DataMember]
    public string Address1
    {
        get { return _address1; }
        set
        {
            if (_address1 != value)
            {
                PublishChanged("Address1", _address1, value);            
                if (_address1 != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("Address1", _address1);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_address1);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("Address1", System.DateTime.MinValue);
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
                        ChangeTracker.RecordOriginalValue("Address1", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("Address1", 0M);
                    }            
                    
            }
                _address1 = value;
                OnPropertyChanged("Address1");
            }
        }
    }
    
    
    private string _city;
    [DataMember]
    public string City
    {
        get { return _city; }
        set
        {
            if (_city != value)
            {
                PublishChanged("City", _city, value);            
                if (_city != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("City", _city);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_city);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("City", System.DateTime.MinValue);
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
                        ChangeTracker.RecordOriginalValue("City", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("City", 0M);
                    }            
                    
            }
                _city = value;
                OnPropertyChanged("City");
            }
        }
    }
    
    
    private string _zip;
    [DataMember]
    public string Zip
    {
        get { return _zip; }
        set
        {
            if (_zip != value)
            {
                PublishChanged("Zip", _zip, value);            
                if (_zip != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("Zip", _zip);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_zip);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("Zip", System.DateTime.MinValue);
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
                        ChangeTracker.RecordOriginalValue("Zip", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("Zip", 0M);
                    }            
                    
            }
                _zip = value;
                OnPropertyChanged("Zip");
            }
        }
    }
    
    
    private string _parcelId;
    [DataMember]
    public string ParcelId
    {
        get { return _parcelId; }
        set
        {
            if (_parcelId != value)
            {
                PublishChanged("ParcelId", _parcelId, value);            
                if (_parcelId != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("ParcelId", _parcelId);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_parcelId);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("ParcelId", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("ParcelId", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("ParcelId", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("ParcelId", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("ParcelId", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("ParcelId", 0M);
                    }            
                    
            }
                _parcelId = value;
                OnPropertyChanged("ParcelId");
            }
        }
    }
    
    
    private string _legalDescription;
    [DataMember]
    public string LegalDescription
    {
        get { return _legalDescription; }
        set
        {
            if (_legalDescription != value)
            {
                PublishChanged("LegalDescription", _legalDescription, value);            
                if (_legalDescription != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("LegalDescription", _legalDescription);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_legalDescription);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("LegalDescription", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("LegalDescription", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("LegalDescription", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("LegalDescription", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("LegalDescription", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("LegalDescription", 0M);
                    }            
                    
            }
                _legalDescription = value;
                OnPropertyChanged("LegalDescription");
            }
        }
    }
    
    
    private string _language;
    [DataMember]
    public string Language
    {
        get { return _language; }
        set
        {
            if (_language != value)
            {
                PublishChanged("Language", _language, value);            
                if (_language != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("Language", _language);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_language);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("Language", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("Language", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("Language", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("Language", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("Language", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("Language", 0M);
                    }            
                    
            }
                _language = value;
                OnPropertyChanged("Language");
            }
        }
    }
    
    
    private bool? _subscribeEmail;
    [DataMember]
    public bool? SubscribeEmail
    {
        get { return _subscribeEmail; }
        set
        {
            if (_subscribeEmail != value)
            {
                PublishChanged("SubscribeEmail", _subscribeEmail, value);            
                if (_subscribeEmail != null || typeof(bool?) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("SubscribeEmail", _subscribeEmail);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_subscribeEmail);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("SubscribeEmail", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("SubscribeEmail", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("SubscribeEmail", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("SubscribeEmail", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("SubscribeEmail", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("SubscribeEmail", 0M);
                    }            
                    
            }
                _subscribeEmail = value;
                OnPropertyChanged("SubscribeEmail");
            }
        }
    }
    
    
    private string _linkGuid;
    [DataMember]
    public string LinkGuid
    {
        get { return _linkGuid; }
        set
        {
            if (_linkGuid != value)
            {
                PublishChanged("LinkGuid", _linkGuid, value);            
                if (_linkGuid != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("LinkGuid", _linkGuid);
                }
                else
                {
                    var declaredType = TypeExtensions.GetDeclaredType(_linkGuid);
                    if (declaredType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("LinkGuid", System.DateTime.MinValue);
                    }
                    else if (declaredType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("LinkGuid", false);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("LinkGuid", 0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("LinkGuid", 0L);
                    }
                    else if (declaredType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("LinkGuid", (System.Int16)0);
                    }
                    else if (declaredType == TypeExtensions.GetNullableDecimal())
                    {
                        ChangeTracker.RecordOriginalValue("LinkGuid", 0M);
                    }            
                    
            }
                _linkGuid = value;
                OnPropertyChanged("LinkGuid");
            }
        }
    }

    #endregion

    #region ChangeTracking
    
    protected virtual void OnPropertyChanged(String propertyName)
    {
        if (ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Added && ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Deleted)
        {
            ChangeTracker.State = FENRIZA.Domain.Core.Entities.ObjectState.Modified;
        }

        if (_propertyChanged != null)
        {
            _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        if (ChangeTracker.State == FENRIZA.Domain.Core.Entities.ObjectState.Modified)
        {
            Dirty = true;
        }
    }

    protected virtual void OnNavigationPropertyChanged(String propertyName)
    {
        if (_propertyChanged != null)
        {
            _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
    {
        add { _propertyChanged += value; }
        remove { _propertyChanged -= value; }
    }
    private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
    
    [DataMember]
    public FENRIZA.Domain.Core.Entities.ObjectChangeTracker ChangeTracker
    {
        get
        {
            if (_changeTracker == null)
            {
                _changeTracker = new FENRIZA.Domain.Core.Entities.ObjectChangeTracker();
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
    private FENRIZA.Domain.Core.Entities.ObjectChangeTracker _changeTracker;
    
    void HandleObjectStateChanging(object sender, FENRIZA.Domain.Core.Entities.ObjectStateChangingEventArgs e)
    {
        if (e.NewState == FENRIZA.Domain.Core.Entities.ObjectState.Deleted)
        {
            ClearNavigationProperties();
        }
    }
    
    /// <summary>
    /// Since this entity supports its own change tracking (POCO),
    /// this method is used to indicate whether the entity is instantiated
    /// as part of normal query or 
    ///  deserialization, which initializeds the change tracker with
    /// tracking disabled.
    /// </summary>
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
    }

    #endregion

        #region ToString - for use in building the monitor string, dependent on IFraudAlert and MonitorValues

        public void AssignGUIDIfNeeded()
        {
            if (LinkGuid.IsEmpty())
            {
                LinkGuid = System.Guid.NewGuid().ToString();
            }
        }

        public string MonitorValues
        {
            get
            {
                string result = "Name = " + FullName.NullSafeTrim();

                if (!ParcelId.IsEmpty())
                {
                    result += ", ParcelID = " + ParcelId.NullSafeTrim();
                }

                if (!AddressInfo.IsEmpty())
                {
                    result += ", Address = " + AddressInfo;
                }

                if (!LegalDescription.IsEmpty())
                {
                    result += ", Legal = " + LegalDescription;
                }

                return result;
            }
        }

        public string AddressInfo
        {
            get
            {
                if (Address1.IsEmpty()) { return ""; }

                string result = Address1.NullSafeTrim() + " " + City.NullSafeTrim() + " " + Zip.NullSafeTrim();

                return result.NullSafeTrim();
            }
        }

        public string ItemNumber
        {
            get; set;
        }

        public string ReplaceVars(string text)
        {
            text = text.Replace("{FullName}", FullName);
            text = text.Replace("{FirstName}", FirstName);
            text = text.Replace("{LastName}", LastName);
            text = text.Replace("{MonitorValues}", MonitorValues);
            text = text.Replace("{ParcelId}", ParcelId);
            text = text.Replace("{AddressInfo}", AddressInfo);
            text = text.Replace("{LegalDescription}", LegalDescription);
            text = text.Replace("{Address1}", Address1);
            text = text.Replace("{City}", City);
            text = text.Replace("{Zip}", Zip);
            text = text.Replace("{EMail}", EMail);
            text = text.Replace("{Link}", Link);
            text = text.Replace("{ItemNumber}", ItemNumber);

            return text;
        }

        public string Link { get; set; } = "";

        #endregion
    }
}

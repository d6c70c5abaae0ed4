using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference=true)]
    [KnownType(typeof(User))]
    [GeneratedCode("STE-EF", ".NET 4.0"), ExcludeFromCodeCoverage]
    public class UserPreference : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IUserPreference
    {
        private long _id;
        private long _userId;
        private string _settingKey;
        private string _settingValue;
        private string _category;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private string _machine;
        private User _user;
        private ObjectChangeTracker _changeTracker;
        public override string ToString()
        {
            return this.Category + " - " + this.SettingKey;
        }

        public static string GetPrinterName(UserPreference.Retriever prefRetriever, PrinterTypes type, string compName)
        {
            string printerName = string.Empty;
            foreach (UserPreference pref in prefRetriever.Prefs)
            {
                if (StringExtensions.NullSafeTrimToLower(pref.Category) == "printer")
                {
                    UserPreferencePrinter printerPref = pref.GetPrinterPref();
                    if (!printerPref.BadPref && printerPref.PrinterType == type && printerPref.ComputerName == compName)
                        printerName = printerPref.PrinterName;
                }
            }
            return printerName;
        }

        public static UserPreference SetPrinterName(string printerName, PrinterTypes type, List<UserPreference> prefs)
        {
            UserPreference result = null;
            string key = Enum.GetName(typeof(PrinterTypes), type).ToLower().Trim();
            foreach (UserPreference pref in prefs)
            {
                if ((pref.Category ?? "").Trim().ToLower() == "printer" && (pref.SettingKey ?? "").ToLower().Trim() == key)
                {
                    pref.SettingValue = printerName;
                    result = pref;
                    break;
                }
            }
            if (result == null)
            {
                result = new UserPreference();
                result.SettingKey = key;
                result.SettingValue = printerName;
                result.Category = "Printer";
            }
            return result;
        }

        public UserPreferencePrinter GetPrinterPref()
        {
            return new UserPreferencePrinter(this);
        }

        public void UpdateFromPrinterPref(UserPreferencePrinter printPref)
        {
            if (printPref.Id != this.Id)
                return;
            this.Category = "Printer";
            this.SettingKey = printPref.Key;
            this.SettingValue = printPref.PrinterName;
            this.UserId = printPref.UserId;
        }

        public UserPreference()
        {
        }

        public class Retriever
        {
            public Retriever(List<UserPreference> prefs)
            {
                this.Prefs = prefs;
            }
            public List<UserPreference> Prefs { get; set; }
            /// <summary>
            /// Returns a preference value based only on the preference key. If a key is found in multiple categories, 
            /// the first match will be returned.
            /// </summary>
            public string GetPreference(string key)
            {
                foreach (UserPreference pref in this.Prefs)
                    if ((key ?? "").Trim().ToLower() == (pref._settingKey ?? "").Trim().ToLower())
                        return pref.SettingValue;
                return "";
            }
            /// <summary>
            /// Returns a preference value based on the preferenence key and category passed in.
            /// </summary>
            public string GetPreference(string category, string key)
            {
                foreach (UserPreference pref in this.Prefs)
                    if ((key ?? "").Trim().ToLower() == (pref._settingKey ?? "").Trim().ToLower())
                        if ((category ?? "").Trim().ToLower() == (pref._category ?? "").Trim().ToLower())
                            return pref.SettingValue;
                return "";
            }
            /// <summary>
            /// Retrieves a user's last used production orders
            /// </summary>
            /// <returns>List of nursery production orders</returns>
            public List<long> GetLastScanOrders(long id = 0)
            {
                string lastUsed = this.GetPreference("LastScanOrders");
                if (!string.IsNullOrWhiteSpace(lastUsed))
                {
                    IEnumerable<long> l1 =
                        lastUsed.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(
                            x =>
                                {
                                    long y = 0;
                                    long.TryParse(x, out y);
                                    return y;
                                });

                    IEnumerable<long> l2 = new List<long>
                                               {
                                                   id
                                               };

                    return l1.Union(l2).Where(x => x > 0).Distinct().ToList();
                }
                else if (id > 0)
                    return new List<long>
                               {
                                   id
                               };
                return new List<long>();
            }
        }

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

        [DataMember]
        public long UserId
        {
            get { return _userId; }
            set
            {
                if (_userId != value)
                {
                    PublishChanged("UserId", _userId, value);
                    ChangeTracker.RecordOriginalValue("UserId", _userId);
                    if (!IsDeserializing && User != null && User.Id != value)
                    {
                        User = null;
                    }
                    _userId = value;
                    OnPropertyChanged("UserId");
                }
            }
        }

        [DataMember]
        public string SettingKey
        {
            get { return _settingKey; }
            set
            {
                if (_settingKey != value)
                {
                    PublishChanged("SettingKey", _settingKey, value);
                    if (_settingKey == null && typeof(string) != typeof(string))
                    {

                        var declaredType = _settingKey.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SettingKey", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SettingKey", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SettingKey", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SettingKey", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SettingKey", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SettingKey", 0.00M);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("SettingKey", _settingKey);
                    }
                    _settingKey = value;
                    OnPropertyChanged("SettingKey");
                }
            }
        }

        [DataMember]
        public string SettingValue
        {
            get { return _settingValue; }
            set
            {
                if (_settingValue != value)
                {
                    PublishChanged("SettingValue", _settingValue, value);
                    if (_settingValue == null && typeof(string) != typeof(string))
                    {

                        var declaredType = _settingValue.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SettingValue", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SettingValue", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SettingValue", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SettingValue", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SettingValue", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SettingValue", 0.00M);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("SettingValue", _settingValue);
                    }
                    _settingValue = value;
                    OnPropertyChanged("SettingValue");
                }
            }
        }

        [DataMember]
        public string Category
        {
            get { return _category; }
            set
            {
                if (_category != value)
                {
                    PublishChanged("Category", _category, value);
                    if (_category == null && typeof(string) != typeof(string))
                    {

                        var declaredType = _category.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Category", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Category", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Category", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Category", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Category", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Category", 0.00M);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("Category", _category);
                    }
                    _category = value;
                    OnPropertyChanged("Category");
                }
            }
        }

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

        [DataMember]
        public DateTime CreateDate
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

        [DataMember]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId == null && typeof(long?) != typeof(string))
                    {

                        var declaredType = _modifyByUserId.GetDeclaredType<long?>();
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
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0.00M);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }

        [DataMember]
        public DateTime? ModifyDate
        {
            get { return _modifyDate == null ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate == null && typeof(DateTime?) != typeof(string))
                    {

                        var declaredType = _modifyDate.GetDeclaredType<DateTime?>();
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
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0.00M);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

        [DataMember]
        public string Machine
        {
            get { return _machine; }
            set
            {
                if (_machine != value)
                {
                    PublishChanged("Machine", _machine, value);
                    if (_machine == null && typeof(string) != typeof(string))
                    {

                        var declaredType = _machine.GetDeclaredType<string>();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Machine", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Machine", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Machine", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Machine", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Machine", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Machine", 0.00M);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("Machine", _machine);
                    }
                    _machine = value;
                    OnPropertyChanged("Machine");
                }
            }
        }

        #endregion Primitive Properties

        #region Navigation Properties

        [DataMember]
        public User User
        {
            get { return _user; }
            set
            {
                if (!ReferenceEquals(_user, value))
                {
                    var previousValue = _user;
                    _user = value;
                    FixupUser(previousValue);
                    OnNavigationPropertyChanged("User");
                }
            }
        }

        #endregion Navigation Properties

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
            this.IsDeserializing = false;
            this.ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            User = null;
        }

        #endregion ChangeTracking

        #region Association Fixup

        private void FixupUser(User previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.UserPreferences.Contains(this))
            {
                previousValue.UserPreferences.Remove(this);
            }

            if (User != null)
            {
                if (!User.UserPreferences.Contains(this))
                {
                    User.UserPreferences.Add(this);
                }
                UserId = User.Id;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("User")
                    && ReferenceEquals(ChangeTracker.OriginalValues["User"], User))
                {
                    ChangeTracker.OriginalValues.Remove("User");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("User", previousValue);
                }
                if (User != null && !User.ChangeTracker.ChangeTrackingEnabled)
                {
                    User.StartTracking();
                }
            }
        }

        #endregion Association Fixup
    }
}

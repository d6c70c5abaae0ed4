using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.Serialization;
using Landmark.Infrastructure.CrossCutting.Utility;
using FENRIZA.Domain.Core.Entities;

// ReSharper disable InconsistentNaming
// ReSharper disable PartialTypeWithSinglePart

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Query))]
    [GeneratedCode("STE-EF", ".NET 4.0"), ExcludeFromCodeCoverage]
    public class QueryParameter : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IQueryParameter
    {
        private string _paramValue;
        private List<byte> _comboListData;
        private List<string> _comboListStrings;
        private long _id;
        private long? _queryId;
        private string _parameter;
        private string _prompt;
        private string _parameterType;
        private bool? _required;
        private string _comboListValue;
        private string _defaultValue;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private string _groupName;
        private Query _query;
        private ObjectChangeTracker _changeTracker;

        public event ParamValueChanged ParamChanged;

        public override string ToString()
        {
            return Prompt;
        }

        public QueryParameter CopyWithoutIDs()
        {
            var result = Copy();
            result.Id = 0;
            return result;
        }

        public QueryParameter Copy()
        {
            var dto = QueryParameterDTO.GetDTOFromDomainEntity(this);
            return QueryParameterDTO.GetDomainEntityFromDTO(dto);
        }

        public List<byte> ComboListData
        {
            get
            {
                return _comboListData;
            }
            set
            {
                _comboListData = value;
            }
        }

        public List<string> ComboListStrings
        {
            get
            {
                return _comboListStrings;
            }
            set
            {
                _comboListStrings = value;
            }
        }


        private bool _isEdited;
        public bool IsEdited
        {
            get
            {
                return _isEdited;
            }
            set
            {
                _isEdited = value;
                if (_isEdited)
                {
                    DynamicBackground = Color.Orange;
                }
                else
                {
                    DynamicBackground = Color.WhiteSmoke;
                }
            }
        }

        private Color _dynamicBackground = Color.WhiteSmoke;
        public Color DynamicBackground
        {
            get
            {
                return _dynamicBackground;
            }
            set
            {
                _dynamicBackground = value;
                if (_propertyChanged != null)
                    _propertyChanged.Invoke(this, new PropertyChangedEventArgs("DynamicBackground"));
            }
        }

        /// <summary>
        /// Validates a single parameter entered by the user before passing it on to the server.
        /// </summary>
        public string ValidateParam()
        {
            string message = string.Empty;

            bool isValid = true;

            if (IsRequired())
            {
                if (ParamValue != null)
                {

                    if (ParamValue.Trim().Length > 0)
                    {
                        string rawValue = _paramValue ?? ParamValue;
                        switch (ParameterType.ToLower())
                        {
                            case "string":
                                if (ParamValue.ToString().Trim().Length == 0)
                                {
                                    isValid = false;
                                }
                                break;
                            case "long":
                                long longResult = 0;
                                isValid = long.TryParse(rawValue, out longResult);
                                break;
                            case "double":
                                decimal doubleResult = 0;
                                isValid = decimal.TryParse(rawValue, out doubleResult);
                                break;
                            case "decimal":
                                decimal decimalResult = 0;
                                isValid = decimal.TryParse(rawValue, out decimalResult);
                                break;
                            case "money":
                                decimal moneyResult = 0;
                                isValid = decimal.TryParse(rawValue, out moneyResult);
                                break;
                            case "short":
                                short shortResult = 0;
                                isValid = short.TryParse(rawValue, out shortResult);
                                break;
                            case "int32":
                                int int32Result = 0;
                                isValid = int.TryParse(rawValue, out int32Result);
                                break;
                            case "int64":
                                long int64Result = 0;
                                isValid = long.TryParse(rawValue, out int64Result);
                                break;
                            case "int":
                                int intResult = 0;
                                isValid = int.TryParse(rawValue, out intResult);
                                break;
                            case "date":
                                DateTime dateResult = DateTime.MinValue;
                                isValid = DateTime.TryParse(rawValue, out dateResult);
                                break;
                            case "datetime":
                                DateTime dateTimeResult = DateTime.MinValue;
                                isValid = DateTime.TryParse(rawValue, out dateTimeResult);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        isValid = false;

                        message = string.Format("Parameter {0} has not been entered.", Prompt);
                    }
                    if (!isValid && message.Length == 0)
                    {
                        message = string.Format("Parameter {0} could not be converted to a(n) {1}. ({2})", Prompt, ParameterType, _paramValue ?? ParamValue);
                    }
                }
                else
                {
                    message = string.Format("Parameter {0} has not been entered.", Prompt);
                }
            }
            return message;
        }

        private bool IsRequired()
        {
            bool required = true;
            if (!Required.HasValue)
            {
                required = false;
            }
            else
            {
                required = Required.Value;
            }
            return required;
        }

        public string ImageBase64
        {
            get
            {
                if(ImageBytes == null)
                {
                    return null;
                }

                var bytes = this.ImageBytes;

                return Convert.ToBase64String(bytes);
            }
        }
        public byte[] ImageBytes { get; set; }

        public List<string> AllSelect { get; set; }

        public bool IsImage
        {
            get
            {
                return ParameterType.NullSafeTrimToLower() == "image" || IsSignature;
            }
        }

        public bool IsSignature
        {
            get
            {
                return ParameterType.NullSafeTrimToLower() == "signature";
            }
        }

        [DataMember]
        public string ParamValue
        {
            get
            {
                return ParamValueAsString_Func();
            }
            set
            {
                _paramValue = value;
                if (_propertyChanged != null)
                    _propertyChanged.Invoke(this, new PropertyChangedEventArgs("ParamValue"));
                if (ParamChanged != null)
                    ParamChanged(this, EventArgs.Empty);
            }
        }

        public string ParamValueAsString_Func() {
            string returnValue = string.Empty;
            string defaultValueStr = string.Empty;

            //need to return waht is in paramvalue
            if (_paramValue != null)
            {
                switch (ParameterType.ToLower())
                {
                    case "string":
                        returnValue = _paramValue.ToString();
                        break;
                    case "long":
                        if (_paramValue.NullSafeTrim() == "0 and 1=0")
                        {
                            return _paramValue;
                        }
                        else
                        {
                            long longValue = 0;
                            long.TryParse(_paramValue.ToString(), out longValue);
                            returnValue = longValue.ToString();
                        }
                        break;
                    case "double":
                        decimal doubleValue = 0;
                        decimal.TryParse(_paramValue.ToString(), out doubleValue);
                        returnValue = doubleValue.ToString();
                        break;
                    case "decimal":
                        decimal decimalValue = 0;
                        decimal.TryParse(_paramValue.ToString(), out decimalValue);
                        returnValue = decimalValue.ToString();
                        break;
                    case "money":
                        decimal moneyValue = 0;
                        decimal.TryParse(_paramValue.ToString(), out moneyValue);
                        returnValue = moneyValue.ToString();
                        break;
                    case "short":
                        short shortValue = 0;
                        short.TryParse(_paramValue.ToString(), out shortValue);
                        returnValue = shortValue.ToString();
                        break;
                    case "int32":
                        int int32Value = 0;
                        int.TryParse(_paramValue.ToString(), out int32Value);
                        returnValue = int32Value.ToString();
                        break;
                    case "int64":
                        long int64Value = 0;
                        long.TryParse(_paramValue.ToString(), out int64Value);
                        returnValue = int64Value.ToString();
                        break;
                    case "int":
                        int intValue = 0;
                        int.TryParse(_paramValue.ToString(), out intValue);
                        returnValue = intValue.ToString();
                        break;
                    case "date":
                        DateTime dateValue = DateTime.MinValue;
                        DateTime.TryParse(_paramValue.ToString(), out dateValue);
                        returnValue = dateValue.ToString("MM/dd/yyyy");
                        break;
                    case "datetime":
                        DateTime dateTimeValue = DateTime.MinValue;
                        DateTime.TryParse(_paramValue.ToString(), out dateTimeValue);
                        returnValue = dateTimeValue.ToString("MM/dd/yyyy hh:mm:ss tt");
                        break;
                    default:
                        returnValue = _paramValue.ToString();
                        break;
                }
                return returnValue;
            }
            //no param value, return default value on query param 

            if (string.IsNullOrWhiteSpace(ParameterType))
            {
                return string.Empty;
            }

            switch (ParameterType.ToLower())
            {
                case "string":
                    if (DefaultValue.IsEmpty())
                    {
                        defaultValueStr = "";
                    }
                    else
                    {
                        defaultValueStr = DefaultValue;
                    }
                    break;
                case "double":
                case "long":
                case "decimal":
                case "money":
                case "short":
                case "int32":
                case "int64":
                case "int":
                    defaultValueStr = "0";
                    break;
                case "date":
                    if (DefaultValue.CompareValue() == "t" || DefaultValue.CompareValue() == "today")
                    {
                        DateTime date = DateTime.Now;
                        defaultValueStr = date.ToString("MM/dd/yyyy");
                    }
                    else if (DefaultValue.CompareValue() == "y" || DefaultValue.CompareValue() == "yesterday")
                    {
                        DateTime date = DateTime.Now;
                        date = date.AddDays(-1);
                        defaultValueStr = date.ToString("MM/dd/yyyy");
                    }
                    else if (DefaultValue.CompareValue() == "ly")
                    {
                        DateTime date = DateTime.Now;
                        date = date.AddYears(-1);
                        defaultValueStr = date.ToString("MM/dd/yyyy");
                    }
                    else if (DefaultValue.CompareValue().StartsWith("ly"))
                    {
                        string yearsText = DefaultValue.CompareValue().Replace("ly", "");
                        int years = 0;
                        int.TryParse(yearsText, out years);
                        DateTime date = DateTime.Now;
                        date = date.AddYears(years * -1);
                        defaultValueStr = date.ToString("MM/dd/yyyy");
                    }
                    else if (DefaultValue.CompareValue() == "lms")
                    {
                        DateTime date = DateTime.Now;
                        int year = ((date.Month != 1) ? (date = DateTime.Now).Year : ((date = DateTime.Now).Year - 1));
                        date = DateTime.Now;
                        date = date.AddMonths(-1);
                        int month = date.Month;
                        int day = 1;
                        date = new DateTime(year, month, day);
                        defaultValueStr = date.ToString("MM/dd/yyyy");
                    }
                    else if (DefaultValue.CompareValue() == "lme")
                    {
                        DateTime date = DateTime.Now;
                        int year = ((date.Month != 1) ? (date = DateTime.Now).Year : ((date = DateTime.Now).Year - 1));
                        date = DateTime.Now;
                        date = date.AddMonths(-1);
                        int month = date.Month;
                        date = new DateTime(year, month, 1);
                        date = date.AddMonths(1);
                        date = date.AddDays(-1);
                        int day = date.Day;
                        date = new DateTime(year, month, day);
                        defaultValueStr = date.ToString("MM/dd/yyyy");
                    }
                    else if (DefaultValue.CompareValue() == "tms")
                    {
                        DateTime date = DateTime.Now;
                        int year = date.Year;
                        date = DateTime.Now;
                        int month = date.Month;
                        int day = 1;
                        date = new DateTime(year, month, day);
                        defaultValueStr = date.ToString("MM/dd/yyyy");
                    }
                    else if (DefaultValue.CompareValue() == "tme")
                    {
                        DateTime date = DateTime.Now;
                        int year = date.Year;
                        date = DateTime.Now;
                        int month = date.Month;
                        date = new DateTime(year, month, 1);
                        date = date.AddMonths(1);
                        date = date.AddDays(-1);
                        int day = date.Day;
                        date = new DateTime(year, month, day);
                        defaultValueStr = date.ToString("MM/dd/yyyy");
                    }
                    else
                    {
                        DateTime date;
                        if (!DefaultValue.IsEmpty() && DateTime.TryParse(DefaultValue, out date))
                        {
                            defaultValueStr = date.ToString("MM/dd/yyyy");
                        }
                        if (defaultValueStr.IsEmpty())
                        {
                            date = DateTime.Now;
                            defaultValueStr = date.ToString("MM/dd/yyyy");
                        }
                    }
                    break;
                case "datetime":
                    if (DefaultValue.CompareValue() == "t" || DefaultValue.CompareValue() == "today")
                    {
                        DateTime date = DateTime.Now;
                        defaultValueStr = date.ToString("MM/dd/yyyy hh:mm:ss tt");
                    }
                    else if (DefaultValue.CompareValue() == "y" || DefaultValue.CompareValue() == "yesterday")
                    {
                        DateTime date = DateTime.Now;
                        date = date.AddDays(-1);
                        defaultValueStr = date.ToString("MM/dd/yyyy hh:mm:ss tt");
                    }
                    else if (DefaultValue.CompareValue() == "lms")
                    {
                        DateTime date = DateTime.Now;
                        int year = ((date.Month != 1) ? (date = DateTime.Now).Year : ((date = DateTime.Now).Year - 1));
                        date = DateTime.Now;
                        date = date.AddMonths(-1);
                        int month = date.Month;
                        int day = 1;
                        date = new DateTime(year, month, day);
                        defaultValueStr = date.ToString("MM/dd/yyyy hh:mm:ss tt");
                    }
                    else if (DefaultValue.CompareValue() == "lme")
                    {
                        DateTime date = DateTime.Now;
                        int year = ((date.Month != 1) ? (date = DateTime.Now).Year : ((date = DateTime.Now).Year - 1));
                        date = DateTime.Now;
                        date = date.AddMonths(-1);
                        int month = date.Month;
                        date = new DateTime(year, month, 1);
                        date = date.AddMonths(1);
                        date = date.AddDays(-1);
                        int day = date.Day;
                        date = new DateTime(year, month, day);
                        defaultValueStr = date.ToString("MM/dd/yyyy hh:mm:ss tt");
                    }
                    else if (DefaultValue.CompareValue() == "tms")
                    {
                        DateTime date = DateTime.Now;
                        int year = date.Year;
                        date = DateTime.Now;
                        int month = date.Month;
                        int day = 1;
                        date = new DateTime(year, month, day);
                        defaultValueStr = date.ToString("MM/dd/yyyy hh:mm:ss tt");
                    }
                    else if (DefaultValue.CompareValue() == "tme")
                    {
                        DateTime date = DateTime.Now;
                        int year = date.Year;
                        date = DateTime.Now;
                        int month = date.Month;
                        date = new DateTime(year, month, 1);
                        date = date.AddMonths(1);
                        date = date.AddDays(-1);
                        int day = date.Day;
                        date = new DateTime(year, month, day);
                        defaultValueStr = date.ToString("MM/dd/yyyy hh:mm:ss tt");
                    }
                    else
                    {
                        DateTime date;
                        if (!DefaultValue.IsEmpty() && DateTime.TryParse(DefaultValue, out date))
                        {
                            defaultValueStr = date.ToString("MM/dd/yyyy hh:mm:ss tt");
                        }
                        if (defaultValueStr.IsEmpty())
                        {
                            date = DateTime.Now;
                            defaultValueStr = date.ToString("MM/dd/yyyy");
                        }
                    }
                    break;
                default:
                    defaultValueStr = "";
                    break;
            }
            return defaultValueStr;
        }

        public QueryParameter Clone()
        {
            QueryParameter clone = new QueryParameter();
            clone.Parameter = this.Parameter;
            clone.Prompt = this.Prompt;
            clone.ParameterType = this.ParameterType;
            clone.Required = this.Required;
            clone.ComboListValue = this.ComboListValue;
            clone.DefaultValue = this.DefaultValue;
            clone.ParamValue = this.ParamValue;
            return clone;
        }

        public bool Common { get; set; }

        [DataMember]
        public long Id
        {
            get
            {
                return _id;
            }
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

        [DataMember]
        public long? QueryId
        {
            get
            {
                return _queryId;
            }
            set
            {
                if (_queryId != value)
                {
                    PublishChanged("QueryId", _queryId, value);
                    RecordOriginalValue("QueryId", _queryId);
                    if (!IsDeserializing && Query != null && Query.Id != value)
                    {
                        Query = null;
                    }
                    _queryId = value;
                    OnPropertyChanged("QueryId");
                }
            }
        }

        [DataMember]
        public string Parameter
        {
            get
            {
                return _parameter;
            }
            set
            {
                if (_parameter != value)
                {
                    PublishChanged("Parameter", _parameter, value);
                    RecordOriginalValue("Parameter", _parameter);
                    _parameter = value;
                    OnPropertyChanged("Parameter");
                }
            }
        }

        [DataMember]
        public string Prompt
        {
            get
            {
                return _prompt;
            }
            set
            {
                if (_prompt != value)
                {
                    PublishChanged("Prompt", _prompt, value);
                    RecordOriginalValue("Prompt", _prompt);
                    _prompt = value;
                    OnPropertyChanged("Prompt");
                }
            }
        }

        [DataMember]
        public string ParameterType
        {
            get
            {
                return _parameterType;
            }
            set
            {
                if (_parameterType != value)
                {
                    PublishChanged("ParameterType", _parameterType, value);
                    RecordOriginalValue("ParameterType", _parameterType);
                    _parameterType = value;
                    OnPropertyChanged("ParameterType");
                }
            }
        }

        [DataMember]
        public bool? Required
        {
            get
            {
                return _required;
            }
            set
            {
                if (_required != value)
                {
                    PublishChanged("Required", _required, value);
                    RecordOriginalValue("Required", _required);
                    _required = value;
                    OnPropertyChanged("Required");
                }
            }
        }

        [DataMember]
        public string ComboListValue
        {
            get
            {
                return _comboListValue;
            }
            set
            {
                if (_comboListValue != value)
                {
                    PublishChanged("ComboListValue", _comboListValue, value);
                    RecordOriginalValue("ComboListValue", _comboListValue);
                    _comboListValue = value;
                    OnPropertyChanged("ComboListValue");
                }
            }
        }

        [DataMember]
        public string DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                if (_defaultValue != value)
                {
                    PublishChanged("DefaultValue", _defaultValue, value);
                    RecordOriginalValue("DefaultValue", _defaultValue);
                    _defaultValue = value;
                    OnPropertyChanged("DefaultValue");
                }
            }
        }

        [DataMember]
        public long CreateByUserId
        {
            get
            {
                return _createByUserId;
            }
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
            get
            {
                if (_createDate == DateTime.MinValue)
                {
                    return DateTime.Now;
                }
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

        [DataMember]
        public long? ModifyByUserId
        {
            get
            {
                return _modifyByUserId;
            }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }

        [DataMember]
        public DateTime? ModifyDate
        {
            get
            {
                if (!_modifyDate.HasValue)
                {
                    return DateTime.Now;
                }
                return _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    RecordOriginalValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

        [DataMember]
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                if (_groupName != value)
                {
                    PublishChanged("GroupName", _groupName, value);
                    RecordOriginalValue("GroupName", _groupName);
                    _groupName = value;
                    OnPropertyChanged("GroupName");
                }
            }
        }

        [DataMember]
        public Query Query
        {
            get
            {
                return _query;
            }
            set
            {
                if (!ReferenceEquals(_query, value))
                {
                    var previousValue = _query;
                    _query = value;
                    FixupQuery(previousValue);
                    OnNavigationPropertyChanged("Query");
                }
            }
        }

        private void RecordOriginalValue<T>(string propertyName, T originalValue)
        {
            if (originalValue != null || typeof(T) == typeof(string))
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }

            Type declaredType = TypeExtensions.GetDeclaredType<T>(originalValue);
            if (declaredType == TypeExtensions.GetNullableDate())
            {
                ChangeTracker.RecordOriginalValue(propertyName, DateTime.MinValue);
            }
            else if (declaredType == TypeExtensions.GetNullableBool())
            {
                ChangeTracker.RecordOriginalValue(propertyName, false);
            }
            else if (declaredType == TypeExtensions.GetNullableInt())
            {
                ChangeTracker.RecordOriginalValue(propertyName, 0);
            }
            else if (declaredType == TypeExtensions.GetNullableLong())
            {
                ChangeTracker.RecordOriginalValue(propertyName, 0L);
            }
            else if (declaredType == TypeExtensions.GetNullableInt16())
            {
                ChangeTracker.RecordOriginalValue(propertyName, (short)0);
            }
            else if (declaredType == TypeExtensions.GetNullableDecimal())
            {
                ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
                _propertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (ChangeTracker.State == ObjectState.Modified)
            {
                Dirty = true;
            }
        }

        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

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
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            Query = null;
        }

        private void FixupQuery(Query previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.QueryParameters.Contains(this))
            {
                previousValue.QueryParameters.Remove(this);
            }

            if (Query != null)
            {
                if (!Query.QueryParameters.Contains(this))
                {
                    Query.QueryParameters.Add(this);
                }
                QueryId = Query.Id;
            }
            else if (!skipKeys)
            {
                QueryId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Query") && ReferenceEquals(ChangeTracker.OriginalValues["Query"], Query))
                {
                    ChangeTracker.OriginalValues.Remove("Query");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Query", previousValue);
                }
                if (Query != null && !Query.ChangeTracker.ChangeTrackingEnabled)
                {
                    Query.StartTracking();
                }
            }
        }

        public delegate void ParamValueChanged(object sender, EventArgs e);
    }
}
// ReSharper restore InconsistentNaming
// ReSharper restore PartialTypeWithSinglePart

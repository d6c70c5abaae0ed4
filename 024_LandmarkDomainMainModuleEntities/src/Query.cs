namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.IO;
    using System.Text;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using FENRIZA.Domain.Core.Entities;

    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    [DataContract(IsReference = true)]
    [KnownType(typeof(QueryParameter))]
    public class Query : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IQuery
    {
        #region Primitive Properties

        public string SimpleFileSafeCodeForPDF
        {
            // Used for PDF report Names
            get
            {

                string AbbrevsReportCode = this.Code;

                if (AbbrevsReportCode.Contains(":"))
                {
                    AbbrevsReportCode += "  ";
                    AbbrevsReportCode = AbbrevsReportCode.Substring(AbbrevsReportCode.IndexOf(":") + 1).NullSafeTrim();
                }

                char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
                char[] invalidPathChars = Path.GetInvalidPathChars();

                AbbrevsReportCode = AbbrevsReportCode
                    .Replace(@"\", "_")
                    .Replace("/", "_")
                    .Replace(":", "_")
                    .Replace("*", "_")
                    .Replace("?", "_")
                    .Replace("<", "_")
                    .Replace(">", "_")
                    .Replace("|", "_")
                    .Replace("\"", "_");

                foreach (char invalidChar in invalidFileNameChars)
                {
                    AbbrevsReportCode = AbbrevsReportCode.Replace(invalidChar.ToString(), "");
                }

                foreach (char invalidChar in invalidPathChars)
                {
                    AbbrevsReportCode = AbbrevsReportCode.Replace(invalidChar.ToString(), "");
                }

                return AbbrevsReportCode + ".pdf";  
               
            }
        }

        public override string ToString()
        {
            return this.Code;
        }

        public Query CopyWithoutIDs()
        {
            var qCopy = this.Copy();
            qCopy.Id = 0;
            foreach (var item in qCopy.QueryParameters)
            {
                item.Id = 0;
                item.QueryId = 0;

            }

            return qCopy;

        }

        public Query Copy()
        {
            var q = QueryDTO.GetDomainEntityFromDTO(QueryDTO.GetDTOFromDomainEntity(this));
            return q;
        }

        public string CodeAndDescription
        {
            get { return $"{this.Code} - {this.Description}"; }
        }
        public bool NoQuotesInExport
        {
            get
            {
                return this.QueryText.NullSafeTrimToUpper().Contains("--NOQUOTESINEXPORT");

            }
        }

        public Query UpdateValues(Query item)
        {
            var queryFound = this;

            queryFound.Code = item.Code;
            queryFound.Description = item.Description;
            queryFound.QueryType = item.QueryType;
            queryFound.QueryText = item.QueryText;
            queryFound.QueryGroup = item.QueryGroup;
            queryFound.RightName = item.RightName;
            queryFound.ProgramControl = item.ProgramControl;
            queryFound.CreateByUserId = item.CreateByUserId;
            queryFound.CreateDate = item.CreateDate;
            queryFound.ModifyByUserId = item.ModifyByUserId;
            queryFound.ModifyDate = item.ModifyDate;
            queryFound.QueryParameters.Clear();
            foreach (QueryParameter oneParam in item.QueryParameters)
            {

                QueryParameter qp = new QueryParameter();
                qp.QueryId = oneParam.QueryId;
                qp.Parameter = oneParam.Parameter;
                qp.Prompt = oneParam.Prompt.NullSafeTrim();
                qp.ParameterType = oneParam.ParameterType;
                qp.Required = oneParam.Required;
                qp.ComboListValue = oneParam.ComboListValue;
                qp.DefaultValue = oneParam.DefaultValue;
                qp.CreateByUserId = oneParam.CreateByUserId;
                qp.CreateDate = oneParam.CreateDate;
                qp.ModifyByUserId = oneParam.ModifyByUserId;
                qp.ModifyDate = oneParam.ModifyDate;
                queryFound.QueryParameters.Add(qp);
            }
            return queryFound;
        }

        public string FileSafeDescription
        {
            get
            {
                string fileSafeDesc = this.Code;

                char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
                char[] invalidPathChars = Path.GetInvalidPathChars();

                fileSafeDesc = fileSafeDesc
                    .Replace(@"\", "_")
                    .Replace("/", "_")
                    .Replace(":", "_")
                    .Replace("*", "_")
                    .Replace("?", "_")
                    .Replace("<", "_")
                    .Replace(">", "_")
                    .Replace("|", "_")
                    .Replace("\"", "_");

                foreach (char invalidChar in invalidFileNameChars)
                {
                    fileSafeDesc = fileSafeDesc.Replace(invalidChar.ToString(), "");
                }

                foreach (char invalidChar in invalidPathChars)
                {
                    fileSafeDesc = fileSafeDesc.Replace(invalidChar.ToString(), "");
                }

                return fileSafeDesc;
            }
        }

        private bool _selected;

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs("Selected"));
                }
            }
        }

        private QueryParameter _currentParameter;

        public bool AllowOneTimeGetReportRetry { get; set; }

        public bool IsCrystalReport()
        {
            return this.GetReportExtension() == "rpt";
        }
        public bool IsSSRSReport()
        {
            return this.GetReportExtension() == "rdl";
        }
        public string GetReportExtension()
        {
            if (this.QueryType == null)
            {
                return "";
            }
            switch (this.QueryType.ToLower().Trim())
            {

                case "crystal":
                    return "rpt";
                case "ssrs":
                    return "rdl";
                case "telerik":
                    return "tel";
                default:
                    return "";
            }
        }

        public bool ParametersAreSet
        {
            get
            {
                bool hasAllParams = true;
                foreach (QueryParameter qp in QueryParameters)
                {
                    if (qp.ParamValue == null || qp.ParamValue.Trim().Length == 0)
                    {
                        if (qp.Required ?? false)
                            hasAllParams = false;
                    }
                }

                return hasAllParams;
            }
        }
        public QueryParameter CurrentParameter
        {
            get { return _currentParameter; }
            set
            {
                _currentParameter = value;
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs("CurrentParameter"));
                }
            }
        }


        public static ObservableCollection<QueryParameter> CommonParameters(ObservableCollection<Query> queries)
        {
            return new ObservableCollection<QueryParameter>(
                queries.SelectMany(x => x.QueryParameters)
                .GroupBy(x => $"{x.Parameter}|{x.ParameterType}".ToLower())
                // Take First instance of each group
                .Select(x => x.First())
                // Make a copy so that original QueryParameters are not modified
                .Select(x => x.Clone())
                .OrderBy(x => $"{x.Parameter}|{x.ParameterType}".ToLower()));
        }

        public void SetParametersFromMatchingQueryParameter(QueryParameter passQP)
        {
            string comparePassString = $"{passQP.Parameter}|{passQP.ParameterType}";

            foreach (QueryParameter qp in QueryParameters)
            {
                    if (String.Compare($"{qp.Parameter}|{qp.ParameterType}", comparePassString, true) == 0)
                    {
                        qp.ParamValue = passQP.ParamValue;
                        qp.ImageBytes = passQP.ImageBytes;
                        qp.AllSelect = passQP.AllSelect;
                        if (qp.IsSignature)
                        {
                            if (qp.ImageBytes != null)
                            {
                                qp.ParamValue = "Signature Set";
                            }
                            else
                            {
                                qp.ParamValue = null;
                            }
                        }

                    }

            }

        }

        public string ParametersAreValid()
        {
            StringBuilder sb = new StringBuilder();
            var vMessage = string.Empty;
            foreach (QueryParameter qp in QueryParameters)
            {
                vMessage = qp.ValidateParam();
                if (vMessage.Length > 0)
                {
                    sb.AppendLine(vMessage);
                }
            }


            return sb.ToString();
        }

        private byte[] _reportData;
        public byte[] ReportData
        {
            get { return _reportData; }
            set
            {
                if (_reportData != null)
                {
                    Array.Clear(_reportData, 0, _reportData.Length);
                    _reportData = null;
                }
                _reportData = value;
                AddRemoveParameterChangedHandlers();
            }
        }

        private void AddRemoveParameterChangedHandlers()
        {
            foreach (QueryParameter qp in QueryParameters)
            {
                if (_reportData == null)
                {
                    qp.ParamChanged -= HandleParameterChanged;
                }
                else
                {
                    qp.ParamChanged += HandleParameterChanged;
                }
            }
        }

        private void HandleParameterChanged(object sender, EventArgs e)
        {
            ReportData = null;
        }

        public string GetFullReportPath(string reportRootPath)
        {
            return $"{reportRootPath}{Code}.{GetReportExtension()}";
        }

        public class FixedQueries
        {
            public const string Receipt = "receipt";
            public const string Suspense = "suspense";
            public const string Dashboard = "dashboard";

        }
        #endregion

        #region Non-Navigation Properties

        public Query()
        {
        }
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
                    this.PublishChanged("Id", _id, value);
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

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                if (_code != value)
                {
                    this.PublishChanged("Code", _code, value);
                    if (_code != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Code", _code);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<string>(_code);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Code", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Code", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Code", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Code", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Code", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Code", (decimal)0);
                    }
                    _code = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        private string _code;

        [DataMember]

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (_description != value)
                {
                    this.PublishChanged("Description", _description, value);
                    if (_description != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Description", _description);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<string>(_description);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Description", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Description", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Description", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Description", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Description", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Description", (decimal)0);
                    }
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string _description;

        [DataMember]

        public string QueryType
        {
            get
            {
                return _queryType;
            }
            set
            {
                if (_queryType != value)
                {
                    this.PublishChanged("QueryType", _queryType, value);
                    if (_queryType != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("QueryType", _queryType);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<string>(_queryType);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("QueryType", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("QueryType", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("QueryType", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("QueryType", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("QueryType", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("QueryType", (decimal)0);
                    }
                    _queryType = value;
                    OnPropertyChanged("QueryType");
                }
            }
        }
        private string _queryType;

        [DataMember]

        public string QueryText
        {
            get
            {
                return _queryText;
            }
            set
            {
                if (_queryText != value)
                {
                    this.PublishChanged("QueryText", _queryText, value);
                    if (_queryText != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("QueryText", _queryText);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<string>(_queryText);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("QueryText", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("QueryText", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("QueryText", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("QueryText", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("QueryText", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("QueryText", (decimal)0);
                    }
                    _queryText = value;
                    OnPropertyChanged("QueryText");
                }
            }
        }
        private string _queryText;

        [DataMember]

        public string QueryGroup
        {
            get
            {
                return _queryGroup;
            }
            set
            {
                if (_queryGroup != value)
                {
                    this.PublishChanged("QueryGroup", _queryGroup, value);
                    if (_queryGroup != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("QueryGroup", _queryGroup);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<string>(_queryGroup);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("QueryGroup", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("QueryGroup", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("QueryGroup", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("QueryGroup", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("QueryGroup", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("QueryGroup", (decimal)0);
                    }
                    _queryGroup = value;
                    OnPropertyChanged("QueryGroup");
                }
            }
        }
        private string _queryGroup;

        [DataMember]

        public string RightName
        {
            get
            {
                return _rightName;
            }
            set
            {
                if (_rightName != value)
                {
                    this.PublishChanged("RightName", _rightName, value);
                    if (_rightName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("RightName", _rightName);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<string>(_rightName);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("RightName", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("RightName", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("RightName", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("RightName", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("RightName", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("RightName", (decimal)0);
                    }
                    _rightName = value;
                    OnPropertyChanged("RightName");
                }
            }
        }
        private string _rightName;

        [DataMember]

        public string ProgramControl
        {
            get
            {
                return _programControl;
            }
            set
            {
                if (_programControl != value)
                {
                    this.PublishChanged("ProgramControl", _programControl, value);
                    if (_programControl != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ProgramControl", _programControl);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<string>(_programControl);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ProgramControl", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ProgramControl", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ProgramControl", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ProgramControl", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ProgramControl", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ProgramControl", (decimal)0);
                    }
                    _programControl = value;
                    OnPropertyChanged("ProgramControl");
                }
            }
        }
        private string _programControl;

        [DataMember]

        public string Printer
        {
            get
            {
                return _printer;
            }
            set
            {
                if (_printer != value)
                {
                    this.PublishChanged("Printer", _printer, value);
                    if (_printer != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Printer", _printer);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<string>(_printer);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Printer", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Printer", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Printer", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Printer", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Printer", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Printer", (decimal)0);
                    }
                    _printer = value;
                    OnPropertyChanged("Printer");
                }
            }
        }
        private string _printer;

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
                    this.PublishChanged("CreateByUserId", _createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;

        [DataMember]

        public DateTime CreateDate
        {
            get
            {
                if (_createDate == DateTime.MinValue)
                {
                    return System.DateTime.Now;
                }

                return _createDate;
            }
            set
            {
                if (_createDate != value)
                {
                    this.PublishChanged("CreateDate", _createDate, value);
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private DateTime _createDate;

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
                    this.PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId != null || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<long?>(_modifyByUserId);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (decimal)0);
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private long? _modifyByUserId;

        [DataMember]

        public DateTime? ModifyDate
        {
            get
            {
                if (this._modifyDate == null)
                {
                    return System.DateTime.Now;
                }

                return _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    this.PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null || typeof(DateTime?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<DateTime?>(_modifyDate);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ModifyDate", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ModifyDate", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ModifyDate", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ModifyDate", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ModifyDate", (decimal)0);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private DateTime? _modifyDate;

        [DataMember]
        public bool? ShowOnWeb
        {
            get
            {
                return _showOnWeb;
            }
            set
            {
                if (_showOnWeb != value)
                {
                    this.PublishChanged("ShowOnWeb", _showOnWeb, value);
                    if (_showOnWeb != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ShowOnWeb", _showOnWeb);
                    }
                    else
                    {
                        var _declaredType = TypeExtensions.GetDeclaredType<bool?>(_showOnWeb);
                        if (_declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ShowOnWeb", (DateTime?)DateTime.MinValue);
                        else if (_declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ShowOnWeb", (bool)false);
                        else if (_declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ShowOnWeb", (int)0);
                        else if (_declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ShowOnWeb", (long)0);
                        else if (_declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ShowOnWeb", (Int16)0);
                        else if (_declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ShowOnWeb", (decimal)0);
                    }
                    _showOnWeb = value;
                    OnPropertyChanged("ShowOnWeb");
                }
            }
        }
        private bool? _showOnWeb;
        #endregion

        #region Navigation Properties

        [DataMember]
        public TrackableCollection<QueryParameter> QueryParameters
        {
            get
            {
                if (_queryParameters == null)
                {
                    _queryParameters = new TrackableCollection<QueryParameter>();
                    _queryParameters.CollectionChanged += FixupQueryParameters;
                }
                return _queryParameters;
            }
            set
            {
                if (!ReferenceEquals(_queryParameters, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_queryParameters != null)
                    {
                        _queryParameters.CollectionChanged -= FixupQueryParameters;
                    }
                    _queryParameters = value;
                    if (_queryParameters != null)
                    {
                        _queryParameters.CollectionChanged += FixupQueryParameters;
                    }
                    OnNavigationPropertyChanged("QueryParameters");
                }
            }
        }
        private TrackableCollection<QueryParameter> _queryParameters;

        #endregion

        #region ChangeTracking

        #region INotifyPropertyChanged Members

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

        #endregion INotifyPropertyChanged Members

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
            QueryParameters.Clear();
        }

        private void FixupQueryParameters(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (QueryParameter item in e.NewItems)
                {
                    item.Query = this;

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("QueryParameters", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (QueryParameter item in e.OldItems)
                {
                    if (ReferenceEquals(item.Query, this))
                    {
                        item.Query = null;
                    }

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("QueryParameters", item);
                    }
                }
            }
        }

        #endregion ChangeTracking

    }

}

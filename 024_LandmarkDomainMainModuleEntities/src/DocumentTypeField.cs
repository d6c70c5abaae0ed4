using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using FENRIZA.Domain.Core.Entities;
using System.Runtime.Serialization;
using Landmark.Domain.MainModule.Entities.Business;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference=true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage()]
    public class DocumentTypeField : Publisher, IGroupLegalItem, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentTypeField
    {
        #region Public Properties
        public int IndexerQ { get; set; }

        public string FieldNameEx
        {
            get { return FieldName; }
            set
            {
                FieldName = value;
                if (_propertyChanged != null) { _propertyChanged(this, new PropertyChangedEventArgs("FieldNameEx")); }
                if (Prompt.IsEmpty())
                {
                    Prompt = FieldName.Replace("DocumentLegal.", "").Replace("StartsWith", "");
                    if (ComboList.IsEmpty() && value.NullSafeTrimToLower() == "quarter") { ComboList = "Quarters"; }
                    if (ComboList.IsEmpty() && value.NullSafeTrimToLower().Replace("startswith", "") == "subdivision") { ComboList = "Subdivision"; }
                }
            }
        }

        public string NumericGridFormat
        {
            get
            {
                var stringFormat = "{0:";
                if (NumericFormat == "Currency")  { stringFormat += "C"; }
                else if (NumericFormat == "Percentage")  { stringFormat += "P"; }
                else  { stringFormat += "N"; }
                stringFormat += NumberofDigits.ToString();
                stringFormat += "}";
                return stringFormat;
            }
        }

        public string NumericFormat
        {
            get
            {
                if (NumericFieldNumericFormat.IsEmpty()) { return "Currency"; }
                return NumericFieldNumericFormat;
            }
        }

        public int NumberofDigits
        {
            get
            {
                if (NumericFieldNumberofDigits == null || NumericFieldNumberofDigits < 0)  { return 2;  }
                return (int)NumericFieldNumberofDigits;
            }
        }

        public int? MinimumValue
        {
            get
            {
                if (NumericFieldMinimumValue == null) { return null as int?; }
                return NumericFieldMinimumValue ?? 0;
            }
        }

        public int? MaximumValue
        {
            get
            {
                if (NumericFieldMaximumValue == null) { return null as int?; }
                return NumericFieldMaximumValue ?? 0;
            }
        }

        public int? SmallChange
        {
            get
            {
                if (NumericFieldSmallChange == null) { return 1; }
                return NumericFieldSmallChange ?? 0;
            }
        }

        public int? LargeChange
        {
            get
            {
                if (NumericFieldLargeChange == null) { return 100; }
                return NumericFieldLargeChange ?? 0;
            }
        }

        public bool TooltipNotEmpty { get { return !string.IsNullOrWhiteSpace(Tooltip); } }

        public bool OpenDropDown
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ComboList) && ComboList.StartsWith("*");
            }
        }

        public override string ToString()
        {
            return FieldName;
        }

        public bool LimitToComboListB { get { return LimitToComboList ?? false; } }

        public bool IsComboBox { get { return !string.IsNullOrWhiteSpace(ComboList) && !OpenDropDown; } }
        public bool IsTextBox { get { return !IsComboBox && !OpenDropDown; } }

        public int FieldSize
        {
            get
            {
                if (FieldName.Contains(".")) 
                    return IndexField.GetLegalFieldSize(FieldName.Split('.')[1]);
                return IndexField.GetDocumentFieldSize(FieldName);
            }
        }
        #endregion

        #region Private Properties
        bool _confidential = false;
        #endregion

        #region User Confidential Permissions
        public bool Confidential
        {
            get { return _confidential; }
            set
            {
                _confidential = value;
                if (_propertyChanged != null) 
                { 
                    _propertyChanged(this, new PropertyChangedEventArgs("ConfidentialImage"));
                    _propertyChanged(this, new PropertyChangedEventArgs("Confidential"));
                    _propertyChanged(this, new PropertyChangedEventArgs("UserCanSeeConfidentialField"));
                    _propertyChanged(this, new PropertyChangedEventArgs("UserCanNotSeeConfidentialField"));
                    _propertyChanged(this, new PropertyChangedEventArgs("ConfidentialVisible"));
                    _propertyChanged(this, new PropertyChangedEventArgs("ConfidentialNotVisible"));
                }
            }
        }

        public static bool UserHasAccessToConfidentialFields { get; set; }

        public bool UserCanSeeConfidentialField
        {
            get
            {
                if (!Confidential) return true;
                return UserHasAccessToConfidentialFields;
            }
        }
        public bool UserCanNotSeeConfidentialField { get { return !UserCanSeeConfidentialField; } }

        public Visibility ConfidentialVisible
        {
            get
            {
                if (UserCanNotSeeConfidentialField) return Visibility.Visible;
                return Visibility.Collapsed; 
            }
        }

        public Visibility ConfidentialNotVisible
        {
            get
            {
                if (UserCanSeeConfidentialField) return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        public string ConfidentialImage
        {
            get
            {
                if (!Confidential) return "/Images/unlock.png";
                return "/Images/lock.png";
            }
        }

        public bool ShowParcelPropertyAppraiserUrl { get; set; }
        public bool ShowParcelTaxCollectorUrl { get; set; }
        #endregion

        #region Copy And Move
        public DocumentTypeField CopyWithoutIDs()
        {
            var ret = Copy();
            ret.Id = 0;
            return ret;
        }

        public DocumentTypeField Copy()
        {
            return DocumentTypeFieldDTO.GetDomainEntityFromDTO(DocumentTypeFieldDTO.GetDTOFromDomainEntity(this));
        }
        #endregion

        public List<string> GetDropDownList()
        {
            try
            {
                var ret = new List<string>();
                var defaultValue = DefaultValue;
                if (!string.IsNullOrEmpty(defaultValue) && defaultValue.StartsWith("{ComboList}"))
                {
                    defaultValue = defaultValue.Trim().Replace("{ComboList}", "").Trim(new Char[] { ' ', '|' });
                    return defaultValue.Split('|').ToList();
                }
                return ret;
            }
            catch (Exception ex)
            {
                return new List<string> { ex.Message };
            }
        }

        public object GetDefaultValue(bool atPost = false)
        {
            string defaultValue = null;
            try
            {
                defaultValue = DefaultValue;
                if (atPost) { defaultValue = defaultValue.NullSafeTrimToLower().Replace("postdate","date"); }
                if (!string.IsNullOrEmpty(defaultValue) && defaultValue.Trim().Length > 0)
                {
                    if (defaultValue.Trim().StartsWith("{"))
                    {
                        if (defaultValue.Trim().ToLower().StartsWith("{date"))
                        {
                            DateTime? dateValue = null;
                            if (defaultValue.Trim().ToLower() == "{date}") { dateValue = DateTime.Now; }
                            else
                            {
                                try
                                {
                                    var dateParts = defaultValue.Trim().Substring(0, defaultValue.Trim().IndexOf('}')).Trim(new char[] { '{', '}' }).Split(',');
                                    var mode = dateParts[0].Trim().ToLower();
                                    var unitType = dateParts[1].Trim().ToLower();
                                    var unitCount = int.Parse(dateParts[2].Trim());
                                    dateValue = DateTime.Now;
                                    if (mode == "datesubtract") unitCount = -1 * unitCount;
                                    else if (mode != "dateadd") dateValue = null;
                                    if (dateValue != null)
                                    {
                                        if (unitType == "d") { dateValue = ((DateTime)dateValue).AddDays(unitCount); }
                                        else if (unitType == "m") { dateValue = ((DateTime)dateValue).AddMonths(unitCount); }
                                        else if (unitType == "y") { dateValue = ((DateTime)dateValue).AddYears(unitCount); }
                                    }
                                }
                                catch { dateValue = null; }
                            }
                            return dateValue;
                        }
                        else
                            return defaultValue;
                    }
                    else if ((FieldName.StartsWith("BitField") || FieldName == "ExpeditedService" || FieldName == "SpecialHandling"))
                    {
                        if (defaultValue == "1") { defaultValue = "true"; }
                        bool bRtn;
                        if (bool.TryParse(defaultValue, out bRtn)) { return bRtn; }
                        return false;
                    }
                    else if (FieldName.StartsWith("DateField") || FieldName == "PassportDOB" || FieldName == "FileDate" || FieldName == "FilingDate" || FieldName == "DepartureDate")
                        return DateTime.Parse(defaultValue);
                    else
                        return defaultValue;
                }
                return "";
            }
            catch (Exception) { return ""; }
        }
        #region Primitive Properties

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
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
        [DataMember]
        public long DocumentTypeId
        {
            get
            {
                return _documentTypeId;
            }
            set
            {
                if (_documentTypeId != value)
                {
                    PublishChanged("DocumentTypeId", _documentTypeId, value);
                    ChangeTracker.RecordOriginalValue("DocumentTypeId", _documentTypeId);
                    _documentTypeId = value;
                    OnPropertyChanged("DocumentTypeId");
                }
            }
        }

        private long _documentTypeId;

        private string _fieldName;

        [DataMember]
        public string FieldName
        {
            get
            {
                return _fieldName;
            }
            set
            {
                if (_fieldName != value)
                {
                    PublishChanged("FieldName", _fieldName, value);
                    if (_fieldName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("FieldName", _fieldName);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_fieldName);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("FieldName", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("FieldName", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("FieldName", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("FieldName", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("FieldName", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("FieldName", (decimal)0);
                    }
                    _fieldName = value;
                    OnPropertyChanged("FieldName");
                }
            }
        }



        private string _prompt;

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
                    if (_prompt != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Prompt", _prompt);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_prompt);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Prompt", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Prompt", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Prompt", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Prompt", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Prompt", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Prompt", (decimal)0);
                    }
                    _prompt = value;
                    OnPropertyChanged("Prompt");
                }
            }
        }

        private string _defaultValue;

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
                    if (_defaultValue != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DefaultValue", _defaultValue);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_defaultValue);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("DefaultValue", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("DefaultValue", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("DefaultValue", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("DefaultValue", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("DefaultValue", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("DefaultValue", (decimal)0);
                    }
                    _defaultValue = value;
                    OnPropertyChanged("DefaultValue");
                }
            }
        }

        private Nullable<int> _displayOrder;

        [DataMember]
        public Nullable<int> DisplayOrder
        {
            get
            {
                return _displayOrder;
            }
            set
            {
                if (_displayOrder != value)
                {
                    PublishChanged("DisplayOrder", _displayOrder, value);
                    if (_displayOrder != null || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DisplayOrder", _displayOrder);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_displayOrder);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("DisplayOrder", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("DisplayOrder", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("DisplayOrder", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("DisplayOrder", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("DisplayOrder", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("DisplayOrder", (decimal)0);
                    }
                    _displayOrder = value;
                    OnPropertyChanged("DisplayOrder");
                }
            }
        }

        private bool _requiredForRecording;

        [DataMember]
        public bool RequiredForRecording
        {
            get
            {
                return _requiredForRecording;
            }
            set
            {
                if (_requiredForRecording != value)
                {
                    PublishChanged("RequiredForRecording", _requiredForRecording, value);
                    ChangeTracker.RecordOriginalValue("RequiredForRecording", _requiredForRecording);
                    _requiredForRecording = value;
                    OnPropertyChanged("RequiredForRecording");
                }
            }
        }

        private bool _requiredForIndexing;

        [DataMember]
        public bool RequiredForIndexing
        {
            get
            {
                return _requiredForIndexing;
            }
            set
            {
                if (_requiredForIndexing != value)
                {
                    PublishChanged("RequiredForIndexing", _requiredForIndexing, value);
                    ChangeTracker.RecordOriginalValue("RequiredForIndexing", _requiredForIndexing);
                    _requiredForIndexing = value;
                    OnPropertyChanged("RequiredForIndexing");
                }
            }
        }

        private Nullable<bool> _hideFromSearch;

        [DataMember]
        public Nullable<bool> HideFromSearch
        {
            get
            {
                return _hideFromSearch;
            }
            set
            {
                if (_hideFromSearch != value)
                {
                    PublishChanged("HideFromSearch", _hideFromSearch, value);
                    if (_hideFromSearch != null || typeof(Nullable<bool>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("HideFromSearch", _hideFromSearch);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_hideFromSearch);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("HideFromSearch", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("HideFromSearch", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("HideFromSearch", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("HideFromSearch", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("HideFromSearch", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("HideFromSearch", (decimal)0);
                    }
                    _hideFromSearch = value;
                    OnPropertyChanged("HideFromSearch");
                }
            }
        }

        private long _createByUserId;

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

        private DateTime _createDate;

        [DataMember]
        public DateTime CreateDate
        {
            get { return (_createDate != DateTime.MinValue) ? _createDate : DateTime.Now; }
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

        private Nullable<long> _modifyByUserId;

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
                        Type declaredType = TypeExtensions.GetDeclaredType(_modifyByUserId);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (decimal)0);
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }

        private Nullable<DateTime> _modifyDate;

        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get { return (_modifyDate == null) ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null || typeof(Nullable<DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_modifyDate);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ModifyDate", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ModifyDate", (decimal)0);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        #endregion
        [DataMember]
        public Nullable<Boolean> BlindKeyVerify
        {
            get
            {
                return _blindKeyVerify;
            }
            set
            {
                if (_blindKeyVerify != value)
                {
                    PublishChanged("BlindKeyVerify", _blindKeyVerify, value);
                    if (_blindKeyVerify != null || typeof(Nullable<Boolean>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("BlindKeyVerify", _blindKeyVerify);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_blindKeyVerify);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("BlindKeyVerify", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("BlindKeyVerify", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("BlindKeyVerify", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("BlindKeyVerify", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("BlindKeyVerify", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("BlindKeyVerify", (decimal)0);
                    }
                    _blindKeyVerify = value;
                    OnPropertyChanged("BlindKeyVerify");
                }
            }
        }
        private Nullable<Boolean> _blindKeyVerify;
        [DataMember]
        public Nullable<int> LegalGroup
        {
            get
            {
                return _legalGroup;
            }
            set
            {
                if (_legalGroup != value)
                {
                    PublishChanged("LegalGroup", _legalGroup, value);
                    if (_legalGroup != null || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("LegalGroup", _legalGroup);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_legalGroup);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("LegalGroup", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("LegalGroup", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("LegalGroup", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("LegalGroup", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("LegalGroup", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("LegalGroup", (decimal)0);
                    }
                    _legalGroup = value;
                    OnPropertyChanged("LegalGroup");
                }
            }
        }
        private Nullable<int> _legalGroup;
        [DataMember]
        public string SpanishPrompt
        {
            get
            {
                return _spanishPrompt;
            }
            set
            {
                if (_spanishPrompt != value)
                {
                    PublishChanged("SpanishPrompt", _spanishPrompt, value);
                    if (_spanishPrompt != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SpanishPrompt", _spanishPrompt);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_spanishPrompt);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SpanishPrompt", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SpanishPrompt", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SpanishPrompt", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SpanishPrompt", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SpanishPrompt", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SpanishPrompt", (decimal)0);
                    }
                    _spanishPrompt = value;
                    OnPropertyChanged("SpanishPrompt");
                }
            }
        }
        private string _spanishPrompt;
        [DataMember]
        public string EnglishPromptHelper
        {
            get
            {
                return _englishPromptHelper;
            }
            set
            {
                if (_englishPromptHelper != value)
                {
                    PublishChanged("EnglishPromptHelper", _englishPromptHelper, value);
                    if (_englishPromptHelper != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EnglishPromptHelper", _englishPromptHelper);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_englishPromptHelper);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("EnglishPromptHelper", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("EnglishPromptHelper", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("EnglishPromptHelper", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("EnglishPromptHelper", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("EnglishPromptHelper", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("EnglishPromptHelper", (decimal)0);
                    }
                    _englishPromptHelper = value;
                    OnPropertyChanged("EnglishPromptHelper");
                }
            }
        }
        private string _englishPromptHelper;
        [DataMember]
        public string SpanishPromptHelper
        {
            get
            {
                return _spanishPromptHelper;
            }
            set
            {
                if (_spanishPromptHelper != value)
                {
                    PublishChanged("SpanishPromptHelper", _spanishPromptHelper, value);
                    if (_spanishPromptHelper != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SpanishPromptHelper", _spanishPromptHelper);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_spanishPromptHelper);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SpanishPromptHelper", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SpanishPromptHelper", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SpanishPromptHelper", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SpanishPromptHelper", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SpanishPromptHelper", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SpanishPromptHelper", (decimal)0);
                    }
                    _spanishPromptHelper = value;
                    OnPropertyChanged("SpanishPromptHelper");
                }
            }
        }
        private string _spanishPromptHelper;
        [DataMember]
        public string FormatMask
        {
            get
            {
                return _formatMask;
            }
            set
            {
                if (_formatMask != value)
                {
                    PublishChanged("FormatMask", _formatMask, value);
                    if (_formatMask != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("FormatMask", _formatMask);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_formatMask);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("FormatMask", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("FormatMask", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("FormatMask", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("FormatMask", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("FormatMask", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("FormatMask", (decimal)0);
                    }
                    _formatMask = value;
                    OnPropertyChanged("FormatMask");
                }
            }
        }
        private string _formatMask;
        [DataMember]
        public string ComboList
        {
            get
            {
                return _comboList;
            }
            set
            {
                if (_comboList != value)
                {
                    PublishChanged("ComboList", _comboList, value);
                    if (_comboList != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ComboList", _comboList);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_comboList);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ComboList", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ComboList", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ComboList", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ComboList", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ComboList", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ComboList", (decimal)0);
                    }
                    _comboList = value;
                    OnPropertyChanged("ComboList");
                }
            }
        }
        private string _comboList;
        [DataMember]
        public Nullable<Boolean> LimitToComboList
        {
            get
            {
                return _limitToComboList;
            }
            set
            {
                if (_limitToComboList != value)
                {
                    PublishChanged("LimitToComboList", _limitToComboList, value);
                    if (_limitToComboList != null || typeof(Nullable<Boolean>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("LimitToComboList", _limitToComboList);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_limitToComboList);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("LimitToComboList", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("LimitToComboList", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("LimitToComboList", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("LimitToComboList", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("LimitToComboList", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("LimitToComboList", (decimal)0);
                    }
                    _limitToComboList = value;
                    OnPropertyChanged("LimitToComboList");
                }
            }
        }
        private Nullable<Boolean> _limitToComboList;
        [DataMember]
        public Nullable<Boolean> LegalRange
        {
            get
            {
                return _legalRange;
            }
            set
            {
                if (_legalRange != value)
                {
                    PublishChanged("LegalRange", _legalRange, value);
                    if (_legalRange != null || typeof(Nullable<Boolean>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("LegalRange", _legalRange);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_legalRange);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("LegalRange", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("LegalRange", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("LegalRange", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("LegalRange", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("LegalRange", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("LegalRange", (decimal)0);
                    }
                    _legalRange = value;
                    OnPropertyChanged("LegalRange");
                }
            }
        }
        private Nullable<Boolean> _legalRange;
        [DataMember]
        public string BelmeTroMapping
        {
            get
            {
                return _belmeTroMapping;
            }
            set
            {
                if (_belmeTroMapping != value)
                {
                    PublishChanged("BelmeTroMapping", _belmeTroMapping, value);
                    if (_belmeTroMapping != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("BelmeTroMapping", _belmeTroMapping);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_belmeTroMapping);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("BelmeTroMapping", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("BelmeTroMapping", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("BelmeTroMapping", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("BelmeTroMapping", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("BelmeTroMapping", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("BelmeTroMapping", (decimal)0);
                    }
                    _belmeTroMapping = value;
                    OnPropertyChanged("BelmeTroMapping");
                }
            }
        }
        private string _belmeTroMapping;
        [DataMember]
        public Nullable<int> MaxLength
        {
            get
            {
                return _maxLength;
            }
            set
            {
                if (_maxLength != value)
                {
                    PublishChanged("MaxLength", _maxLength, value);
                    if (_maxLength != null || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("MaxLength", _maxLength);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_maxLength);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("MaxLength", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("MaxLength", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("MaxLength", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("MaxLength", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("MaxLength", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("MaxLength", (decimal)0);
                    }
                    _maxLength = value;
                    OnPropertyChanged("MaxLength");
                }
            }
        }
        private Nullable<int> _maxLength;
        [DataMember]
        public string ValidCharacters
        {
            get
            {
                return _validCharacters;
            }
            set
            {
                if (_validCharacters != value)
                {
                    PublishChanged("ValidCharacters", _validCharacters, value);
                    if (_validCharacters != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ValidCharacters", _validCharacters);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_validCharacters);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ValidCharacters", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ValidCharacters", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ValidCharacters", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ValidCharacters", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ValidCharacters", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ValidCharacters", (decimal)0);
                    }
                    _validCharacters = value;
                    OnPropertyChanged("ValidCharacters");
                }
            }
        }
        private string _validCharacters;
        [DataMember]
        public string Tooltip
        {
            get
            {
                return _tooltip;
            }
            set
            {
                if (_tooltip != value)
                {
                    PublishChanged("Tooltip", _tooltip, value);
                    if (_tooltip != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Tooltip", _tooltip);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_tooltip);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Tooltip", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Tooltip", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Tooltip", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Tooltip", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Tooltip", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Tooltip", (decimal)0);
                    }
                    _tooltip = value;
                    OnPropertyChanged("Tooltip");
                }
            }
        }
        private string _tooltip;
        [DataMember]
        public Nullable<Boolean> AvailableForBelmeTro
        {
            get
            {
                return _availableForBelmeTro;
            }
            set
            {
                if (_availableForBelmeTro != value)
                {
                    PublishChanged("AvailableForBelmeTro", _availableForBelmeTro, value);
                    if (_availableForBelmeTro != null || typeof(Nullable<Boolean>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("AvailableForBelmeTro", _availableForBelmeTro);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_availableForBelmeTro);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("AvailableForBelmeTro", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("AvailableForBelmeTro", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("AvailableForBelmeTro", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("AvailableForBelmeTro", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("AvailableForBelmeTro", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("AvailableForBelmeTro", (decimal)0);
                    }
                    _availableForBelmeTro = value;
                    OnPropertyChanged("AvailableForBelmeTro");
                }
            }
        }
        private Nullable<Boolean> _availableForBelmeTro;
        [DataMember]
        public Nullable<bool> RequiredForBelmeTro
        {
            get
            {
                return _requiredForBelmeTro;
            }
            set
            {
                if (_requiredForBelmeTro != value)
                {
                    PublishChanged("RequiredForBelmeTro", _requiredForBelmeTro, value);
                    if (_requiredForBelmeTro != null || typeof(Nullable<bool>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("RequiredForBelmeTro", _requiredForBelmeTro);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_requiredForBelmeTro);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("RequiredForBelmeTro", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("RequiredForBelmeTro", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("RequiredForBelmeTro", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("RequiredForBelmeTro", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("RequiredForBelmeTro", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("RequiredForBelmeTro", (decimal)0);
                    }
                    _requiredForBelmeTro = value;
                    OnPropertyChanged("RequiredForBelmeTro");
                }
            }
        }
        private Nullable<bool> _requiredForBelmeTro;
        [DataMember]
        public Nullable<bool> VerifyReadOnly
        {
            get
            {
                return _verifyReadOnly;
            }
            set
            {
                if (_verifyReadOnly != value)
                {
                    PublishChanged("VerifyReadOnly", _verifyReadOnly, value);
                    if (_verifyReadOnly != null || typeof(Nullable<bool>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("VerifyReadOnly", _verifyReadOnly);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_verifyReadOnly);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("VerifyReadOnly", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("VerifyReadOnly", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("VerifyReadOnly", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("VerifyReadOnly", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("VerifyReadOnly", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("VerifyReadOnly", (decimal)0);
                    }
                    _verifyReadOnly = value;
                    OnPropertyChanged("VerifyReadOnly");
                }
            }
        }
        private Nullable<bool> _verifyReadOnly;
        [DataMember]
        public Nullable<bool> RequiredForBulkScan
        {
            get
            {
                return _requiredForBulkScan;
            }
            set
            {
                if (_requiredForBulkScan != value)
                {
                    PublishChanged("RequiredForBulkScan", _requiredForBulkScan, value);
                    if (_requiredForBulkScan != null || typeof(Nullable<bool>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("RequiredForBulkScan", _requiredForBulkScan);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_requiredForBulkScan);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("RequiredForBulkScan", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("RequiredForBulkScan", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("RequiredForBulkScan", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("RequiredForBulkScan", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("RequiredForBulkScan", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("RequiredForBulkScan", (decimal)0);
                    }
                    _requiredForBulkScan = value;
                    OnPropertyChanged("RequiredForBulkScan");
                }
            }
        }
        private Nullable<bool> _requiredForBulkScan;
        [DataMember]
        public string ChinesePrompt
        {
            get
            {
                return _chinesePrompt;
            }
            set
            {
                if (_chinesePrompt != value)
                {
                    PublishChanged("ChinesePrompt", _chinesePrompt, value);
                    if (_chinesePrompt != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ChinesePrompt", _chinesePrompt);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_chinesePrompt);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ChinesePrompt", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ChinesePrompt", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ChinesePrompt", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ChinesePrompt", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ChinesePrompt", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ChinesePrompt", (decimal)0);
                    }
                    _chinesePrompt = value;
                    OnPropertyChanged("ChinesePrompt");
                }
            }
        }
        private string _chinesePrompt;
        [DataMember]
        public string ChinesePromptHelper
        {
            get
            {
                return _chinesePromptHelper;
            }
            set
            {
                if (_chinesePromptHelper != value)
                {
                    PublishChanged("ChinesePromptHelper", _chinesePromptHelper, value);
                    if (_chinesePromptHelper != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ChinesePromptHelper", _chinesePromptHelper);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_chinesePromptHelper);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ChinesePromptHelper", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ChinesePromptHelper", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ChinesePromptHelper", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ChinesePromptHelper", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ChinesePromptHelper", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ChinesePromptHelper", (decimal)0);
                    }
                    _chinesePromptHelper = value;
                    OnPropertyChanged("ChinesePromptHelper");
                }
            }
        }
        private string _chinesePromptHelper;
        [DataMember]
        public string NumericFieldNumericFormat
        {
            get
            {
                return _numericFieldNumericFormat;
            }
            set
            {
                if (_numericFieldNumericFormat != value)
                {
                    PublishChanged("NumericFieldNumericFormat", _numericFieldNumericFormat, value);
                    if (_numericFieldNumericFormat != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NumericFieldNumericFormat", _numericFieldNumericFormat);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_numericFieldNumericFormat);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NumericFieldNumericFormat", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NumericFieldNumericFormat", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NumericFieldNumericFormat", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NumericFieldNumericFormat", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NumericFieldNumericFormat", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NumericFieldNumericFormat", (decimal)0);
                    }
                    _numericFieldNumericFormat = value;
                    OnPropertyChanged("NumericFieldNumericFormat");
                }
            }
        }
        private string _numericFieldNumericFormat;
        [DataMember]
        public Nullable<int> NumericFieldNumberofDigits
        {
            get
            {
                return _numericFieldNumberofDigits;
            }
            set
            {
                if (_numericFieldNumberofDigits != value)
                {
                    PublishChanged("NumericFieldNumberofDigits", _numericFieldNumberofDigits, value);
                    if (_numericFieldNumberofDigits != null || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NumericFieldNumberofDigits", _numericFieldNumberofDigits);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_numericFieldNumberofDigits);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NumericFieldNumberofDigits", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NumericFieldNumberofDigits", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NumericFieldNumberofDigits", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NumericFieldNumberofDigits", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NumericFieldNumberofDigits", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NumericFieldNumberofDigits", (decimal)0);
                    }
                    _numericFieldNumberofDigits = value;
                    OnPropertyChanged("NumericFieldNumberofDigits");
                }
            }
        }
        private Nullable<int> _numericFieldNumberofDigits;
        [DataMember]
        public Nullable<int> NumericFieldMinimumValue
        {
            get
            {
                return _numericFieldMinimumValue;
            }
            set
            {
                if (_numericFieldMinimumValue != value)
                {
                    PublishChanged("NumericFieldMinimumValue", _numericFieldMinimumValue, value);
                    if (_numericFieldMinimumValue != null || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NumericFieldMinimumValue", _numericFieldMinimumValue);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_numericFieldMinimumValue);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NumericFieldMinimumValue", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NumericFieldMinimumValue", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NumericFieldMinimumValue", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NumericFieldMinimumValue", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NumericFieldMinimumValue", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NumericFieldMinimumValue", (decimal)0);
                    }
                    _numericFieldMinimumValue = value;
                    OnPropertyChanged("NumericFieldMinimumValue");
                }
            }
        }
        private Nullable<int> _numericFieldMinimumValue;
        [DataMember]
        public Nullable<int> NumericFieldMaximumValue
        {
            get
            {
                return _numericFieldMaximumValue;
            }
            set
            {
                if (_numericFieldMaximumValue != value)
                {
                    PublishChanged("NumericFieldMaximumValue", _numericFieldMaximumValue, value);
                    if (_numericFieldMaximumValue != null || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NumericFieldMaximumValue", _numericFieldMaximumValue);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_numericFieldMaximumValue);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NumericFieldMaximumValue", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NumericFieldMaximumValue", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NumericFieldMaximumValue", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NumericFieldMaximumValue", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NumericFieldMaximumValue", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NumericFieldMaximumValue", (decimal)0);
                    }
                    _numericFieldMaximumValue = value;
                    OnPropertyChanged("NumericFieldMaximumValue");
                }
            }
        }
        private Nullable<int> _numericFieldMaximumValue;
        [DataMember]
        public Nullable<int> NumericFieldSmallChange
        {
            get
            {
                return _numericFieldSmallChange;
            }
            set
            {
                if (_numericFieldSmallChange != value)
                {
                    PublishChanged("NumericFieldSmallChange", _numericFieldSmallChange, value);
                    if (_numericFieldSmallChange != null || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NumericFieldSmallChange", _numericFieldSmallChange);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_numericFieldSmallChange);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NumericFieldSmallChange", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NumericFieldSmallChange", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NumericFieldSmallChange", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NumericFieldSmallChange", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NumericFieldSmallChange", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NumericFieldSmallChange", (decimal)0);
                    }
                    _numericFieldSmallChange = value;
                    OnPropertyChanged("NumericFieldSmallChange");
                }
            }
        }
        private Nullable<int> _numericFieldSmallChange;
        [DataMember]
        public Nullable<int> NumericFieldLargeChange
        {
            get
            {
                return _numericFieldLargeChange;
            }
            set
            {
                if (_numericFieldLargeChange != value)
                {
                    PublishChanged("NumericFieldLargeChange", _numericFieldLargeChange, value);
                    if (_numericFieldLargeChange != null || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NumericFieldLargeChange", _numericFieldLargeChange);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_numericFieldLargeChange);
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NumericFieldLargeChange", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NumericFieldLargeChange", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NumericFieldLargeChange", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NumericFieldLargeChange", (long)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NumericFieldLargeChange", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NumericFieldLargeChange", (decimal)0);
                    }
                    _numericFieldLargeChange = value;
                    OnPropertyChanged("NumericFieldLargeChange");
                }
            }
        }
        private Nullable<int> _numericFieldLargeChange;
        #region ChangeTracking

        private event PropertyChangedEventHandler _propertyChanged;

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
                Dirty = true;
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
        }
        #endregion
    }
}

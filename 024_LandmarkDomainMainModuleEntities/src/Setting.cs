namespace Landmark.Domain.MainModule.Entities
{
    using FENRIZA.Domain.Core.Entities;
    using Landmark.Infrastructure.CrossCutting.Utility.EMail;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using Landmark.Domain.MainModule.Entities.Business;
    using System.Drawing;

    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class Setting : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ISetting
    {
        private Int64 _id;
        private String _settingKey;
        private String _settingValue;
        private Int64 _createByUserId;
        private DateTime _createDate;
        private Nullable<Int64> _modifyByUserId;
        private Nullable<DateTime> _modifyDate;
        private String _category;
        private String _description;
        private ObjectChangeTracker _changeTracker;

        public override string ToString()
        {
            return Category + " - " + SettingKey;
        }

        public static Setting CreateNew()
        {
            return new Setting() { SettingKey = "", SettingValue = "", Category = "" };
        }

        public Setting CopyWithoutIDs()
        {
            Setting copy = Copy();
            copy.Id = 0;
            return copy;
        }

        public Setting Copy()
        {
            return SettingDTO.GetDomainEntityFromDTO(SettingDTO.GetDTOFromDomainEntity(this));
        }

        public Setting()
        {
        }

        [DataMember]
        public Int64 Id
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

        [DataMember]
        public String SettingKey
        {
            get { return _settingKey; }
            set
            {
                if (_settingKey != value)
                {
                    PublishChanged("SettingKey", _settingKey, value);
                    ChangeTracker.RecordOriginalValue("SettingKey", _settingKey);
                    _settingKey = value;
                    OnPropertyChanged("SettingKey");
                }
            }
        }

        [DataMember]
        public String SettingValue
        {
            get { return _settingValue; }
            set
            {
                if (_settingValue != value)
                {
                    PublishChanged("SettingValue", _settingValue, value);
                    ChangeTracker.RecordOriginalValue("SettingValue", _settingValue);
                    _settingValue = value;
                    OnPropertyChanged("SettingValue");
                }
            }
        }

        [DataMember]
        public Int64 CreateByUserId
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
        public Nullable<Int64> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        RecordOriginalDefaultValue("ModifyByUserId", TypeExtensions.GetDeclaredType<Nullable<Int64>>(_modifyByUserId));
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }

        [DataMember]
        public Nullable<DateTime> ModifyDate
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
                    if (_modifyDate.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        RecordOriginalDefaultValue("ModifyDate", TypeExtensions.GetDeclaredType<Nullable<DateTime>>(_modifyDate));
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

        [DataMember]
        public String Category
        {
            get { return _category; }
            set
            {
                if (_category != value)
                {
                    PublishChanged("Category", _category, value);
                    ChangeTracker.RecordOriginalValue("Category", _category);
                    _category = value;
                    OnPropertyChanged("Category");
                }
            }
        }

        [DataMember]
        public String Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    ChangeTracker.RecordOriginalValue("Description", _description);
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        private void RecordOriginalDefaultValue(string propertyName, Type declaredType)
        {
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
                ChangeTracker.RecordOriginalValue(propertyName, 0M);
            }
        }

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
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
        }

        public class Retriever
        {

            public Retriever(List<Setting> prefs)
            {
                this.Prefs = prefs;
                PrefsDict = prefs.ToDictionary(x => x.SettingKey.ToLower(), x => x.SettingValue);
            }

            public List<Setting> Prefs { get; set; }
            public Dictionary<string, string> PrefsDict { get; set; }

            public string GetPreference(string key)
            {
                key = key.ToLower();
                if (PrefsDict.ContainsKey(key))
                {
                    return PrefsDict[key];
                }
                else
                {
                    return "";
                }
            }

            public bool GetBoolPreference(string key)
            {
                bool x = false;
                bool.TryParse(GetPreference(key).NullSafeTrim(), out x);
                return x;
            }

            public int GetIntPreference(string key)
            {
                int x = 0;
                Int32.TryParse(GetPreference(key).NullSafeTrim(), out x);
                return x;
            }

            public long GetLongPreference(string key)
            {
                long x = 0;
                long.TryParse(GetPreference(key).NullSafeTrim(), out x);
                return x;
            }

            public double GetDoublePreference(string key)
            {
                double x = 0;
                double.TryParse(GetPreference(key).NullSafeTrim(), out x);
                return x;
            }

            public decimal GetDecPreference(string key)
            {
                decimal x = 0M;
                decimal.TryParse(GetPreference(key).NullSafeTrim(), out x);
                return x;
            }

            public int GetSourceCodeValidation()
            {
                string val = GetPreference("SourceCodeValidation");
                int ret = 0;
                int.TryParse(val, out ret);
                return ret;
            }

            public string GetCountyName()
            {
                return GetPreference("CountyName");
            }

            public string GetCountyTitle()
            {
                return GetPreference("CountyTitle");
            }

            public string GetCountyClerk()
            {
                return GetPreference("CountyClerk");
            }

            public string GetCountyAddress1()
            {
                return GetPreference("CountyAddress1");
            }

            public string GetCountyAddress2()
            {
                return GetPreference("CountyAddress2");
            }

            public bool ShowRedactionRequest()
            {
                return GetBoolPreference("ShowRedactionRequest");
            }

            public bool ShowFTPSubscription()
            {
                return GetBoolPreference("ShowFTPSubscription");
            }

            public bool ShowServiceRequest()
            {
                return GetBoolPreference("ShowServiceRequest");
            }

            public string GetCountyCity()
            {
                return GetPreference("CountyCity");
            }

            public string GetCountyState()
            {
                return GetPreference("CountyState");
            }

            public string GetCountyZip()
            {
                return GetPreference("CountyZip");
            }

            public string GetCountyPhone()
            {
                return GetPreference("CountyPhone");
            }

            public string GetCountyEmail()
            {
                return GetPreference("CountyEmail");
            }

            public string GetCountyLogo()
            {
                return GetPreference("CountyLogo");
            }

            public bool WebAdditionalMiscSearches { get { return GetBoolPreference("WebAdditionalMiscSearches"); } }

            public bool GetDeleteSameDayNonClosedGLEntries()
            {
                string val = GetPreference("DeleteSameDayNonClosedGLEntries");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }
            public bool GetAutoRemoveBelmetroNames()
            {
                string val = GetPreference("AutoRemoveBelmetroNames");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetAutoPrintReceipt()
            {
                string val = GetPreference("AutoPrintReceipt");
                bool ret = false;
                bool.TryParse(val, out ret);
                if (val.ToLower() == "yes")
                {
                    ret = true;
                }
                return ret;
            }

            public bool GetAutoPrintLabel()
            {
                string val = GetPreference("AutoPrintLabel");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetAutoPrintBulkMailLabel()
            {
                string val = GetPreference("AutoPrintBulkMailLabel");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetAutoPrintCopyFee()
            {
                string val = GetPreference("AutoPrintCopyFee");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetCountyNumber()
            {
                return GetPreference("CountyNumber");
            }



            public bool GetShowRescanCountMismatchWarning()
            {
                string val = GetPreference("ShowRescanCountMismatchWarning").Trim().ToLower();
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool CheckImageSaveOnPost()
            {
                string val = GetPreference("CheckImageSaveOnPost");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool CheckImageSaveOnClose()
            {
                string val = GetPreference("CheckImageSaveOnClose");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool ShowDocLegalSearch()
            {
                string val = GetPreference("ShowDocLegalSearch");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string WebHiddenSearchResultColumns()
            {
                return GetPreference("WebHiddenSearchResultColumns");
            }

            public bool AlwaysShowConsiderationOnSearchResult()
            {
                return GetPreference<bool>("AlwaysShowConsiderationOnSearchResult");
            }

            public int MaximumSearchResultLegals()
            {
                return GetPreference<int>("MaximumSearchResultLegals");
            }

            public int WebMaximumSearchResultDocLinksLegals()
            {
                string val = GetPreference("WebMaximumSearchResultDocLinksLegals");
                int ret = 0;
                int.TryParse(val, out ret);
                return ret;
            }

            public int MaxRedactionsToProcessAtOnce()
            {
                string val = GetPreference("MaxRedactionsToProcessAtOnce");
                int ret = 0;
                int.TryParse(val, out ret);
                return ret;
            }

            public T GetPreference<T>(string name)
            {
                System.ComponentModel.TypeConverter tc = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
                if (tc != null)
                {
                    // Casting null T prevents the possibility of receiving an 
                    // InvalidCastException caused by casting to a value type, if 
                    // the call to ConvertFromString returns a null reference.
                    T t;
                    try
                    {
                        t = (T)tc.ConvertFromString(GetPreference(name));
                    }
                    catch (Exception)
                    {
                        t = default(T);
                    }
                    return t;
                }
               
                else
                {
                    // ConvertFromString is not supported for this type so return the default value
                    return default(T);
                }
            }

            public int ReceiptCopiesForCreditCardPayments()
            {
                return GetPreference<int>("ReceiptCopiesForCreditCardPayments");
            }

            public string GetMainCopyFee()
            {
                return GetPreference("MainCopyFee");
            }

            public string GetDefaultBookTypeCode()
            {
                return GetPreference("DefaultBookTypeCode");
            }

            public bool GetDefaultPrintAgentLabelOff()
            {
                string val = GetPreference("DefaultPrintAgentLabelOff");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetAutoAddEscrowPaymentWhenShort()
            {
                string val = GetPreference("AutoAddEscrowPaymentWhenShort");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetShowWebLogon()
            {
                string val = GetPreference("ShowWebLogon");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetAutoIndexing()
            {
                string val = GetPreference("AutoIndexing");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetWebEscrowReport()
            {
                return GetPreference("WebEscrowReport");
            }

            public string GetCreditCardProvider()
            {
                return GetPreference("CreditCardProvider").NullSafeTrim();
            }

            public string GetRedactionProvider()
            {
                return GetPreference("RedactionProvider").NullSafeTrim();
            }

            public bool GetCreditCardProviderUseTestAccount()
            {
                string val = GetPreference("CreditCardProviderUseTestAccount");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetLegalDisclaimer()
            {
                return GetPreference("LegalDisclaimer").NullSafeTrim();
            }

            public string GetStampTOTALDOCUMENT()
            {
                return GetPreference("Stamp:TOTALDOCUMENT").NullSafeTrim();
            }

            public string GetStampRECORDING()
            {
                return GetPreference("Stamp:RECORDING").NullSafeTrim();
            }

            public string GetStampRECORDINGARTICLEV()
            {
                return GetPreference("Stamp:RECORDINGARTICLEV").NullSafeTrim();
            }

            public string GetStampRECORDINGNONARTICLEV()
            {
                return GetPreference("Stamp:RECORDINGNONARTICLEV").NullSafeTrim();
            }

            public string GetStampINDEX()
            {
                return GetPreference("Stamp:INDEX").NullSafeTrim();
            }

            public string GetStampDEEDDOCSTAMPS()
            {
                return GetPreference("Stamp:DEEDDOCSTAMPS").NullSafeTrim();
            }

            public string GetStampMORTGAGEDOCSTAMPS()
            {
                return GetPreference("Stamp:MORTGAGEDOCSTAMPS").NullSafeTrim();
            }

            public string GetStampINTANGIBLETAX()
            {
                return GetPreference("Stamp:INTANGIBLETAX").NullSafeTrim();
            }

            public bool GetShowMarriageSearch()
            {
                string val = GetPreference("ShowMarriageSearch");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetFaqSection04Question()
            {
                return GetPreference("FaqSection04Question").NullSafeTrim();
            }

            public string GetFaqSection04Detail()
            {
                return GetPreference("FaqSection04Detail").NullSafeTrim();
            }

            public string GetFaqSection05Question()
            {
                return GetPreference("FaqSection05Question").NullSafeTrim();
            }

            public string GetFaqSection05Detail()
            {
                return GetPreference("FaqSection05Detail").NullSafeTrim();
            }

            public List<string> Locations()
            {
                List<string> ret = new List<string>();
                string val = GetPreference("Locations").NullSafeTrim();
                foreach (string part in val.Split('|'))
                {
                    ret.Add(part);
                }
                return ret;
            }

            public string GetStampLCHIP()
            {
                return GetPreference("Stamp:LCHIP").NullSafeTrim();
            }

            public string GetStampTRANSFERTAX()
            {
                return GetPreference("Stamp:TRANSFERTAX").NullSafeTrim();
            }

            public string GetStampTRANSFERPENALTY()
            {
                return GetPreference("Stamp:TRANSFERPENALTY").NullSafeTrim();
            }


            public string GetStampTRANSFERINTEREST()
            {
                return GetPreference("Stamp:TRANSFERINTEREST").NullSafeTrim();
            }


            public string GetStampERERCORD()
            {
                return GetPreference("Stamp:BELMETRO").NullSafeTrim();
            }

            public string GetImportantInformation()
            {
                return GetPreference("ImportantInformation").NullSafeTrim();
            }

            public bool GetAutoMarkIndexFromIndexService()
            {
                string val = GetPreference("AutoMarkIndexFromIndexService");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetAutoMarkVerifyFromIndexService()
            {
                string val = GetPreference("AutoMarkVerifyFromIndexService");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public SMTPSettings GetSMTPSettings()
            {
                SMTPSettings ret = new SMTPSettings();
                ret.Server = GetPreference("SMTPServer").NullSafeTrim();
                string x = GetPreference("SMTPPort").NullSafeTrim();
                int y = 0;
                Int32.TryParse(x, out y);
                ret.Port = y;
                ret.User = GetPreference("SMTPUser").NullSafeTrim();
                ret.Password = GetPreference("SMTPPassword").NullSafeTrim();
                ret.FromAddress = GetPreference("SMTPFromAddress").NullSafeTrim();
                ret.FromName = GetPreference("SMTPFromName").NullSafeTrim();
                ret.EnableSsl = GetBoolPreference("SMTPEnableSsl");
                return ret;
            }

            public bool GetECommerce()
            {
                string val = GetPreference("ECommerce");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetCommaInNames()
            {
                string val = GetPreference("CommaInNames");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }
            public string NameComma
            {
                get
                {
                   if(GetCommaInNames() == false)
                    {
                        return " ";
                    }
                   
                        return ",";
                    
                }
            }

            public bool TrimNamesBetweenComas
            {
                get
                {
                    return GetBoolPreference("TrimNamesBetweenComas");
                }
            }

            public bool GetShowStampAnnotations()
            {
                string val = GetPreference("ShowStampAnnotations");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetAllowChildDocs()
            {
                string val = GetPreference("AllowChildDocs");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetShowTownInSearch()
            {
                string val = GetPreference("ShowTownInSearch");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public List<string> Towns()
            {
                List<string> ret = new List<string>();
                String val = GetPreference("Towns").NullSafeTrim();
                foreach (string part in val.Split('|'))
                {
                    ret.Add(part);
                }
                return ret;
            }

            public decimal GetMaxCashGiveBackAmount()
            {
                string val = GetPreference("MaxCashGiveBackAmount");
                decimal ret = 0;
                decimal.TryParse(val, out ret);
                return ret;
            }

            public bool GetConfirmOverpayment()
            {
                string val = GetPreference("ConfirmOverpayment");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetShowAddPaymentDocument()
            {
                string val = GetPreference("ShowAddPaymentDocument");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetCentralizedWorkflow()
            {
                string val = GetPreference("CentralizedWorkflow");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetWebUserCopyFee()
            {
                return GetPreference("WebUser_CopyFee");
            }

            public string GetWebSubscriberCopyFee()
            {
                return GetPreference("WebSubscriber_CopyFee");
            }

            public bool GetAutoIndexingSetDocLegal()
            {
                string val = GetPreference("AutoIndexingSetDocLegal");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetShowAlphaIndex()
            {

                string val = GetPreference("ShowAlphaIndex");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }


            public bool GetUseAltExportMultiPageMethod()
            {
                string val = GetPreference("UseAltExportMultiPageMethod");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }


            public string GetNameListDelimiter()
            {
                return GetPreference("NameListDelimiter").NullSafeTrim();
            }

            public bool GetShowParcelSearch()
            {
                string val = GetPreference("ShowParcelSearch");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetShowCaseNumberSearch()
            {
                string val = GetPreference("ShowCaseNumberSearch");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetShowRedactionDateOnWeb()
            {
                string val = GetPreference("ShowRedactionDateOnWeb");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetWebInstrumentNumberText()
            {
                return GetPreference("WebInstrumentNumberText");
            }

            public string GetInstrumentNumberLabel()
            {
                return GetPreference("InstrumentNumberLabel");
            }

            public string GetInstrumentNumberLabelAbbreviation()
            {
                return GetPreference("InstrumentNumberLabelAbbreviation");
            }

            public string GetRefreshApplicationVariables()
            {
                return GetPreference("RefreshApplicationVariables");
            }

            public bool GetHideUnVerifiedDocumentsFromsearch()
            {
                string val = GetPreference("HideUnVerifiedDocumentsFromsearch");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetUseShortTifFileExtensionInExport()
            {
                string val = GetPreference("UseShortTifFileExtensionInExport");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetWebsiteWatermarkText()
            {
                return GetPreference("WebsiteWatermarkText").NullSafeTrim().Replace("\\n", Environment.NewLine);
            }


            public string GetExportWatermarkText()
            {
                return GetPreference("ExportWatermarkText").NullSafeTrim().Replace("\\n", Environment.NewLine);
            }

            public string GetSignatureStampSize()
            {
                return GetPreference("SignatureStampSize").NullSafeTrim();
            }

            public bool GetIgnoreNameCountCheck()
            {
                string str = GetPreference("IgnoreNameCountCheck");

                // County Checks
                if (str == "1" || // Client Disables Name Number Checking
                   str == "2" || // Client Disables Name Number Checking On Verify
                    str == "3" // Client Disables Name Number Checking On Verify Forces Allow Zero on Indexing Screen  
                    )
                {
                    return true;
                }
                else
                {
                    bool ret = false;
                    bool.TryParse(GetPreference("IgnoreNameCountCheck"), out ret);

                    return ret;


                }
            }


            public bool GetIgnoreNameCountCheckDuringIndexVerify()
            {
                string str = GetPreference("IgnoreNameCountCheck");

                if (
                    str == "2" || // Client Disables Name Number Checking On Verify
                    str == "3" // Client Disables Name Number Checking On Verify Forces Allow Zero on Indexing Screen  
                    )
                {
                    return false;
                }
                return GetIgnoreNameCountCheck();
            }

            public bool GetIgnoreNameCountForIndexField()
            {
                return GetPreference("IgnoreNameCountCheck") == "3";
            }

            public string GetImageNoAccessMessage()
            {
                return GetPreference("ImageNoAccessMessage").NullSafeTrim().Replace("\\n", Environment.NewLine);
            }

            public int GetDPICheck()
            {
                return GetPreference<int>("DPICheck");
            }

            public int GetDefaultWebMaxResults()
            {
                return GetPreference<int>("DefaultWebMaxResults");
            }

            public bool GetPrintStampOnCertifiedCopies()
            {
                string val = GetPreference("PrintStampOnCertifiedCopies");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetEscrowDepositDocCode()
            {
                return GetPreference("EscrowDepositDocCode").NullSafeTrim();
            }

            public string GetSubscriberPaymentDocCode()
            {
                return GetPreference("SubscriberPaymentDocCode").NullSafeTrim();
            }

            public string GetSubscriberPaymentFeeCode()
            {
                return GetPreference("SubscriberPaymentFeeCode").NullSafeTrim();
            }

            public string GetWebSubscriberInfo()
            {
                return GetPreference("WebSubscriberInfo").NullSafeTrim();
            }

            public string GetLegalSubscription()
            {
                return GetPreference("LegalSubscription").NullSafeTrim().Replace("[MaxSubAccountsPerMaster]", GetMaxSubAccountsPerMaster().ToString());
            }

            public string GetLegalEscrow()
            {
                return GetPreference("LegalEscrow").NullSafeTrim();
            }

            public string GetSubSubscriberPaymentFeeCode()
            {
                return GetPreference("SubSubscriberPaymentFeeCode").NullSafeTrim();
            }

            public bool GetSortNameSearchByName()
            {
                string val = GetPreference("SortNameSearchByName");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetWatermarkFreeImageAfterPurchase()
            {
                string val = GetPreference("WatermarkFreeImageAfterPurchase");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetLegalSubAccounts()
            {
                return GetPreference("LegalSubAccounts").NullSafeTrim();
            }

            public int GetMaxSubAccountsPerMaster()
            {
                return GetPreference<int>("MaxSubAccountsPerMaster");
            }

            /// <summary>
            /// Can Subsriptions Based On Quantities Bank Limited May Have Sub Accounts?
            /// </summary>
            /// <returns></returns>
            public bool SubsriptionsAreBasedOnQuantitiesBankLimitedMayHaveSubAccounts()
            {
                return GetBoolPreference("SubsriptionsAreBasedOnQuantitiesBankLimitedMayHaveSubAccounts");
            }

            /// <summary>
            /// Can Subsriptions Based On Quantities Bank UnLimited May Have Sub Accounts?
            /// </summary>
            /// <returns></returns>
            public bool SubsriptionsAreBasedOnQuantitiesBankUnLimitedMayHaveSubAccounts()
            {
                return GetBoolPreference("SubsriptionsAreBasedOnQuantitiesBankUnLimitedMayHaveSubAccounts");
            }

            /// <summary>
            /// Can Subsriptions Based On Quantities Bank UnLimited Corportate May Have Sub Accounts?
            /// </summary>
            /// <returns></returns>
            public bool SubsriptionsAreBasedOnQuantitiesBankUnLimitedCorportateMayHaveSubAccounts()
            {
                return GetBoolPreference("SubsriptionsAreBasedOnQuantitiesBankUnLimitedCorportateMayHaveSubAccounts");
            }


            public bool GetRestrictPrintingUntilAfterPurchase()
            {
                string val = GetPreference("RestrictPrintingUntilAfterPurchase");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetGetAllNamesForExport()
            {
                string val = GetPreference("GetAllNamesForExport");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }


            public bool GetSkipExportModifiedDatbelmeTros()
            {
                string val = GetPreference("SkipExportModifiedDatbelmeTros");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetUseFACCNameTypeForExport()
            {
                string val = GetPreference("UseFACCNameTypeForExport");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetPartyTypeText(string key)
            {
                string ret = GetPreference("PartyType_Both").NullSafeTrim();
                key = key.ToLower();
                if (key == "direct name")
                {
                    ret = GetPreference("PartyType_DirectName").NullSafeTrim();
                }
                else if (key == "reverse name")
                {
                    ret = GetPreference("PartyType_ReverseName").NullSafeTrim();
                }
                return ret;
            }

            public bool GetIncludeCityInExport()
            {
                string val = GetPreference("IncludeCityInExport");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public bool GetShowFraudAlert()
            {
                string val = GetPreference("ShowFraudAlert");
                bool ret = false;
                bool.TryParse(val, out ret);
                return ret;
            }

            public string GetLegalDisclaimerFraudAlert()
            {
                return GetPreference("LegalDisclaimerFraudAlert").NullSafeTrim();
            }

            public string GetLoggingType()
            {
                return GetPreference("LoggingType").NullSafeTrim();
            }

            public string GetConsiderationLabel()
            {
                return GetPreference("ConsiderationLabel").NullSafeTrim();
            }

            public bool GetEmailDocumentPurchaseReceipt()
            {
                bool ret;
                bool.TryParse(GetPreference("EmailDocumentPurchaseReceipt"), out ret);
                return ret;
            }

            public int GetWebUserInactiveTimeOutExternalWeb()
            {
                int ret = 0;
                int.TryParse(GetPreference("WebUserInactiveTimeOut").NullSafeTrim(), out ret);
                return ret;
            }

            public DateTime GetLastSearchFraudDate()
            {
                string val = GetPreference("LastSearchFraudDate");
                DateTime ret = DateTime.MinValue;
                DateTime.TryParse(val, out ret);
                return ret;
            }

            public bool GetClearAutoFeesOnRevise()
            {
                bool ret;
                bool.TryParse(GetPreference("ClearAutoFeesOnRevise"), out ret);
                return ret;
            }

            public string GetOCRBlackList()
            {
                return GetPreference("OCRBlackList").NullSafeTrim();
            }

            public bool GetPreventRevisionsNotOnSameday()
            {
                return GetBoolPreference("PreventRevisionsNotOnSameday");
            }

            public string GetDefaultPaymentTypeCode()
            {
                return GetPreference("DefaultPaymentTypeCode").NullSafeTrim();
            }

            public string GetDefaultPaymentDocumentCode()
            {
                return GetPreference("DefaultPaymentDocumentCode").NullSafeTrim();
            }

            public string GetWebLabelPrintPreviewAll()
            {
                return GetPreference("WebLabelPrintPreviewAll").NullSafeTrim();
            }

            public string GetWebLabelPrintPreviewSingle()
            {
                return GetPreference("WebLabelPrintPreviewSingle").NullSafeTrim();
            }

            public int GetACHBatchNumber()
            {
                return GetIntPreference("ACHBatchNumber");
            }

            public string GeACHExportShare()
            {
                return GetPreference("ACHExportShare").NullSafeTrim();
            }


            public string GetACHExportPath()
            {
                return GetPreference("ACHExportPath").NullSafeTrim();
            }

            public bool GetUseAbcpdfToWaterMark()
            {
                return GetBoolPreference("UseAbcpdfToWaterMark");
            }

            public int GetQCProcessPosition()
            {
                return GetIntPreference("QCProcessPosition");
            }

            public QCProcessPositionType QCPosition
            {
                get
                {
                    try
                    {
                        QCProcessPositionType pos = (QCProcessPositionType)(this.GetQCProcessPosition());
                        return pos;
                    }
                    catch
                    {
                        return QCProcessPositionType.AfterDocPrep;
                    }
                }
            }


            public int GetBelmeTroQueueType()
            {
                return GetIntPreference("BelmeTroQueueType");
            }

            /// <summary>
            /// requires Landmark 8 QC Queues
            /// QueueItemType.paperRequest          defaults to belmeTro if not 5
            /// </summary>
            public QueueItemType BelmeTroQueueType
            {
                get
                {
                    try
                    {
                        if (GetBelmeTroQueueType() == (int)QueueItemType.paperRequest)
                        {
                            return QueueItemType.paperRequest;
                        }
                        return QueueItemType.belmetro;
                    }
                    catch
                    {
                        return QueueItemType.belmetro;
                    }
                }
            }

            public int GetQCFullServiceType()
            {
                return GetIntPreference("QCFullServiceType");
            }

            public QCFullServiceType QCFullServiceType
            {
                get
                {
                    try
                    {
                        QCFullServiceType qcType = (QCFullServiceType)(this.GetQCFullServiceType());
                        return qcType;
                    }
                    catch
                    {
                        return Landmark.Domain.MainModule.Entities.QCFullServiceType.VisibleAndRequiredAtFullServiceAndDoNotShowReturnProcess;
                    }
                }
            }

            public bool ShowQCInNonCentralizedQueues
            {
                get
                {
                    if(QCFullServiceType == QCFullServiceType.NOTVisibleAtFullServiceAddToQCImageQueue)
                    {
                        return true;
                    }
                    return false;
                }
            }

            public bool ShowReturnInNonCentralizedQueues
            {
                get
                {
                    switch (QCFullServiceType)
                    {
                        case QCFullServiceType.VisibleAndNOTRequiredAtFullServiceAndShowReturnProcess:
                        case QCFullServiceType.CannotSubmitUnlessQCedAndShowReturnProcess:
                        case QCFullServiceType.NOTVisibleAtFullServiceAddToQCImageQueue:
                        case QCFullServiceType.CanSubscribeButCannotSubmitUnlessQCed:
                            return true;
                    }

                    return false;
                }
            }



            public bool WebShowFraudAlertPhoneNumber
            {
                get { return GetBoolPreference("WebShowFraudAlertPhoneNumber"); }
            }


            public bool BulkScanning
            {
                get
                {
                    return GetBoolPreference("BulkScanning");
                }
            }

            public bool ShowBackPostQueues
            {
                get
                {
                    return GetBoolPreference("ShowBackPostQueues");
                }
            }

            public bool ShowBelmeTroQueue
            {
                get
                {
                    return GetBoolPreference("ShowBelmeTroQueue");
                }
            }


            public string QueueRedLines
            {
                get
                {
                    return GetPreference("QueueRedLines").NullSafeTrim();
                }
            }

            public string[] QRedLines
            {
                get
                {
                    return this.QueueRedLines.Split(',');
                }
            }

            public string GetRedLine(int index)
            {
                string def = "200";
                if (index >= 0 && index < QRedLines.Length)
                {
                    def = QRedLines[index];
                }
                return def;
            }


            public int GetDataFileDateType
            {
                get { return this.GetIntPreference("DataFileDateType"); }
            }

            public int GetImageFileDateType
            {
                get { return this.GetIntPreference("ImageFileDateType"); }
            }

            public int GetMiscDocsPurgeInterval
            {
                get { return this.GetIntPreference("MiscDocsPurgeInterval"); }
            }

            public int GetMarriageAppsPurgeInterval
            {
                get { return this.GetIntPreference("MarriageAppsPurgeInterval"); }
            }

            public int GetSuspendedTransPurgeInterval
            {
                get { return this.GetIntPreference("SuspendedTransPurgeInterval"); }
            }

            public bool ClearSuspendedDocImagesOnReleaseFromHold
            {
                get
                {
                    string value = GetPreference("ClearDocImagesOnReleaseFromHold").NullSafeTrimToLower();
                    if (value == "1" || value == "2")
                    {
                        return true;
                    }

                    return GetBoolPreference("ClearDocImagesOnReleaseFromHold");
                }
            }

            public bool ClearAllDocImagesOnReleaseFromHold
            {
                get
                {
                    string value = GetPreference("ClearDocImagesOnReleaseFromHold").NullSafeTrimToLower();
                    return value == "2";
                }
            }
            public decimal GetAllowPrintingWithRecordHeight
            {
                get 
                {
                    decimal amount = 0.0M;
                    decimal.TryParse(GetPreference("AllowPrintingWithRecordHeight").NullSafeTrim(), out amount); 
                    return amount; 
                }
            }

            public decimal GetAllowPrintingPlotScaling
            {
                get
                {
                    decimal amount = 0.0M;
                    decimal.TryParse(GetPreference("AllowPrintingPlotScaling").NullSafeTrim(), out amount);
                    return amount;
                }
            }

            public bool GetPrintOnlyMarriageDocTypes
            {
                get
                {
                    return GetBoolPreference("PrintOnlyMarriageDocTypes");
                }
            }

            public bool GetPromptForSinglePageImport
            {
                get
                {
                    return GetBoolPreference("PromptForSinglePageImport");
                }
            }

            public bool GetShowLookupByAgentCode
            {
                get
                {
                    return GetBoolPreference("ShowLookupByAgentCode");
                }
            }

            public bool GetEnforceMarrigeExpirationCheck
            {
                get
                {
                    return GetBoolPreference("EnforceMarrigeExpirationCheck");
                }
            }

            public bool GetRequireCheckPaymentsToBeScanned
            {
                get
                {
                    return GetBoolPreference("RequireCheckPaymentsToBeScanned");
                }
            }

            public bool GetSkipEndOfDayGLEntry
            {
                get
                {
                    bool ret = false;
                    bool.TryParse(GetPreference("SkipEndOfDayGLEntry").NullSafeTrim(), out ret);
                    return ret;
                }
            }

            public TimeSpan? GetCloseoutTime
            {
                get
                {
                    string time = GetPreference("CloseoutTime");
                    if (time.IsEmpty())
                    {
                        return null;
                    }

                    DateTime ret = DateTime.MinValue;
                    DateTime.TryParse(time, out ret);
                    if (ret != DateTime.MinValue)
                    {
                        return ret.TimeOfDay;
                    }
                    return null;
                }
            }

            public string GetMarriageKioskParty1()
            {
                return GetPreference("MarriageKioskParty1").NullSafeTrim();
            }

            public string GetMarriageKioskParty2()
            {
                return GetPreference("MarriageKioskParty2").NullSafeTrim();
            }

            public string GetMarriageKioskBothParties()
            {
                return GetPreference("MarriageKioskBothPartyies").NullSafeTrim();
            }

            public string GetMarriageKioskBackgroundColor1()
            {
                return GetPreference("MarriageKioskBackgroundColor1").NullSafeTrim().Replace(" ", string.Empty).ToLower();
            }

            public string GetMarriageKioskBackgroundColor2()
            {
                return GetPreference("MarriageKioskBackgroundColor2").NullSafeTrim().Replace(" ", string.Empty).ToLower();
            }

            public string GetMarriageKioskBothPartyiesColor()
            {
                return GetPreference("MarriageKioskBothPartyiesColor").NullSafeTrim().Replace(" ", string.Empty).ToLower();
            }

            public int GetWebUserInactiveTimeOutInternalWeb()
            {
                int ret = 0;
                Int32.TryParse(GetPreference("WebUserInactiveTimeOutInternalWeb").NullSafeTrim(), out ret);
                return ret;
            }

            public string GetWebPrintingMessage()
            {
                return GetPreference("WebPrintingMessage");
            }

            public int GetWebAllowDocumentPrinting()
            {
                return GetIntPreference("WebAllowDocumentPrinting");
            }

            public bool GetWebShowSoundexSearch()
            {
                return GetBoolPreference("WebShowSoundexSearch");
            }

            public bool GetWebShowMatchingNamesSearch()
            {
                // originally, this was set to be a boolean 0 or 1.  Later, it needed to support 
                // 3 search algorithms available.  rather than change the existing SettingValue
                // into a 0, 1, or 2, the 0 and 1 values remain constant and the 2 value was added for the new one
                return (GetBoolPreference("WebShowMatchingNamesSearch") || (GetWebShowMatchingNamesSearchI() > 0));
            }

            public int GetWebShowMatchingNamesSearchI()
            {
                return GetIntPreference("WebShowMatchingNamesSearch");
            }

            public bool GetWebShowNickNamesSearch()
            {
                return GetBoolPreference("WebShowNickNamesSearch");
            }

            public bool HideClerkFileNumber
            {
                get
                {
                    return GetBoolPreference("HideClerkFileNumber");
                }
            }

            public bool BackPostShowRecordDateTime
            {
                get
                {
                    return GetBoolPreference("BackPostShowRecordDateTime");
                }
            }

            public bool HideChat
            {
                get
                {
                    return GetBoolPreference("HideChat");
                }
            }

            public string GetCharactersToRemoveFromNames()
            {
                return GetPreference("CharactersToRemoveFromNames");
            }

            public string[] CharactersToRemoveFromNames()
            {
                string[] ret = null;
                string val = GetCharactersToRemoveFromNames();
                if (!string.IsNullOrEmpty(val))
                {
                    ret = val.Split(',');
                }
                return ret;
            }

            public bool ShowAgentCodePrefix
            {
                get
                {
                    return GetBoolPreference("ShowAgentCodePrefix");
                }
            }

            public bool ShowTransactionDocLinks
            {
                get
                {
                    return GetBoolPreference("ShowTransactionDocLinks");
                }
            }

            public bool GetAllowECheckOnWeb()
            {
                return GetBoolPreference("AllowECheckOnWeb");
            }

            public bool GetOpenCashDrawer()
            {
                return GetBoolPreference("OpenCashDrawer");
            }

            public string GetDocTypesThatDoNotRequireAddPageOverride()
            {
                return GetPreference("DocTypesThatDoNotRequireAddPageOverride");
            }

            public bool WebCartCopiesPerDocument
            {
                get
                {
                    return GetBoolPreference("WebCartCopiesPerDocument");
                }
            }


            public string GetDefaultRequiredValueBackgroundColor()
            {
                string value = GetPreference("DefaultRequiredValueBackgroundColor").NullSafeTrim().Replace(" ", string.Empty);
                if (value == string.Empty)
                {
                    value = "LightBlue";
                }

                return value;
            }

            public bool GetUsingDeliveryQueues()
            {
                return GetBoolPreference("UsingDeliveryQueues");
            }

            public int TransferFormPageCount
            {
                get
                {
                    return GetIntPreference("TransferFormPageCount");
                }
            }

            public string GetDocumentEmailTextBody()
            {
                return GetPreference("DocumentEmailTextBody").NullSafeTrim();
            }

            public byte[] GetCountyLogoBytes()
            {
                byte[] ret = null;
                string val = GetCountyLogo();
                try
                {
                    ret = Convert.FromBase64String(val);

                }
                catch { }
                return ret;

            }

            public int GetMinimumAgeStateAllowsMarriage()
            {
                return GetIntPreference("MinimumAgeStateAllowsMarriage");
            }

            public int GetMinimumAgeNotToRequireGuardian()
            {
                return GetIntPreference("MinimumAgeNotToRequireGuardian");
            }

            public string GetMarriageDataModel()
            {
                return GetPreference("MarriageDataModel").NullSafeTrim();
            }

            public string GetCivilUnionDataModel()
            {
                return GetPreference("CivilUnionDataModel").NullSafeTrim();
            }

            public bool GetEnableBelmetroWebScan()
            {
                return GetBoolPreference("EnableBelmetroWebScan");
            }

            public bool RequireTransferFormImages
            {
                get
                {
                    return GetBoolPreference("RequireTransferFormImages");
                }
            }

            public bool ShowImageTypeShortcuts
            {
                get
                {
                    return GetBoolPreference("ShowImageTypeShortcuts");
                }
            }

            public bool ShowSignaturePadStamp
            {
                get
                {
                    return GetBoolPreference("ShowSignaturePadStamp");
                }
            }

            public string GetCreditCardUserMustAcknowledgeFeeMessage
            {
                get
                {
                    return GetPreference("CreditCardUserMustAcknowledgeFeeMessage").NullSafeTrim();
                }
            }

            public string GetCertifiedStampText
            {
                get
                {
                    string message = GetPreference("CertifiedStampText").NullSafeTrim();
                    DateTime theTime = DateTime.Now;
                    return message.Replace("{Date}", theTime.ToShortDateString()).Replace("{Time}", theTime.ToShortTimeString());
                }
            }

            public bool GetPreventbelmeTrosGoingToAutoIndex
            {
                get
                {
                    return GetBoolPreference("PreventbelmeTrosGoingToAutoIndex");
                }
            }

            public string StampBestCopyPossible
            {
                get
                {
                    return GetPreference("Stamp:BestCopyPossible");
                }
            }

            public string GetParentLegalGuardianTitle1()
            {
                return GetPreference("ParentLegalGuardianTitle1").NullSafeTrim();
            }

            public string GetParentLegalGuardianTitle2()
            {
                return GetPreference("ParentLegalGuardianTitle2").NullSafeTrim();
            }

            public bool IncludeReceiptWhenEmailDocuments
            {
                get
                {
                    return GetBoolPreference("IncludeReceiptWhenEmailDocuments");
                }
            }

            public string BelmeTroXMLFileErrorEmail
            {
                get
                {
                    return GetPreference("BelmeTroXMLFileErrorEmail");
                }
            }

            public bool BelmeTroSubmissionShowNames
            {
                get
                {
                    return GetBoolPreference("BelmeTroSubmissionShowNames");
                }
            }

            public bool BelmeTroSubmissionShowDocTypes
            {
                get
                {
                    return GetBoolPreference("BelmeTroSubmissionShowDocTypes");
                }
            }

            public string BelmeTroSubmissionDefaultDocType
            {
                get
                {
                    return GetPreference("BelmeTroSubmissionDefaultDocType").NullSafeTrim();
                }
            }
            public string BelmeTroSubmissionRequireNames
            {
                get
                {
                    return GetPreference("BelmeTroSubmissionRequireNames").NullSafeTrim();//  values = DocType, FirstName, LastName
                }
            }

            public bool HideDLNumberEntryOnPayments
            {
                get
                {
                    return GetBoolPreference("HideDLNumberEntryOnPayments");
                }
            }

            public bool HideWebNameSearchMatchType
            {
                get
                {
                    return GetBoolPreference("HideWebNameSearchMatchType");
                }
            }

            public bool ClerkFileNumberMatchTypeOnWeb
            {
                get
                {
                    return GetBoolPreference("ClerkFileNumberMatchTypeOnWeb");
                }
            }

            public string WebLabelDocumentPreview
            {
                get
                {
                    return GetPreference("WebLabelDocumentPreview");
                }
            }

            public bool GetRepurchaseRequired
            {
                get
                {
                    return GetBoolPreference("RepurchaseRequired");
                }
            }

            public bool MarkDocLinkNamesVerified
            {
                get
                {
                    return GetBoolPreference("MarkDocLinkNamesVerified");
                }
            }

            public bool IndexLegalGroupGridTextWrapping
            {
                get
                {
                    return GetBoolPreference("IndexLegalGroupGridTextWrapping");
                }
            }

            public string GetDeliveryQueueCertifiedUSPSMessage
            {
                get
                {
                    return GetPreference("DeliveryQueueCertifiedUSPSMessage").NullSafeTrim();
                }
            }
            public string GetDeliveryQueueCertifiedEmailMessage
            {
                get
                {
                    return GetPreference("DeliveryQueueCertifiedEmailMessage").NullSafeTrim();
                }
            }
            public string GetDeliveryQueueUnCertifiedUSPSMessage
            {
                get
                {
                    return GetPreference("DeliveryQueueUnCertifiedUSPSMessage").NullSafeTrim();
                }
            }
            public string GetDeliveryQueueUnCertifiedEmailMessage
            {
                get
                {
                    return GetPreference("DeliveryQueueUnCertifiedEmailMessage").NullSafeTrim();
                }
            }

            public bool GetSubAccountsOff
            {
                get
                {
                    return GetBoolPreference("SubAccountsOff");
                }
            }

            public string GetDeliveryQueueCertifiedUSPSMessageCheckout
            {
                get
                {
                    return GetPreference("DeliveryQueueCertifiedUSPSMessageCheckout").NullSafeTrim();
                }
            }
            public string GetDeliveryQueueCertifiedEmailMessageCheckout
            {
                get
                {
                    return GetPreference("DeliveryQueueCertifiedEmailMessageCheckout").NullSafeTrim();
                }
            }
            public string GetDeliveryQueueUnCertifiedUSPSMessageCheckout
            {
                get
                {
                    return GetPreference("DeliveryQueueUnCertifiedUSPSMessageCheckout").NullSafeTrim();
                }
            }
            public string GetDeliveryQueueUnCertifiedEmailMessageCheckout
            {
                get
                {
                    return GetPreference("DeliveryQueueUnCertifiedEmailMessageCheckout").NullSafeTrim();
                }
            }

            public bool GetUncertifiedDocumentsUseDeliveryQueues
            {
                get
                {
                    return GetBoolPreference("UncertifiedDocumentsUseDeliveryQueues");
                }
            }

            public bool SuppressIndexQueueCompletionFromRedaction
            {
                get
                {
                    return GetBoolPreference("SuppressIndexQueueCompletionFromRedaction");
                }
            }

            public string GetAnonymousShopperPrinterMessage
            {
                get
                {
                    return GetPreference("AnonymousShopperPrinterMessage").NullSafeTrim();
                }
            }

            public string GetSubscriptionExpireMMYY
            {
                get
                {
                    return GetPreference("SubscriptionExpireMMYY").NullSafeTrim();
                }
            }

            public string GetSubscriptionMessage
            {
                get
                {
                    return GetPreference("SubscriptionMessage").NullSafeTrim();
                }
            }

            public bool GetSubscriptionExpires
            {
                get
                {
                    bool ret = false;
                    if (GetUseAnnualSubscription == false)
                    {
                        return ret;
                    }
                    ret = GetBoolPreference("SubscriptionExpires");
                    return ret;
                }
            }

            public bool GetUseAnnualSubscription
            {
                get
                {
                    return GetBoolPreference("UseAnnualSubscription");
                }
            }

            public int GetSubscriptionSoonToExpireDays
            {
                get
                {
                    int days = 0;
                    Int32.TryParse(GetPreference("SubscriptionSoonToExpireDays").NullSafeTrim(), out days);
                    return days;
                }
            }

            public string GetSubscriptionSoonToExpireDaysMassage
            {
                get
                {
                    return GetPreference("SubscriptionSoonToExpireDaysMassage").NullSafeTrim();
                }
            }

            public bool GetWebOrderHistoryHideViewAndDownloadButtons
            {
                get
                {
                    return GetBoolPreference("WebOrderHistoryHideViewAndDownloadButtons");
                }
            }

            public bool GetWebAllowDocumentViewButton
            {
                get
                {
                    return this.GetBoolPreference("WebAllowDocumentViewButton");
                }
            }



            public string[] GetPlattDocCodes()
            {
                return GetPreference("PlattDocCodes").NullSafeTrim().Replace(" ", string.Empty).Split(',');
            }

            public string GetSubscriberPlattCopyFee()
            {
                return GetPreference("WebSubscriberPlattCopyFee").NullSafeTrim();
            }
            public string GetWebUserPlattCopyFee()
            {
                return GetPreference("WebUserPlattCopyFee").NullSafeTrim();
            }

            public string GetClerkFileNumberHelpText()
            {
                return GetPreference("ClerkFileNumberHelpText").NullSafeTrim();
            }

            public char? LegalRangeEscapeCharacter()
            {
                var setting = GetPreference("LegalRangeEscapeCharacter");
                return (string.IsNullOrWhiteSpace(setting) ? (char?)null : setting.FirstOrDefault());
            }

            public string GetDocumentNotAvailableMsg()
            {
                return GetPreference("DocumentNotAvailableMsg").NullSafeTrim();
            }

            public bool GetRequireWebLogon()
            {
                return GetBoolPreference("RequireWebLogon");
            }

            public bool GetRequireWebLogonInternalWeb()
            {
                return GetBoolPreference("RequireWebLogonInternalWeb");
            }

            public bool GetShowBestCopyPossibleInVerifyIndex()
            {
                return GetBoolPreference("ShowBestCopyPossibleInVerifyIndex");
            }

            public bool GetShowImageCountInSearch()
            {
                return GetBoolPreference("WebSearchImageCountColumn");
            }

            public bool GetShowLocationInSearch()
            {
                return GetBoolPreference("ShowLocationInSearch");
            }

            public bool GetRestrictWebBrowsingToPage1UntilLoggedOn()
            {
                var result = GetBoolPreference("RestrictWebBrowsingToPage1UntilLoggedOn");
                if (!result)
                {
                    result = GetRestrictWebBrowsingToPage2UntilLoggedOn();
                }
                return result;
            }

            public bool GetRestrictWebBrowsingToPage2UntilLoggedOn()
            {
                return GetBoolPreference("RestrictWebBrowsingToPage2UntilLoggedOn");
            }

            public string GetWebSubscriberInternalCopyFee()
            {
                return GetPreference("WebSubscriberInternalCopyFee").NullSafeTrim();
            }

            public string GetWebSubscriberInternalPlattCopyFee()
            {
                return GetPreference("WebSubscriberInternalPlattCopyFee").NullSafeTrim();
            }

            public string GetWebUserInternalCopyFee()
            {
                return GetPreference("WebUserInternalCopyFee").NullSafeTrim();
            }

            public string GetWebUserInternalPlattCopyFee()
            {
                return GetPreference("WebUserInternalPlattCopyFee").NullSafeTrim();
            }

            public decimal CutoffImageThreshold
            {
                get
                {
                    return GetDecPreference("CutoffImageThreshold");
                }
            }

            public int EmptyLegalFieldRule
            {
                get
                {
                    return GetIntPreference("EmptyLegalFieldRule");
                }
            }

            public EmptyLegalRule EmptyLegalRule
            {
                get
                {
                    try
                    {
                        EmptyLegalRule rule = (EmptyLegalRule)EmptyLegalFieldRule;
                        return rule;
                    }
                    catch
                    {
                        return EmptyLegalRule.NONE;
                    }
                }
            }

            public bool PreventDeferredPaymentsPayingNonDeferredFees
            {
                get
                {
                    return GetBoolPreference("PreventDeferredPaymentsPayingNonDeferredFees");
                }
            }

            public string DocumentScrollSelectListDefault()
            {
                return GetPreference("DocumentScrollSelectListDefault").NullSafeTrim().ToLower();
            }

            public int MaxNumberDirectOrIndirectNames()
            {
                return GetIntPreference("MaxNumberDirectOrIndirectNames");
            }

            public string HomePageFreeFormMessage()
            {
                return GetPreference("HomePageFreeFormMessage").NullSafeTrim();
            }

            public bool GetSubsriptionsAreBasedOnQuantities()
            {
                return GetBoolPreference("SubsriptionsAreBasedOnQuantities");
            }

            public string GetSubsriptionsAreBasedOnQuantitiesRange()
            {
                return GetPreference("SubsriptionsAreBasedOnQuantitiesRange").NullSafeTrim();
            }

            public string UnlimitedFTPMessage()
            {
                return GetPreference("UnlimitedFTPMessage").NullSafeTrim();
            }

            public string NonSubscriptionPurchaseHistoryExpires()
            {
                return GetPreference("NonSubscriptionPurchaseHistoryExpires").NullSafeTrim();
            }

            public string SubscriptionPurchaseHistoryExpires()
            {
                return GetPreference("SubscriptionPurchaseHistoryExpires").NullSafeTrim();
            }

            public decimal CreditCardBaseFee()
            {
                return GetDecPreference("CreditCardBaseFee");
            }

            public decimal ECheckBaseFee()
            {
                return GetDecPreference("ECheckBaseFee");
            }

            public bool ECheckAllowPercentage()
            {
                return GetBoolPreference("ECheckAllowPercentage");
            }

            public decimal CreditCardProviderMinimumFeeAmount()
            {
                return GetDecPreference("CreditCardProviderMinimumFeeAmount");
            }

            public decimal CreditCardProviderMinimumPurchase()
            {
                return GetDecPreference("CreditCardProviderMinimumPurchase");
            }

            public string CreditCardProviderMinimumFeeMsg()
            {
                return GetPreference("CreditCardProviderMinimumFeeMsg");
            }

            public decimal CreditCardProviderMinimumConvenienceCharge()
            {
                return GetDecPreference("CreditCardProviderMinimumConvenienceCharge");
            }




            public string NonSubscriberImageMessage()
            {
                return GetPreference("NonSubscriberImageMessage").NullSafeTrim();
            }

            public string SubscriberImageMessage()
            {
                return GetPreference("SubscriberImageMessage").NullSafeTrim();
            }

            public bool ShowCertifiedCopyStampWindow
            {
                get
                {
                    return GetBoolPreference("ShowCertifiedCopyStampWindow");
                }
            }

            public string StampFeeZeroValue
            {
                get
                {
                    return GetPreference("StampFeeZeroValue").NullSafeTrim();
                }
            }

            public string UnreconciledCheckoutDateCheck
            {
                get
                {
                    return GetPreference("UnreconciledCheckoutDateCheck").NullSafeTrim();
                }
            }

            public string AssessorProvider()
            {
                return GetPreference("AssessorProvider").NullSafeTrim();
            }

            public bool FocusAgentCodeLookup
            {
                get
                {
                    return GetBoolPreference("FocusAgentCodeLookup");
                }
            }

            public bool AnonymousShopperPayAtCounterCanPrint
            {
                get
                {
                    return GetBoolPreference("AnonymousShopperPayAtCounterCanPrint");
                }
            }

            public int ClearSearchFilters
            {
                get
                {
                    return GetIntPreference("ClearSearchFilters");
                }
            }

            public bool ClearSearchType
            {
                get
                {
                    return GetBoolPreference("ClearSearchType");
                }
            }

            public bool HideCloseoutTotals
            {
                get
                {
                    return GetBoolPreference("HideCloseoutTotals");
                }
            }

            public bool AssignDocTypeOnBackPostBatch
            {
                get
                {
                    return GetBoolPreference("AssignDocTypeOnBackPostBatch");
                }
            }

            public bool DonotRequirePhoneNumberForCreditCard
            {
                get
                {
                    return GetBoolPreference("DonotRequirePhoneNumberForCreditCard");
                }
            }

            public bool ShowFeeCalculator
            {
                get
                {
                    return GetBoolPreference("ShowFeeCalculator");
                }
            }

            public bool WebShowReports
            {
                get { return GetBoolPreference("WebShowReports"); }
            }

            public double PrintMarginsForImages
            {
                get
                {
                    return GetDoublePreference("PrintMarginsForImages");
                }
            }

            public string ExportService
            {
                get
                {
                    return GetPreference("ExportService").NullSafeTrim();
                }
            }

            public bool TalnofenExport
            {
                get
                {
                    return ExportService.NullSafeTrimToLower() == "talnofen";
                }
            }

            public bool StandardExport
            {
                get
                {
                    return !TalnofenExport;
                }
            }

            public bool ForceQCImagesToFitHeight
            {
                get
                {
                    return GetBoolPreference("ForceQCImagesToFitHeight");
                }
            }

            public int AutoEndorseChecks
            {
                get
                {
                    return GetIntPreference("AutoEndorseChecks");
                }
            }

            public bool MarriageCheckSSNDuringPost
            {
                get
                {
                    return GetBoolPreference("MarriageCheckSSNDuringPost");
                }
            }

            public string CFNEndorsementFormat
            {
                get
                {
                    return GetPreference("CFNEndorsementFormat").NullSafeTrim().ToUpper();
                }
            }

            public string DefaultConfidentialVerbiage
            {
                get
                {
                    return GetPreference("DefaultConfidentialVerbiage").NullSafeTrim();
                }
            }

            public bool ClearMarriageSSNsWhenCFNAssigned
            {
                get
                {
                    return GetBoolPreference("ClearMarriageSSNsWhenCFNAssigned");
                }
            }

            public string CreditCardEMVUserName
            {
                get
                {
                    return GetPreference("CreditCardEMVUserName").NullSafeTrim();
                }
            }

            public string CreditCardEMVPassword
            {
                get
                {
                    return GetPreference("CreditCardEMVPassword").NullSafeTrim();
                }
            }

            public string CreditCardEMVRequestFilePath
            {
                get
                {
                    return GetPreference("CreditCardEMVRequestFilePath").NullSafeTrim();
                }
            }

            public string CreditCardEMVResponseFilePath
            {
                get
                {
                    return GetPreference("CreditCardEMVResponseFilePath").NullSafeTrim();
                }
            }

            public bool ShowMarriageSearchInWindows
            {
                get
                {
                    return GetBoolPreference("ShowMarriageSearchInWindows");
                }
            }

            public string WebCivilUnionSameAddressMessage
            {
                get
                {
                    return GetPreference("WebCivilUnionSameAddressMessage");
                }
            }

            public bool SetFilingDateFromSourceCode
            {
                get
                {
                    return GetBoolPreference("SetFilingDateFromSourceCode");
                }
            }

            public string WebSearchAdvancedLegalLabel
            {
                get
                {
                    return GetPreference("WebSearchAdvancedLegalLabel");
                }
            }

            public bool UseFilingDateForSearch
            {
                get
                {
                    return GetBoolPreference("UseFilingDateForSearch");
                }
            }
            public bool FilingDateForSearchWorkHours
            {
                get
                {
                    return GetBoolPreference("FilingDateForSearchWorkHours");
                }
            }

            public bool ClearBitFieldsWhenDocTypeChanges
            {
                get
                {
                    return GetBoolPreference("ClearBitFieldsWhenDocTypeChanges");
                }
            }

            public int SearchResultsPrintPreview
            {
                get
                {
                    return GetIntPreference("SearchResultsPrintPreview");
                }
            }

            public bool MonthlySubAccountSubscriptionsAreFree()
            {
                return GetBoolPreference("MonthlySubAccountSubscriptionsAreFree");
            }


            public bool WebHandleOldTiffToPDFConversion
            {
                get
                {
                    return GetBoolPreference("WebHandleOldTiffToPDFConversion");
                }
            }


            public bool AnonymousShopperIsNotWebSubscriber
            {
                get
                {
                    return GetBoolPreference("AnonymousShopperIsNotWebSubscriber");
                }
            }


            public string GetSubsriptionsAreBasedOnQuantitiesModel
            {
                get
                {
                    string txt = GetPreference("SubsriptionsAreBasedOnQuantitiesModel").NullSafeTrim().ToLower().Replace(" ", "");
                    if (string.IsNullOrWhiteSpace(txt))
                    {
                        txt = GetCountyName().ToLower();
                    }

                    if (txt.Contains("mesa"))
                    {
                        txt = "mesa";
                    }
                    else if (txt.Contains("larimer"))
                    {
                        txt = "larimer";
                    }
                    else if (txt.Contains("hays"))
                    {
                        txt = "hays";
                    }
                    else if (txt.Contains("douglasnebraska"))
                    {
                        txt = "douglasnebraska";
                    }
                    else if (txt.Contains("douglas"))
                    {
                        txt = "douglaskansas";
                    }
                    return txt;
                }
            }


            public string SubsriptionsAreBasedOnQuantitiesBankButtonText
            {
                get
                {
                    return GetPreference("SubsriptionsAreBasedOnQuantitiesBankButtonText").NullSafeTrim();
                }
            }

            public string GAFtpDataURL
            {
                get
                {
                    return GetPreference("GAFtpDataURL").NullSafeTrim();
                }
            }

            public string GAFtpDataFolder
            {
                get
                {
                    return GetPreference("GAFtpDataFolder").NullSafeTrim();
                }
            }

            public string GAFtpDataLogin
            {
                get
                {
                    return GetPreference("GAFtpDataLogin").NullSafeTrim();
                }
            }

            public string GAFtpDataPassword
            {
                get
                {
                    return GetPreference("GAFtpDataPassword").NullSafeTrim();
                }
            }

            public string GAFtpImageURL
            {
                get
                {
                    return GetPreference("GAFtpImageURL").NullSafeTrim();
                }
            }

            public string GAFtpImageFolder
            {
                get
                {
                    return GetPreference("GAFtpImageFolder").NullSafeTrim();
                }
            }

            public string GAFtpImageLogin
            {
                get
                {
                    return GetPreference("GAFtpImageLogin").NullSafeTrim();
                }
            }

            public string GAFtpImagePassword
            {
                get
                {
                    return GetPreference("GAFtpImagePassword").NullSafeTrim();
                }
            }


            public bool ExportImageIndexFile
            {
                get
                {
                    return GetBoolPreference("ExportImageIndexFile");
                }
            }


            public bool GAAutoFtpImages
            {
                get
                {
                    return GetBoolPreference("GAAutoFtpImages");
                }
            }


            public bool WebRecordPrintHistory
            {
                get
                {
                    return GetBoolPreference("WebRecordPrintHistory");
                }
            }



            public bool WebRecordSubscriptionHistory
            {
                get
                {
                    return GetBoolPreference("WebRecordSubscriptionHistory");
                }
            }

            public bool ShowDocLinksInSummaryViewLegalDescription
            {
                get
                {
                    return GetBoolPreference("ShowDocLinksInSummaryViewLegalDescription");
                }
            }

            public string BelmeTroProvider
            {
                get
                {
                    return GetPreference("BelmeTroProvider");
                }
            }

            public string BelmeTroProviderEndpoint
            {
                get
                {
                    return GetPreference("BelmeTroProviderEndpoint");
                }
            }

            public string BelmeTroProviderUsername
            {
                get
                {
                    return GetPreference("BelmeTroProviderUsername");
                }
            }

            public string BelmeTroProviderPassword
            {
                get
                {
                    return GetPreference("BelmeTroProviderPassword");
                }
            }

            public string BelmeTroValidationProvider
            {
                get
                {
                    return GetPreference("BelmeTroValidationProvider");
                }
            }
            public string BelmeTroValidationEndpoint
            {
                get
                {
                    return GetPreference("BelmeTroValidationEndpoint");
                }
            }

            public bool WebUserRegisterRequireAddress
            {
                get
                {
                    return GetPreference<bool>("WebUserRegisterRequireAddress");
                }
            }


            public string BelmeTroValidationLogPath
            {
                get
                {
                    return GetPreference("BelmeTroValidationLogPath");
                }
            }


            public bool CopyNewMarriageDocsFromRecordedDocsInsteadOfKioskDoc
            {
                get
                {
                    return GetBoolPreference("CopyNewMarriageDocsFromRecordedDocsInsteadOfKioskDoc");
                }
            }

            public int AutoSetRedactionStatus
            {
                get
                {
                    return GetIntPreference("AutoSetRedactionStatus");
                }
            }

            public bool AutoSetRedaction
            {
                get
                {
                    return AutoSetRedactionStatus == 1;
                }
            }

            public bool PromptToSetRedaction
            {
                get
                {
                    return AutoSetRedactionStatus == 2;
                }
            }

            public bool ShowSendToRedaction
            {
                get
                {
                    return GetBoolPreference("ShowSendToRedaction");
                }
            }

            public bool StampZeroFeeOnlyShowIfFeeAttached
            {
                get
                {
                    return GetBoolPreference("StampZeroFeeOnlyShowIfFeeAttached");
                }

            }


            public bool PrintMarriageDocumenWhenCFNAssigned
            {
                get
                {
                    return GetBoolPreference("PrintMarriageDocumenWhenCFNAssigned");
                }
            }


            public bool UpdatePaymentAmountToFeeAmountForBelmeTros
            {
                get
                {
                    return GetBoolPreference("UpdatePaymentAmountToFeeAmountForBelmeTros");
                }
            }

            public bool EnforceMiscDocRequiredFields
            {
                get
                {
                    return GetBoolPreference("EnforceMiscDocRequiredFields");
                }
            }

            public bool AllowViewingOfUnVerifiedDocumentDetailsButNotImage()
            {
                return GetBoolPreference("AllowViewingOfUnVerifiedDocumentDetailsButNotImage");
            }

            public string AllowViewingOfUnVerifiedDocumentDetailsButNotImageMessage
            {
                get
                {
                    return GetPreference("AllowViewingOfUnVerifiedDocumentDetailsButNotImageMessage");
                }
            }

            public bool IgnorePrintDialog
            {
                get
                {
                    return GetBoolPreference("IgnorePrintDialog");
                }
            }

            public int CheckRightsForNoFeeTransactions
            {
                get
                {
                    return GetIntPreference("CheckRightsForNoFeeTransactions");
                }
            }

            public bool WebSubscriberLevel2AlwaysWatermarkFree
            {
                get
                {
                    return GetBoolPreference("WebSubscriberLevel2AlwaysWatermarkFree");
                }
            }


            public int CheckRightsWhenChangingDocTypeAfterDocRecorded
            {
                get
                {
                    return GetIntPreference("CheckRightsWhenChangingDocTypeAfterDocRecorded");
                }
            }

            public int CheckRightsWhenChangingConsiderationAfterDocRecorded
            {
                get
                {
                    return GetIntPreference("CheckRightsWhenChangingConsiderationAfterDocRecorded");
                }
            }
            public double DeSkewThresholdAngleWarning
            {
                get
                {
                    return GetDoublePreference("DeSkewThresholdAngleWarning");
                }
            }

            public double DeSkewThresholdAngleCutoff
            {
                get
                {
                    return GetDoublePreference("DeSkewThresholdAngleCutoff");
                }
            }

            public int OverrideRequirement
            {
                get
                {
                    return GetIntPreference("OverrideRequirement");
                }
            }

            public bool WebForInternalPrintingOfOrdersFormatForLabelPrinter
            {
                get
                {
                    return GetBoolPreference("WebForInternalPrintingOfOrdersFormatForLabelPrinter");
                }
            }

            /// <summary>
            /// parses this value from source : "0.5,0,0.5,-0.5";
            /// </summary>
            public MarginSetting OutOfTopMarginInches
            {
                get
                {
                    string setting = GetPreference("OutOfTopMarginInches");

                    if (!string.IsNullOrWhiteSpace(setting))
                    {
                        List<int> values = setting.Split(',').Select(x => (int)Math.Floor(double.Parse(x.Trim()))).ToList();

                        MarginSetting margin = new MarginSetting();

                        margin.Top = values[0];
                        if (values.Count > 1)
                            margin.Bottom = values[1];

                        if (values.Count > 2)
                            margin.Left = values[2];

                        if (values.Count > 3)
                            margin.Right = values[3];

                        return margin;
                    }

                    return new MarginSetting();
                }
            }


            public MarginSetting OutOfTopMarginInchesSubsequentPages
            {
                get
                {
                    string setting = GetPreference("OutOfTopMarginInchesSubsequentPages");

                    if (!string.IsNullOrWhiteSpace(setting))
                    {
                        setting = setting.Replace(";", ",");
                        int[] values = setting.Split(',').Select(m => (int)Math.Floor(double.Parse(m))).ToArray();
                        MarginSetting margin = new MarginSetting();

                        margin.Top = values[0];
                        if (values.Length > 1)
                            margin.Bottom = values[1];

                        if (values.Length > 2)
                            margin.Left = values[2];

                        if (values.Length > 3)
                            margin.Right = values[3];

                        return margin;
                    }

                    return new MarginSetting();
                }
            }


            public int ConsiderationSearch
            {
                get { return GetIntPreference("ConsiderationSearch"); }
            }


            public string LabelTitle
            {
                get
                {
                    return GetPreference("LabelTitle");
                }
            }

            public bool GAExportSkipGoodThroughDateCheck
            {
                get
                {
                    return GetBoolPreference("GAExportSkipGoodThroughDateCheck");
                }
            }

            public bool GAExportSkipContiguousCFNCheck
            {
                get
                {
                    return GetBoolPreference("GAExportSkipContiguousCFNCheck");
                }
            }


            public bool CanRaceToRecord
            {
                get
                {
                    return RaceToRecord && RaceToRecordDefaultDocTypeId > 0;
                }
            }

            public bool RaceToRecord
            {
                get
                {
                    return GetBoolPreference("RaceToRecord");
                }

            }

            public bool RaceToRecordKiosk
            {
                get
                {
                    return GetBoolPreference("RaceToRecordKiosk");
                }

            }

            public bool RaceToRecordShowPrintLabel
            {
                get
                {
                    return GetBoolPreference("RaceToRecordShowPrintLabel");
                }
            }

            public string RaceToRecordMessage
            {
                get
                {
                    return GetPreference("RaceToRecordMessage").NullSafeTrim();
                }

            }

            public int RaceToRecordMaxKioskDocumentCount
            {
                get
                {
                    return GetIntPreference("RaceToRecordMaxKioskDocumentCount");
                }
            }

            public long RaceToRecordDefaultDocTypeId
            {
                get
                {
                    return GetLongPreference("RaceToRecordDefaultDocTypeId");
                }
            }

            public int RaceToRecordDateToUse
            {
                get
                {
                    return GetIntPreference("RaceToRecordDateToUse");
                }
            }

            public RaceToRecordDateEnum RaceToRecordDateRule
            {
                get
                {
                    if (Enum.IsDefined(typeof(RaceToRecordDateEnum), RaceToRecordDateToUse))
                    {
                        return (RaceToRecordDateEnum)RaceToRecordDateToUse;
                    }
                    return RaceToRecordDateEnum.UsbelmeTroDateAsNormal;
                }
            }

            public int WebDocumentLegalSummaryShowOnBottom
            {
                get
                {
                    return GetIntPreference("WebDocumentLegalSummaryShowOnBottom");
                }
            }

            public bool WebPostfixDocumentTypeToDoclinks
            {
                get
                {
                    return GetBoolPreference("WebPostfixDocumentTypeToDoclinks");
                }
            }

            public bool WebShowVerifiedThroughDateBasedOnExportTable
            {
                get
                {
                    return GetBoolPreference("WebShowVerifiedThroughDateBasedOnExportTable");
                }
            }

            public bool ShowDocLinksInSearchSummary
            {
                get
                {
                    return GetBoolPreference("ShowDocLinksInSearchSummary");
                }
            }

            public bool WebAllowPurchaseOfUnverifiedDocuments
            {
                get
                {
                    return GetBoolPreference("WebAllowPurchaseOfUnverifiedDocuments");
                }
            }

            public bool ShowBookTypeForCFNSearch
            {
                get
                {
                    return GetBoolPreference("ShowBookTypeForCFNSearch");
                }
            }

            public string WebCartRestrictedDocumentMsg
            {
                get
                {
                    return GetPreference("WebCartRestrictedDocumentMsg");
                }
            }

            public string WebCartDocumentDoesNotExistMsg
            {
                get
                {
                    return GetPreference("WebCartDocumentDoesNotExistMsg");
                }
            }

            public string WebCartUnverifiedDocumentMsg
            {
                get
                {
                    return GetPreference("WebCartUnverifiedDocumentMsg");
                }
            }

            public bool WebHideAddToCartWhenSubsriptionsAreBasedOnQuantities
            {
                get
                {
                    return GetBoolPreference("WebHideAddToCartWhenSubsriptionsAreBasedOnQuantities");
                }
            }

            public bool CopyButtonPrintsMarriageDoc
            {
                get
                {
                    return GetBoolPreference("CopyButtonPrintsMarriageDoc");
                }
            }

            public bool ShowAdvancedImageOptions
            {
                get
                {
                    return GetIntPreference("ShowAdvancedImageOptions") == 314;
                }
            }

            public bool WebHideRightClickMenu
            {
                get
                {
                    return GetBoolPreference("WebHideRightClickMenu");
                }
            }

            public bool BurnSignatureAnnotationsImmediately
            {
                get
                {
                    return GetBoolPreference("BurnSignatureAnnotationsImmediately");
                }
            }

            public string CreditCardProviderVendorSpecific
            {
                get
                {
                    return GetPreference("CreditCardProviderVendorSpecific");
                }
            }

            public bool ShowLegalCommentinSeparateColumn
            {
                get
                {
                    return GetBoolPreference("ShowLegalCommentinSeparateColumn");
                }
            }

            public string AlphaIndexModel
            {
                get
                {
                    return GetPreference("AlphaIndexModel");
                }
            }

            public bool AllowChangeCoverPageInIndexVerify
            {
                get
                {
                    return GetBoolPreference("AllowChangeCoverPageInIndexVerify");
                }
            }

            public bool WebExpandSearchHelpText
            {
                get
                {
                    return GetBoolPreference("WebExpandSearchHelpText");
                }
            }

            public bool ShowBitField1InVerifyScreen
            {
                get
                {
                    return GetBoolPreference("ShowBitField1InVerifyScreen");
                }
            }

            public bool WebDisplayNavButtonsRegardlessOfOtherRules
            {
                get
                {
                    return GetBoolPreference("WebDisplayNavButtonsRegardlessOfOtherRules");
                }
            }

            public bool ShowChatWindowOnNewMessage
            {
                get
                {
                    return GetBoolPreference("ShowChatWindowOnNewMessage");
                }
            }

            public string WebMarriageKioskMessageUnderGuardianLocation
            {
                get
                {
                    return GetPreference("WebMarriageKioskMessageUnderGuardianLocation");
                }
            }

            public bool WebAllowPrintingWhenUsingDeliveryQueues
            {
                get
                {
                    return GetBoolPreference("WebAllowPrintingWhenUsingDeliveryQueues");
                }
            }

            /// <summary>
            ///  Sets the DPI level in web viewer to this setting value once IE 11 detected since there are DPI problems
            ///  in the IE11 viewer component
            /// </summary>
            public int WebReducePlatForIE11ViewingToDPI
            {
                get
                {
                    return GetIntPreference("WebReducePlatForIE11ViewingToDPI");
                }
            }


            public bool WebShowConsiderationSearch()
            {
                return GetBoolPreference("WebShowConsiderationSearch");
            }

            public string WebAssessorKeyForDocumentAndInfoByBookPage()
            {
                return GetPreference("WebAssessorKeyForDocumentAndInfoByBookPage");
            }

            public string FinanceExportProvider
            {
                get
                {
                    return GetPreference("FinanceExportProvider");
                }
            }

            public string FinanceExportEndpoint
            {
                get
                {
                    return GetPreference("FinanceExportEndpoint");
                }
            }

            public string FinanceExportUsername
            {
                get
                {
                    return GetPreference("FinanceExportUsername");
                }
            }

            public string FinanceExportPassword
            {
                get
                {
                    return GetPreference("FinanceExportPassword");
                }
            }


            public bool SetFilingDateWhenReleaseSuspense
            {
                get
                {
                    return GetBoolPreference("SetFilingDateWhenReleaseSuspense");
                }
            }

            /// <summary>
            /// If true, when launching the Add Doclink popup, it prompts the user if they would prefer to convert the doclink to a comment
            /// </summary>
            public bool PromptToChangeNotFoundDoclinktoComment
            {
                get
                {
                    return GetBoolPreference("PromptToChangeNotFoundDoclinktoComment");
                }
            }

            /// <summary>
            /// If true, when printing any type of certified copy from an order of White copies (no stamps) the default certification
            /// prints on last page of image. If not this stamp goes on page one of all images(usually moved to the back page of image).
            /// </summary>
            public bool PutCertificationSealOnLastPage
            {
                get
                {
                    return GetBoolPreference("PutCertificationSealOnLastPage");
                }
            }

            public DefaultStampLocation DefaultStampLocationValue
            {
                get
                {
                    int v = GetIntPreference("DefaultStampLocation");
                    if (Enum.IsDefined(typeof(DefaultStampLocation), v))
                    {
                        return (DefaultStampLocation)v;
                    }
                    return DefaultStampLocation.CenterCenter;
                }
            }


            public bool ShowAcknowledgementDateInSearchResults
            {
                get
                {
                    return GetBoolPreference("ShowAcknowledgementDateInSearchResults");
                }
            }

            public int SearchResultsFetchCount
            {
                get
                {
                    return GetIntPreference("SearchResultsFetchCount");
                }
            }

            public string WebMarriageKioskHeaderImage
            {
                get
                {
                    return GetPreference("WebMarriageKioskHeaderImage");
                }
            }

            public string WebMarriageKioskHeaderFont
            {
                get
                {
                    return GetPreference("WebMarriageKioskHeaderFont");
                }
            }

            public int ViewMarkAllImagesQC
            {
                get { return GetPreference<int>("ViewMarkAllImagesQC"); }
            }

            public string WebLogOnHelpText
            {
                get { return GetPreference<string>("WebLogOnHelpText"); }
            }
            public string WebLogOnButtonText
            {
                get { return GetPreference<string>("WebLogOnButtonText"); }
            }

            public string WebDocumentListFormat
            {
                get
                {
                    return GetPreference("WebDocumentListFormat");
                }
            }

            public bool SearchReportUseVirtualGrid
            {
                get
                {
                    return GetBoolPreference("SearchReportUseVirtualGrid");
                }
            }

            public string ExternalDocumentSearchSettings
            {
                get
                {
                    return GetPreference("ExternalDocumentSearchSettings");
                }
            }

            public bool BulkScanPartialCFNBarcode
            {
                get
                {
                    return GetBoolPreference("BulkScanPartialCFNBarcode");
                }
            }

            public string AcknowledgementDateSearchLabel
            {
                get
                {
                    return GetPreference("AcknowledgementDateSearchLabel");
                }
            }

            public string SearchNoResultsMessage
            {
                get
                {
                    return GetPreference("SearchNoResultsMessage");
                }
            }

            public string WebSearchNoResultsMessage
            {
                get
                {
                    return GetPreference("WebSearchNoResultsMessage");
                }
            }

            public int FeeCalculationRoundingRule
            {
                get
                {
                    return GetIntPreference("FeeCalculationRoundingRule");
                }
            }

            public bool ParcelNumberLookup
            {
                get
                {
                    return GetBoolPreference("ParcelNumberLookup");
                }
            }

            public string PrintLabelCopyText
            {
                get
                {
                    return GetPreference("PrintLabelCopyText");
                }
            }

            public string MarriageIntroModel()
            {
                return GetPreference("MarriageIntroModel");
            }

            public string MarriageIntroIconText()
            {
                return GetPreference("MarriageIntroIconText");
            }

            public string MarriageIntroTitle()
            {
                return GetPreference("MarriageIntroTitle");
            }

            public string MarriageIntroParty1Question()
            {
                return GetPreference("MarriageIntroParty1Question");
            }

            public string MarriageIntroParty2Question()
            {
                return GetPreference("MarriageIntroParty2Question");
            }

            public string MarriageIntroMarriageLinkTitle()
            {
                return GetPreference("MarriageIntroMarriageLinkTitle");
            }

            public string WebMarriageKioskTitle()
            {
                return GetPreference("WebMarriageKioskTitle");
            }

            public string WebCivilUnionTitle()
            {
                return GetPreference("WebCivilUnionTitle");
            }

            public string MarriageIntroCivilUnionLinkTitle()
            {
                return GetPreference("MarriageIntroCivilUnionLinkTitle");
            }

            public string MarriageKioskPartyLegalInfo()
            {
                return GetPreference("MarriageKioskPartyLegalInfo");
            }

            public string MarriageKioskPartyLegalInfo2()
            {
                return GetPreference("MarriageKioskPartyLegalInfo2");
            }

            public string MarriageIntroRedirect()
            {
                return GetPreference("MarriageIntroRedirect");
            }
            public string SubscriptionDocumentOnQuantityCartMessage()
            {
                return GetPreference("SubscriptionDocumentOnQuantityCartMessage");
            }
            public bool ShowCustomReportToolBar
            {
                get { return GetBoolPreference("ShowCustomReportToolBar"); }
            }

            public bool WebWatermarkAlwaysInternal
            {
                get { return GetBoolPreference("WebWatermarkAlwaysInternal"); }
            }

            public bool WebWatermarkAlwaysExternal
            {
                get { return GetBoolPreference("WebWatermarkAlwaysExternal"); }
            }

            public string DocTypesWithWebCopyFee2
            {
                get { return GetPreference("DocTypesWithWebCopyFee2"); }
            }

            public string WebUser_CopyFee2
            {
                get { return GetPreference("WebUser_CopyFee2"); }
            }

            public string WebSubscriber_CopyFee2
            {
                get { return GetPreference("WebSubscriber_CopyFee2"); }
            }

            public string WebUserInternalCopyFee2
            {
                get { return GetPreference("WebUserInternalCopyFee2"); }
            }

            public string WebsubscriberInternalCopyFee2
            {
                get { return GetPreference("WebsubscriberInternalCopyFee2"); }
            }
            public bool ShowReceiptPaymentPayor
            {
                get { return GetBoolPreference("ShowReceiptPaymentPayor"); }
            }
            public bool PreventSameUserRevisions
            {
                get { return GetBoolPreference("PreventSameUserRevisions"); }
            }

            public bool UpdatedReceiptPrinted
            {
                get { return GetBoolPreference("UpdatedReceiptPrinted"); }
            }

            public NSFOption NSFOption
            {
                get
                {
                    int v = GetIntPreference("NSFOption");
                    if (Enum.IsDefined(typeof(NSFOption), v))
                    {
                        return (NSFOption)v;
                    }
                    return Domain.MainModule.Entities.NSFOption.None;
                }
            }

            public bool ValidateAgentsForBadChecks
            {
                get
                {
                    return GetBoolPreference("ValidateAgentsForBadChecks");
                }
            }


            public bool ShowCashDenominationsInCloseout
            {
                get
                {
                    return GetBoolPreference("ShowCashDenominationsInCloseout");
                }
            }

            public DateTime MarriageEmailLastRunDate
            {
                get
                {
                    string val = GetPreference("MarriageEmailLastRunDate");
                    DateTime ret = DateTime.MinValue;
                    DateTime.TryParse(val, out ret);
                    return ret;
                }
            }

            public decimal CloseoutCashCheck
            {
                get
                {
                    return GetDecPreference("CloseoutCashCheck");
                }
            }


            /// <summary>
            /// This Is the field to Look at when a document comes in from back post that needs to set the confidential flag
            /// if customer doesn't fill out the Document form.
            /// </summary>
            public string DocumentFieldConfidentialText
            {
                get
                {
                    return GetPreference("DocumentFieldConfidentialText");
                }
            }

            /// <summary>
            ///  This is the number of days to start sending email reminders to users on top of th "pick me too messages"
            /// </summary>
            public int SuspendedOrderReminderDays
            {
                get
                {
                    return GetIntPreference("SuspendedOrderReminderDays");
                }
            }

            /// <summary>
            /// This sets the Copy with images button to copy to clipboard instead of opening an image editor
            /// </summary>
            public bool ShowCopyWithImagesButton
            {
                get { return GetBoolPreference("ShowCopyWithImagesButton"); }

            }

            public string WebFraudAlertCountyBrandingHTML
            {
                get
                {
                    return GetPreference("WebFraudAlertCountyBrandingHTML");
                }
            }



            public string PropertyFraudAlertTitle
            {
                get
                {
                    return GetPreference("PropertyFraudAlertTitle");
                }
            }

            /// <summary>
            /// This enforces that Before Saving a new doc type, the operator right for Deposit/ Escrow is required
            /// </summary>
            public bool EnforceDepositEscrowRight
            {
                get { return GetBoolPreference("EnforceDepositEscrowRight"); }
            }


            /// <summary>
            /// This determines if the Source Code and Return Code will show up when starting up a new Session.
            /// </summary>
            public bool SaveSourceAndReturnCodesPerSession
            {
                get { return GetBoolPreference("SaveSourceAndReturnCodesPerSession"); }
            }
            /// <summary>
            /// This determines if we show torrens docs in the search results by workstation settings
            /// </summary>
            public bool ShowTorrens
            {
                get { return GetBoolPreference("ShowTorrens"); }
            }

            /// <summary>
            /// This determines if the microfilm search screen will show in the web page (live, training screens) see web.config value for requirewebmicrofilmimagelibrary
            /// </summary>
            public bool WebShowMicroFilmOrderScreen
            {
                get { return GetBoolPreference("WebShowMicroFilmOrderScreen"); }
            }

            public string WebMicrofilmTitle
            {
                get { return GetPreference("WebMicrofilmTitle"); }
            }

            public string WebMicrofilmEmailSentMsg
            {
                get { return GetPreference("WebMicrofilmEmailSentMsg"); }
            }

            public string WebMicrofilmClerksEmail
            {
                get { return GetPreference("WebMicrofilmClerksEmail"); }
            }

            public int MaxTorrenPageNumber
            {
                get { return GetIntPreference("MaxTorrenPageNumber"); }
            }


            public string AlphaIndexMenuTitle
            {
                get { return GetPreference("AlphaIndexMenuTitle"); }
            }

            public string AlphaIndexMenuTitleDescription
            {
                get { return GetPreference("AlphaIndexMenuTitleDescription"); }
            }

            public string AlphaIndexSearchHelpText
            {
                get { return GetPreference("AlphaIndexSearchHelpText"); }
            }

            public bool ShowParcelSearchSection()
            {
                return GetBoolPreference("ShowParcelSearchSection");
            }

            public string WebSearchHelpCaseNumber
            {
                get { return GetPreference("WebSearchHelpCaseNumber"); }
            }

            public string WebSearchHelpBookPage
            {
                get { return GetPreference("WebSearchHelpBookPage"); }
            }

            public string WebSearchHelpConsideration
            {
                get { return GetPreference("WebSearchHelpConsideration"); }
            }

            public string WebSearchHelpDocumentType
            {
                get { return GetPreference("WebSearchHelpDocumentType"); }
            }

            public string WebSearchHelpLegalDocument
            {
                get { return GetPreference("WebSearchHelpLegalDocument"); }
            }

            public string WebSearchHelpLegal
            {
                get { return GetPreference("WebSearchHelpLegal"); }
            }

            public string WebSearchHelpMarriage
            {
                get { return GetPreference("WebSearchHelpMarriage"); }
            }

            public string WebSearchHelpName
            {
                get { return GetPreference("WebSearchHelpName"); }
            }


            public string WebSearchHelpAbstract
            {
                get { return GetPreference("WebSearchHelpAbstract"); }
            }

            public string WebSearchHelpParcelId
            {
                get { return GetPreference("WebSearchHelpParcelId"); }
            }

            public string WebSearchHelpParcel
            {
                get { return GetPreference("WebSearchHelpParcel"); }
            }

            public string WebSearchHelpQuick
            {
                get { return GetPreference("WebSearchHelpQuick"); }
            }

            public string WebSearchHelpRecordDate
            {
                get { return GetPreference("WebSearchHelpRecordDate"); }
            }

            public string WebSearchHelpTorren
            {
                get { return GetPreference("WebSearchHelpTorren"); }
            }


            public bool ShowClientCaseNumberSearch
            {
                get { return GetBoolPreference("ShowClientCaseNumberSearch"); }
            }

            /// <summary>
            /// "07/01/2017" or "07-01-2017" would return an acceptable date.
            /// </summary>
            public string JurisdictionRateDate
            {
                get
                {
                    return GetPreference("JurisdictionRateDate").NullSafeTrim();

                }
            }

            /// <summary>
            /// "07/01/2017" or "07-01-2017" would return an acceptable date. Also can be "UsbelmeTroDate" sets the icon enabled to 
            /// pull in current date, use recording date if not.
            /// </summary>
            public string ParcelJurisdictionDate
            {
                get
                {
                    return GetPreference("ParcelJurisdictionDate").NullSafeTrim();

                }
            }

            public string WebQuickSearchHomeHelpText
            {
                get
                {
                    return GetPreference("WebQuickSearchHomeHelpText").NullSafeTrim();

                }
            }

            public bool ShowExciseCalculator { get { return GetBoolPreference("ShowExciseCalculator"); } }

            public bool ReferenceNumberRequiredForCheckPaymentType { get { return GetBoolPreference("ReferenceNumberRequiredForCheckPaymentType"); } }

            public string DocumentPaymentDate
            {
                get
                {
                    return GetPreference("DocumentPaymentDate").NullSafeTrim();

                }
            }

            public string StateJurisdictionCode
            {
                get
                {
                    return GetPreference("StateJurisdictionCode").NullSafeTrim();
                }
            }


            public string LandUseCodesForTreasurerSignOff
            {
                get
                {
                    return GetPreference("LandUseCodesForTreasurerSignOff").NullSafeTrim();
                }
            }

            public bool DoclinkDocRefAsCFN { get { return GetBoolPreference("DoclinkDocRefAsCFN"); } }


            public int WebCartMaxCount
            {
                get { return GetIntPreference("WebCartMaxCount"); }
            }

            public string WebCartMaxCountMsg
            {
                get { return GetPreference("WebCartMaxCountMsg"); }
            }

            public string WebDocumentAndInfoBySectionTownRangeKey()
            {
                return GetPreference("WebDocumentAndInfoBySectionTownRangeKey");
            }

            // This method has been deprecated and should no longer be used, switch to alpha index titles
            public string WebAlpahSearchLinkTitleLands()
            {
                return string.Empty;
            }
            // This method has been deprecated and should no longer be used, switch to alpha index titles
            public string WebAlpahSearchLinkTitleAdditions()
            {
                return string.Empty;
            }

            public string WebAlphaSearchLinkTitleLands()
            {
                return GetPreference("WebAlphaSearchLinkTitleLands");
            }

            public bool WebHideCFNFromVerificationSection
            {
                get
                {
                    return GetBoolPreference("WebHideCFNFromVerificationSection");
                }
            }

            public string WebAlphaSearchLinkTitleAdditions()
            {
                return GetPreference("WebAlphaSearchLinkTitleAdditions");
            }

            public bool RefundModuleEnabled
            {
                get { return GetBoolPreference("RefundModuleEnabled"); }
            }
            public string RefundModuleText
            {
                get { return GetPreference("RefundModuleText"); }
            }

            public string RaceToRecordDropOffText()
            {
                return GetPreference("RaceToRecordDropOffText").NullSafeTrim();
            }
            public bool RaceToRecordDropOff
            {
                get { return GetBoolPreference("RaceToRecordDropOff"); }
            }


            public string RaceToRecordDropOffMessage()
            {
                return GetPreference("RaceToRecordDropOffMessage").NullSafeTrim();
            }

            public bool ShowLegalLookupSearch
            {
                get { return GetBoolPreference("ShowLegalLookupSearch"); }
            }

            public string PartyType_DirectName
            {
                get { return GetPreference("PartyType_DirectName"); }
            }

            public string PartyType_ReverseName
            {
                get { return GetPreference("PartyType_ReverseName"); }
            }

            public bool WebShowSectionTownshipRangeQuarter
            {
                get { return GetBoolPreference("WebShowSectionTownshipRangeQuarter"); }
            }

            public string WebShowSectionTownshipRangeQuarterTitle
            {
                get { return GetPreference("WebShowSectionTownshipRangeQuarterTitle"); }
            }

            public bool LegalFieldsReadOnly
            {
                get { return GetBoolPreference("LegalFieldsReadOnly"); }
            }


            public bool AssessorParcelLookup
            {
                get { return GetBoolPreference("AssessorParcelLookup"); }
            }

            public bool HideWebEmailCertOption
            {
                get { return GetBoolPreference("HideWebEmailCertOption"); }
            }

            public bool WebHideAlphaSearchDownloadButtonForSubscriberLevel0
            {
                get
                {
                    return GetBoolPreference("WebHideAlphaSearchDownloadButtonForSubscriberLevel0");
                }
            }

            public int WebAlphaSearchAutoTabSection { get { return GetIntPreference("WebAlphaSearchAutoTabSection"); } }

            public int WebAlphaSearchAutoTabTownship { get { return GetIntPreference("WebAlphaSearchAutoTabTownship"); } }

            public int WebAlphaSearchAutoTabRange { get { return GetIntPreference("WebAlphaSearchAutoTabRange"); } }


            public int belmeTroWebDocumentLimit
            {
                get { return GetIntPreference("belmeTroWebDocumentLimit"); }
            }



            public bool WebSubscriptionRequiredToPurchase()
            {
                return GetPreference<bool>("WebSubscriptionRequiredToPurchase");
            }

            public bool SuppressIncompleteRedactionsFromVerifyQueue
            {
                get
                {
                    return GetBoolPreference("SuppressIncompleteRedactionsFromVerifyQueue");
                }
            }

            public string SearchExcludedDocTypeIDs
            {
                get { return GetPreference("SearchExcludedDocTypeIDs").NullSafeTrim(); }
            }

            public string SearchExcludedText
            {
                get { return GetPreference("SearchExcludedText").NullSafeTrim(); }
            }

            public bool SortDocLegalSearchByFilingDate
            {
                get { return GetBoolPreference("SortDocLegalSearchByFilingDate"); }
            }

            public bool HideDeletedPagesFromWeb
            {
                get { return GetBoolPreference("HideDeletedPagesFromWeb"); }
            }

            public bool ShowBasicLegalSearch
            {
                get { return GetBoolPreference("ShowBasicLegalSearch"); }
            }

            public string ClientLegalSearchFields
            {
                get { return GetPreference("ClientLegalSearchFields").NullSafeTrim(); }
            }

            public List<string> GetClientSearchFields()
            {
                return ClientLegalSearchFields.Split(',').ToList();
            }

            public bool WebBelmeTroRequirePayment()
            {
                return GetBoolPreference("WebBelmeTroRequirePayment");
            }

            public string WebBelmeTroRequirePaymentReceiptMsg()
            {
                return GetPreference("WebBelmeTroRequirePaymentReceiptMsg");
            }

            public bool WebIncludeVoidedDocumentsInSearch
            {
                get { return GetBoolPreference("WebIncludeVoidedDocumentsInSearch"); }
            }

            public bool WebIncludePendingDocuments
            {
                get { return GetBoolPreference("WebIncludePendingDocuments"); }
            }

            public string FtpSSHHostKey
            {
                get
                {
                    return GetPreference("FtpSSHHostKey");
                }
            }


            public string FtpCertificate
            {
                get
                {
                    return GetPreference("FtpCertificate");
                }
            }

            public bool FtpSecure
            {
                get
                {
                    return GetBoolPreference("FtpSecure");
                }
            }


            public bool FtpPassive
            {
                get
                {
                    return GetBoolPreference("FtpPassive");
                }
            }

            public string DocumentExciseAmountField
            {
                get
                {
                    return GetPreference("DocumentExciseAmountField");
                }
            }

            public bool LookupParcelWithAssessorService
            {
                get
                {
                    return GetBoolPreference("LookupParcelWithAssessorService");
                }
            }

            public DateTime NoStampBeforeDate()
            {

                string val = GetPreference("NoStampBeforeDate");

                DateTime x = DateTime.MinValue;
                DateTime.TryParse(val, out x);

                return x;
            }

            public int BackPostAltSaveMethod
            {
                get
                {
                    return GetIntPreference("BackPostAltSaveMethod");
                }
            }

            public bool DefaultDocLegalExactQuarterSearch
            {
                get { return GetBoolPreference("DefaultDocLegalExactQuarterSearch"); }
            }
            public bool UseBackPostAltSaveMethod
            {
                get { return BackPostAltSaveMethod == 86753092; }
            }

            public int WebSearchDefaultShowNumber
            {
                get
                {
                    int val = GetIntPreference("WebSearchDefaultShowNumber");
                    if (val == 0)
                    {
                        val++;
                    }

                    return val;
                }
            }

            public bool MarriageKioskStateTextIsCode()
            {
                return GetBoolPreference("MarriageKioskStateTextIsCode");
            }

            public bool ForceCloseoutsPerLocation
            {
                get
                {
                    return GetBoolPreference("ForceCloseoutsPerLocation");
                }
            }

            public bool ShowMobileHomeSearchOption
            {
                get
                {
                    return GetBoolPreference("ShowMobileHomeSearchOption");
                }
            }

            public bool WebDefaultImageToFitHeight
            {
                get
                {
                    return GetBoolPreference("WebDefaultImageToFitHeight");
                }
            }

            public string WebAlphaSearchSpecialBookCharacter
            {
                get
                {
                    return GetPreference("WebAlphaSearchSpecialBookCharacter");
                }
            }

            public bool FavorDuplexPrintDocument
            {
                get
                {
                    return GetBoolPreference("FavorDuplexPrintDocument");
                }
            }

            public bool SkipBackPostDeleteOverride
            {
                get
                {
                    return GetBoolPreference("SkipBackPostDeleteOverride");
                }
            }


            public bool BelmeTroDocumentTypeChangeWarning
            {
                get
                {
                    return GetBoolPreference("BelmeTroDocumentTypeChangeWarning");
                }
            }

            public bool ShowLotStatusInAdvancedLegalSearch
            {
                get
                {
                    return GetBoolPreference("ShowLotStatusInAdvancedLegalSearch");
                }
            }

            /// <summary>
            /// if true keep orig image path in Scanbot queue for records posted from backpost when imported from bulk scan q directory
            /// </summary>
            public bool PreserveBackPostOrigImagePath
            {
                get
                {
                    return GetBoolPreference("PreserveBackPostOrigImagePath");
                }
            }

            /// <summary>
            /// By default Hide From Web Documents may not be viewed by anonymous users, only employees always see hide from web documents
            /// but this enables purchasing in the web portal (and does not hide from web docs in the list).
            /// </summary>
            public bool WebAllowInternalAnonymousUserToPurchaseHideFromWebDocuments
            {
                get { return GetBoolPreference("WebAllowInternalAnonymousUserToPurchaseHideFromWebDocuments"); }
            }

            public bool HideUseOrigCashierOption
            {
                get
                {
                    return GetBoolPreference("HideUseOrigCashierOption");
                }
            }

            /// <summary>
            /// This will be an image page number which the client right now is using as pallet checking with barcodes.
            /// </summary>
            public string BackPostBarcodePage
            {
                get
                {
                    return GetPreference("BackPostBarcodePage").NullSafeTrim();
                }
            }

            /// <summary>
            /// This will hide potential doc link CFNS and Record Date fields on the enter info tab
            /// </summary>
            public bool BackPostHideCFNAndRecordDate
            {
                get
                {
                    return GetBoolPreference("BackPostHideCFNAndRecordDate");
                }
            }

            public bool AllowSplittingAndJoiningDocuments
            {
                get
                {
                    return GetBoolPreference("AllowSplittingAndJoiningDocuments");
                }
            }

            /// <summary>
            /// Adds a third link at the top of the index page
            /// </summary>
            public string CountyWebSiteLink3
            {
                get
                {
                    return GetPreference("CountyWebSiteLink3");
                }
            }
            /// <summary>
            /// Adds a third link at the top of the index page
            /// </summary>
            public string CountyWebSiteLink3Name
            {
                get
                {
                    return GetPreference("CountyWebSiteLink3Name");
                }
            }

            public string ConsiderationSearchLowerBoundLabel
            {
                get { return GetPreference("ConsiderationSearchLowerBoundLabel"); }
            }

            public string ConsiderationSearchUpperBoundLabel
            {
                get { return GetPreference("ConsiderationSearchUpperBoundLabel"); }
            }
            public bool PassportAlertUnder18
            {
                get { return GetBoolPreference("PassportAlertUnder18"); }
            }
            public bool PassportAlertOver18
            {
                get { return GetBoolPreference("PassportAlertOver18"); }
            }
            public bool PassportAlertOver65
            {
                get { return GetBoolPreference("PassportAlertOver65"); }
            }

            public string PassportSeniorAlert
            {
                get { return GetPreference("PassportSeniorAlert"); }
            }

            public bool WebSubdivisionAutoComplete
            {
                get { return GetBoolPreference("WebSubdivisionAutoComplete"); }
            }
            public bool WebHideMaintainOptionsFromAccount
            {
                get { return GetBoolPreference("WebHideMaintainOptionsFromAccount"); }

            }
            public bool ImageServiceUseToken
            {
                get { return GetBoolPreference("ImageServiceUseToken"); }
            }

            public bool WebUseExternalCreditCardProvider
            {
                get { return GetPreference<bool>("WebUseExternalCreditCardProvider"); }
            }

            public string WebExternalCreditCardProvider
            {
                get { return GetPreference("WebExternalCreditCardProvider"); }
            }

            public string WebExternalCreditCardEndpoint
            {
                get { return GetPreference("WebExternalCreditCardEndpoint"); }
            }

            public string WebExternalCreditCardUrl
            {
                get { return GetPreference("WebExternalCreditCardUrl"); }
            }

            public string WebExternalCreditCardUserName
            {
                get { return GetPreference("WebExternalCreditCardUserName"); }
            }

            public string FTPSubscriptionNotificationEmail
            {
                get { return GetPreference("FTPSubscriptionNotificationEmail"); }
            }

            public string WebFTPSubscriptionReceiptMessage
            {
                get { return GetPreference("WebFTPSubscriptionReceiptMessage"); }
            }

            public string WebServiceRequestReceiptMessage
            {
                get { return GetPreference("WebServiceRequestReceiptMessage"); }
            }


            public string WebExternalCreditCardPassword
            {
                get { return GetPreference("WebExternalCreditCardPassword"); }
            }

            public string WebExternalCreditCardToken
            {
                get { return GetPreference("WebExternalCreditCardToken"); }
            }

            public bool WebMarriageKioskReCaptcha
            {
                get { return GetPreference<bool>("WebMarriageKioskReCaptcha"); }
            }

            public string WebMarriageKioskSubmitMessage
            {
                get { return GetPreference("WebMarriageKioskSubmitMessage"); }
            }


            public bool UseBulkOperations
            {
                get { return GetBoolPreference("UseBulkOperations"); }
            }


            public bool ShowDocumentIndexExpandButtons
            {
                get { return GetBoolPreference("ShowDocumentIndexExpandButtons"); }
            }

            public bool MoveToNextStepAfterAllImagesQCed
            {
                get { return GetBoolPreference("MoveToNextStepAfterAllImagesQCed"); }
            }


            public bool ShowOverdueDeferredTransactionsInAgentDetails
            {
                get { return GetBoolPreference("ShowOverdueDeferredTransactionsInAgentDetails"); }
            }


            public bool ShowAllowChecksMessageInAgentDetails
            {
                get { return GetBoolPreference("ShowAllowChecksMessageInAgentDetails"); }
            }

            public bool ShowEditCopyFeeForNewSearchDocument
            {
                get { return GetBoolPreference("ShowEditCopyFeeForNewSearchDocument"); }
            }

            public bool AllowAddingMultiTitleDocsAfterPost
            {
                get { return GetBoolPreference("AllowAddingMultiTitleDocsAfterPost"); }
            }

            public string WebSearchPrintResultsModalText
            {
                get { return GetPreference("WebSearchPrintResultsModalText"); }
            }

            public string WebSearchExportResultsModalText
            {
                get { return GetPreference("WebSearchExportResultsModalText"); }
            }


            /// <summary>
            /// KioskListWindowRefreshTime defines the number of seconds to refresh the kiosk waiting list data window
            /// The default if this setting is not set is 60 seconds
            /// </summary>
            public int KioskListWindowRefreshTime
            {
                get
                {
                    int val = this.GetPreference<int>("KioskListWindowRefreshTime");

                    if (val > 0)
                    {
                        return val;
                    }
                    return 60;
                }
            }

            public bool RecordingKioskRequireEmail
            {
                get
                {
                    return this.GetPreference<bool>("RecordingKioskRequireEmail");
                }
            }


            #region Talnofen CCA Settings

            public string GSCCCASystemCode
            {
                get
                {
                    return GetPreference("GSCCCASystemCode").NullSafeTrim();
                }
            }

            public string GSCCCAVersion
            {
                get
                {
                    return GetPreference("GSCCCAVersion").NullSafeTrim();
                }
            }

            public bool GSCCCAUseNewLayout
            {
                get
                {
                    if (this.GSCCCAVersion == "2.0")
                    {
                        return true;
                    }
                    return false;
                }
            }

            public bool GSCCCAShowGoodThroughTime
            {
                get
                {
                    return GetBoolPreference("GSCCCAShowGoodThroughTime");
                }
            }

            public string GSCCCAGADORLiens
            {
                get
                {
                    return GetPreference("GSCCCAGADORLiens").NullSafeTrim();
                }
            }

            #endregion

            public bool WebDocumentByCFNPDFDownload
            {
                get
                {
                    return GetPreference<bool>("WebDocumentByCFNPDFDownload");
                }
            }

            public string DocSearchMode
            {
                get
                {
                    return GetPreference("DocSearchMode").NullSafeTrim();
                }
            }

            public bool UseDocSearchMode
            {
                get
                {
                    return DocSearchMode == "8675309";
                }
            }

            public bool LoadBackPostBatchCounts
            {
                get { return GetBoolPreference("LoadBackPostBatchCounts"); }
            }

            public bool DefaultCFNSearchToExact
            {
                get { return GetBoolPreference("DefaultCFNSearchToExact"); }
            }


            public bool SkipLabelsForVoidedDocs
            {
                get { return GetBoolPreference("SkipLabelsForVoidedDocs"); }
            }

            public string ClientMarriageSearchLabel
            {
                get { return GetPreference("ClientMarriageSearchLabel"); }
            }


            public string EnforceConsiderationExemptRuleDocTypes
            {
                get { return GetPreference("EnforceConsiderationExemptRuleDocTypes").NullSafeTrim(); }
            }

            public List<string> DocTypeListToEnforceConsiderationExemptRule
            {
                get
                {
                    List<string> ret = new List<string>();
                    string val = EnforceConsiderationExemptRuleDocTypes;
                    foreach (string part in val.Split(','))
                    {
                        ret.Add(part.NullSafeTrimToLower());
                    }
                    return ret;
                }
            }

            public bool IsolateIntangibleTaxOnReturn
            {
                get { return GetBoolPreference("IsolateIntangibleTaxOnReturn"); }
            }

            public bool OffloadPrintingImages
            {
                get { return GetBoolPreference("OffloadPrintingImages"); }
            }

            public bool AllowChangingAgentFieldsWhenPosted
            {
                get { return GetBoolPreference("AllowChangingAgentFieldsWhenPosted"); }
            }

            public double ImageViewerBrightness
            {
                get { return GetDoublePreference("ImageViewerBrightness"); }
            }

            public double ImageViewerContrast
            {
                get { return GetDoublePreference("ImageViewerContrast"); }
            }

            public double ImageViewerGama
            {
                get { return GetDoublePreference("ImageViewerGama"); }
            }

            public double ImageViewerAntialiasing
            {
                get { return GetDoublePreference("ImageViewerAntialiasing"); }
            }


            public string ImageExportFTPExceptionEmailList
            {
                get { return GetPreference("ImageExportFTPExceptionEmailList"); }
            }

            public bool ShowTransactionDepartment
            {
                get { return GetBoolPreference("ShowTransactionDepartment"); }
            }

            public bool ShowMultiTitleOptions
            {
                get { return GetBoolPreference("ShowMultiTitleOptions"); }
            }

            public string AllowedDuplicateFeesOnDocument
            {
                get { return GetPreference("AllowedDuplicateFeesOnDocument").NullSafeTrim(); }
            }

            /// <summary>
            /// THis returns true if setting is blank or returns any value other than "ALL", regardless of case.
            /// </summary>
            public bool CheckForDuplicateFees
            {
                get
                {
                    return AllowedDuplicateFeesOnDocument.CompareValue() != "all";
                }
            }


            public bool RedactionConfidenceColorByDocument
            {
                get { return GetBoolPreference("RedactionConfidenceColorByDocument"); }
            }

            private List<Fee> _alloweddupfees = null;
            public List<Fee> AllowedDuplicatedFees
            {
                get
                {
                    if (_alloweddupfees == null)
                    {
                        _alloweddupfees = new List<Fee>();
                    }

                    if (_alloweddupfees.Count == 0 && AllowedDuplicateFeesOnDocument.IsEmpty() == false)
                    {
                        if (FeeCalculation.Fees != null && FeeCalculation.Fees.Count > 0)
                        {
                            foreach (var id in AllowedDuplicateFeesOnDocument.Replace("all", "").Split(','))
                            {
                                long idLong = 0;
                                long.TryParse(id, out idLong);
                                if (idLong > 0 && FeeCalculation.Fees.Any(t => t.Id == idLong))
                                {
                                    _alloweddupfees.Add(FeeCalculation.Fees.FirstOrDefault(t => t.Id == idLong));
                                }
                            }
                        }
                    }

                    return _alloweddupfees;
                }
            }

            public string WebHiddenCaseTypes
            {
                get { return GetPreference("WebHiddenCaseTypes"); }
            }


            public bool AutoPrintBelmeTroTransferForms
            {
                get { return GetBoolPreference("AutoPrintBelmeTroTransferForms"); }
            }

            public int MarriageKioskHomePageRefreshTime
            {
                get { return GetIntPreference("MarriageKioskHomePageRefreshTime"); }
            }


            public bool SearchWithAndOrAmpersand
            {
                get { return GetBoolPreference("SearchWithAndOrAmpersand"); }
            }

            public bool ClientShowMatchingNamesSearch
            {
                get { return GetBoolPreference("ClientShowMatchingNamesSearch"); }
            }

            public string ClientDocLinksLabel
            {
                get { return GetPreference("ClientDocLinksLabel"); }
            }

            public string WebDocLinksLabel
            {
                get { return GetPreference("WebDocLinksLabel"); }
            }

            public bool ClientDocumentTypeDropDownDescriptionOnly
            {
                get { return GetBoolPreference("ClientDocumentTypeDropDownDescriptionOnly"); }
            }

            public bool AllowProcessOwnWorkInQueue
            {
                get { return GetBoolPreference("AllowProcessOwnWorkInQueue"); }
            }

            public string ResultCountOptions
            {
                get
                {
                    return GetPreference("ResultCountOptions");
                }
            }

            public string WebSearchDateRangeList
            {
                get
                {
                    return GetPreference("WebSearchDateRangeList");
                }
            }


            public Dictionary<string, string> WebSearchDateRangeListSet
            {
                get
                {
                    if (String.IsNullOrWhiteSpace(WebSearchDateRangeList))
                    {
                        return new Dictionary<string, string>();
                    }

                    Regex r = new Regex("([0-9]+)([DMY]{1})");
                    return WebSearchDateRangeList.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Distinct().Select(x =>
                    {

                        var match = r.Match(x);
                        if (!match.Success)
                        {
                            return null;
                        }

                        var value = Convert.ToInt32(match.Groups[1].Value);

                        var s = value > 1 ? "s" : "";
                        switch (match.Groups[2].Value)
                        {
                            case "D":
                                return new { text = string.Format("Last {0} Day{1}", value, s), value = x };
                            case "M":
                                return new { text = string.Format("Last {0} Month{1}", value, s), value = x };
                            case "Y":
                                return new { text = string.Format("Last {0} Year{1}", value, s), value = x };
                            default:
                                return null;
                        }

                    }).Where(x => x != null).ToDictionary(x => x.value, x => x.text);


                }
            }



            public List<int> ResultCountOptionSet
            {
                get
                {
                    List<int> set = new List<int>();
                    string value = ResultCountOptions;
                    if (!String.IsNullOrWhiteSpace(value))
                    {
                        foreach (var x in value.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            int num = 0;
                            if (int.TryParse(x, out num))
                            {
                                set.Add(num);
                            }
                        }

                        if (set.Count > 1)
                        {
                            set = set.OrderBy(x => x).ToList();
                        }
                    }

                    return set;
                }
            }

            public int FtpExportRetryLimit
            {
                get { return GetIntPreference("FtpExportRetryLimit"); }
            }

            public bool WebShowAllLegalFieldsAvailable
            {
                get
                {
                    if (GetBoolPreference("WebShowAllLegalFieldsAvailable") || WebShowAllLegalFieldsAvailableI > 0)
                    {
                        return true;
                    }

                    return false;
                }
            }

            public int WebShowAllLegalFieldsAvailableI
            {
                get
                {
                    return GetIntPreference("WebShowAllLegalFieldsAvailable");
                }
            }


            public bool WebCartAllowPageSelection
            {
                get
                {
                    return GetBoolPreference("WebCartAllowPageSelection");
                }
            }


            public bool PreventSavingImageViewerSettings
            {
                get { return GetBoolPreference("PreventSavingImageViewerSettings"); }
            }



            public bool WebDocumentDetailsHideButtonText
            {
                get
                {
                    return GetBoolPreference("WebDocumentDetailsHideButtonText");
                }
            }

            public string WebDocumentDetailsTransferButtonText
            {
                get
                {
                    return GetPreference("WebDocumentDetailsTransferButtonText");
                }
            }


            public bool WebDocumentDetailsHideGoToPage
            {
                get
                {
                    return GetBoolPreference("WebDocumentDetailsHideGoToPage");
                }
            }


            /// <summary>
            /// If switched on, allows a user to logon with an anonymous user cart, transfers that cart to the 
            /// authenticated, logged on user. turns on the allows cart to get new session and identity on logon
            /// </summary>
            public bool WebAllowLogonWithAnonymousCart
            {
                get
                {
                    return GetBoolPreference("WebAllowLogonWithAnonymousCart");
                }
            }

            public bool ShowAddDocLinkPreviewImageWindow
            {
                get
                {
                    return this.GetIntPreference("ShowAddDocLinkPreviewImageWindow") > 0;
                }
            }

            public bool ShowAddDocLinkPreviewImageWindowOnlyForMoreThanOneMatch
            {
                get
                {
                    return this.GetIntPreference("ShowAddDocLinkPreviewImageWindow") > 1;
                }
            }

            public bool WebHideCreditCardForAnonymousCart
            {
                get
                {
                    return GetBoolPreference("WebHideCreditCardForAnonymousCart");
                }
            }

            public string DocCFNOverrideField
            {
                get
                {
                    return GetPreference("DocCFNOverrideField").NullSafeTrim();
                }
            }



            public string GAFtpHistoricDataURL
            {
                get
                {
                    return GetPreference("GAFtpHistoricDataURL").NullSafeTrim();
                }
            }

            public string GAFtpHistoricDataFolder
            {
                get
                {
                    return GetPreference("GAFtpHistoricDataFolder").NullSafeTrim();
                }
            }

            public string GAFtpHistoricDataLogin
            {
                get
                {
                    return GetPreference("GAFtpHistoricDataLogin").NullSafeTrim();
                }
            }

            public string GAFtpHistoricDataPassword
            {
                get
                {
                    return GetPreference("GAFtpHistoricDataPassword").NullSafeTrim();
                }
            }

            public string GAFtpHistoricImageURL
            {
                get
                {
                    return GetPreference("GAFtpHistoricImageURL").NullSafeTrim();
                }
            }

            public string GAFtpHistoricImageFolder
            {
                get
                {
                    return GetPreference("GAFtpHistoricImageFolder").NullSafeTrim();
                }
            }

            public string GAFtpHistoricImageLogin
            {
                get
                {
                    return GetPreference("GAFtpHistoricImageLogin").NullSafeTrim();
                }
            }

            public string GAFtpHistoricImagePassword
            {
                get
                {
                    return GetPreference("GAFtpHistoricImagePassword").NullSafeTrim();
                }
            }


            public int GAexportMaxDocsPerFile
            {
                get { return GetIntPreference("GAexportMaxDocsPerFile"); }
            }

            public bool GAexportEnforecHistoricIndexerCheck
            {
                get { return GetBoolPreference("GAexportEnforecHistoricIndexerCheck"); }
            }

            public int UseABCPDFToConvertPDFsToTiffs
            {
                get { return GetIntPreference("UseABCPDFToConvertPDFsToTiffs"); }
            }

            /// <summary>
            /// 0 = Save Always (default), 1 = Save Only When Changes Detected, 2 = Save Only When User Chooses
            /// </summary>
            public int BackPostSaveOption
            {
                get { return GetIntPreference("BackPostSaveOption"); }
            }

            public BackPostImportSaveOptionType BackPostSaveOptionType
            {
                get
                {
                    switch (BackPostSaveOption)
                    {
                        case 1:
                            return BackPostImportSaveOptionType.SaveOnlyWhenChangesDetected;
                        case 2:
                            return BackPostImportSaveOptionType.SaveOnlyWhenUserChooses;
                        default:
                            return BackPostImportSaveOptionType.SaveAlways;
                    }
                }
            }

            public string BelmeTroDefaultMiscDocumentType
            {
                get { return GetPreference("BelmeTroDefaultMiscDocumentType"); }
            }


            public bool EnableProjectSearch
            {
                get { return GetPreference("EnableProjectSearch").NullSafeTrimToLower() == "867s309"; }
            }

            public bool EnableThumbnailsInSearch
            {
                get { return GetPreference("EnableThumbnailsInSearch").NullSafeTrimToLower() == "1701"; }
            }


            public bool ProjectSearchContainsUseFullText
            {
                get { return GetBoolPreference("ProjectSearchContainsUseFullText"); }
            }

            public string ProjectSearchTextDefault
            {
                get { return GetPreference("ProjectSearchTextDefault"); }
            }

            public string ProjectSearchMultiDefault
            {
                get { return GetPreference("ProjectSearchMultiDefault"); }
            }

            public bool ShowImportNamesButton
            {
                get { return GetBoolPreference("ShowImportNamesButton"); }
            }

            /// <summary>
            /// default type is County, but can be resellerindex or resellerledger is two seperate setups where some clients only are getting indexes or ledger.
            /// </summary>
            public string CustomerType
            {
                get
                {
                    string value = GetPreference("CustomerType").NullSafeTrim();
                    if (value.IsEmpty())
                    {
                        value = "County";
                    }

                    return value;
                }
            }

            public bool CheckImageIntegrity
            {
                get { return GetBoolPreference("CheckImageIntegrity"); }
            }

            public double belmeTroMinimumPageWidth
            {
                get { return GetDoublePreference("belmeTroMinimumPageWidth"); }
            }

            public double belmeTroMinimumPageHeight
            {
                get { return GetDoublePreference("belmeTroMinimumPageHeight"); }
            }

            public double belmeTroMaximumPageWidth
            {
                get { return GetDoublePreference("belmeTroMaximumPageWidth"); }
            }

            public double belmeTroMaximumPageHeight
            {
                get { return GetDoublePreference("belmeTroMaximumPageHeight"); }
            }

            public bool belmeTroAllowColorImages
            {
                get { return GetBoolPreference("belmeTroAllowColorImages"); }
            }

            public bool ShowAbstract
            {
                get { return GetBoolPreference("ShowAbstract"); }
            }

            public string NotRedactImageMessage
            {
                get { return GetPreference("NotRedactImageMessage"); }
            }



            public bool BelmeTroReturnOriginalImages
            {
                get { return GetBoolPreference("BelmeTroReturnOriginalImages"); }
            }

            public bool ShowIndexGrouping
            {
                get { return GetBoolPreference("ShowIndexGrouping"); }
            }

            public bool StoreAllAnnotations
            {
                get { return GetBoolPreference("StoreAllAnnotations"); }
            }

            public bool AllowPickingLegalFields
            {
                get { return GetBoolPreference("AllowPickingLegalFields"); }
            }

            public string CheckRequestPaymentType
            {
                get { return GetPreference("CheckRequestPaymentType"); }
            }


            public bool PlatBookPageLookup
            {
                get { return GetBoolPreference("PlatBookPageLookup"); }
            }

            public bool BelmeTroAutoVerifyOnPost
            {
                get { return GetBoolPreference("BelmeTroAutoVerifyOnPost"); }
            }


            /// <summary>
            /// Mark true to utilize the indexing complexity settings and rules.
            /// </summary>
            public bool BelmeTroUseIndexingComplexity
            {
                get { return GetBoolPreference("BelmeTroUseIndexingComplexity"); }
            }


            /// <summary>
            /// Mark true to utilize the document priority settings and rules
            /// </summary>
            public bool BelmeTroUsePriority
            {
                get { return GetBoolPreference("BelmeTroUsePriority"); }
            }


            /// <summary>
            /// Mark false if rectaction should only happen after recording.
            /// </summary>
            public bool RedactBelmeTrosBeforbelmeTroing
            {
                get { return GetBoolPreference("RedactBelmeTrosBeforbelmeTroing"); }
            }

            public int ReceiptNumberFormat
            {
                get { return GetIntPreference("ReceiptNumberFormat"); }
            }

            public ReceiptNumberDisplayFormat ReceiptNumberDisplayFormatEnum
            {
                get
                {
                    switch (ReceiptNumberFormat)
                    {
                        case 1:
                            return ReceiptNumberDisplayFormat.ReceiptNumberDotPostedCount;
                        case 2:
                            return ReceiptNumberDisplayFormat.ReceiptNumberAlpha;
                        default:
                            return ReceiptNumberDisplayFormat.JustReceiptNumber;
                    }
                }
            }

            public bool ShowDepositID
            {
                get { return GetBoolPreference("ShowDepositID"); }
            }

            public bool WebShowFraudAlertAddress
            {
                get { return GetBoolPreference("WebShowFraudAlertAddress"); }
            }

            public bool EnforcePeopleSoftFieldLengths
            {
                get { return GetBoolPreference("EnforcePeopleSoftFieldLengths"); }
            }

            /// <summary>
            /// Client wants to show a link to go to it from phone only.
            /// </summary>
            public string ParcelPropertyAppraiserUrl
            {
                get { return GetPreference("ParcelPropertyAppraiserUrl"); }
            }

            /// <summary>
            /// Client wants to show a link to go to it from phone only.
            /// </summary>
            public string ParcelTaxCollectorUrl
            {
                get { return GetPreference("ParcelTaxCollectorUrl"); }
            }

            /// <summary>
            /// Format as   04/25/2017 18:00:00, 04/26/2017 18:00:00
            /// </summary>
            public string BelmeTroBlackoutWindows
            {
                get { return GetPreference("BelmeTroBlackoutWindows"); }
            }


            /// <summary>
            /// When Multi documents are entered along with records, always uses the full name for all records.
            /// </summary>
            public bool BelmeTroAlwaysUseFullName
            {
                get { return GetBoolPreference("BelmeTroAlwaysUseFullName"); }
            }

            /// <summary>
            /// IF switched on, turns on/off the new Image Viewer System.
            /// </summary>
            public bool WebMyListImageViewer
            {
                get { return GetBoolPreference("WebMyListImageViewer"); }
            }

            /// <summary>
            /// IF switched on, the search results page can change its right/left layout between Image/Result Props
            /// </summary>
            public bool WebSearchSplitView
            {
                get { return GetBoolPreference("WebSearchSplitView"); }
            }

            /// <summary>
            /// Number of mins to wait before unlocking an account- if setting is "0" (same for empty (null) value), then the
            /// feature is turned off
            /// </summary>
            public int WebAccountLockTime
            {
                get { return GetIntPreference("WebAccountLockTime"); }
            }

            /// <summary>
            /// Number of times a logon fails, before locking the account- if setting is "0" (same for empty (null) value), then the
            /// feature is turned off
            /// </summary>
            public int WebAccountLockCount
            {
                get { return GetIntPreference("WebAccountLockCount"); }
            }


            public bool AllLogging
            {
                get
                {
                    return GetLoggingType().CompareValue() == "all";
                }
            }
            public bool ImportantLogging
            {
                get
                {
                    return GetLoggingType().CompareValue() == "important";
                }
            }
            public bool ErrorLogging
            {
                get
                {
                    return GetLoggingType().CompareValue() == "error";
                }
            }
            public bool NoLogging
            {
                get
                {
                    return !AllLogging && !ErrorLogging && !ImportantLogging;
                }
            }

            public bool OnLineAccountingServiceActive
            {
                get { return GetBoolPreference("OnLineAccountingServiceActive"); }
            }

            /// <summary>
            /// 0 is not active, 1 CFN First, 2 Book Page First, 3 Key Punched First.
            /// </summary>
            public int DisplayBothCFNandBookAndPageOnNewDocLinks
            {
                get { return GetIntPreference("DisplayBothCFNandBookAndPageOnNewDocLinks"); }
            }

            public DocLinkCFNBookPageOrder DocLinkCFNBookPageOrder
            {
                get
                {
                    switch (DisplayBothCFNandBookAndPageOnNewDocLinks)
                    {
                        case 1:
                            return DocLinkCFNBookPageOrder.ShowBothCFNFirst;
                        case 2:
                            return DocLinkCFNBookPageOrder.ShowBothBookPageFirst;
                        case 3:
                            return DocLinkCFNBookPageOrder.ShowBothKeyPunchedItemFirst;
                        default:
                            return DocLinkCFNBookPageOrder.OnlyShowWhatUserEntered;
                    }
                }
            }

            /// <summary>
            /// Pulling includes Grantor, Grantee, Legals, and Remarks fields
            /// </summary>
            public int PullInRepeatingLegalsFromDocLink
            {
                get { return GetIntPreference("PullInRepeatingLegalsFromDocLink"); }
            }

            public DocLinkPullRepeatingLegals DocLinkPullRepeatingLegals
            {
                get
                {
                    switch (PullInRepeatingLegalsFromDocLink)
                    {
                        case 1:
                            return DocLinkPullRepeatingLegals.PullIfNoExisting;
                        case 2:
                            return DocLinkPullRepeatingLegals.Always;
                        default:
                            return DocLinkPullRepeatingLegals.Never;
                    }
                }
            }

            public bool AllowPullingDocLinkNamesAndLegalsInVerify
            {
                get { return GetBoolPreference("AllowPullingDocLinkNamesAndLegalsInVerify"); }
            }

            public bool SuppressAutoIndexDataTransformations
            {
                get { return GetBoolPreference("SuppressAutoIndexDataTransformations"); }
            }


            public string MultiParcelExciseFeePC
            {
                get
                {
                    return GetPreference("MultiParcelExciseFeePC").NullSafeTrim();
                }
            }

            public string WebFTPSubscriptionAdditionalInformation
            {
                get { return GetPreference("WebFTPSubscriptionAdditionalInformation"); }
            }

            public string WebServiceRequestAdditionalInformation
            {
                get { return GetPreference("WebServiceRequestAdditionalInformation"); }
            }

            public string WebRedactionRequestAdditionalInformation
            {
                get { return GetPreference("WebRedactionRequestAdditionalInformation"); }
            }


            public bool ShowREETWorksheet
            {
                get { return GetBoolPreference("ShowREETWorksheet"); }
            }



            public string WebSearchNamePlaceholder
            {
                get { return GetPreference("WebSearchNamePlaceholder"); }
            }

            public string AllowableLegalLookupSections
            {
                get { return GetPreference("AllowableLegalLookupSections"); }
            }

            public string AllowableLegalLookupTownships
            {
                get { return GetPreference("AllowableLegalLookupTownships"); }
            }

            public bool ImageQualitySetFloatingStamp
            {
                get { return GetPreference<bool>("ImageQualitySetFloatingStamp"); }
            }

            public string AllowableLegalLookupRanges
            {
                get { return GetPreference("AllowableLegalLookupRanges"); }
            }

            public bool ByPassAddEtaxAcknowledgementDateRule
            {
                get { return GetBoolPreference("ByPassAddEtaxAcknowledgementDateRule"); }
            }

            public bool ByPassAddValidationRuleETAXJurisdictionMatch
            {
                get { return GetBoolPreference("ByPassAddValidationRuleETAXJurisdictionMatch"); }
            }

            public bool ByPassAddValidationRuleETAXJurisdictionAmountsMatch
            {
                get { return GetBoolPreference("ByPassAddValidationRuleETAXJurisdictionAmountsMatch"); }
            }

            public bool AutoPopulateAbstractCount
            {
                get
                {
                    switch (GetPreference("AutoPopulateAbstractCount").NullSafeTrimToLower())
                    {
                        case "0":
                        case "false":
                        case "2":
                            return false;
                        case "1":
                        case "true":
                            return true;
                        default:
                            {
                                return GetBoolPreference("AutoPopulateAbstractCount");
                            }
                    }
                }
            }

            public bool AutoPopulateAbstractCountForOnlyBelmeTros
            {
                get
                {
                    switch (GetPreference("AutoPopulateAbstractCount").NullSafeTrimToLower())
                    {
                        case "2":
                            return true;
                        default:
                            break;
                    }

                    return false;
                }
            }

            public bool ShowOrderSuspenseCode
            {
                get
                {
                    return GetBoolPreference("ShowOrderSuspenseCode");
                }
            }

            public bool BelmeTroLoadFromFiles
            {
                get { return GetBoolPreference("BelmeTroLoadFromFiles"); }
            }

            public string BelmeTroFileLoadInputShare
            {
                get { return GetPreference("BelmeTroFileLoadInputShare"); }
            }

            public string BelmeTroFileLoadOutputShare
            {
                get { return GetPreference("BelmeTroFileLoadOutputShare"); }
            }

            public int BelmeTroFileLoadBatchCount
            {
                get { return GetIntPreference("BelmeTroFileLoadBatchCount"); }
            }

            public bool PrintMarriageLabelsAtPostAndAssignCFN
            {
                get { return GetBoolPreference("PrintMarriageLabelsAtPostAndAssignCFN"); }
            }


            public bool SkipClerkStampInBulkScan
            {
                get { return GetBoolPreference("SkipClerkStampInBulkScan"); }
            }

            public bool ByPassDoclink50characterlimit
            {
                get
                {
                    return GetBoolPreference("ByPassDoclink50characterlimit");
                }
            }


            /// <summary>
            /// If You have the print option or at least the show option turned on, this will return true;
            /// </summary>
            public bool IsUsingSomeTypeofCertiofiedStamp
            {
                get
                {
                    return GetPrintStampOnCertifiedCopies() || ShowCertifiedCopyStampWindow;
                }
            }

            public string DUNSNumber
            {
                get { return GetPreference("DUNSNumber").NullSafeTrim(); }
            }

            public int RefundProcessType
            {
                get { return GetIntPreference("RefundProcessType"); }
            }

            public bool RefundProcessIsMelvaLia
            {
                get
                {
                    return RefundProcessType == 1;
                }
            }

            public bool RefundProcessIsKing
            {
                get
                {
                    return !RefundProcessIsMelvaLia;
                }
            }



            public decimal CheckApprovalRefundMinAmountForApprovalQueue
            {
                get
                {
                    return GetDecPreference("CheckApprovalRefundMinAmountForApprovalQueue");
                }
            }

            public bool CheckApprovalRefundAutoDenyWhenAmountLessThanAutoApprove
            {
                get
                {
                    return GetBoolPreference("CheckApprovalRefundAutoDenyWhenAmountLessThanAutoApprove");
                }
            }

            public decimal CheckApprovalRefundAutoApproveMinAmount
            {
                get
                {
                    return GetDecPreference("CheckApprovalRefundAutoApproveMinAmount");
                }
            }

            public decimal CheckApprovalRefundAutoApproveMaxAmount
            {
                get
                {
                    return GetDecPreference("CheckApprovalRefundAutoApproveMaxAmount");
                }
            }

            public int CheckApprovalRefundApprovalDays
            {
                get
                {
                    return GetIntPreference("CheckApprovalRefundApprovalDays");
                }
            }



            public decimal CheckApprovalTransferBondMinAmountForApprovalQueue
            {
                get
                {
                    return GetDecPreference("CheckApprovalTransferBondMinAmountForApprovalQueue");
                }
            }

            public bool CheckApprovalTransferBondAutoDenyWhenAmountLessThanAutoApprove
            {
                get
                {
                    return GetBoolPreference("CheckApprovalTransferBondAutoDenyWhenAmountLessThanAutoApprove");
                }
            }

            public decimal CheckApprovalTransferBondAutoApproveMinAmount
            {
                get
                {
                    return GetDecPreference("CheckApprovalTransferBondAutoApproveMinAmount");
                }
            }

            public decimal CheckApprovalTransferBondAutoApproveMaxAmount
            {
                get
                {
                    return GetDecPreference("CheckApprovalTransferBondAutoApproveMaxAmount");
                }
            }

            public int CheckApprovalTransferBondApprovalDays
            {
                get
                {
                    return GetIntPreference("CheckApprovalTransferBondApprovalDays");
                }
            }





            public decimal CheckApprovalCondoDepositMinAmountForApprovalQueue
            {
                get
                {
                    return GetDecPreference("CheckApprovalCondoDepositMinAmountForApprovalQueue");
                }
            }

            public bool CheckApprovalCondoDepositAutoDenyWhenAmountLessThanAutoApprove
            {
                get
                {
                    return GetBoolPreference("CheckApprovalCondoDepositAutoDenyWhenAmountLessThanAutoApprove");
                }
            }

            public decimal CheckApprovalCondoDepositAutoApproveMinAmount
            {
                get
                {
                    return GetDecPreference("CheckApprovalCondoDepositAutoApproveMinAmount");
                }
            }

            public decimal CheckApprovalCondoDepositAutoApproveMaxAmount
            {
                get
                {
                    return GetDecPreference("CheckApprovalCondoDepositAutoApproveMaxAmount");
                }
            }

            public int CheckApprovalCondoDepositApprovalDays
            {
                get
                {
                    return GetIntPreference("CheckApprovalCondoDepositApprovalDays");
                }
            }


            public bool AutoApproveOn(ApprovalQueueType type)
            {
                switch (type)
                {
                    case ApprovalQueueType.TransferBond:
                        return CheckApprovalTransferBondAutoApproveMinAmount > 0M && CheckApprovalTransferBondAutoApproveMaxAmount > 0M && CheckApprovalTransferBondAutoApproveMinAmount <= CheckApprovalTransferBondAutoApproveMaxAmount;
                    case ApprovalQueueType.CondoDeposit:
                        return CheckApprovalCondoDepositAutoApproveMinAmount > 0M && CheckApprovalCondoDepositAutoApproveMaxAmount > 0M && CheckApprovalCondoDepositAutoApproveMinAmount <= CheckApprovalCondoDepositAutoApproveMaxAmount;
                    case ApprovalQueueType.Refund:
                    default:
                        return CheckApprovalRefundAutoApproveMinAmount > 0M && CheckApprovalRefundAutoApproveMaxAmount > 0M && CheckApprovalRefundAutoApproveMinAmount <= CheckApprovalRefundAutoApproveMaxAmount;
                }
            }

            public bool AutoDenyOn(ApprovalQueueType type)
            {
                switch (type)
                {
                    case ApprovalQueueType.TransferBond:
                        return CheckApprovalTransferBondAutoDenyWhenAmountLessThanAutoApprove && CheckApprovalTransferBondAutoApproveMinAmount > 0M;
                    case ApprovalQueueType.CondoDeposit:
                        return CheckApprovalCondoDepositAutoDenyWhenAmountLessThanAutoApprove && CheckApprovalCondoDepositAutoApproveMinAmount > 0M;
                    case ApprovalQueueType.Refund:
                    default:
                        return CheckApprovalRefundAutoDenyWhenAmountLessThanAutoApprove && CheckApprovalRefundAutoApproveMinAmount > 0M;
                }
            }

            public bool AutoAppproveAmount(decimal amount, ApprovalQueueType type)
            {
                if (AutoApproveOn(type) == false)
                {
                    return false;
                }

                switch (type)
                {
                    case ApprovalQueueType.TransferBond:
                        return amount >= CheckApprovalTransferBondAutoApproveMinAmount && amount <= CheckApprovalTransferBondAutoApproveMaxAmount;
                    case ApprovalQueueType.CondoDeposit:
                        return amount >= CheckApprovalCondoDepositAutoApproveMinAmount && amount <= CheckApprovalCondoDepositAutoApproveMaxAmount;
                    case ApprovalQueueType.Refund:
                    default:
                        return amount >= CheckApprovalRefundAutoApproveMinAmount && amount <= CheckApprovalRefundAutoApproveMaxAmount;
                }

            }

            public bool AutoDenyAmount(decimal amount, ApprovalQueueType type)
            {
                if (AutoDenyOn(type) == false)
                {
                    return false;
                }

                switch (type)
                {
                    case ApprovalQueueType.TransferBond:
                        return amount < CheckApprovalTransferBondAutoApproveMinAmount;
                    case ApprovalQueueType.CondoDeposit:
                        return amount < CheckApprovalCondoDepositAutoApproveMinAmount;
                    case ApprovalQueueType.Refund:
                    default:
                        return amount < CheckApprovalRefundAutoApproveMinAmount;
                }


            }

            public bool AmountQualifiesForMinAmountForApprovalQueue(decimal amount, ApprovalQueueType type)
            {
                switch (type)
                {
                    case ApprovalQueueType.TransferBond:
                        return amount >= CheckApprovalTransferBondMinAmountForApprovalQueue;
                    case ApprovalQueueType.CondoDeposit:
                        return amount >= CheckApprovalCondoDepositMinAmountForApprovalQueue;
                    case ApprovalQueueType.Refund:
                    default:
                        return amount >= CheckApprovalRefundMinAmountForApprovalQueue;
                }

            }


            public bool DaysQualifiesforApprovalQueue(int days, ApprovalQueueType type)
            {
                switch (type)
                {
                    case ApprovalQueueType.TransferBond:
                        return days >= CheckApprovalTransferBondApprovalDays;
                    case ApprovalQueueType.CondoDeposit:
                        return days >= CheckApprovalCondoDepositApprovalDays;
                    case ApprovalQueueType.Refund:
                    default:
                        return days >= CheckApprovalRefundApprovalDays;
                }
            }


            public DateTime GetValidDateForApprovalQueue(ApprovalQueueType type)
            {
                switch (type)
                {
                    case ApprovalQueueType.TransferBond:
                        return DateTime.Now.AddDays(CheckApprovalTransferBondApprovalDays);
                    case ApprovalQueueType.CondoDeposit:
                        return DateTime.Now.AddDays(CheckApprovalCondoDepositApprovalDays);
                    case ApprovalQueueType.Refund:
                    default:
                        return DateTime.Now.AddDays(CheckApprovalRefundApprovalDays);
                }


            }



            public bool ShowNegativeAgentEscrowBalanceAsCharge
            {
                get
                {
                    return GetBoolPreference("ShowNegativeAgentEscrowBalanceAsCharge");
                }
            }


            public bool AutoPopulateNumNames
            {
                get
                {
                    switch (GetPreference("AutoPopulateNumNames").NullSafeTrimToLower())
                    {
                        case "0":
                        case "false":
                        case "2":
                            return false;
                        case "1":
                        case "true":
                            return true;
                        default:
                            {
                                return GetBoolPreference("AutoPopulateNumNames");
                            }
                    }
                }
            }

            public bool AutoPopulateNumNamesForOnlyBelmeTros
            {
                get
                {
                    switch (GetPreference("AutoPopulateNumNames").NullSafeTrimToLower())
                    {
                        case "2":
                            return true;
                        default:
                            break;
                    }

                    return false;
                }
            }

            public bool AllowSingleWordAbbreviaionReplacement
            {
                get { return GetBoolPreference("AllowSingleWordAbbreviaionReplacement"); }
            }




            public bool PayorInformationRequired
            {
                get
                {
                    return GetBoolPreference("PayorInformationRequired");
                }
            }

            public string DefaultExportFileFormat
            {
                get
                {
                    return GetPreference("DefaultExportFileFormat").NullSafeTrim();
                }
            }


            public ExportFileFormatEumType DefaultExportFileFormatType
            {
                get
                {
                    switch (DefaultExportFileFormat.NullSafeTrimToLower())
                    {
                        case "melvalia":
                            return ExportFileFormatEumType.MelvaLia;
                        default:
                            return ExportFileFormatEumType.Regular;
                    }
                }
            }




            public string ReportsShare
            {
                get
                {
                    return GetPreference("ReportsShare").NullSafeTrim();
                }
            }



            public string ReportsPath
            {
                get
                {
                    return GetPreference("ReportsPath").NullSafeTrim();
                }
            }

            public string ReportRootPath
            {
                get
                {
                    return ReportsShare + ReportsPath;
                }
            }


            public bool AddHeaderToExportFile
            {
                get
                {
                    return GetBoolPreference("AddHeaderToExportFile");
                }
            }

            /// <summary>
            /// If true, OpenCloseReport.aspx will not make a call to the service to generate a system report, but will instead look for files on the share directly.
            /// If false,OpenCloseReport.aspx will call the service to generate a system report for all windows and/or Web.
            /// It will not do this for the system open close report as this is client dependant.
            /// </summary>
            public bool AccessReportsDirectlyFromShare
            {
                get
                {
                    return GetBoolPreference("AccessReportsDirectlyFromShare");
                }
            }




            /// <summary>
            /// If true, When starting a new marriage license, sends client back to 
            /// "Anyone in process of applying for a license can't marry until 2 days after application
            /// publicatoin in NP." Page
            /// </summary>
            public bool MarriageStartNewLicenseGoBackToIntroPage
            {
                get
                {
                    return GetBoolPreference("MarriageStartNewLicenseGoBackToIntroPage");
                }
            }

            public int MaximumYearAgeDifference
            {
                get
                {
                    return GetIntPreference("MaximumYearAgeDifference");
                }
            }

            public string MaximumYearAgeDifferenceWebMessage
            {
                get
                {
                    return GetPreference("MaximumYearAgeDifferenceWebMessage").NullSafeTrim();
                }
            }

            public bool DefaultAdminLooksToActive
            {
                get
                {
                    return GetBoolPreference("DefaultAdminLooksToActive");
                }
            }


            public bool TrackUserSearches
            {
                get
                {
                    return GetBoolPreference("TrackUserSearches");
                }
            }

            public bool PreventDocChangesInTransactionAfterPostIfNotRevised
            {
                get
                {
                    return GetBoolPreference("PreventDocChangesInTransactionAfterPostIfNotRevised");
                }
            }



            public bool ShowIndexing123Queues
            {
                get
                {
                    return GetBoolPreference("ShowIndexing123Queues");
                }
            }

            /// <summary>
            /// 0 is normal Back Post Index Queue, 1 is Index 1 Queue, 2 is Prompt for queue, meaning the individual plans assigned to the order will determine which queue
            /// </summary>
            public int IndexingQueuesBackPostOption
            {
                get
                {
                    return GetIntPreference("IndexingQueuesBackPostOption");
                }
            }


            public IndexingBackPostOption IndexingBackPostOption
            {
                get
                {
                    switch (IndexingQueuesBackPostOption)
                    {
                        case 1:
                            return IndexingBackPostOption.Indexing1Queue;
                        case 2:
                            return IndexingBackPostOption.PromptForQueue;
                        default:
                            return Domain.MainModule.Entities.IndexingBackPostOption.BackPostIndexQueue;
                    }
                }
            }


            public string WebPostageInfo
            {
                get
                {
                    return GetPreference("WebPostageInfo");
                }
            }

            public bool WebShoppingCartOnRight
            {
                get
                {
                    return GetBoolPreference("WebShoppingCartOnRight");
                }
            }


            public string WebShoppingCartLabel
            {
                get
                {
                    var val = GetPreference("WebShoppingCartLabel").NullSafeTrim();
                    if (string.IsNullOrWhiteSpace(val))
                    {
                        return "Shopping Cart";
                    }
                    return val;
                }
            }


            public bool AddRecordDateToCFNExportSearch
            {
                get
                {
                    return GetBoolPreference("AddRecordDateToCFNExportSearch");
                }
            }


            public bool AllowViewingHiddenDocumentsBySubmittingAgent
            {
                get
                {
                    return GetBoolPreference("AllowViewingHiddenDocumentsBySubmittingAgent");
                }
            }



            public string BigPostMessageThreshold
            {
                get
                {
                    return GetPreference("BigPostMessageThreshold").NullSafeTrim();
                }
            }



            public int BigDocCountThreshold
            {
                get
                {
                    if (this.BigPostMessageThreshold.IsEmpty() || !BigPostMessageThreshold.Contains(","))
                    {
                        return 0;
                    }

                    var bits = BigPostMessageThreshold.Split(',');
                    int val = 0;
                    int.TryParse(bits[0], out val);
                    return val;
                }
            }

            public int BigPageCountThreshold
            {
                get
                {
                    if (this.BigPostMessageThreshold.IsEmpty() || BigPostMessageThreshold.Contains(",") == false)
                    {
                        return 0;
                    }

                    var bits = BigPostMessageThreshold.Split(',');
                    int val = 0;
                    int.TryParse(bits[1], out val);
                    return val;
                }
            }

            public bool TellerIntegrationActive
            {
                get { return this.GetBoolPreference("TellerIntegrationActive"); }
            }

            public string TellerDirectory
            {
                get { return this.GetPreference("TellerDirectory").NullSafeTrim(); }
            }

            public string TellerBackupDirectory
            {
                get { return this.GetPreference("TellerBackupDirectory").NullSafeTrim(); }
            }

            public string TellerPaymentRequestLink
            {
                get { return this.GetPreference("TellerPaymentRequestLink").NullSafeTrim(); }
            }

            /// for example  "AmountDue2"
            public string TellerExciseDocumentProperty
            {
                get { return this.GetPreference("TellerExciseDocumentProperty").NullSafeTrim(); }
            }

            public string NSFPaymentTypes
            {
                get { return this.GetPreference("NSFPaymentTypes").NullSafeTrimToLower(); }
            }

            public string NSFPaymentTypesCheckList
            {
                get
                {
                    var x = NSFPaymentTypes;
                    if (x.IsEmpty())
                    {
                        return x;
                    }

                    if (!x.StartsWith(","))
                    {
                        x = "," + x;
                    }

                    if (!x.EndsWith(","))
                    {
                        x = x + ",";
                    }

                    return x;
                }
            }

            public bool ShowOldVerifyQueue
            {
                get
                {
                    return GetBoolPreference("ShowOldVerifyQueue");
                }
            }

            public int MaxWebBelmeTroFileuploadSizeInBytes
            {
                get
                {
                    return this.GetIntPreference("MaxWebBelmeTroFileuploadSizeInBytes");
                }
            }

            public string MarriageApplicationPrintProgramControl
            {
                get { return this.GetPreference("MarriageApplicationPrintProgramControl"); }
            }


            public long OrderIDToAllowChangingAgentInfo
            {
                get
                {
                    return this.GetLongPreference("OrderIDToAllowChangingAgentInfo");
                }
            }


            public bool AllowReetRefund
            {
                get
                {
                    return this.GetBoolPreference("AllowReetRefund");
                }
            }

            public bool ShowAddressFieldsForCreditCards
            {
                get
                {
                    return GetBoolPreference("ShowAddressFieldsForCreditCards");
                }
            }

            public string WebDocPurchasePageSelectionHelpMessage
            {
                get
                {
                    return GetPreference("WebDocPurchasePageSelectionHelpMessage");
                }
            }

            public bool IncludeCountyToStateDocTypeMappingFileInExport
            {
                get
                {
                    return this.GetBoolPreference("IncludeCountyToStateDocTypeMappingFileInExport");
                }
            }

            public int BelmeTroStatusImageStampDelay
            {
                get
                {
                    int val = this.GetIntPreference("BelmeTroStatusImageStampDelay");
                    if (val < 1)
                    {
                        val = 1;
                    }
                    return val;
                }
            }

            public bool WebCartShowTotalPages
            {
                get
                {
                    return this.GetBoolPreference("WebCartShowTotalPages");
                }
            }


            public bool WebCartPurchaseShowNextButton
            {
                get
                {
                    return this.GetBoolPreference("WebCartPurchaseShowNextButton");
                }
            }

            public int WebCartPurchaseNextDelay
            {
                get
                {
                    int val = this.GetIntPreference("WebCartPurchaseNextDelay");
                    if (val < 2)
                    {
                        val = 2;
                    }
                    return val;
                }
            }

            public bool WebCartPurchaseSkipDelay
            {
                get
                {
                    return this.GetIntPreference("WebCartPurchaseNextDelay") == -1;
                }
            }





            public bool EnableTriggerToCheckForDuplicateCFN
            {
                get
                {
                    return this.GetBoolPreference("EnableTriggerToCheckForDuplicateCFN");
                }
            }

            public bool EnableTriggerToCheckForDuplicateBookPage
            {
                get
                {
                    return this.GetBoolPreference("EnableTriggerToCheckForDuplicateBookPage");
                }
            }

            public bool EnableTriggerToCheckForDuplicateReceiptNumber
            {
                get
                {
                    return this.GetBoolPreference("EnableTriggerToCheckForDuplicateReceiptNumber");
                }
            }

            public bool PreventApprovedCheckRequestsFromBeingDeniedVodied
            {
                get
                {
                    return this.GetBoolPreference("PreventApprovedCheckRequestsFromBeingDeniedVodied");
                }
            }

            public long MinOrderIDForTriggerToCheck
            {
                get
                {
                    return this.GetLongPreference("MinOrderIDForTriggerToCheck");
                }
            }


            public bool ShowInIndexVerifyQueuePageCount
            {
                get
                {
                    return GetBoolPreference("ShowInIndexVerifyQueuePageCount");
                }
            }
            public bool ShowInIndexVerifyQueueAbstractCount
            {
                get
                {
                    return GetBoolPreference("ShowInIndexVerifyQueueAbstractCount");
                }
            }
            public bool ShowInIndexVerifyQueueItemCount1
            {
                get
                {
                    return GetBoolPreference("ShowInIndexVerifyQueueItemCount1");
                }
            }
            public bool ShowInIndexVerifyQueueItemCount2
            {
                get
                {
                    return GetBoolPreference("ShowInIndexVerifyQueueItemCount2");
                }
            }

            public bool ShowInIndexVerifyQueueTransferFormPageCount
            {
                get
                {
                    return GetBoolPreference("ShowInIndexVerifyQueueTransferFormPageCount");
                }
            }
            public bool ShowInIndexVerifyQueueNumberField75
            {
                get
                {
                    return GetBoolPreference("ShowInIndexVerifyQueueNumberField75");
                }
            }
            public bool ShowInIndexVerifyQueueNumberField76
            {
                get
                {
                    return GetBoolPreference("ShowInIndexVerifyQueueNumberField76");
                }
            }
            public bool ShowInIndexVerifyQueueNumberField80
            {
                get
                {
                    return GetBoolPreference("ShowInIndexVerifyQueueNumberField80");
                }
            }
            public bool SkipRefreshBinMenus
            {
                get
                {
                    return GetBoolPreference("SkipRefreshBinMenus");
                }
            }
            public int RemoveFloatingStampOption
            {
                get
                {
                    return GetIntPreference("RemoveFloatingStampOption");
                }
            }

            public RemoveFloatingStampOptions RemoveFloatingStamp
            {
                get
                {
                    switch (RemoveFloatingStampOption)
                    {
                        case 1:
                            return RemoveFloatingStampOptions.AlwaysRemove;
                        case 2:
                            return RemoveFloatingStampOptions.PromptEachTime;
                        default:
                            return RemoveFloatingStampOptions.AlwaysKeep;
                    }
                }
            }

            public bool WebAllowAllUsersToPurchaseHideFromWebDocuments
            {
                get { return GetBoolPreference("WebAllowAllUsersToPurchaseHideFromWebDocuments"); }
            }

            public string WebPurchaseRestrictedDocTypes
            {
                get
                {
                    var x = GetPreference("WebPurchaseRestrictedDocTypes").NullSafeTrim();
                    if (!x.StartsWith(","))
                    {
                        x = "," + x;
                    }

                    if (!x.EndsWith(","))
                    {
                        x = x + ",";
                    }

                    return x;
                }
            }

            public string LandmarkWebURL
            {
                get { return GetPreference("LandmarkWebURL").NullSafeTrim(); }
            }

            public bool AutoPopulatePageCount
            {
                get { return GetBoolPreference("AutoPopulatePageCount"); }
            }

            public string WebNewBelmetroHeaderInfo
            {
                get { return GetPreference("WebNewBelmetroHeaderInfo"); }
            }

            public bool WebShowReceiptLink
            {
                get { return GetBoolPreference("WebShowReceiptLink"); }
            }

            public string WebMarriageFooterText
            {
                get { return GetPreference("WebMarriageFooterText"); }
            }

            public string WebMarriageTopText
            {
                get { return GetPreference("WebMarriageTopText"); }
            }

            public string WebMarriageKioskSessionTimeoutMessage
            {
                get { return GetPreference("WebMarriageKioskSessionTimeoutMessage"); }
            }

            public string NoLanguageACPMessage
            {
                get
                {
                    return GetPreference("NoLanguageACPMessage");
                }
            }

            public string MarriageDocTypesRequiredToPost
            {
                get
                {
                    return GetPreference("MarriageDocTypesRequiredToPost").NullSafeTrim();
                }
            }

            public bool ReLabelCaseNumberSearchExciseNumberSearch
            {
                get { return GetBoolPreference("ReLabelCaseNumberSearchExciseNumberSearch"); }
            }

            public bool UseAltCrystalPrintDialog
            {
                get { return GetBoolPreference("UseAltCrystalPrintDialog"); }
            }


            public bool ShowPrinterDialogWhenPrintingCopies
            {
                get { return GetBoolPreference("ShowPrinterDialogWhenPrintingCopies"); }
            }

            public string CreditCardProviderSecondAccountLocation
            {
                get { return GetPreference("CreditCardProviderSecondAccountLocation").NullSafeTrim(); }
            }

            public int BookPageSearchFormatLength
            {
                get { return GetIntPreference("BookPageSearchFormatLength"); }
            }

            public string FinalizeMarriagePrompt
            {
                get { return GetPreference("FinalizeMarriagePrompt").NullSafeTrim(); }
            }

            public bool PromptToGetNextForCopyQueues
            {
                get { return GetBoolPreference("PromptToGetNextForCopyQueues"); }
            }

            public int ExciseTaxPaymentDaysWarning
            {
                get { return GetIntPreference("ExciseTaxPaymentDaysWarning"); }
            }

            public bool ShowChangeTransactionLocation
            {
                get { return GetBoolPreference("ShowChangeTransactionLocation"); }
            }

            public bool ShowMiddleNameOnWebForFraudAlert
            {
                get { return GetBoolPreference("ShowMiddleNameOnWebForFraudAlert"); }
            }

            public bool WebShowFraudAlertParcelID
            {
                get { return GetBoolPreference("WebShowFraudAlertParcelID"); }
            }

            public bool WebShowFraudAlertLegalDescription
            {
                get { return GetBoolPreference("WebShowFraudAlertLegalDescription"); }
            }

            public bool WebShowFraudAlertAtLeastOneLegalOption
            {
                get { return this.WebShowFraudAlertAddress || this.WebShowFraudAlertParcelID || this.WebShowFraudAlertLegalDescription; }
            }

            public bool ShowIndexGroupSearchOption
            {
                get { return ShowIndexGrouping && IndexGroupOptionText.IsEmpty() == false; }
            }

            public string IndexGroupOptionText
            {
                get
                {
                    return GetPreference("IndexGroupOptionText").NullSafeTrim();
                }
            }

            public bool AllowAutoIndexToUpdateIndexedDocsNotYetVerified
            {
                get
                {
                    return this.GetBoolPreference("AllowAutoIndexToUpdateIndexedDocsNotYetVerified");
                }
            }


            public bool TrieDataOverTheCounterActive
            {
                get { return this.GetBoolPreference("TrieDataOverTheCounterActive"); }
            }

            /// <summary>
            /// Set to 1 if document comes from Trie.
            /// Set to 2 if document is kept locally, but needs a translator to use it.
            /// Set to 3 if it's a windows client but the image browser is a web page and we need ot pass all settings over. 
            /// </summary>
            public int TrieDataOverTheCounterShowImageMethod
            {
                get { return GetIntPreference("TrieDataOverTheCounterShowImageMethod"); }
            }



            public string TrieDataOverTheCounterURL
            {
                get
                {
                    return this.GetPreference("TrieDataOverTheCounterURL").NullSafeTrim();
                }
            }

            public string TrieDataOverTheCounterSubscriberCode
            {
                get
                {
                    return this.GetPreference("TrieDataOverTheCounterSubscriberCode").NullSafeTrim();
                }
            }

            public string TrieDataOverTheCounterToken
            {
                get
                {
                    return this.GetPreference("TrieDataOverTheCounterToken").NullSafeTrim();
                }
            }

            public string TrieDataOverTheCounterPublisherId
            {
                get
                {
                    return this.GetPreference("TrieDataOverTheCounterPublisherId").NullSafeTrim();
                }
            }
            public bool TrieDataOverTheCounterCertifyShowCaseDocs
            {
                get { return this.GetBoolPreference("TrieDataOverTheCounterCertifyShowCaseDocs"); }
            }
            public bool TrieDataOverTheCounterPassBookTypeWithCFN
            {
                get { return this.GetBoolPreference("TrieDataOverTheCounterPassBookTypeWithCFN"); }
            }

            public string TrieDataOverTheCounterImageURLReplacement
            {
                get
                {
                    return this.GetPreference("TrieDataOverTheCounterImageURLReplacement").NullSafeTrim();
                }
            }

            public string TrieDataOverTheCounterImageURLSearch
            {
                get
                {
                    if (!TrieDataOverTheCounterImageURLReplacement.NullSafeTrim().Contains("|"))
                    {
                        return "";
                    }

                    return TrieDataOverTheCounterImageURLReplacement.NullSafeTrim().Split('|')[0].NullSafeTrim();
                }
            }

            public string TrieDataOverTheCounterImageURLReplace
            {
                get
                {
                    if (!TrieDataOverTheCounterImageURLReplacement.NullSafeTrim().Contains("|"))
                    {
                        return "";
                    }

                    return TrieDataOverTheCounterImageURLReplacement.NullSafeTrim().Split('|')[1].NullSafeTrim();
                }
            }

            public bool TrieDataOverTheCounterPreventPurchaseofUnVerifiedDocs
            {
                get { return this.GetBoolPreference("TrieDataOverTheCounterPreventPurchaseofUnVerifiedDocs"); }
            }

            public bool TrieDataOverTheCounterPreventPurchaseofUnRedactedDocs
            {
                get { return this.GetBoolPreference("TrieDataOverTheCounterPreventPurchaseofUnRedactedDocs"); }
            }

            public bool TrieDataOnTheWebActive
            {
                get { return this.GetBoolPreference("TrieDataOnTheWebActive"); }
            }

            public string TrieDataOnTheWebURL
            {
                get
                {
                    return this.GetPreference("TrieDataOnTheWebURL").NullSafeTrim();
                }
            }

            public string TrieDataOnTheWebSubscriberCode
            {
                get
                {
                    return this.GetPreference("TrieDataOnTheWebSubscriberCode").NullSafeTrim();
                }
            }

            public string TrieDataOnTheWebToken
            {
                get
                {
                    return this.GetPreference("TrieDataOnTheWebToken").NullSafeTrim();
                }
            }

            public string TrieDataOnTheWebPublisherId
            {
                get
                {
                    return this.GetPreference("TrieDataOnTheWebPublisherId").NullSafeTrim();
                }
            }

            public bool TrieDataOnTheWebPassBookTypeWithCFN
            {
                get { return this.GetBoolPreference("TrieDataOnTheWebPassBookTypeWithCFN"); }
            }

            public bool TrieDataOnTheWebPreventPurchaseofUnRedactedDocs
            {
                get { return this.GetBoolPreference("TrieDataOnTheWebPreventPurchaseofUnRedactedDocs"); }
            }

            public string TrieDataOnTheWebShoppingCartHeader
            {
                get
                {
                    return this.GetPreference("TrieDataOnTheWebShoppingCartHeader").NullSafeTrim();
                }
            }

            public string SingleLegalFieldLegalLabel
            {
                get { return GetPreference("SingleLegalFieldLegalLabel"); }
            }

            public string SingleLegalFieldParcelIdLabel
            {
                get { return GetPreference("SingleLegalFieldParcelIdLabel"); }
            }

            public string SingleLegalFieldCaseNumberLabel
            {
                get { return GetPreference("SingleLegalFieldCaseNumberLabel"); }
            }


            public DateTime GetAgentReportLastRunDate()
            {
                string val = GetPreference("AgentReportLastRunDate");
                DateTime ret = DateTime.MinValue;
                DateTime.TryParse(val, out ret);
                return ret;
            }

            public string MonthlyAgentReport
            {
                get { return GetPreference("MonthlyAgentReport"); }
            }

            public bool FraudAlertQueryAddOptionRecompile
            {
                get { return GetBoolPreference("FraudAlertQueryAddOptionRecompile"); }
            }


            public string WebCartUnredactedDocumentMsg
            {
                get
                {
                    return GetPreference("WebCartUnredactedDocumentMsg");
                }
            }

            public bool GSCCCAClientAcceptsRejects { get { return GetBoolPreference("GSCCCAClientAcceptsRejects"); } }
            public string GSCCCAAcceptPackageErrorMessage { get { return GetPreference("GSCCCAAcceptPackageErrorMessage"); } }
            public string GSCCCARejectPackageErrorMessage { get { return GetPreference("GSCCCARejectPackageErrorMessage"); } }
            public bool GSCCCAAutoRemoveBelmetroNames { get { return GetBoolPreference("GSCCCAAutoRemoveBelmetroNames"); } }
            public bool GSCCCAShowParticipantGrid { get { return GetBoolPreference("GSCCCAShowParticipantGrid"); } }
            public bool GSCCCAAutoValidateParticipants { get { return GetBoolPreference("GSCCCAAutoValidateParticipants"); } }

            public bool ShowPrintLabelCopyForAllDocumentsOnDoneTab
            {
                get { return GetBoolPreference("ShowPrintLabelCopyForAllDocumentsOnDoneTab"); }
            }

            public string PropertyFraudAlertSendEmailButtonText
            {
                get
                {
                    return GetPreference("PropertyFraudAlertSendEmailButtonText");
                }
            }

            public string GSCCCAAcceptPackageWarningMessage
            {
                get { return GetPreference("GSCCCAAcceptPackageWarningMessage"); }
            }

            public string GSCCCARejectPackageWarningMessage
            {
                get { return GetPreference("GSCCCARejectPackageWarningMessage"); }
            }

            public int MaxRecordBookNumberLength
            {
                get { return GetIntPreference("MaxRecordBookNumberLength"); }
            }
            public int MaxRecordPageNumberLength
            {
                get { return GetIntPreference("MaxRecordPageNumberLength"); }
            }

            public string FinanceExportSaveBackupFolder
            {
                get
                {
                    var val = GetPreference("FinanceExportSaveBackupFolder").NullSafeTrim();
                    if (!val.EndsWith("\\") && !val.IsEmpty())
                    {
                        val = val + "\\";
                    }
                    return val;

                }
            }

            public bool UseLastUsedFieldGroupWhenAddingNewLegal
            {
                get { return GetBoolPreference("UseLastUsedFieldGroupWhenAddingNewLegal"); }
            }

            public bool ProcessPriaDocumentParcelIds
            {
                get { return GetBoolPreference("ProcessPriaDocumentParcelIds"); }
            }

            public bool WebShowFraudCompleteRegisterCaptcha
            {
                get
                {
                    return GetBoolPreference("WebShowFraudCompleteRegisterCaptcha");
                }

            }

            public string WebShowFraudCaptureEmailOptionMessage
            {
                get
                {
                    return GetPreference("WebShowFraudCaptureEmailOptionMessage");
                }

            }

            public bool BelmeTroFileFormatDekalb
            {
                get
                {
                    return GetBoolPreference("BelmeTroFileFormatDekalb");
                }

            }

            public int GAExportImageType
            {
                get
                {
                    return GetIntPreference("GAExportImageType");

                }

            }

            /// <summary>e-records arrive as Dorvovel files, whose documents are merged per order.</summary>
            public bool BelmeTroFileFormatDorvovel
            {
                get
                {
                    return GetBoolPreference("BelmeTroFileFormatDorvovel");
                }
            }

            public string BelmeTroFileAgentCode
            {
                get
                {
                    return GetPreference("BelmeTroFileAgentCode");
                }

            }

            public bool LookupTaxDistrictByParcelId
            {
                get { return GetBoolPreference("LookupTaxDistrictByParcelId"); }
            }

            public bool FraudAlertRequireVerifyDate
            {
                get { return GetBoolPreference("FraudAlertRequireVerifyDate"); }
            }

            public string WebShowFraudAlertParcelIDFormat
            {
                get { return GetPreference("WebShowFraudAlertParcelIDFormat").NullSafeTrim(); }
            }


            public string ValidationRuleETAXReviewBox7FieldName
            {
                get { return GetPreference("ValidationRuleETAXReviewBox7FieldName").NullSafeTrim(); }
            }


            public bool GAExportSkipNameAndLegalLengthValidation
            {
                get
                {
                    return GetBoolPreference("GAExportSkipNameAndLegalLengthValidation");
                }

            }
            public bool HideWAMarriageGaurdianCourtOrderQuestions
            {
                get
                {
                    return GetBoolPreference("HideWAMarriageGaurdianCourtOrderQuestions");
                }

            }

            /// <summary>
            /// This setting means pass true when requesting payment, to use the revised fees workflow.
            /// </summary>
            public bool CreditCardRevisedFeesWorkflow()
            {
                return GetBoolPreference("CreditCardRevisedFeesWorkflow");
            }


            public string DocTypeIDsToAutoBelmeTro
            {
                get
                {
                    return GetPreference("DocTypeIDsToAutoBelmeTro").NullSafeTrim();
                }
            }

            public string LegalSearchLinksFilterInDetailsClient
            {
                get
                {
                    return GetPreference("LegalSearchLinksFilterInDetailsClient").NullSafeTrimToLower();
                }
            }

            public string LegalSearchLinksFilterInDetailsWeb
            {
                get
                {
                    return GetPreference("LegalSearchLinksFilterInDetailsWeb").NullSafeTrimToLower();
                }
            }

            /// <summary>
            /// Transfers form page endorsements to the first page
            /// and resorts them out above the other legal endorsements.
            /// </summary>
            public bool AllTransferPageEndorsementsShouldBePageOne
            {
                get
                {
                    return GetBoolPreference("allTransferPageEndorsementsShouldBePageOne");
                }
            }
        }

    }
}

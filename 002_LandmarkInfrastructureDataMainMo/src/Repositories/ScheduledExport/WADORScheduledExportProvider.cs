/*
 * Builds one XML affidavit package per row of a DataSet's second table, then either writes each
 * package to a directory or posts it to a SOAP service, collecting one status line per row. Submit
 * stores the repositories passed to it in fields. For each row it calls CreateReetaXmlPackage,
 * which reads columns through GetRowValue and GetRowDecimal, loads the matching Document, computes
 * sale and tax totals and serializes a REETA object. GetStatusStringFromResponseXml parses service
 * replies into the REETA_REPLY classes. Settings and jurisdictions load on first use and stay
 * cached for the life of the instance, so the repository fields must be assigned before either is
 * read.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.REET.Export;
using Landmark.Infrastructure.Services;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

// disable warning for missing XML comments
#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.Repositories.ScheduledExport
{
    /// <summary>
    /// Deserialization target for a service reply. The attributes bind the root to the reply's XML
    /// namespace, so a root element in another namespace fails to deserialize.
    /// GetStatusStringFromResponseXml reads STATUS and AFFIDAVIT from it.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/ReetWebServiceReply.xsd")]
    [XmlRoot(Namespace = "http://tempuri.org/ReetWebServiceReply.xsd", IsNullable = false)]
    public class REETA_REPLY
    {

        private REETA_REPLYSTATUS sTATUSField;

        private REETA_REPLYAFFIDAVIT aFFIDAVITField;

        public REETA_REPLYSTATUS STATUS
        {
            get { return this.sTATUSField; }
            set { this.sTATUSField = value; }
        }

        public REETA_REPLYAFFIDAVIT AFFIDAVIT
        {
            get { return this.aFFIDAVITField; }
            set { this.aFFIDAVITField = value; }
        }
    }
    /// <summary>
    /// Reply summary. The counts arrive as strings and are parsed only where needed, as
    /// TOTAL_ERROR_COUNT is in GetStatusStringFromResponseXml.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/ReetWebServiceReply.xsd")]
    public class REETA_REPLYSTATUS
    {

        private string aFFIDAVIT_COUNTField;

        private string tOTAL_ERROR_COUNTField;

        private string sUBMIT_COMPLETEDField;

        public string AFFIDAVIT_COUNT
        {
            get { return this.aFFIDAVIT_COUNTField; }
            set { this.aFFIDAVIT_COUNTField = value; }
        }

        public string TOTAL_ERROR_COUNT
        {
            get { return this.tOTAL_ERROR_COUNTField; }
            set { this.tOTAL_ERROR_COUNTField = value; }
        }

        public string SUBMIT_COMPLETED
        {
            get { return this.sUBMIT_COMPLETEDField; }
            set { this.sUBMIT_COMPLETEDField = value; }
        }
    }
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/ReetWebServiceReply.xsd")]
    public class REETA_REPLYAFFIDAVIT
    {
        private string aFFIDAVIT_NUMField;

        private string rECEIPT_NUMField;

        private string eRROR_COUNTField;

        /// <summary>
        /// A single error element. Only its CODE and MESSAGE are reported, and only when
        /// TOTAL_ERROR_COUNT is above zero.
        /// </summary>
        private REETA_REPLYAFFIDAVITERROR eRRORField;

        public string AFFIDAVIT_NUM
        {
            get { return this.aFFIDAVIT_NUMField; }
            set { this.aFFIDAVIT_NUMField = value; }
        }

        public string RECEIPT_NUM
        {
            get { return this.rECEIPT_NUMField; }
            set { this.rECEIPT_NUMField = value; }
        }

        public string ERROR_COUNT
        {
            get { return this.eRROR_COUNTField; }
            set { this.eRROR_COUNTField = value; }
        }

        public REETA_REPLYAFFIDAVITERROR ERROR
        {
            get { return this.eRRORField; }
            set { this.eRRORField = value; }
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/ReetWebServiceReply.xsd")]
    public class REETA_REPLYAFFIDAVITERROR
    {

        private string cODEField;

        private string mESSAGEField;

        public string CODE
        {
            get { return this.cODEField; }
            set { this.cODEField = value; }
        }

        public string MESSAGE
        {
            get { return this.mESSAGEField; }
            set { this.mESSAGEField = value; }
        }
    }

    public class WADORScheduledExportProvider : IScheduledExportProvider
    {

        /// <summary>
        /// These repository fields stay empty until Submit assigns them. Members that read them,
        /// including the public RoundData and Jurisdictions, depend on Submit having run first.
        /// </summary>
        IExportRepository _exportRepository;
        IDocumentRepository _documentRepository;
        ISettingRepository _settingRepository;
        IJurisdictionRepository _jurisdictionRepository;
        ILogInfoRepository _logInfoRepository;
        /// <summary>
        /// Caches behind the Setting and Jurisdictions properties; null means not loaded yet.
        /// </summary>
        Setting.Retriever _retriever = null;
        List<Jurisdiction> _jurisidictions = null;

        /// <summary>
        /// Sends one package through a channel created for the given url and returns the service's
        /// reply text. A failure does not throw: the exception text becomes the return value,
        /// GetStatusStringFromResponseXml then fails to parse it, and so it is reported as an
        /// error.
        /// </summary>
        private string SubmitPackage(string url, string userId, string password, string package)
        {
            string result = null;
            IReetXmlSubmit proxy = null;
            try
            {
                proxy = ServiceUtilities.GetChannelFactory<IReetXmlSubmit>(url, 5).CreateChannel();
                result = proxy.XmlSubmit(userId, password, package, false);
                ((ICommunicationObject)proxy).Close();
            }
            catch (Exception ex)
            {
                // A channel that failed may be faulted, and Close would throw again on it. Abort
                // releases the channel without that graceful shutdown.
                if (proxy != null)
                    ((ICommunicationObject)proxy).Abort();
                result = ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// Same create, call, then close-or-abort pattern as SubmitPackage, against a different
        /// service contract.
        /// </summary>
        private string SubmitPackageTest(string url, string userId, string password, string package)
        {
            string result = null;
            IReetSubmitSoapTest proxy = null;
            try
            {
                proxy = ServiceUtilities.GetChannelFactory<IReetSubmitSoapTest>(url, 5).CreateChannel();
                result = proxy.XmlSubmit(userId, password, package, false);
                ((ICommunicationObject)proxy).Close();
            }
            catch (Exception ex)
            {
                if (proxy != null)
                    ((ICommunicationObject)proxy).Abort();
                result = ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// Same pattern again, against a third service contract.
        /// </summary>
        private string SubmitPackageLive(string url, string userId, string password, string package)
        {
            string result = null;
            IReetSubmitSoapLive proxy = null;
            try
            {
                proxy = ServiceUtilities.GetChannelFactory<IReetSubmitSoapLive>(url, 5).CreateChannel();
                result = proxy.XmlSubmit(userId, password, package, false);
                ((ICommunicationObject)proxy).Close();
            }
            catch (Exception ex)
            {
                if (proxy != null)
                    ((ICommunicationObject)proxy).Abort();
                result = ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns null when the table has no such column. A DBNull cell converts to an empty
        /// string, so callers test with IsNullOrEmpty to cover both cases.
        /// </summary>
        private string GetRowValue(DataRow row, string columnName)
        {
            string result = null;
            if (row.Table.Columns.Contains(columnName))
            {
                result = Convert.ToString(row[columnName]);
            }
            return result;
        }

        /// <summary>
        /// Convert.ToDecimal parses the text using the current culture.
        /// </summary>
        private decimal GetRowDecimal(DataRow row, string columnName)
        {
            string value = GetRowValue(row, columnName);
            return string.IsNullOrEmpty(value) ? decimal.Zero : Convert.ToDecimal(value);
        }

        /// <summary>
        /// This is a bit tricky to read with all of the nulllity checks.  We don't want to send empty elements per Department of Revenue spec's.
        /// Element val value requirements are reflected in 
        /// <see cref="Landmark.Infrastructure.Data.MainModule.Repositories.ScheduledExport.WADORScheduledExportProvider"/>
        /// </summary>
        /// <param name="row">datarow from the DataSet that contains a matching data structure indicated in the code.</param>
        /// <returns>the serialized REETA xml package</returns>
        private string CreateReetaXmlPackage(DataRow row)
        {
            string result = null;

            // A missing or non-numeric DOCUMENTID leaves docId at 0 before the document lookup.
            long docId = 0;
            long.TryParse(GetRowValue(row, "DOCUMENTID"), out docId);
            Document doc = _documentRepository.GetDocumentForReet((int)docId);
            
            // we need to make sure our rounding algorithim is applied before sending to Dor.
            doc.RoundingRule = Setting.FeeCalculationRoundingRule;

            // REETA xml object root
            var reeta = new REETA();
            
            reeta.AFFIDAVIT = new REETAAFFIDAVIT();
            // Each flag column becomes the string "true" or "false". Only a case-insensitive "Y"
            // gives "true", so a missing column, an empty cell or any other value gives "false".
            reeta.AFFIDAVIT.PARTIAL_SALE = string.Equals(GetRowValue(row, "PARTIAL_SALE"), "Y", StringComparison.CurrentCultureIgnoreCase) ? "true" : "false";

            string propadd = GetRowValue(row, "PROPERTY_STREET_ADDRESS");
            // An empty address is replaced with the SEE AFFIDAVIT placeholder. The same fallback
            // is used below for the property description, exemption explanation, correspondent
            // surname and legal description, and for every COUNTRY, so those elements are never
            // empty.
            reeta.AFFIDAVIT.PROP_ST_ADDRESS = !string.IsNullOrEmpty(propadd) ? propadd : "SEE AFFIDAVIT";

            // These values pass through unchanged, so a missing column leaves the property null.
            reeta.AFFIDAVIT.COUNTY_NAME = GetRowValue(row, "COUNTY_NAME");
            reeta.AFFIDAVIT.CITY_NAME = GetRowValue(row, "CITY_NAME");
            reeta.AFFIDAVIT.LOC_CODE = GetRowValue(row, "LOCATION_CODE");
            reeta.AFFIDAVIT.PARCEL_SEGREGATED = string.Equals(GetRowValue(row, "PARCEL_SEGREGATED_FLAG"), "Y", StringComparison.CurrentCultureIgnoreCase) ? "true" : "false";
            reeta.AFFIDAVIT.EXEMPT_PROPERTY = string.Equals(GetRowValue(row, "EXEMPT_NONPROFIT_FLAG"), "Y", StringComparison.CurrentCultureIgnoreCase) ? "true" : "false";
            reeta.AFFIDAVIT.FORESTLAND = string.Equals(GetRowValue(row, "FOREST_LAND_FLAG"), "Y", StringComparison.CurrentCultureIgnoreCase) ? "true" : "false";
            reeta.AFFIDAVIT.OPEN_SPACE = string.Equals(GetRowValue(row, "CURRENT_USE_FLAG"), "Y", StringComparison.CurrentCultureIgnoreCase) ? "true" : "false";
            reeta.AFFIDAVIT.HISTORIC = string.Equals(GetRowValue(row, "HISTORIC_PROPERTY_FLAG"), "Y", StringComparison.CurrentCultureIgnoreCase) ? "true" : "false";
            reeta.AFFIDAVIT.CONTINUANCE = string.Equals(GetRowValue(row, "CONTINUANCE_FLAG"), "Y", StringComparison.CurrentCultureIgnoreCase) ? "true" : "false";

            string personalPropDesc = GetRowValue(row, "PROPERTY_TYPE");
            reeta.AFFIDAVIT.PERSONAL_PROP_DESC = !string.IsNullOrEmpty(personalPropDesc) ? personalPropDesc : "SEE AFFIDAVIT"; 

            reeta.AFFIDAVIT.EXEMPTION_CODE = GetRowValue(row, "EXEMPTION_CODE");

            string exemptExplain = GetRowValue(row, "EXEMPT_REASON");
            reeta.AFFIDAVIT.EXEMPTION_EXPLANATION = !string.IsNullOrEmpty(exemptExplain) ? exemptExplain : "SEE AFFIDAVIT";

            reeta.AFFIDAVIT.DOC_TYPE = GetRowValue(row, "DOCUMENT_TYPE");

            // If SALE_DATE is missing or cannot be parsed, TryParse leaves DateTime.MinValue, and
            // that value is sent in the sortable "s" format.
            DateTime dateResult = DateTime.MinValue;
            DateTime.TryParse(GetRowValue(row, "SALE_DATE"), out dateResult);
            reeta.AFFIDAVIT.DOC_DATE = dateResult.ToString("s");

            string personalPropertyAmount = GetRowValue(row, "PERSONAL_DED");
            // decimal.Parse throws on a non-numeric value, and that exception leaves Submit and
            // stops the remaining rows. Rounding here is fixed at two places away from zero,
            // independent of RoundData; for example 1500.005 becomes 1500.01.
            decimal personalProp = string.IsNullOrEmpty(personalPropertyAmount) ? decimal.Zero : decimal.Parse(personalPropertyAmount);
            personalProp = decimal.Round(personalProp, 2, MidpointRounding.AwayFromZero);

            reeta.AFFIDAVIT.PERSONAL_PROPERTY_AMT = personalProp.ToString();

            string saleAmount = GetRowValue(row, "SALE_AMOUNT");
            decimal taxSalePrice = string.IsNullOrEmpty(saleAmount) ? decimal.Zero : decimal.Parse(saleAmount);
            taxSalePrice = decimal.Round(taxSalePrice, 2, MidpointRounding.AwayFromZero);

            reeta.AFFIDAVIT.TAXABLE_SELL_PRICE = taxSalePrice.ToString();

            // The gross price is the sum of the two already-rounded amounts; for example 2500.00
            // of personal property plus 300000.00 taxable gives 302500.00.
            decimal grossSalePrice = personalProp + taxSalePrice;
            reeta.AFFIDAVIT.GROSS_SELL_PRICE = grossSalePrice.ToString();

            // State and local tax come from the Document, after the rounding rule was assigned to
            // it above. The other charges come straight from the row.
            decimal stateTax = doc.GetStateReet();
            decimal localTaxValue = doc.GetLocalReet();
            // A missing column or an empty cell counts as zero; other values must be numeric.
            decimal delqInterestStateValue = GetRowDecimal(row, "STATE_INTEREST");
            decimal delqInterestLocalValue = GetRowDecimal(row, "LOCAL_INTEREST");
            decimal delqPenaltyValue = GetRowDecimal(row, "STATE_PENALTY");
            decimal stateTechFee = GetRowDecimal(row, "STATE_TECH");
            decimal processingFee = GetRowDecimal(row, "LOCAL_PROCESSING");

            // The sub-total covers taxes, interest and penalty; the tech and processing fees are
            // added after it to form TOTAL_DUE. For example 1000 + 500 + 10 + 5 + 20 gives 1535,
            // and with fees of 5 and 10 the total due is 1550.
            decimal subTotal = stateTax + localTaxValue + delqInterestStateValue + delqInterestLocalValue + delqPenaltyValue;
            decimal totalDue = subTotal + stateTechFee + processingFee;

            reeta.AFFIDAVIT.EXCISE_TAX_STATE = stateTax.ToString();
            reeta.AFFIDAVIT.EXCISE_TAX_LOCAL = localTaxValue.ToString();
            reeta.AFFIDAVIT.DELQ_INT_STATE = delqInterestStateValue.ToString();
            reeta.AFFIDAVIT.DELQ_INT_LOCAL = delqInterestLocalValue.ToString();
            reeta.AFFIDAVIT.DELQ_PENALTY = delqPenaltyValue.ToString();
            reeta.AFFIDAVIT.SUB_TOTAL = subTotal.ToString();
            reeta.AFFIDAVIT.STATE_TECH_FEE = stateTechFee.ToString();
            reeta.AFFIDAVIT.PROCESSING_FEE = processingFee.ToString();
            reeta.AFFIDAVIT.TOTAL_DUE = totalDue.ToString();

            // dateResult is reused here. A failed parse resets it to MinValue, so a bad
            // RECEIPTDATE does not inherit the sale date.
            DateTime.TryParse(GetRowValue(row, "RECEIPTDATE"), out dateResult);
            reeta.AFFIDAVIT.RECEIPT_DATE = dateResult.ToString("s");
            reeta.AFFIDAVIT.RECEIPT_NUM = GetRowValue(row, "RECEIPTNUMBER");

            string instrumentNumber = GetRowValue(row, "INSTRUMENT_NUMBER");

            string noteDor = GetRowValue(row, "NOTE_TO_DOR");
            reeta.AFFIDAVIT.NOTE_TO_DOR = noteDor;

            // xml root details for reeta
            var buyer = new REETAAFFIDAVITINDIVIDUAL
            { 
                NAME = GetRowValue(row, "BUYER"), 
                ADDRESS_LINE1 = GetRowValue(row, "BUYER_ADDRESS1"), 
                ADDRESS_LINE2 = GetRowValue(row, "BUYER_ADDRESS2"), 
                CITY = GetRowValue(row, "BUYER_CITY"), 
                STATE_PROV = GetRowValue(row, "BUYER_STATE"), 
                ZIP_CODE = GetRowValue(row, "BUYER_ZIPCODE"), 
                COUNTRY = "SEE AFFIDAVIT",
                PHONE_NUMBER = "",
                type = "Buyer" 
            };

            var seller = new REETAAFFIDAVITINDIVIDUAL
            {
                NAME = GetRowValue(row, "SELLER"),
                ADDRESS_LINE1 = GetRowValue(row, "SELLER_ADDRESS1"),
                ADDRESS_LINE2 = GetRowValue(row, "SELLER_ADDRESS2"),
                CITY = GetRowValue(row, "SELLER_CITY"),
                STATE_PROV = GetRowValue(row, "SELLER_STATE"),
                ZIP_CODE = GetRowValue(row, "SELLER_ZIPCODE"),
                COUNTRY = "SEE AFFIDAVIT",
                PHONE_NUMBER = "",
                type = "Seller" 
            };

            // The surname falls back to the placeholder before the name is built. NAME is then
            // "first last" when a first name exists and the surname alone otherwise; for example
            // an empty surname with first name JO gives "JO SEE AFFIDAVIT".
            string correspondentLast = GetRowValue(row, "CORRESPOND_LASTNAME");
            string correspondentFirst = GetRowValue(row, "CORRESPOND_FIRSTNAME");
            if (string.IsNullOrEmpty(correspondentLast))
                correspondentLast = "SEE AFFIDAVIT";

            var correspondent = new REETAAFFIDAVITINDIVIDUAL
            {
                NAME = !string.IsNullOrEmpty(correspondentFirst) ? correspondentFirst + " " + correspondentLast : correspondentLast,
                ADDRESS_LINE1 = GetRowValue(row, "CORRESPOND_ADDRESS1"),
                ADDRESS_LINE2 = "",
                CITY = GetRowValue(row, "CORRESPOND_CITY"),
                STATE_PROV = GetRowValue(row, "CORRESPOND_STATE"),
                ZIP_CODE = GetRowValue(row, "CORRESPOND_ZIPCODE"),
                COUNTRY = "SEE AFFIDAVIT",
                PHONE_NUMBER = "",
                type = "Correspondent"
            };

            // The array always has three entries, in buyer, seller, correspondent order, each
            // tagged by its type value.
            reeta.AFFIDAVIT.INDIVIDUAL = new REETAAFFIDAVITINDIVIDUAL[] { buyer, seller, correspondent };

            string legalDesc = GetRowValue(row, "LEGAL_DESCRIPTION");
            if (string.IsNullOrEmpty(legalDesc))
                legalDesc = "SEE AFFIDAVIT";

            // This call comes before the multi-location check, and that check dereferences
            // COUNTY_WORKSHEET, so it relies on this call having set it. Passing Jurisdictions as
            // an argument loads and caches the jurisdictions if they are not loaded yet.
            reeta.UpdateWorksheets(reeta, doc, legalDesc, Setting, Jurisdictions);
            
            // if the document is not multiloc, then we should not be sending county worksheet parcels and amounts.
            // empty arrays will error out because they do not match the enumerated range in doc 2815.
            // when this happens, the whole package submitted to DOR is rejected if ANY of the documents are in error.
            // therefore, we need to make sure there are no calls containing 'empty' arrays being passed.
            // (Our xmelements must either be populated with values or left null.)
            if (!doc.IsMultiLocETax())
            {
                reeta.AFFIDAVIT.COUNTY_WORKSHEET.COUNTY_WORKSHEET_PARCELS = null;
                reeta.AFFIDAVIT.COUNTY_WORKSHEET.COUNTY_WORKSHEET_COUNTY_AMOUNTS = null;
            }

            // must be new-ed up.  this value is sent as an empty element if not instantiated.
            reeta.AFFIDAVIT.USE_CODES = new REETAAFFIDAVITUSE_CODES();

            // USE_CODE holds several codes joined by "||"; for example "11||21" gives two codes.
            // Empty pieces, such as the one in "11||||21", are dropped.
            string useCodes = GetRowValue(row, "USE_CODE");
            if (!string.IsNullOrWhiteSpace(useCodes))
            {
                string[] codes = useCodes.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                reeta.AFFIDAVIT.USE_CODES.USE_CODE = codes.ToArray();
            }

            // serialize REETA class object to an XmlDocument
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, NewLineOnAttributes = true, OmitXmlDeclaration = true };
            // Registering an empty prefix for the empty namespace keeps the serializer from adding
            // its default xsi and xsd declarations to the root element.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(REETA));

            // The serialized text is captured from the string writer. The settings above omit the
            // XML declaration, indent the output and put each attribute on its own line.
            using (Utf8StringWriter sw = new Utf8StringWriter())
            {
                using (XmlWriter writer = XmlWriter.Create(sw, settings))
                {
                    xmlSerializer.Serialize(writer, reeta, ns);
                    result = sw.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the settings retriever from every stored setting on first read, then reuses it,
        /// so settings saved afterwards are not seen by this instance. It needs _settingRepository,
        /// which Submit assigns first.
        /// </summary>
        private Setting.Retriever Setting
        {
            get
            {
                // setting is a member variable of BaseForm, 
                // so it is not guaranteed to be loaded before processing kicks off.  
                // There is not an issue with the app engine as it is loaded before the batch process is kicked off, 
                // but it is an issue here.  
                if (_retriever == null)
                    _retriever = new Setting.Retriever(_settingRepository.GetAll().ToList());
                return _retriever;
            }
        }

        /// <summary>
        /// Rounds a decimal value, and allows the MidPointRounding value to be set via the config file with the 'key' as indicated below.
        /// <para>
        /// <key>FeeCalculationRoundingRule</key>
        ///   <value>0</value>
        /// </para>
        /// If no key is set, the default rounding is ToEven.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public decimal RoundData(decimal value, int decimalPlaces = 2)
        {
            // Rule 1 rounds half away from zero; 0 and any other value round half to even. For
            // example 2.345 gives 2.34 under ToEven and 2.35 under AwayFromZero.
            switch (Setting.FeeCalculationRoundingRule)
            {
                case 0:
                    return Math.Round(value, decimalPlaces, MidpointRounding.ToEven);
                case 1:
                    return Math.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
                default:
                    return Math.Round(value, decimalPlaces, MidpointRounding.ToEven);
            }
        }


        /// <summary>
        /// Loaded from the jurisdiction repository on first read and cached for the instance. It
        /// needs _jurisdictionRepository, which Submit assigns.
        /// </summary>
        public List<Jurisdiction> Jurisdictions
        {
            get
            {
                if (_jurisidictions == null)
                    _jurisidictions = _jurisdictionRepository.GetAll().ToList();
                return _jurisidictions;
            }
        }


        /// <summary>
        /// Writes when error is true, or for any message when the configured logging type is "all"
        /// (case-insensitive); a type of "error" alone does not enable non-error messages here.
        /// Each entry is committed at once, so a failure later in the run keeps the log written so
        /// far.
        /// </summary>
        private void WriteToLandmarkLog(string message, bool error = false)
        {
            var writeToLog = error;
            var logValue = Setting.GetLoggingType();

            if (!string.IsNullOrEmpty(logValue))
            {
                if (string.Compare(logValue, "all", StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    writeToLog = true;
                }
            }

            if (writeToLog)
            {
                LogInfo li = LogInfo.CreateNew(message, "");
                if (error)
                    li.LogType = "ERROR";
                li.LogSource = "ScheduleService: ";
                _logInfoRepository.Add(li);
                _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }


        /// <summary>
        /// Logs the full exception text and stack trace, always typed ERROR, when the logging type
        /// is "error" or "all". Unlike WriteToLandmarkLog, it has no caller-supplied flag that
        /// forces the write.
        /// </summary>
        private void WriteErrorLog(Exception ex)
        {
            var writeToLog = false;
            var logValue = Setting.GetLoggingType();

            if (!string.IsNullOrEmpty(logValue))
            {
                if (string.Compare(logValue, "error", StringComparison.CurrentCultureIgnoreCase) == 0 ||
                    string.Compare(logValue, "all", StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    writeToLog = true;
                }
            }

            if (writeToLog)
            {
                LogInfo li = LogInfo.CreateNew(ex.ToString(), "");
                li.LogSource = "ScheduleService: ";
                li.LogStack = ex.StackTrace;
                li.LogType = "ERROR";
                _logInfoRepository.Add(li);
                _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }


        #region Submit
        /// <summary>
        /// <para>Creates REET XML package of data records and submits package to WA Department Of Revenue for processing.</para>
        /// <para>The dataSet is expected to contain a datatable in the second ordinal position (ordinal 1) containing REET data.
        /// A data set can contain multiple tables; this data must be in the second table for processing.</para>
        /// </summary>
        /// <param name="dataSet">DataSet that contains a table in position 2 with data that matches the structure of our CreateReetaXmlPackage's Row param</param>
        /// <param name="url">destination url for submission</param>
        /// <param name="username">current user name for submission</param>
        /// <param name="password">current password for submission</param>
        /// <returns></returns>
        public string Submit(DataSet dataSet, string url, string username, string password,
            IExportRepository exportRepository, IDocumentRepository documentRepository, ISettingRepository settingRepository,
            IJurisdictionRepository jurisdictionRepository, ILogInfoRepository logInfoRepository)
        {
            // Assigned first because WriteToLandmarkLog, called next, reads Setting, and Setting
            // loads from this repository.
            _settingRepository = settingRepository;

            _exportRepository = exportRepository;
            _documentRepository = documentRepository;
            _jurisdictionRepository = jurisdictionRepository;
            _logInfoRepository = logInfoRepository;

            WriteToLandmarkLog("ScheduleService.Submit Provider");

            List<string> results = new List<string>();
            string package = null;
            try
            {
                // A null DataSet, or one with fewer than two tables, produces no rows, and Submit
                // then returns an empty string.
                if (dataSet != null &&
                    dataSet.Tables != null &&
                    dataSet.Tables.Count > 1)
                {
                    DataTable exportEntries = dataSet.Tables[1];

                    WriteToLandmarkLog("ScheduleService.Submit Row Count = " + exportEntries.Rows.Count);

                    int rowNumber = 0;
                    // Rows are handled one at a time, each sent as its own package. An exception
                    // while building or writing a row leaves the loop, so later rows are not
                    // processed and no result string is returned.
                    foreach (DataRow row in exportEntries.Rows)
                    {
                        rowNumber++;

                        WriteToLandmarkLog(string.Format("ScheduleService.Submit Row # {0} of {1}", rowNumber, exportEntries.Rows.Count));
                        string docid = GetRowValue(row, "DOCUMENTID");

                        WriteToLandmarkLog("ScheduleService.Submit Package Creating Package for Doc id =" + docid);

                        package = CreateReetaXmlPackage(row);

                        WriteToLandmarkLog("ScheduleService.Submit Package Created: " + package);

                        // A url starting with FILE selects file output. For example "file|c:\out"
                        // is upper-cased to "FILE|C:\OUT" and the prefix is removed, giving the
                        // directory "C:\OUT".
                        if (url.StartsWith("FILE", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // write to a physical file
                            string dir = url.ToUpper().Replace("FILE|", string.Empty); // remove file| starter string

                            if (!Directory.Exists(dir))
                            {
                                Directory.CreateDirectory(dir);
                            }
                            // Files are named by DOCUMENTID, so a later row or run with the same
                            // id overwrites the earlier file.
                            string filename = GetRowValue(row, "DOCUMENTID") + ".xml";
                            string filepath = Path.Combine(dir, filename);
                            File.WriteAllText(filepath, package);
                            results.Add(@"DocumentId: " + docid + " package saved to " + filepath);
                        }
                        else
                        {
                            // write to service url
                            WriteToLandmarkLog("ScheduleService.SubmitPackagetoURL");


                            // Transport failures come back as exception text rather than as an
                            // exception, so the loop goes on to the next row.
                            string response = SubmitPackage(url, username, password, package);

                            string responseStatus = @"DocumentId:" + docid + " " + GetStatusStringFromResponseXml(response);
                            results.Add(responseStatus);
                            // The entry is flagged as an error, and so always logged, when the
                            // status text contains "error" in any case. That covers both reported
                            // error counts and parse failures.
                            WriteToLandmarkLog("ScheduleService.SubmitPackagetoURL docid = "+docid+" Response = "+responseStatus, responseStatus.NullSafeTrimToLower().Contains("error"));
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            // Results are joined with a pipe followed by a newline, one entry per processed row.
            return string.Join("|" + Environment.NewLine, results);
        }
        #endregion
        /// <summary>
        /// Turns a reply into a one-line status. A reply that is not valid XML, such as the
        /// exception text SubmitPackage returns on failure, ends in the catch and yields "error: "
        /// plus the exception text. So does a reply missing STATUS, or missing AFFIDAVIT.ERROR when
        /// errors are counted.
        /// </summary>
        private string GetStatusStringFromResponseXml(string xml)
        {
            string result = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(REETA_REPLY));
                REETA_REPLY response = null;
                using (TextReader stringReader = new StringReader(xml))
                {
                    response = (REETA_REPLY)xmlSerializer.Deserialize(stringReader);
                }
                if (response != null)
                {
                    string errorStatus = response.STATUS.TOTAL_ERROR_COUNT;
                    int errorNum = 0;
                    // An empty or non-numeric TOTAL_ERROR_COUNT counts as zero, which reports the
                    // submission as complete.
                    if (!string.IsNullOrEmpty(errorStatus))
                    {
                        int.TryParse(errorStatus, out errorNum);
                    }
                    if (errorNum > 0)
                    {
                        result = @"error code: " + response.AFFIDAVIT.ERROR.CODE + " error message: " + response.AFFIDAVIT.ERROR.MESSAGE;
                    }
                    else
                    {
                        result = @"submission complete";
                    }

                }
                else
                {
                    throw new Exception("Invalid response XML data received.");
                }
            }
            catch (Exception ex)
            {
                result = "error: " + ex.ToString();
            }
            return result;
        }
    }
}

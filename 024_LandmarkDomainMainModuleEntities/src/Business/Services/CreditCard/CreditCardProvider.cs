/*
 * Turns a flat list of Setting key/value entries into a typed credit card provider configuration.
 * CreditCardProviderSetting reads the shared endpoint, credential, EMV and test-mode keys, and
 * records a message in ErrorText when too few settings arrive or the three core values are blank.
 * It then reads the CreditCardProviderVendorSpecific key and hands the same list to one vendor
 * class's static AdditionalSettings. Each of those factories returns a new object flagged
 * vendorHasAddtionalSettings with its own keys filled in; when no vendor value matches, the plain
 * default object with both flags false stays. CreditCardException carries a processing message for
 * callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities.Business.Services.CreditCard
{
    /// <summary>
    /// Carries the processing text in ProcessMessage. The constructor passes nothing to the base
    /// Exception, so Message keeps the default text.
    /// </summary>
    public class CreditCardException : System.Exception
    {
        public string ProcessMessage { get; set; }
        public CreditCardException(string processMessage)
        {
            ProcessMessage = processMessage;
        }
    }


    /// <summary>
    /// Vendor Repository specific instance with all vendor specific properties - CollectorSolutionsMagic
    /// </summary>
    public class CreditCardProviderCollectorSolutionsMagicSpecific : ICreditCardProviderVendorSpecific
    {
        public bool writeRequestAndResponseToTextLog { get; set; }
        public bool vendorHasAddtionalSettings { get; set; }
        public string ClientKey { get; set; }
        public string transactionIdentifier { get; set; }
        public string eCheckToken { get; set; }
        public string URL_Fee { get; set; }
        public string URL_Payment { get; set; }

        /// <summary>
        /// Builds a fresh instance and fills each property from a key made of a fixed prefix and
        /// the property name. Keys must match exactly, including case, and a missing key yields an
        /// empty string. The setting argument is reassigned on the first lookup, so the value a
        /// caller passes is not read.
        /// </summary>
        public static CreditCardProviderCollectorSolutionsMagicSpecific AdditionalSettings(IEnumerable<Setting> settings, Setting setting)
        {
            // The flag is set before any lookup, so a list lacking every vendor key still yields
            // an object marked as having additional settings, with all strings empty.
            var p = new CreditCardProviderCollectorSolutionsMagicSpecific
            {
                vendorHasAddtionalSettings = true
            };

            // FirstOrDefault takes the first entry with this key, so later duplicates are ignored.
            setting = settings.FirstOrDefault(x => x.SettingKey == "CollectorSolutionsMagicClientKey");
            p.ClientKey = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => x.SettingKey == "CollectorSolutionsMagictransactionIdentifier");
            p.transactionIdentifier = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => x.SettingKey == "CollectorSolutionsMagiceCheckToken");
            p.eCheckToken = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => x.SettingKey == "CollectorSolutionsMagicURL_Fee");
            p.URL_Fee = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => x.SettingKey == "CollectorSolutionsMagicURL_Payment");
            p.URL_Payment = setting != null ? setting.SettingValue : string.Empty;
            var logit = false;
            setting = settings.FirstOrDefault(x => x.SettingKey == "CollectorSolutionsMagicwriteRequestAndResponseToTextLog");
            // Boolean.TryParse ignores case and surrounding whitespace but accepts only true or
            // false text. The empty string from a missing key, or a value such as yes or 1, leaves
            // logit false.
            Boolean.TryParse(setting != null ? setting.SettingValue : string.Empty, out logit);
            p.writeRequestAndResponseToTextLog = logit;

            return p;
        }
    }

    public class CreditCardProviderCertifiedPayments : ICreditCardProviderVendorSpecific
    {
        public bool writeRequestAndResponseToTextLog { get; set; }
        public bool vendorHasAddtionalSettings { get; set; }
        public string URL_Fee { get; set; }
        public string URL_Payment { get; set; }
        public string URL_Token { get; set; }
        public string BureauCode { get; set; }
        public string ClientId { get; set; }
        public string ClientKey { get; set; }

        /// <summary>
        /// Works like the other factories, but compares trimmed stored keys while ignoring case, so
        /// a key stored with stray spaces or different casing still matches.
        /// </summary>
        public static CreditCardProviderCertifiedPayments AdditionalSettings(IEnumerable<Setting> settings, Setting setting)
        {
            var p = new CreditCardProviderCertifiedPayments
            {
                vendorHasAddtionalSettings = true
            };

            // Trimming the literal changes nothing; the match comes from trimming the stored key
            // and from the case-insensitive compare.
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "CertifiedPaymentsBureauCode".Trim(), true) == 0);
            p.BureauCode = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "CertifiedPaymentsURL_Fee".Trim(), true) == 0);
            p.URL_Fee = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "CertifiedPaymentsURL_Payment".Trim(), true) == 0);
            p.URL_Payment = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "CertifiedPaymentsURL_Token".Trim(), true) == 0);
            p.URL_Token = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "CertifiedPaymentsClientId".Trim(), true) == 0);
            p.ClientId = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "CertifiedPaymentsClientKey".Trim(), true) == 0);
            p.ClientKey = setting != null ? setting.SettingValue : string.Empty;
            var logit = false;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "CertifiedPaymentsWriteRequestAndResponseToTextLog".Trim(), true) == 0);
            Boolean.TryParse(setting != null ? setting.SettingValue : string.Empty, out logit);
            p.writeRequestAndResponseToTextLog = logit;

            return p;
        }
    }

    /// <summary>
    /// Inherits both flags from CreditCardProviderVendorSpecific instead of declaring them. The
    /// base constructor sets both to false before the object initializer in AdditionalSettings sets
    /// vendorHasAddtionalSettings to true.
    /// </summary>
    public class CreditCardProviderGovolutionSetting : CreditCardProviderVendorSpecific
    {
        public string ApplicationId { get; set; }
        public string WebApplicationId { get; set; }
        public string WebUsername { get; set; }
        public string WebPassword { get; set; }

        /// <summary>
        /// Declared to return the base type, but the object is this subclass, so callers must cast
        /// to reach ApplicationId and the web login fields.
        /// </summary>
        public static CreditCardProviderVendorSpecific AdditionalSettings(IEnumerable<Setting> settings, Setting setting)
        {
            var p = new CreditCardProviderGovolutionSetting
            {
                vendorHasAddtionalSettings = true
            };

            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "GovolutionApplicationId", true) == 0);
            p.ApplicationId = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "GovolutionWebApplicationId", true) == 0);
            p.WebApplicationId = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "GovolutionWebUsername", true) == 0);
            p.WebUsername = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "GovolutionWebPassword", true) == 0);
            p.WebPassword = setting != null ? setting.SettingValue : string.Empty;
            var logit = false;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "GovolutionWriteRequestAndResponseToTextLog".Trim(), true) == 0);
            Boolean.TryParse(setting != null ? setting.SettingValue : string.Empty, out logit);
            p.writeRequestAndResponseToTextLog = logit;
            return p;

        }
    }

    public class CreditCardProviderPayNowLinkSpecific : ICreditCardProviderVendorSpecific
    {
        public bool writeRequestAndResponseToTextLog { get; set; }
        public bool vendorHasAddtionalSettings { get; set; }
        public string url { get; set; }
        public string user_id { get; set; }
        public string password { get; set; }
        public string item_key { get; set; }

        /// <summary>
        /// Follows the same trimmed, case-insensitive matching. Keys with lower-case tails such as
        /// url and user_id therefore match however the stored key is cased.
        /// </summary>
        public static CreditCardProviderPayNowLinkSpecific AdditionalSettings(IEnumerable<Setting> settings, Setting setting)
        {
            var p = new CreditCardProviderPayNowLinkSpecific
            {
                vendorHasAddtionalSettings = true
            };

            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "PayNowLinkurl", true) == 0);
            p.url = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "PayNowLinkuser_id", true) == 0);
            p.user_id = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "PayNowLinkpassword", true) == 0);
            p.password = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "PayNowLinkitem_key", true) == 0);
            p.item_key = setting != null ? setting.SettingValue : string.Empty;
            var logit = false;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), "PayNowLinkWriteRequestAndResponseToTextLog".Trim(), true) == 0);
            Boolean.TryParse(setting != null ? setting.SettingValue : string.Empty, out logit);
            p.writeRequestAndResponseToTextLog = logit;
            return p;

        }
    }

    /// <summary>
    /// Vendor Repository specific instance with all vendor specific properties
    /// </summary>
    public class CreditCardProviderVendorSpecific : ICreditCardProviderVendorSpecific
    {
        public bool vendorHasAddtionalSettings { get; set; }
        public bool writeRequestAndResponseToTextLog { get; set; }

        /// <summary>
        /// Serves as the vendor object when no vendor value matches, and as the base constructor
        /// for the subclass above.
        /// </summary>
        public CreditCardProviderVendorSpecific()
        {
            vendorHasAddtionalSettings = writeRequestAndResponseToTextLog = false;
        }
    }

    /// <summary>
    /// Strongly-typed instance of Repository application settings
    /// </summary>
    public class CreditCardProviderSetting
    {
        /// <summary>
        /// Stays null when construction succeeds. It holds a message when fewer than three settings
        /// arrive or a core value is blank. No exception is thrown in either case, so callers must
        /// check this field.
        /// </summary>
        public string ErrorText;

        /// <summary>
        /// This property is attached to a class specific to the configured Vendor
        /// referenced in this project
        /// </summary>
        public ICreditCardProviderVendorSpecific CreditCardProviderVendorSpecific;
        /// <summary>
        /// gets the service endpoint
        /// </summary>
        public string EndPoint { get; set; }
        /// <summary>
        /// gets the data access username
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// gets the data repository access password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Read from the CreditCardEMVUserName key, which differs in case from this property;
        /// EMVEndpoint comes from CreditCardEMVRequestFilePath.
        /// </summary>
        public string EMVUsername { get; set; }

        public string EMVPassword { get; set; }

        public string EMVEndpoint { get; set; }


        /// <summary>
        /// If TRUE, the charge will NOT be charged to live accounts.  Used ONLY for staging site have a blank, null or missing setting
        /// </summary>
        public bool? SendRequestToTestAccount { get; set; }
        /// <summary>
        /// If TRUE, the charge will be sent to the CreditCardProvderTestRedirectUrl endpoint in the CreditCardProvider project
        /// </summary>
        public bool CreditCardProviderLocalHostTestMode { get; set; }

        public string WebsiteUrl { get; set; }

        public List<LookupList> EMVMAP { get; set; }

        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="settings">IEnumberable of Setting entities</param>
        /// <param name="rootSuffix">suffix appended to the vendor setting key root</param>
        /// <param name="emvmap">EMV lookup map</param>
        /// <remarks>If all settings are not found, ErrorText property is set with appropriate message</remarks>
        public CreditCardProviderSetting(IEnumerable<Setting> settings, string rootSuffix = "", List<LookupList> emvmap = null)
        {
            // Stored as given, possibly null; nothing in this class reads it.
            EMVMAP = emvmap;
            // Assigned before the count check so the field is never null, whichever branch runs
            // later.
            CreditCardProviderVendorSpecific = new CreditCardProviderVendorSpecific();

            // This check counts entries, not distinct keys, so any three settings pass. A missing
            // key then becomes an empty string, and the blank check below catches the three core
            // values.
            if (settings.Count() >= 3)
            {
                // The core keys match exactly and case-sensitively, unlike four of the vendor
                // factories, which ignore case.
                var setting = settings.FirstOrDefault(x => x.SettingKey == "CreditCardProviderEndpoint");
                EndPoint = setting != null ? setting.SettingValue : string.Empty;

                setting = settings.FirstOrDefault(x => x.SettingKey == "CreditCardProviderUsername");
                Username = setting != null ? setting.SettingValue : string.Empty;

                setting = settings.FirstOrDefault(x => x.SettingKey == "CreditCardProviderPassword");
                Password = setting != null ? setting.SettingValue : string.Empty;

                setting = settings.FirstOrDefault(x => x.SettingKey == "WebsiteUrl");
                WebsiteUrl = setting != null ? setting.SettingValue : string.Empty;

                setting = settings.FirstOrDefault(x => x.SettingKey == "CreditCardEMVUserName");
                EMVUsername = setting != null ? setting.SettingValue : string.Empty;
                setting = settings.FirstOrDefault(x => x.SettingKey == "CreditCardEMVPassword");
                EMVPassword = setting != null ? setting.SettingValue : string.Empty;
                setting = settings.FirstOrDefault(x => x.SettingKey == "CreditCardEMVRequestFilePath");
                EMVEndpoint = setting != null ? setting.SettingValue : string.Empty;

                // Set to false before the lookup, so the flag stays off unless the value below
                // qualifies.
                CreditCardProviderLocalHostTestMode = false;
                // Only this key is compared ignoring case, by lowering both sides.
                setting = settings.FirstOrDefault(x => x.SettingKey.ToLower()
                    == "CreditCardProviderLocalHostTestMode".ToLower());
                // A value that starts with t after NullSafeTrimToLower turns test mode on. So true
                // turns it on, while false, a blank value or a missing key leave it off.
                if ((setting != null ? setting.SettingValue : string.Empty).NullSafeTrimToLower().StartsWith("t"))
                {
                    CreditCardProviderLocalHostTestMode = true;
                }

                // The retriever gets a new list built from the settings, and its result becomes
                // SendRequestToTestAccount, which stays a nullable bool.
                var s = new Setting.Retriever(settings.ToList());
                SendRequestToTestAccount = s.GetCreditCardProviderUseTestAccount();


                #region template validation

                // Whitespace-only values count as blank. ErrorText is set here but construction
                // goes on, so the vendor settings below are still read.
                if ((new string[] { EndPoint, Username, Password }).Any(x => string.IsNullOrWhiteSpace(x)))
                {
                    ErrorText = "One or more settings is blank, wrong case or contains trailing blanks. (CreditCardProviderEndpoint, CreditCardProviderUsername,  CreditCardProviderPassword)";
                }
                #endregion


                // The vendor key itself is matched exactly. Its value, after NullSafeTrimToLower,
                // is compared with distinct lower-case names, so at most one branch assigns, and
                // an unknown or missing value keeps the default object.
                setting = settings.FirstOrDefault(x => x.SettingKey == "CreditCardProviderVendorSpecific");
                var providerVendorSpecific = setting != null ? setting.SettingValue.NullSafeTrimToLower() : string.Empty;
                if (providerVendorSpecific == "collectorsolutionsmagic")
                {
                    this.CreditCardProviderVendorSpecific =
                                CreditCardProviderCollectorSolutionsMagicSpecific.AdditionalSettings(
                                    settings, setting);
                }
                if (providerVendorSpecific == "pointandpay")
                {
                    // Only this vendor receives rootSuffix, so the same settings list can supply
                    // different key sets for it, chosen by suffix.
                    this.CreditCardProviderVendorSpecific = CreditCardProviderPointAndPaySpecific.AdditionalSettings(settings, setting, rootSuffix);
                }
                if (providerVendorSpecific == "certifiedpayments")
                {
                    this.CreditCardProviderVendorSpecific = CreditCardProviderCertifiedPayments.AdditionalSettings(settings, setting);
                }
                if (providerVendorSpecific == "govolution")
                {
                    this.CreditCardProviderVendorSpecific = CreditCardProviderGovolutionSetting.AdditionalSettings(settings, setting);
                }
                if (providerVendorSpecific == "paynowlink")
                {
                    this.CreditCardProviderVendorSpecific = CreditCardProviderPayNowLinkSpecific.AdditionalSettings(settings, setting);
                }
            }
            else
            {
                // Reached when fewer than three settings are passed. Every string property stays
                // null rather than empty, and the test-mode flags keep their defaults.
                ErrorText = "Not all settings provided.";
            }
        }
    }

    /// <summary>
    /// Vendor Repository specific instance with all vendor specific properties - PointAndPay
    /// </summary>
    public class CreditCardProviderPointAndPaySpecific : ICreditCardProviderVendorSpecific
    {
        public bool writeRequestAndResponseToTextLog { get; set; }
        public bool vendorHasAddtionalSettings { get; set; }
        public string userCode { get; set; }
        public string password { get; set; }
        public string partnercode { get; set; }
        public string officeCd { get; set; }
        public string productID { get; set; }
        public string SVA { get; set; }

        public string URL_Fee { get; set; }
        public string URL_Payment { get; set; }
        public string EMV_URL { get; set; }

        /// <summary>
        /// Key names are the root plus a fixed tail, matched after trimming and ignoring case. With
        /// rootSuffix "2" the code looks for the root followed by 2UserCode, 2Password and so on;
        /// the default empty suffix uses the bare root.
        /// </summary>
        public static CreditCardProviderPointAndPaySpecific AdditionalSettings(IEnumerable<Setting> settings, Setting setting, string rootSuffix = "")
        {
            var root = "PointAndPay" + rootSuffix;

            var p = new CreditCardProviderPointAndPaySpecific
            {
                vendorHasAddtionalSettings = true
            };

            // Each lookup scans the whole list again. With duplicate keys that differ only by case
            // or spacing, the first in list order wins.
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), (root + "UserCode").Trim(), true) == 0);
            p.userCode = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), (root + "Password").Trim(), true) == 0);
            p.password = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), (root + "Partnercode").Trim(), true) == 0);
            p.partnercode = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), (root + "OfficeCd").Trim(), true) == 0);
            p.officeCd = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), (root + "ProductID").Trim(), true) == 0);
            p.productID = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), (root + "SVA").Trim(), true) == 0);
            p.SVA = setting != null ? setting.SettingValue : string.Empty;


            #region URLs
            // The three URLs use the same suffix-aware lookup as the credentials above.
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), (root + "URL_Fee").Trim(), true) == 0);
            p.URL_Fee = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), (root + "URL_Payment").Trim(), true) == 0);
            p.URL_Payment = setting != null ? setting.SettingValue : string.Empty;
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), (root + "EMV_URL").Trim(), true) == 0);
            p.EMV_URL = setting != null ? setting.SettingValue : string.Empty;
            #endregion URLs

            var logit = false;
            // The logging flag is also read per root, so each suffix can turn logging on
            // separately.
            setting = settings.FirstOrDefault(x => String.Compare(x.SettingKey.Trim(), (root + "WriteRequestAndResponseToTextLog").Trim(), true) == 0);
            Boolean.TryParse(setting != null ? setting.SettingValue : string.Empty, out logit);
            p.writeRequestAndResponseToTextLog = logit;
            return p;

        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// class used as the repository item for redaction provider requests
    /// </summary>
    [DataContract]
    public class RedactionRepositorySetting
    {
        /// <summary>
        /// redaction provider end point url
        /// </summary>
        [DataMember]
        public string EndPoint { get; set; }
        /// <summary>
        /// redaction provider start date
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }
        /// <summary>
        /// redaction provider settings
        /// </summary>
        [DataMember]
        public string Settings { get; set; }
        /// <summary>
        /// error on constructing this instance
        /// </summary>
        [DataMember]
        public string ErrorText { get; set; }

        /// <summary>
        /// settings object for the redaction provider
        /// </summary>
        [DataMember]
        public object RedactProviderSettings { get; set; }

        /// <summary>
        /// whether or not submission to the redaction provider includes transferred forms
        /// </summary>
        [DataMember]
        public bool TransferForms { get; set; }

        /// <summary>
        /// end date for redaction provider messages (i.e. only process redactions after a certain date)
        /// </summary>
        [DataMember]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Represents a delay in milliseconds that happens before a full serialized document gets sent to Redaction Provider
        /// </summary>
        [DataMember]
        public int SendDelay { get; set; }


        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="settings"></param>
        public RedactionRepositorySetting(IEnumerable<Setting> settings)
        {
            // Exactly six settings must be supplied; any other count leaves every property at its
            // default and sets only ErrorText.
            if (settings.Count() == 6)
            {
                var endpoint = settings.FirstOrDefault(x => x.SettingKey == "RedactionProviderEndpoint");
                EndPoint = endpoint != null ? endpoint.SettingValue : string.Empty;
                var date = settings.FirstOrDefault(x => x.SettingKey == "RedactThruDate");
                DateTime parseDateTime;

                // A missing or unparseable RedactThruDate sets ErrorText but does not stop the
                // constructor, so the remaining settings are still read.
                if (date == null || !DateTime.TryParse(date.SettingValue, out parseDateTime))
                {
                    ErrorText = "One or more settings is blank.";
                }
                else
                {
                    // The RedactThruDate value is what populates StartDate.
                    StartDate = parseDateTime;
                }

                //process delay setting extraction (defaults to zero if missing or an error)
                var delay = settings.FirstOrDefault(x => x.SettingKey == "RedactionProviderSendDelay");
                // Stays zero when the setting is missing, blank or not an integer, so SendDelay
                // keeps its default of zero.
                int parsedDelay = 0;
                if (delay != null && !string.IsNullOrWhiteSpace(delay.SettingValue) && int.TryParse(delay.SettingValue, out parsedDelay))
                {
                    SendDelay = parsedDelay;
                }

                //set the end date for the redaction provider
                var dateEndDate = settings.FirstOrDefault(x => x.SettingKey == "RedactionProviderEndDate");

                // EndDate stays null unless RedactionProviderEndDate is present and parses as a
                // date.
                DateTime parsedEndDate;
                if ((dateEndDate != null) && DateTime.TryParse(dateEndDate.SettingValue, out parsedEndDate))
                {
                    this.EndDate = parsedEndDate;
                }

                //get the setting for redaction provider settings, default to empty settings
                var redactSettings = settings.FirstOrDefault(x => x.SettingKey == "RedactionProviderSettings");
                Settings = redactSettings != null ? redactSettings.SettingValue 
                    : string.Empty;

                //see if we should transfer forms to redaction
                var transferForms = settings.FirstOrDefault(x => x.SettingKey == "SendTransferFormsToRedaction");
                
                // A missing or unparseable value leaves TransferForms false; only "true" in any
                // letter case turns it on.
                bool parseBoolean = false;
                bool successParse = transferForms != null && bool.TryParse(transferForms.SettingValue, out parseBoolean);
                TransferForms = parseBoolean;

                // A blank endpoint or blank settings overwrites any earlier ErrorText with the
                // same message.
                if (new[] { EndPoint, Settings }.Any(x => string.IsNullOrWhiteSpace(x)))
                {
                    ErrorText = "One or more settings is blank.";
                    return;
                }
            }
            else
            {
                ErrorText = "Not all settings provided.";
            }
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities.Business.Services.Assessor
{
    /// <summary>
    /// Assessor connection settings, serializable through DataContract.
    /// </summary>
    [DataContract]
    public class AssessorRepositorySetting
    {
        /// <summary>
        /// gets the service endpoint
        /// </summary>
        [DataMember]
        public string Endpoint { get; set; }

        /// <summary>
        /// Assessor file share to submit request
        /// </summary>
        [DataMember]
        public string FileShare { get; set; }

        /// <summary>
        /// gets the data access username
        /// </summary>
        [DataMember]
        public string Username { get; set; }

        /// <summary>
        /// gets the data repository access password
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
	    /// gets the data repository access service id
	    /// </summary>
	    [DataMember]
        public string ServiceId { get; set; }

        /// <summary>
        /// gets the data repository access token
        /// </summary>
        [DataMember]
        public string Token { get; set; }

        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="settings">IEnumberable of Setting entities</param>
        public AssessorRepositorySetting(IEnumerable<Setting> settings)
        {
            if (settings.Count() == 6)
            {
                var setting = settings.FirstOrDefault(x => x.SettingKey == "AssessorEndpoint");
                Endpoint = setting != null ? setting.SettingValue : string.Empty;

                setting = settings.FirstOrDefault(x => x.SettingKey == "AssessorFileShare");
                FileShare = setting != null ? setting.SettingValue : string.Empty;

                setting = settings.FirstOrDefault(x => x.SettingKey == "AssessorUsername");
                Username = setting != null ? setting.SettingValue : string.Empty;

                setting = settings.FirstOrDefault(x => x.SettingKey == "AssessorPassword");
                Password = setting != null ? setting.SettingValue : string.Empty;

                setting = settings.FirstOrDefault(x => x.SettingKey == "AssessorServiceId");
                ServiceId = setting != null ? setting.SettingValue : string.Empty;

                setting = settings.FirstOrDefault(x => x.SettingKey == "AssessorToken");
                Token = setting != null ? setting.SettingValue : string.Empty;
            }
        }
    }
}

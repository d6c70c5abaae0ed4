using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    /// <summary>
    /// class used as the repository item used for belmetro provider requests
    /// </summary>
    [DataContract]
    public class BelmeTroProviderRepositorySetting
    {
        /// <summary>
        /// Endpoint of the provider
        /// </summary>
        [DataMember]
        public string Endpoint { get; set; }

        /// <summary>
        /// Username used to login
        /// </summary>
        [DataMember]
        public string Username { get; set; }

        /// <summary>
        /// Password used to login
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings"></param>
        public BelmeTroProviderRepositorySetting(IEnumerable<Setting> settings)
        {
            // Exactly three settings must be supplied; any other count leaves all three properties
            // null, and no error is recorded.
            if (settings.Count() == 3)
            {
                // A key that is missing from the three supplied settings gives an empty string
                // rather than null.
                var endpoint = settings.FirstOrDefault(x => x.SettingKey == "BelmeTroProviderEndpoint");
                this.Endpoint = endpoint != null ? endpoint.SettingValue : string.Empty;

                var username = settings.FirstOrDefault(x => x.SettingKey == "BelmeTroProviderUsername");
                this.Username = username != null ? username.SettingValue : string.Empty;

                var password = settings.FirstOrDefault(x => x.SettingKey == "BelmeTroProviderPassword");
                this.Password = password != null ? password.SettingValue : string.Empty;
            }
        }

    }
}

/*
 * Builds a serializable pair of validation endpoint and log path by looking up two fixed keys in a
 * settings collection.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    [DataContract]
    public class BelmeTroValidationSetting
    {
        [DataMember]
        public string Endpoint { get; set; }

        [DataMember]
        public string LogPath { get; set; }

        public BelmeTroValidationSetting(IEnumerable<Setting> settings)
        {
            // A null collection leaves both properties null; a missing key leaves its property
            // null too, and with duplicate keys the first match wins.
            if (settings != null)
            {
                var BelmeTroValidationEndpoint = settings.FirstOrDefault(x => x.SettingKey == "BelmeTroValidationEndpoint");
                this.Endpoint = BelmeTroValidationEndpoint?.SettingValue;

                var BelmeTroValidationLogPath = settings.FirstOrDefault(x => x.SettingKey == "BelmeTroValidationLogPath");
                this.LogPath = BelmeTroValidationLogPath?.SettingValue;
            }
        }
    }
}

/*
 * Wraps the admin setting list, which JSON input must always supply under adminSettingsDTOList.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace PayGuardian
{
    public class PaylinkSettings
    {
        [JsonProperty(PropertyName = "adminSettingsDTOList", Required = Required.Always)]
        public List<AdminSettingsDTO> adminSettingsDTOList { get; set; }
    }
}

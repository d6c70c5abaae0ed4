using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// A list wrapper for UserPreferenceDTO, used as the root type when serializing and for bulk
    /// mapping.
    /// </summary>
    public class UserPreferenceDTOs
    {
        public UserPreferenceDTOs()
        {
            // Items starts out empty so that Add and serialization work on a new instance.
            Items = new List<UserPreferenceDTO>();
        }

        public List<UserPreferenceDTO> Items { get; set; }

        #region Custom methods for UserPreferenceDTOs
        /// <summary>
        /// Maps in enumeration order with one DTO per element, keeping duplicates. A null sequence
        /// or element throws.
        /// </summary>
        public static UserPreferenceDTOs GetDTOsFromDomainEntities(IEnumerable<UserPreference> UserPreferences)
        {
            UserPreferenceDTOs dtos = new UserPreferenceDTOs();
            UserPreferenceDTO dto = null;
            foreach (UserPreference item in UserPreferences)
            {
                dto = UserPreferenceDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument, not this instance's Items. Passing this explicitly is
        /// needed to map the instance's own list.
        /// </summary>
        public List<UserPreference> GetDomainEntitiesFromDTOs(UserPreferenceDTOs dtos)
        {
            List<UserPreference> UserPreferences = new List<UserPreference>();
            UserPreference item = null;
            foreach (UserPreferenceDTO dto in dtos.Items)
            {
                item = UserPreferenceDTO.GetDomainEntityFromDTO(dto);
                UserPreferences.Add(item);
            }
            return UserPreferences;
        }

        // XML SERIALIZING FUNCTIONS

        public string ToXML()
        {
            var thisobj = this;
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(thisobj, this.GetType(), false, "");
        }

        /// <summary>
        /// Saves this to the specified file (as an XML).
        /// </summary>
        /// <param name="file">The file.</param>
        public void SaveToXML(string file)
        {
            var myObj = ToXML();
            var tmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpFile, myObj);
            // File.Move fails if the file already exists, so any previous file is removed first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmpFile, file);
            System.IO.File.Delete(tmpFile);
        }

        /// <summary>
        /// Loads XML into an instance of this class.
        /// </summary>
        /// <param name="xml">XML string</param>
        /// <returns>
        /// New instance of this class.
        /// </returns>
        public static UserPreferenceDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserPreferenceDTOs>(xml, "");
        }

        /// <summary>
        /// Loads XML from file and creates a new instance of this class.
        /// </summary>
        /// <param name="file">The file where the XML is stored.</param>
        /// <returns>
        /// New instance of this class.
        /// </returns>
        public static UserPreferenceDTOs LoadXMLFromFile(string file)
        {
            // A missing file throws from File.ReadAllText.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserPreferenceDTOs>(System.IO.File.ReadAllText(file), "");
        }
        #endregion
    }
}

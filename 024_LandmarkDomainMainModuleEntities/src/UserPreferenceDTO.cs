using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Carries one user setting as a key and value, grouped by Category and tagged with Machine. It
    /// maps to and from the domain UserPreference.
    /// </summary>
    public class UserPreferenceDTO
    {
        public long Id { get; set; }
        public long UserId { get; set; }
        public string SettingKey { get; set; }
        public string SettingValue { get; set; }
        public string Category { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        /// <summary>
        /// Machine is copied through unchanged in both directions. Nothing here checks or defaults
        /// it.
        /// </summary>
        public string Machine { get; set; }

        #region Custom methods for UserPreferenceDTO
        /// <summary>
        /// Copies every field into a new DTO. A null item throws a NullReferenceException. Keep
        /// this field list in step with the inline copy in UserDTO.GetDTOFromDomainEntity.
        /// </summary>
        public static UserPreferenceDTO GetDTOFromDomainEntity(UserPreference item)
        {
            return new UserPreferenceDTO
            {
                Id = item.Id,
                UserId = item.UserId,
                SettingKey = item.SettingKey,
                SettingValue = item.SettingValue,
                Category = item.Category,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                Machine = item.Machine
            };
        }

        /// <summary>
        /// The reverse of the mapping above, with the same field set. The inline loop in
        /// UserDTO.GetDomainEntityFromDTO must change along with it.
        /// </summary>
        public static UserPreference GetDomainEntityFromDTO(UserPreferenceDTO item)
        {
            return new UserPreference
            {
                Id = item.Id,
                UserId = item.UserId,
                SettingKey = item.SettingKey,
                SettingValue = item.SettingValue,
                Category = item.Category,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                Machine = item.Machine
            };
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
            // The XML is produced before the temporary file is created, so a serializer failure
            // writes nothing.
            var myObj = ToXML();
            var tmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpFile, myObj);
            // The move throws if the target already exists, so an existing target is deleted first.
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
        public static UserPreferenceDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserPreferenceDTO>(xml, "");
        }

        /// <summary>
        /// Loads XML from file and creates a new instance of this class.
        /// </summary>
        /// <param name="file">The file where the XML is stored.</param>
        /// <returns>
        /// New instance of this class.
        /// </returns>
        public static UserPreferenceDTO LoadXMLFromFile(string file)
        {
            // The file is read whole and then deserialized with the same empty argument that ToXML
            // uses.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserPreferenceDTO>(System.IO.File.ReadAllText(file), "");
        }
        #endregion
    }
}

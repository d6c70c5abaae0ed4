using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// A wrapper for a list of UserDTO. It gives the list a single root type for XML serialization
    /// and bulk mapping.
    /// </summary>
    public class UserDTOs
    {
        /// <summary>
        /// Items starts out empty, so the mapping and serialization paths never see null unless a
        /// caller assigns it.
        /// </summary>
        public UserDTOs()
        {
            Items = new List<UserDTO>();
        }

        public List<UserDTO> Items { get; set; }

        #region Custom methods for UserDTOs
        /// <summary>
        /// Maps each User in enumeration order through UserDTO.GetDTOFromDomainEntity. The result
        /// holds one DTO per input and keeps duplicates. A null sequence or a null element throws.
        /// </summary>
        public static UserDTOs GetDTOsFromDomainEntities(IEnumerable<User> Users)
        {
            UserDTOs dtos = new UserDTOs();
            UserDTO dto = null;
            foreach (User item in Users)
            {
                dto = UserDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// An instance method that ignores this instance and reads only the dtos argument. A null
        /// argument, or null Items on it, throws.
        /// </summary>
        public List<User> GetDomainEntitiesFromDTOs(UserDTOs dtos)
        {
            List<User> Users = new List<User>();
            User item = null;
            foreach (UserDTO dto in dtos.Items)
            {
                item = UserDTO.GetDomainEntityFromDTO(dto);
                Users.Add(item);
            }
            return Users;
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
            // A write-to-temp-then-move sequence. An existing target file is deleted first.
            var myObj = ToXML();
            var tmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpFile, myObj);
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
        public static UserDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserDTOs>(xml, "");
        }

        /// <summary>
        /// Loads XML from file and creates a new instance of this class.
        /// </summary>
        /// <param name="file">The file where the XML is stored.</param>
        /// <returns>
        /// New instance of this class.
        /// </returns>
        public static UserDTOs LoadXMLFromFile(string file)
        {
            // A missing or unreadable file throws before deserialization starts.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserDTOs>(System.IO.File.ReadAllText(file), "");
        }
        #endregion
    }
}

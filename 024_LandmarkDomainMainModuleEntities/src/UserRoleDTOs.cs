using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// A list wrapper for UserRoleDTO, giving the list a root type for XML and bulk mapping.
    /// </summary>
    public class UserRoleDTOs
    {
        public UserRoleDTOs()
        {
            // Items starts out empty, so the first Add or a serialize call does not fail on null.
            Items = new List<UserRoleDTO>();
        }

        public List<UserRoleDTO> Items { get; set; }

        #region Custom methods for UserRoleDTOs
        /// <summary>
        /// Keeps input order and duplicates, with one DTO per role. A null sequence or element
        /// throws.
        /// </summary>
        public static UserRoleDTOs GetDTOsFromDomainEntities(IEnumerable<UserRole> UserRoles)
        {
            UserRoleDTOs dtos = new UserRoleDTOs();
            UserRoleDTO dto = null;
            foreach (UserRole item in UserRoles)
            {
                dto = UserRoleDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Only the dtos argument is read. This instance's Items is not used unless it is passed
        /// in.
        /// </summary>
        public List<UserRole> GetDomainEntitiesFromDTOs(UserRoleDTOs dtos)
        {
            List<UserRole> UserRoles = new List<UserRole>();
            UserRole item = null;
            foreach (UserRoleDTO dto in dtos.Items)
            {
                item = UserRoleDTO.GetDomainEntityFromDTO(dto);
                UserRoles.Add(item);
            }
            return UserRoles;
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
            // File.Move requires that the target path does not exist yet, so an existing file is
            // deleted first.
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
        public static UserRoleDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserRoleDTOs>(xml, "");
        }

        /// <summary>
        /// Loads XML from file and creates a new instance of this class.
        /// </summary>
        /// <param name="file">The file where the XML is stored.</param>
        /// <returns>
        /// New instance of this class.
        /// </returns>
        public static UserRoleDTOs LoadXMLFromFile(string file)
        {
            // A missing file throws before parsing begins.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserRoleDTOs>(System.IO.File.ReadAllText(file), "");
        }
        #endregion
    }
}

using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Links a user to a role by id, with audit fields. It maps to and from the domain UserRole.
    /// </summary>
    public class UserRoleDTO
    {
        public long Id { get; set; }
        public long UserId { get; set; }
        public long RoleId { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }

        #region Custom methods for UserRoleDTO
        /// <summary>
        /// Field-for-field copy. A null item throws. UserDTO repeats this copy inline, so both must
        /// change together.
        /// </summary>
        public static UserRoleDTO GetDTOFromDomainEntity(UserRole item)
        {
            return new UserRoleDTO
            {
                Id = item.Id,
                UserId = item.UserId,
                RoleId = item.RoleId,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate
            };
        }

        /// <summary>
        /// The reverse of the mapping above. Ids are copied unchanged, and nothing checks that
        /// UserId or RoleId is non-zero.
        /// </summary>
        public static UserRole GetDomainEntityFromDTO(UserRoleDTO item)
        {
            return new UserRole
            {
                Id = item.Id,
                UserId = item.UserId,
                RoleId = item.RoleId,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate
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
            var myObj = ToXML();
            var tmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpFile, myObj);
            // The move throws if the target exists, so an existing target is deleted first.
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
        public static UserRoleDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserRoleDTO>(xml, "");
        }

        /// <summary>
        /// Loads XML from file and creates a new instance of this class.
        /// </summary>
        /// <param name="file">The file where the XML is stored.</param>
        /// <returns>
        /// New instance of this class.
        /// </returns>
        public static UserRoleDTO LoadXMLFromFile(string file)
        {
            // The file is read whole and parsed with the same empty argument that ToXML writes
            // with.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<UserRoleDTO>(System.IO.File.ReadAllText(file), "");
        }
        #endregion
    }
}

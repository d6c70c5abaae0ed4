using System.Collections.Generic;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System.Xml.Schema;
using System.IO;
namespace Landmark.Domain.MainModule.Entities
{
     /// <summary>
     /// Holds a list of role DTOs so a set of roles can be converted in bulk and saved or loaded as
     /// one XML document.
     /// </summary>
     public class RoleDTOs 
    {
        
          public RoleDTOs()
        {
            // Starts with an empty list so callers can add items without a null check.
            this.Items = new List<RoleDTO>();
        }
       
        public List<RoleDTO> Items { get; set; }
        /// <summary>
        /// Converts each role in input order, so the result has one DTO per role. An empty sequence
        /// gives an empty Items list, and a null sequence throws.
        /// </summary>
        public static RoleDTOs GetDTOsFromDomainEntities(IEnumerable<Role> Roles)
        {
            var dtoRoles = new RoleDTOs();
            RoleDTO dtoRole = null;
            foreach (var item in Roles)
            {
                dtoRole = RoleDTO.GetDTOFromDomainEntity(item);
                dtoRoles.Items.Add(dtoRole);
            }
            return dtoRoles;
        }
        /// <summary>
        /// The argument is used rather than this instance's Items, so the instance state plays no
        /// part. The output order matches dtos.Items.
        /// </summary>
        public List<Role> GetDomainEntitiesFromDTOs(RoleDTOs dtos)
        {
            var roles = new List<Role>();
            Role item = null;
            foreach (var dto in dtos.Items)
            {
                item = RoleDTO.GetDomainEntityFromDTO(dto);
                roles.Add(item);
            }
            return roles;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }
        /// <summary>
        /// Uses a temp file and move operation to avoid file lock issues.
        /// </summary>
        /// <param name="file">Name of the file</param>
        public void SaveToXML(string file)
        {
            string output = this.ToXML();           
            // The temporary file is given a random name in the temp folder, so concurrent saves do
            // not collide before the move.
            string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            System.IO.File.WriteAllText(temp, output);
            // File.Move throws if the target file already exists, so an existing file is deleted
            // first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(temp, file);
            // After a successful move no file is left at the temporary path, so this delete finds
            // nothing to remove.
            System.IO.File.Delete(temp);
        }
        /// <summary>
        /// Create an object from its XML representation. 
        /// </summary>
        /// <param name="xml">The raw xml document as a string</param>
        /// <returns>RoleDTOs</returns>
        public static RoleDTOs LoadXML(string xml)
        {           
            return Serializer.DeserializeResponse<RoleDTOs>(xml, "");
        }
        public static RoleDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<RoleDTOs>(xml, "");
        }
        
    }
}

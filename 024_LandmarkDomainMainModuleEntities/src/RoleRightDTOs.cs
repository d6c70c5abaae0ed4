using System.Collections.Generic;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System.Xml.Schema;
using System.IO;
namespace Landmark.Domain.MainModule.Entities
{
     /// <summary>
     /// Collection wrapper for role-right DTOs, so a set of links converts and serializes as a
     /// single XML document.
     /// </summary>
     public class RoleRightDTOs 
    {
        
          public RoleRightDTOs()
        {
            // Items is never null on a new instance, although its setter can still replace it with
            // null.
            this.Items = new List<RoleRightDTO>();
        }
       
        public List<RoleRightDTO> Items { get; set; }
        /// <summary>
        /// One DTO is produced per link, in the same order as the input. An empty input gives an
        /// empty list.
        /// </summary>
        public static RoleRightDTOs GetDTOsFromDomainEntities(IEnumerable<RoleRight> RoleRights)
        {
            var dtoRoleRights = new RoleRightDTOs();
            RoleRightDTO dtoRoleRight = null;
            foreach (var item in RoleRights)
            {
                dtoRoleRight = RoleRightDTO.GetDTOFromDomainEntity(item);
                dtoRoleRights.Items.Add(dtoRoleRight);
            }
            return dtoRoleRights;
        }
        /// <summary>
        /// Reads from the dtos argument, not from this.Items. A dtos value with null Items throws
        /// when the loop starts.
        /// </summary>
        public List<RoleRight> GetDomainEntitiesFromDTOs(RoleRightDTOs dtos)
        {
            var roleRights = new List<RoleRight>();
            RoleRight item = null;
            foreach (var dto in dtos.Items)
            {
                item = RoleRightDTO.GetDomainEntityFromDTO(dto);
                roleRights.Add(item);
            }
            return roleRights;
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
            string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The whole XML text is written to the temporary file before the move, so the target
            // name only appears once the content is complete.
            System.IO.File.WriteAllText(temp, output);
            // The move throws IOException if the target already exists, so an existing target is
            // deleted first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(temp, file);
            System.IO.File.Delete(temp);
        }
        /// <summary>
        /// Create an object from its XML representation. 
        /// </summary>
        /// <param name="xml">The raw xml document as a string</param>
        /// <returns>RoleRightDTOs</returns>
        public static RoleRightDTOs LoadXML(string xml)
        {           
            return Serializer.DeserializeResponse<RoleRightDTOs>(xml, "");
        }
        public static RoleRightDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<RoleRightDTOs>(xml, "");
        }
        
    }
}

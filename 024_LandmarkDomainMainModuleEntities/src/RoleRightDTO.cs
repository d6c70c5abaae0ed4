/*
 * Carries one role-right link as a flat object with public properties. It converts to and from the
 * RoleRight domain entity by copying each of its seven fields, and round-trips through XML via the
 * shared Serializer. The two static mapping methods are independent, so either may be called
 * first. SaveToXML writes whatever ToXML returns, and LoadXMLFromFile reads the file text and
 * hands it to the same deserializer call that LoadXML makes.
 */
using System;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System.Xml.Schema;
using System.IO;
namespace Landmark.Domain.MainModule.Entities
{
   public class RoleRightDTO 
    {
          public RoleRightDTO()
        {
        }
        public long Id { get; set; }
        public long RoleId { get; set; }
        public long RightId { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        /// <summary>
        /// Builds a new DTO from the entity, and a null item throws NullReferenceException on the
        /// first property read. Every copied field is a value type or nullable value type, so the
        /// DTO keeps no reference back into the entity.
        /// </summary>
        public static RoleRightDTO GetDTOFromDomainEntity(RoleRight item)
        {
            var dto = new RoleRightDTO();
            dto.Id = item.Id;
            dto.RoleId = item.RoleId;
            dto.RightId = item.RightId;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            return dto;
        }
        /// <summary>
        /// Reverses GetDTOFromDomainEntity over the same seven fields; a property added to one side
        /// must be added to both methods, or it is dropped on a round trip.
        /// </summary>
        public static RoleRight GetDomainEntityFromDTO(RoleRightDTO item)
        {
            var roleRight = new RoleRight();
            roleRight.Id = item.Id;
            roleRight.RoleId = item.RoleId;
            roleRight.RightId = item.RightId;
            roleRight.CreateByUserId = item.CreateByUserId;
            roleRight.CreateDate = item.CreateDate;
            roleRight.ModifyByUserId = item.ModifyByUserId;
            roleRight.ModifyDate = item.ModifyDate;
            return roleRight;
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
            // A random file name under the system temp folder makes it unlikely that two saves
            // write the same intermediate file.
            string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            System.IO.File.WriteAllText(temp, output);
            // The move fails if the destination exists, so an existing file is deleted first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(temp, file);
            System.IO.File.Delete(temp);
        }
        /// <summary>
        /// Create an object from its XML representation. 
        /// </summary>
        /// <param name="xml">The raw xml document as a string</param>
        /// <returns>RoleRightDTO</returns>
        public static RoleRightDTO LoadXML(string xml)
        {           
            return Serializer.DeserializeResponse<RoleRightDTO>(xml, "");
        }
        public static RoleRightDTO LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<RoleRightDTO>(xml, "");
        }
        
    }
}

/*
 * Holds one agent contact record as a flat set of properties, copies it field by field to and from
 * the AgentContact domain entity, and turns it into XML text or files and back through the shared
 * Serializer. The two static mappers copy the same eighteen properties in each direction, so a
 * property added here must be added to both initializers to survive a round trip. The XML methods
 * stand apart from the mappers and work only on the DTO's own properties.
 */
using System;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{

    public class AgentContactDTO
    {
        /// <summary>
        /// Leaves every property at its default: zero for the ids, null for strings and nullables,
        /// and DateTime.MinValue for CreateDate.
        /// </summary>
        public AgentContactDTO()
        {
        }

        public long Id { get; set; }
        public long AgentId { get; set; }
        public string AgentName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string WillCall { get; set; }
        public string AttentionTo { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Nullable, so three states travel through mapping and XML: true, false and null, with
        /// null kept distinct from false.
        /// </summary>
        public Nullable<bool> Active { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// The Modify pair is nullable while the Create pair is not, so only the Modify values can
        /// be absent.
        /// </summary>
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }


        /// <summary>
        /// Each value is assigned directly, so the strings are shared with the entity rather than
        /// duplicated. A null item throws NullReferenceException on the first read.
        /// </summary>
        public static AgentContactDTO GetDTOFromDomainEntity(AgentContact item)
        {
            return new AgentContactDTO()
            {
                Id = item.Id,
                AgentId = item.AgentId,
                AgentName = item.AgentName,
                Address1 = item.Address1,
                Address2 = item.Address2,
                City = item.City,
                State = item.State,
                Zip = item.Zip,
                WillCall = item.WillCall,
                AttentionTo = item.AttentionTo,
                Phone = item.Phone,
                Fax = item.Fax,
                Email = item.Email,
                Active = item.Active,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
            };
        }

        /// <summary>
        /// Builds a new AgentContact each call and copies Id, so the entity carries the same key as
        /// the DTO it came from.
        /// </summary>
        public static AgentContact GetDomainEntityFromDTO(AgentContactDTO item)
        {
            return new AgentContact()
            {
                Id = item.Id,
                AgentId = item.AgentId,
                AgentName = item.AgentName,
                Address1 = item.Address1,
                Address2 = item.Address2,
                City = item.City,
                State = item.State,
                Zip = item.Zip,
                WillCall = item.WillCall,
                AttentionTo = item.AttentionTo,
                Phone = item.Phone,
                Fax = item.Fax,
                Email = item.Email,
                Active = item.Active,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
            };
        }

        #region Serializer
        public string ToXML()
        {
            // Passes the runtime type, so a derived instance is serialized as its own type.
            return Serializer.SerializeResponse(this, GetType());
        }
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            // GetRandomFileName gives a fresh name in the temp folder, so concurrent saves do not
            // share a scratch file.
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempFile, xml); // writes xml to a safe temporary location which certainly has write access
            // The overwrite flag set to true replaces an existing target file instead of throwing.
            File.Copy(tempFile, file, true); // copies it to desired location
            File.Delete(tempFile);
        }
        public static AgentContactDTO LoadXML(string xml)
        {
            // The result type is fixed to AgentContactDTO whatever type wrote the XML.
            return Serializer.DeserializeResponse<AgentContactDTO>(xml);
        }
        public static AgentContactDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<AgentContactDTO>(File.ReadAllText(file));
        }
        #endregion
    }
}

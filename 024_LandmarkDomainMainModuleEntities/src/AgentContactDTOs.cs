/*
 * Wraps a list of AgentContactDTO so that a whole set of contacts can be mapped to or from
 * AgentContact entities in one call and stored as a single XML document. Each element is converted
 * by AgentContactDTO's static mappers in input order. The XML methods follow the same temp-file
 * pattern as the single DTO.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class AgentContactDTOs
    {
        public AgentContactDTOs()
        {
            // Items is created here so the mapper can Add to it right away, and an empty set
            // serializes with an empty list.
            this.Items = new List<AgentContactDTO>();
        }

        public List<AgentContactDTO> Items { get; set; }


        /// <summary>
        /// One DTO per entity, in enumeration order. An empty sequence gives an empty Items, and a
        /// null argument throws at the foreach.
        /// </summary>
        public static AgentContactDTOs GetDTOsFromDomainEntities(IEnumerable<AgentContact> AgentContacts)
        {
            var dtos = new AgentContactDTOs();
            AgentContactDTO dto = null;
            foreach (var item in AgentContacts)
            {
                dto = AgentContactDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument and never the instance it is called on. Two DTOs in
        /// dtos.Items give a two-element list in the same order.
        /// </summary>
        public List<AgentContact> GetDomainEntitiesFromDTOs(AgentContactDTOs dtos)
        {
            var agentEntities = new List<AgentContact>();

            AgentContact item = null;
            foreach (var dto in dtos.Items)
            {
                item = AgentContactDTO.GetDomainEntityFromDTO(dto);
                agentEntities.Add(item);
            }

            return agentEntities;

        }

        #region Serializer
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempFile, xml); // writes xml to a safe temporary location which certainly has write access
            // Overwrites any existing target file.
            File.Copy(tempFile, file, true); // copies it to desired location
            File.Delete(tempFile);
        }
        public static AgentContactDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<AgentContactDTOs>(xml);
        }
        public static AgentContactDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<AgentContactDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}

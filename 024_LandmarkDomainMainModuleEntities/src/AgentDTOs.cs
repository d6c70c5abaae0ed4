/*
 * Holds a list of AgentDTO so that a set of agents, each with its child collections, can be mapped
 * to or from Agent entities in one call and written as one XML document. Each element goes through
 * AgentDTO's static mappers in order. The XML methods follow the same temp-file pattern as the
 * single DTO.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class AgentDTOs
    {
        public AgentDTOs()
        {
            // Items is created here so mapping can Add to it at once.
            this.Items = new List<AgentDTO>();
        }

        public List<AgentDTO> Items { get; set; }


        /// <summary>
        /// Calls AgentDTO.GetDTOFromDomainEntity once per agent. Three agents give three DTOs in
        /// the same order. A null sequence, or any agent with a null child collection, throws
        /// partway through.
        /// </summary>
        public static AgentDTOs GetDTOsFromDomainEntities(IEnumerable<Agent> Agents)
        {
            var dtos = new AgentDTOs();
            AgentDTO dto = null;
            foreach (var item in Agents)
            {
                dto = AgentDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument and not the instance it is called on. Each agent becomes a
        /// new entity graph in the order of Items.
        /// </summary>
        public List<Agent> GetDomainEntitiesFromDTOs(AgentDTOs dtos)
        {
            var agentEntities = new List<Agent>();

            Agent item = null;
            foreach (var dto in dtos.Items)
            {
                item = AgentDTO.GetDomainEntityFromDTO(dto);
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
        public static AgentDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<AgentDTOs>(xml);
        }
        public static AgentDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<AgentDTOs>(File.ReadAllText(file));
        }
        #endregion
    }
}

/*
 * Collects participant transfer objects into one list, so a batch of participants can be converted
 * and saved or loaded as one XML document. Each element goes through BelmeTroParticipantDTO's
 * static mappers, not the inline copy in BelmeTroDTO.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroParticipantDTOs
    {
        public BelmeTroParticipantDTOs()
        {
            // Starts empty rather than null, so conversion and callers can add without a null
            // check.
            Items = new List<BelmeTroParticipantDTO>();
        }
        public List<BelmeTroParticipantDTO> Items { get; set; }

        /// <summary>
        /// A source of two participants gives Items with two entries in the same order. An empty
        /// source gives an empty Items, and a null source throws when enumerated.
        /// </summary>
        public static BelmeTroParticipantDTOs GetDTOsFromDomainEntities(IEnumerable<BelmeTroParticipant> BelmeTroParticipants)
        {
            BelmeTroParticipantDTOs dtos = new BelmeTroParticipantDTOs();
            BelmeTroParticipantDTO dto = null;
            foreach (var BelmeTroParticipant in BelmeTroParticipants)
            {
                dto = BelmeTroParticipantDTO.GetDTOFromDomainEntity(BelmeTroParticipant);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Uses only the dtos argument, not this instance's Items, and returns a new list. A null
        /// argument or null Items throws NullReferenceException.
        /// </summary>
        public List<BelmeTroParticipant> GetDomainEntitiesFromDTOs(BelmeTroParticipantDTOs dtos)
        {
            List<BelmeTroParticipant> BelmeTroParticipants = new List<BelmeTroParticipant>();
            BelmeTroParticipant obj = null;
            foreach (var dto in dtos.Items)
            {
                obj = BelmeTroParticipantDTO.GetDomainEntityFromDTO(dto);
                BelmeTroParticipants.Add(obj);
            }
            return BelmeTroParticipants;
        }
        public String ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same write pattern as the single transfer object; an existing target file is deleted
        /// first.
        /// </summary>
        public void SaveToXML(String file)
        {
            string xml = ToXML();
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempPath, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempPath, file);
            File.Delete(tempPath);
        }

        public static BelmeTroParticipantDTOs LoadXML(String xml)
        {
            return Serializer.DeserializeResponse<BelmeTroParticipantDTOs>(xml);
        }

        public static BelmeTroParticipantDTOs LoadXMLFromFile(String file)
        {
            // Reads the whole file into memory and deserializes it exactly as LoadXML would.
            return Serializer.DeserializeResponse<BelmeTroParticipantDTOs>(File.ReadAllText(file));
        }
    }
}

/*
 * Batches document-type transfer objects into one list, so a set of document types can be
 * converted to or from domain entities and stored as a single XML document. Each element is
 * converted by BelmeTroDocumentTypeDTO, so the per-field rules live there and this class only
 * loops and collects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroDocumentTypeDTOs
    {
        public BelmeTroDocumentTypeDTOs()
        {
            // Items starts as an empty list, so a new wrapper can be filled or converted without a
            // null check.
            Items = new List<BelmeTroDocumentTypeDTO>();
        }
        public List<BelmeTroDocumentTypeDTO> Items { get; set; }

        public static BelmeTroDocumentTypeDTOs GetDTOsFromDomainEntities(IEnumerable<BelmeTroDocumentType> BelmeTroDocumentTypes)
        {
            BelmeTroDocumentTypeDTOs dtos = new BelmeTroDocumentTypeDTOs();
            BelmeTroDocumentTypeDTO dto = null;
            // Elements are added in enumeration order, and a lazy source is enumerated exactly
            // once here.
            foreach (var BelmeTroDocumentType in BelmeTroDocumentTypes)
            {
                dto = BelmeTroDocumentTypeDTO.GetDTOFromDomainEntity(BelmeTroDocumentType);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Reads only the argument's Items, not this instance's. A null argument or null Items
        /// throws NullReferenceException, while an empty Items returns an empty list.
        /// </summary>
        public List<BelmeTroDocumentType> GetDomainEntitiesFromDTOs(BelmeTroDocumentTypeDTOs dtos)
        {
            List<BelmeTroDocumentType> BelmeTroDocumentTypes = new List<BelmeTroDocumentType>();
            BelmeTroDocumentType obj = null;
            foreach (var dto in dtos.Items)
            {
                obj = BelmeTroDocumentTypeDTO.GetDomainEntityFromDTO(dto);
                BelmeTroDocumentTypes.Add(obj);
            }
            return BelmeTroDocumentTypes;
        }
        public String ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a randomly named temp file first and then moves it into place. File.Move
        /// throws if the target already exists, so an existing file is removed first. The final
        /// delete is a no-op after a successful move.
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

        public static BelmeTroDocumentTypeDTOs LoadXML(String xml)
        {
            return Serializer.DeserializeResponse<BelmeTroDocumentTypeDTOs>(xml);
        }

        public static BelmeTroDocumentTypeDTOs LoadXMLFromFile(String file)
        {
            // Reads the whole file as text and then deserializes it the same way LoadXML does.
            // Nothing is cached between loads.
            return Serializer.DeserializeResponse<BelmeTroDocumentTypeDTOs>(File.ReadAllText(file));
        }
    }
}

/*
 * Wraps a list of DocumentDTO items so a set of documents can be converted to and from Document
 * entities and saved or loaded as one serialized unit. Each conversion loops over the items and
 * delegates to DocumentDTO's static single-record converters, keeping enumeration order. Saving
 * writes ToXML text to a temporary file and moves it onto the target. Loading deserializes a
 * string or a whole file.
 */
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocumentDTOs
    {
        public DocumentDTOs()
        {
            // Items starts empty so the conversion loop can Add without a null check.
            Items = new List<DocumentDTO>();
        }
        public List<DocumentDTO> Items { get; set; }

        /// <summary>
        /// Empty input yields an empty Items list; a null sequence throws.
        /// </summary>
        public static DocumentDTOs GetDTOsFromDomainEntities(IEnumerable<Document> Documents)
        {
            DocumentDTOs dtos = new DocumentDTOs();
            DocumentDTO dto = null;
            foreach (var entity in Documents)
            {
                dto = DocumentDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument, not this instance's Items; null dtos or null Items throws.
        /// </summary>
        public List<Document> GetDomainEntitiesFromDTOs(DocumentDTOs dtos)
        {
            List<Document> entities = new List<Document>();
            Document entity = null;
            foreach (var dto in dtos.Items)
            {
                entity = DocumentDTO.GetDomainEntityFromDTO(dto);
                entities.Add(entity);
            }
            return entities;
        }

        public string ToXML()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType());

        }

        public void SaveToXML(string file)
        {
            var xml = ToXML();
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The text is written in full to a temp file first; since File.Move will not
            // overwrite, the old target is deleted just before the move.
            File.WriteAllText(tempFile, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }

        public static DocumentDTOs LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentDTOs>(xml);
        }

        public static DocumentDTOs LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentDTOs>(xml);
        }
    }
}

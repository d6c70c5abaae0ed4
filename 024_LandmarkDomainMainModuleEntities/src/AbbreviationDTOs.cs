/*
 * Wraps a list of AbbreviationDTO items so that a whole set can be converted and stored as one XML
 * document. Each conversion loops over its input and hands every element to the single-item
 * mapping in AbbreviationDTO, which keeps the input order. The XML save and load methods mirror
 * those of the single DTO but serialize the wrapper type.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Collections.Generic;


namespace Landmark.Domain.MainModule.Entities
{
    public class AbbreviationDTOs
    {
        /// <summary>
        /// Items starts as an empty list, so callers can Add to a new instance without a null
        /// check.
        /// </summary>
        public AbbreviationDTOs()
        {
            Items = new List<AbbreviationDTO>();
        }
        public List<AbbreviationDTO> Items { get; set; }


        /// <summary>
        /// A null sequence throws when enumerated, and an empty one yields an instance with no
        /// items. For example, two entities give two DTOs in the same order.
        /// </summary>
        public static AbbreviationDTOs GetDTOsFromDomainEntities(IEnumerable<Abbreviation> Abbreviations)
        {
            AbbreviationDTOs lst = new AbbreviationDTOs();
            AbbreviationDTO item = null;
            foreach (Abbreviation ent in Abbreviations)
            {
                item = AbbreviationDTO.GetDTOFromDomainEntity(ent);
                lst.Items.Add(item);
            }

            return lst;
        }
        /// <summary>
        /// Reads only the argument's Items, not this instance's. A null dtos or a null Items throws
        /// in the foreach.
        /// </summary>
        public List<Abbreviation> GetDomainEntitiesFromDTOs(AbbreviationDTOs dtos)
        {
            List<Abbreviation> lst = new List<Abbreviation>();
            Abbreviation ent = null;
            foreach (AbbreviationDTO item in dtos.Items)
            {
                ent = AbbreviationDTO.GetDomainEntityFromDTO(item);
                lst.Add(ent);
            }

            return lst;

        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, string.Empty);
        }
        /// <summary>
        /// Same temp-file-then-move scheme as the single DTO, so an existing target file is deleted
        /// first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            string tmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmpFile, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmpFile, file);
            System.IO.File.Delete(tmpFile);
        }
        public static AbbreviationDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<AbbreviationDTOs>(xml, string.Empty);
        }
        public static AbbreviationDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<AbbreviationDTOs>(xml, string.Empty);
        }
    }
}

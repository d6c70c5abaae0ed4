/*
 * Converts sequences of Redact domain entities to and from a list of RedactDTO objects, and moves
 * that list through XML text or files. Each entity conversion is handed to RedactDTO, and every
 * XML step goes through the shared Serializer, so ToXML, SaveToXML, LoadXML and LoadXMLFromFile
 * use one format and can read back one another's output.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class RedactDTOs
    {
        /// <summary>
        /// Items starts as an empty list so the conversion loop can add to it at once, and an empty
        /// input gives an empty, non-null Items.
        /// </summary>
        public RedactDTOs()
        {
           Items = new List<RedactDTO>();
        }
        public List<RedactDTO> Items { get; set; }
        /// <summary>
        /// Walks the input once, in order, so Items[i] comes from the i-th entity; a null sequence
        /// throws at the foreach.
        /// </summary>
        public static RedactDTOs GetDTOsFromDomainEntities(IEnumerable<Redact> Redacts)
        {
            RedactDTOs dtos = new RedactDTOs();
            RedactDTO dto = null;
            foreach (Redact rec in Redacts)
            {
                dto = RedactDTO.GetDTOFromDomainEntity(rec);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Converts the argument's Items, not this instance's, so calling it on an empty RedactDTOs
        /// with a filled one as argument still returns every entity.
        /// </summary>
        public List<Redact> GetDomainEntitiesFromDTOs(RedactDTOs dtos)
        {
            List<Redact> recs = new List<Redact>();
            Redact rec = null;
            foreach (RedactDTO dto in dtos.Items)
            {
                rec = RedactDTO.GetDomainEntityFromDTO(dto);
                recs.Add(rec);
            }
            return recs;
        }
        public string ToXML()
        {
            // Passes the runtime type from GetType, so a derived instance is serialized as its own
            // type.
            return Serializer.SerializeResponse(this, this.GetType(),false,"");
        }
        /// <summary>
        /// The text is written to a temporary file first and then moved onto the target. File.Move
        /// throws if the target already exists, so an existing target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string txt = ToXML();
            string temp_path = Path.GetTempPath();
            string temp_file = Path.Combine(temp_path, Path.GetRandomFileName());
            File.WriteAllText(temp_file, txt);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(temp_file, file);
            File.Delete(temp_file);
        }
        public static RedactDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<RedactDTOs>(xml,"");
        }
        public static RedactDTOs LoadXMLFromFile(string file)
        {
            // Reads the whole file into memory and parses it with the same call LoadXML makes.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<RedactDTOs>(File.ReadAllText(file),"");
        }
     }
}

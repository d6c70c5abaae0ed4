/*
 * Holds a list of FeeDTO objects so a set of fees can be mapped and saved as one XML document. The
 * list mappers loop over FeeDTO's single-item converters and keep input order, and the XML methods
 * follow FeeDTO's: serialize, write through a temporary file, or deserialize from a string or a
 * file.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class FeeDTOs
    {
        public FeeDTOs()
        {
            Items = new List<FeeDTO>();
        }
        public List<FeeDTO> Items { get; set; }
        /// <summary>
        /// One FeeDTO per Fee in enumeration order; an empty sequence gives an empty Items list and
        /// a null sequence throws.
        /// </summary>
        public static FeeDTOs GetDTOsFromDomainEntities(IEnumerable<Fee> Fees)
        {
            var dtos = new FeeDTOs();
            FeeDTO dto = null;
            foreach(var item in Fees)
            {
                dto = FeeDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
        /// <summary>
        /// Reads from the dtos argument; each item becomes a new, detached Fee, so three items give
        /// a three-element list in the same order.
        /// </summary>
        public List<Fee> GetDomainEntitiesFromDTOs(FeeDTOs dtos)
        {
            var ents = new List<Fee>();
            Fee ent = null;
            foreach(var item in dtos.Items)
            {
                ent = FeeDTO.GetDomainEntityFromDTO(item);
                ents.Add(ent);
            }
            return ents;
        }
        public string ToXML()
        {
            var response = Serializer.SerializeResponse(this, this.GetType(), false, "");
            return response;
        }
        public void SaveToXML(string file)
        {
            var data = ToXML();
            string path = System.IO.Path.Combine(
             System.IO.Path.GetTempPath(),
            System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(path, data);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(path, file);
            System.IO.File.Delete(path);
        }
        public static FeeDTOs LoadXML(string xml)
        {
            var dto = Serializer.DeserializeResponse<FeeDTOs>(xml, "");
            return dto;
        }
        public static FeeDTOs LoadXMLFromFile(string file)
        {
            string contents = System.IO.File.ReadAllText(file);
            var dto = Serializer.DeserializeResponse<FeeDTOs>(contents, "");
            return dto;
        }
    }
}

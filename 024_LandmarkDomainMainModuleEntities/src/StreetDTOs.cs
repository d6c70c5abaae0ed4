/*
 * Wraps a list of StreetDTO items so a set of streets can be converted to and from Street entities
 * and saved or loaded as one XML document. Each item is converted by StreetDTO.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class StreetDTOs
    {
        public StreetDTOs()
        {
            // Empty rather than null, so converting an empty input still gives a usable
            // collection.
            this.Items = new List<StreetDTO>();
        }

        public List<StreetDTO> Items { get; set; }

        /// <summary>
        /// One DTO per street, in input order. For example, four streets give four Items at
        /// positions 0 to 3. A null input or a null element throws.
        /// </summary>
        public static StreetDTOs GetDTOsFromDomainEntities(IEnumerable<Street> Streets)
        {
            var result = new StreetDTOs();
            StreetDTO tmp = null;
            foreach(var item in Streets)
            {
                tmp=(StreetDTO.GetDTOFromDomainEntity(item));
                result.Items.Add(tmp);
            }
            return result;
        }
        
        /// <summary>
        /// Converts only the dtos argument, not this.Items, and the calling instance is left
        /// unchanged.
        /// </summary>
        public List<Street> GetDomainEntitiesFromDTOs(StreetDTOs dtos)
        {
            var result=new List<Street>();
            Street tmp=null;
            foreach(var dto in dtos.Items)
            {
                tmp = StreetDTO.GetDomainEntityFromDTO(dto);
                result.Add(tmp);
            }
            return result;
        }
        
        public string ToXML()
        {
            return Serializer.SerializeResponse(this,
                this.GetType(), false,"");
        }
        
        /// <summary>
        /// An existing target file is deleted first, as File.Move throws.
        /// </summary>
        public void SaveToXML(string file)
        {
            // The XML for every item is built before any file is written.
            var s = ToXML();
            var tempfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempfile, s);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        
        public static StreetDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<StreetDTOs>(xml,"");
        }
        
        public static StreetDTOs LoadXMLFromFile(string file)
        {
            var x = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<StreetDTOs>(x,"");
        }
    }
}

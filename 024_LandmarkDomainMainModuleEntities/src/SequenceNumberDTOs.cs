/*
 * Wraps a list of SequenceNumberDTO objects so a whole set can be converted to and from
 * SequenceNumber entities and saved or loaded as one XML document. Each element is converted by
 * the single-item methods of SequenceNumberDTO.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class SequenceNumberDTOs
    {
        public SequenceNumberDTOs()
        {
            // The list starts empty rather than null, so Add works at once and a collection with
            // no items can still be converted.
            this.Items = new List<SequenceNumberDTO>();
        }

        public List<SequenceNumberDTO> Items { get; set; }

        /// <summary>
        /// Makes one pass over the input in its own order, so three entities give three DTOs at
        /// positions 0 to 2 of Items. A null sequence or a null element throws.
        /// </summary>
        public static SequenceNumberDTOs GetDTOsFromDomainEntities(IEnumerable<SequenceNumber> SequenceNumbers)
        {
            var result = new SequenceNumberDTOs();
            SequenceNumberDTO tmp = null;
            foreach(var item in SequenceNumbers)
            {
                tmp=(SequenceNumberDTO.GetDTOFromDomainEntity(item));
                result.Items.Add(tmp);
            }
            return result;
        }
        
        /// <summary>
        /// Instance method that reads only its dtos argument and never this.Items, so
        /// a.GetDomainEntitiesFromDTOs(b) converts b.Items and leaves a as it was.
        /// </summary>
        public List<SequenceNumber> GetDomainEntitiesFromDTOs(SequenceNumberDTOs dtos)
        {
            var result=new List<SequenceNumber>();
            SequenceNumber tmp=null;
            foreach(var dto in dtos.Items)
            {
                tmp = SequenceNumberDTO.GetDomainEntityFromDTO(dto);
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
        /// Same temp-file-then-move write as the single DTO. An existing target file is deleted
        /// first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // The XML for the whole list is built in memory before any file is touched.
            var s = ToXML();
            var tempfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempfile, s);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        
        public static SequenceNumberDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SequenceNumberDTOs>(xml,"");
        }
        
        public static SequenceNumberDTOs LoadXMLFromFile(string file)
        {
            var x = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<SequenceNumberDTOs>(x,"");
        }
    }
}

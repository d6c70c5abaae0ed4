/*
 * Wraps a list of SourceCodeDTO items so a set of source codes can be converted to and from
 * SourceCode entities in one call and saved or loaded as a single XML document.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class SourceCodeDTOs
    {
        public SourceCodeDTOs()
        {
            // Starts empty, not null, so the list can be serialized and appended to at once.
            this.Items = new List<SourceCodeDTO>();
        }

        public List<SourceCodeDTO> Items { get; set; }

        /// <summary>
        /// Keeps the input order. For example, entities with Ids 5 and 9 give Items with Ids 5 and
        /// 9. A null sequence or a null element throws.
        /// </summary>
        public static SourceCodeDTOs GetDTOsFromDomainEntities(IEnumerable<SourceCode> SourceCodes)
        {
            var result = new SourceCodeDTOs();
            SourceCodeDTO tmp = null;
            foreach(var item in SourceCodes)
            {
                tmp=(SourceCodeDTO.GetDTOFromDomainEntity(item));
                result.Items.Add(tmp);
            }
            return result;
        }
        
        /// <summary>
        /// Reads only the dtos argument, never this.Items. Items are converted one by one through
        /// SourceCodeDTO, in list order.
        /// </summary>
        public List<SourceCode> GetDomainEntitiesFromDTOs(SourceCodeDTOs dtos)
        {
            var result=new List<SourceCode>();
            SourceCode tmp=null;
            foreach(var dto in dtos.Items)
            {
                tmp = SourceCodeDTO.GetDomainEntityFromDTO(dto);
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
        /// The move fails if the target exists, so an old file is removed first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serialization of the whole list happens before the temp file is created.
            var s = ToXML();
            var tempfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempfile, s);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        
        public static SourceCodeDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SourceCodeDTOs>(xml,"");
        }
        
        public static SourceCodeDTOs LoadXMLFromFile(string file)
        {
            var x = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<SourceCodeDTOs>(x,"");
        }
    }
}

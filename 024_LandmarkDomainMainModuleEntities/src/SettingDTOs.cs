/*
 * Holds a list of SettingDTO items so a set of settings can be converted to and from Setting
 * entities and written or read as one XML document. Each item is converted by SettingDTO's own
 * methods.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class SettingDTOs
    {
        public SettingDTOs()
        {
            // Empty but not null, so the converters can call Add right away.
            this.Items = new List<SettingDTO>();
        }

        public List<SettingDTO> Items { get; set; }

        /// <summary>
        /// Converts in input order, so settings A and B give Items holding copies of A and B at
        /// positions 0 and 1. A null input or a null element throws.
        /// </summary>
        public static SettingDTOs GetDTOsFromDomainEntities(IEnumerable<Setting> Settings)
        {
            var result = new SettingDTOs();
            SettingDTO tmp = null;
            foreach(var item in Settings)
            {
                tmp=(SettingDTO.GetDTOFromDomainEntity(item));
                result.Items.Add(tmp);
            }
            return result;
        }
        
        /// <summary>
        /// Uses only its dtos argument, not this.Items, so the calling instance is left unchanged.
        /// </summary>
        public List<Setting> GetDomainEntitiesFromDTOs(SettingDTOs dtos)
        {
            var result=new List<Setting>();
            Setting tmp=null;
            foreach(var dto in dtos.Items)
            {
                tmp = SettingDTO.GetDomainEntityFromDTO(dto);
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
        /// Temp file is moved onto the target. An existing target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // The XML for all items is built in memory first, so a serializer error writes
            // nothing.
            var s = ToXML();
            var tempfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempfile, s);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        
        public static SettingDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SettingDTOs>(xml,"");
        }
        
        public static SettingDTOs LoadXMLFromFile(string file)
        {
            var x = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<SettingDTOs>(x,"");
        }
    }
}

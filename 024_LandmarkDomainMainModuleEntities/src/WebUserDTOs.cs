/*
 * Wraps a list of web user DTOs and converts whole sequences between WebUser entities and DTOs,
 * handing each element to WebUserDTO's per-item converters and keeping input order. It also
 * round-trips itself as XML through the shared Serializer. ToXML builds the string, SaveToXML
 * writes it to disk through a temporary file, and the two static loaders rebuild an instance from
 * XML text or from a file.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
    
    public class WebUserDTOs
    {
        public WebUserDTOs()
        {
            // Items starts empty rather than null, so the converters below can Add without a
            // check.
            this.Items = new List<WebUserDTO>();
        }
    
        public List<WebUserDTO> Items { get; set; }
    
    	public static WebUserDTOs GetDTOsFromDomainEntities(IEnumerable<WebUser> WebUsers)
        {
            var dtos = new WebUserDTOs();
            WebUserDTO dto = null;
    
            foreach (var item in WebUsers)
            {
                dto = WebUserDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
    
        /// <summary>
        /// Reads only the dtos argument, not this instance's Items. The output order matches
        /// dtos.Items, and a null dtos throws.
        /// </summary>
        public List<WebUser> GetDomainEntitiesFromDTOs(WebUserDTOs dtos)
        {
            var domainEntities = new List<WebUser>();
            WebUser domain = null;
    
            foreach (var dto in dtos.Items)
            {
                domain = WebUserDTO.GetDomainEntityFromDTO(dto);
                domainEntities.Add(domain);
            }
            return domainEntities;
        }
    
        public string ToXML()
        {
            return Serializer.SerializeResponse(this,this.GetType(), false);
        }

        public void SaveToXML(string file)
        {
            var xml = ToXML();
            string tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName()); 
            System.IO.File.WriteAllText(tempFilePath, xml);
            // File.Move throws if the target already exists, so an existing file is removed first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempFilePath, file);
            System.IO.File.Delete(tempFilePath);
        }

        public static WebUserDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<WebUserDTOs>(xml);
        }

        public static WebUserDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<WebUserDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}

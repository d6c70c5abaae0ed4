/*
 * Wraps a list of GSCCCALogDTO objects so a batch can be mapped to and from GSCCCALog entities and
 * saved or loaded as one XML document. Each element is converted by GSCCCALogDTO's single-item
 * mappings in enumeration order, and an empty input yields an empty list rather than null.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class GSCCCALogDTOs
    {
        public GSCCCALogDTOs()
        {
            Items = new List<GSCCCALogDTO>();
        }

        public List<GSCCCALogDTO> Items { get; set; }

        public static GSCCCALogDTOs GetDTOsFromDomainEntities(IEnumerable<GSCCCALog> GSCCCALogs)
        {
            GSCCCALogDTOs dtos = new GSCCCALogDTOs();
            
            GSCCCALogDTO GSCCCALogDTOObject = null;
            foreach (GSCCCALog GSCCCALog in GSCCCALogs)
            {
                GSCCCALogDTOObject = GSCCCALogDTO.GetDTOFromDomainEntity(GSCCCALog);
                dtos.Items.Add(GSCCCALogDTOObject);
            }
            return dtos;
        }

        /// <summary>
        /// Converts the Items of the dtos argument rather than this instance's, returning a new
        /// List in the same order; a null dtos throws NullReferenceException.
        /// </summary>
        public List<GSCCCALog> GetDomainEntitiesFromDTOs(GSCCCALogDTOs dtos)
        {
            List<GSCCCALog> GSCCCALogs = new List<GSCCCALog>();
            GSCCCALog GSCCCALogObject = null;
            foreach (GSCCCALogDTO GSCCCALogDTO in dtos.Items)
            {
                GSCCCALogObject = GSCCCALogDTO.GetDomainEntityFromDTO(GSCCCALogDTO);
                GSCCCALogs.Add(GSCCCALogObject);
            }
            return GSCCCALogs;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            string xmlObject = ToXML();

            string savePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(savePath, xmlObject);
            // As in GSCCCALogDTO, an existing target is deleted and the temp file is then moved
            // into place, whereas GLNumberDTOs copies over the target with overwrite instead.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(savePath, file);
            File.Delete(savePath);
        }

        public static GSCCCALogDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<GSCCCALogDTOs>(xml, "");
        }

        public static GSCCCALogDTOs LoadXMLFromFile(string file)
        {
            string xml = File.ReadAllText(file);

            return Serializer.DeserializeResponse<GSCCCALogDTOs>(xml, "");
        }
    }
}

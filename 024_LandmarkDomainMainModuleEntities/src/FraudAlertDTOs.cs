/*
 * Holds a list of FraudAlertDTO objects so a set of fraud alerts can be mapped and stored as one
 * XML document. The list mappers call FraudAlertDTO's per-item converters in input order, and the
 * XML methods follow the single-item versions: serialize, save through a temporary file, or load
 * from a string or a file.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class FraudAlertDTOs
    {
        public FraudAlertDTOs()
        {
            Items = new List<FraudAlertDTO>();
        }
        public List<FraudAlertDTO> Items { get; set; }
        /// <summary>
        /// One FraudAlertDTO per FraudAlert in enumeration order; an empty sequence gives an empty
        /// Items list and a null sequence throws.
        /// </summary>
        public static FraudAlertDTOs GetDTOsFromDomainEntities(IEnumerable<FraudAlert> FraudAlerts)
        {
            var dtos = new FraudAlertDTOs();
            FraudAlertDTO dto = null;
            foreach(var item in FraudAlerts)
            {
                dto = FraudAlertDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
        /// <summary>
        /// Reads from the dtos argument; every DTO becomes a new FraudAlert, so the returned list
        /// matches Items one to one and in order.
        /// </summary>
        public List<FraudAlert> GetDomainEntitiesFromDTOs(FraudAlertDTOs dtos)
        {
            var ents = new List<FraudAlert>();
            FraudAlert ent = null;
            foreach(var item in dtos.Items)
            {
                ent = FraudAlertDTO.GetDomainEntityFromDTO(item);
                ents.Add(ent);
            }
            return ents;
        }
        public string ToXML()
        {
            var response = Serializer.SerializeResponse(this, this.GetType(), false, "");
            return response;
        }
        /// <summary>
        /// The target file is replaced only after the full text has been written to a temporary
        /// file, so a failure in serializing or writing keeps the previous file.
        /// </summary>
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
        public static FraudAlertDTOs LoadXML(string xml)
        {
            var dto = Serializer.DeserializeResponse<FraudAlertDTOs>(xml, "");
            return dto;
        }
        public static FraudAlertDTOs LoadXMLFromFile(string file)
        {
            string contents = System.IO.File.ReadAllText(file);
            var dto = Serializer.DeserializeResponse<FraudAlertDTOs>(contents, "");
            return dto;
        }
    }
}

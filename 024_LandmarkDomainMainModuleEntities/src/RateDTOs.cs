/*
 * Wraps a list of RateDTO objects so a set of rates can be mapped to or from Rate entities and
 * stored as one serialized object. Each mapping method walks its input in order and calls the
 * matching static method on RateDTO for every element.
 */
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Collections;
namespace Landmark.Domain.MainModule.Entities
{
    public class RateDTOs
    {
        public RateDTOs()
        {
            // Items starts empty, so a fresh wrapper maps and serializes as an empty set.
            Items = new List<RateDTO>();
        }
        public List<RateDTO> Items { get; set; }

        public static RateDTOs GetDTOsFromDomainEntities(IEnumerable<Rate> Rates)
        {
            RateDTOs dtos = new RateDTOs();
            // The local shares its type's name. C# still binds RateDTO.GetDTOFromDomainEntity
            // below to the static method, because the variable's type has that same name.
            RateDTO RateDTO = null;

            // An empty sequence yields an empty Items list. A null sequence throws when the
            // foreach starts.
            foreach (Rate Rate in Rates)
            {
                RateDTO = RateDTO.GetDTOFromDomainEntity(Rate);
                dtos.Items.Add(RateDTO);
            }

            return dtos;
        }

        /// <summary>
        /// Uses only the dtos argument and never this instance's Items. The output keeps input
        /// order.
        /// </summary>
        public List<Rate> GetDomainEntitiesFromDTOs(RateDTOs dtos)
        {
            List<Rate> items = new List<Rate>();

            Rate item = null;
            foreach (RateDTO dto in dtos.Items)
            {
                item = RateDTO.GetDomainEntityFromDTO(dto);
                items.Add(item);
            }

            return items;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same temp-then-move write as the single rate. An existing file is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            string safeTmpFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(safeTmpFilePath, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(safeTmpFilePath, file);
            System.IO.File.Delete(safeTmpFilePath);
        }

        public static RateDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<RateDTOs>(xml);
        }

        /// <summary>
        /// File.ReadAllText throws on a missing file. The text then goes to Serializer just as in
        /// LoadXML.
        /// </summary>
        public static RateDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<RateDTOs>(xml);
        }       
    }

}

/*
 * Wraps a list of ScheduleHistoryDTO so that a whole set of schedule history records can be mapped
 * and serialized together. The list mappers walk their input in order and pass each element to the
 * single-item mappers on ScheduleHistoryDTO. The XML helpers work the same way as those on the
 * single-item class and serialize the wrapper together with its Items list.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class ScheduleHistoryDTOs
    {
        public ScheduleHistoryDTOs()
        {
            // Starting with an empty list lets GetDTOsFromDomainEntities add to Items straight
            // away, and an empty input gives an empty list rather than null.
            Items = new List<ScheduleHistoryDTO>();
        }

        // Data

        public List<ScheduleHistoryDTO> Items { get; set; }

        public static ScheduleHistoryDTOs GetDTOsFromDomainEntities(IEnumerable<ScheduleHistory> ScheduleHistorys)
        {
            var result = new ScheduleHistoryDTOs();
            ScheduleHistoryDTO dto = null;
            foreach (var item in ScheduleHistorys)
            {
                dto = ScheduleHistoryDTO.GetDTOFromDomainEntity(item);
                result.Items.Add(dto);
            }
            return result;
        }

        /// <summary>
        /// Reads the items of the dtos argument rather than this instance's own Items, and keeps
        /// their order.
        /// </summary>
        public List<ScheduleHistory> GetDomainEntitiesFromDTOs(ScheduleHistoryDTOs dtos)
        {
            var result = new List<ScheduleHistory>();
            ScheduleHistory item = null;
            foreach (var dto in dtos.Items)
            {
                item = ScheduleHistoryDTO.GetDomainEntityFromDTO(dto);
                result.Add(item);
            }
            return result;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            string xml = ToXML();
            // Same temp-file-then-move save as ScheduleHistoryDTO.SaveToXML, here writing the
            // whole collection.
            string tmp = System.IO.Path.Combine(
                              System.IO.Path.GetTempPath(),
                              System.IO.Path.GetRandomFileName());

            System.IO.File.WriteAllText(tmp, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmp, file);
            System.IO.File.Delete(tmp);
        }

        public static ScheduleHistoryDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ScheduleHistoryDTOs>(xml, "");
        }

        public static ScheduleHistoryDTOs LoadXMLFromFile(string file)
        {
            var xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<ScheduleHistoryDTOs>(xml, "");
        }

    }
}

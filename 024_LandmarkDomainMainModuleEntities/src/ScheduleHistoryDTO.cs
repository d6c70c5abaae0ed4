/*
 * Carries a schedule history record between the domain entity ScheduleHistory and a flat form that
 * can be serialized. Two static mappers copy the same nine fields one by one, one mapper for each
 * direction. The XML helpers hand the whole object to the shared Serializer. Saving goes through a
 * temporary file, and LoadXML or LoadXMLFromFile reads it back.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class ScheduleHistoryDTO
    {
        public ScheduleHistoryDTO()
        {
        }

        public long Id { get; set; }
        public long ScheduleId { get; set; }
        public string Options { get; set; }
        /// <summary>
        /// Null when the record has no run date, and copied unchanged in both directions.
        /// </summary>
        public DateTime? RunDate { get; set; }
        public string Result { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Copies each field straight across with no conversion, so a null item throws
        /// NullReferenceException on the first property access.
        /// </summary>
        public static ScheduleHistoryDTO GetDTOFromDomainEntity(ScheduleHistory item)
        {
            var result = new ScheduleHistoryDTO()
            {
                Id = item.Id,
                ScheduleId = item.ScheduleId,
                Options = item.Options,
                RunDate = item.RunDate,
                Result = item.Result,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate
            };

            return result;
        }

        /// <summary>
        /// Inverse of GetDTOFromDomainEntity: both types carry the same nine fields, so a round
        /// trip gives back the same field values.
        /// </summary>
        public static ScheduleHistory GetDomainEntityFromDTO(ScheduleHistoryDTO item)
        {
            ScheduleHistory result = new ScheduleHistory()
            {
                Id = item.Id,
                ScheduleId = item.ScheduleId,
                Options = item.Options,
                RunDate = item.RunDate,
                Result = item.Result,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
            };

            return result;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            string xml = ToXML();
            // The XML is first written to a randomly named file in the system temp folder, so the
            // target is replaced only after the write has finished.
            string tmp = System.IO.Path.Combine(
                              System.IO.Path.GetTempPath(),
                              System.IO.Path.GetRandomFileName());

            System.IO.File.WriteAllText(tmp, xml);
            // File.Move throws when the destination already exists, which is why an existing
            // target is deleted first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmp, file);
            System.IO.File.Delete(tmp);
        }

        public static ScheduleHistoryDTO LoadXML(string xml)
        {
            // Inverse of ToXML, passing the same empty string argument that ToXML passes.
            return Serializer.DeserializeResponse<ScheduleHistoryDTO>(xml, "");
        }

        public static ScheduleHistoryDTO LoadXMLFromFile(string file)
        {
            var xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<ScheduleHistoryDTO>(xml, "");
        }

    }
}

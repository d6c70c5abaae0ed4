using System.Collections.Generic;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System.Xml.Schema;
using System.IO;
namespace Landmark.Domain.MainModule.Entities
{
     /// <summary>
     /// Collection wrapper for schedule DTOs. Each item carries its own history list, so the XML
     /// nests the histories under each schedule.
     /// </summary>
     public class ScheduleDTOs 
    {
        
          public ScheduleDTOs()
        {
            this.Items = new List<ScheduleDTO>();
        }
       
        public List<ScheduleDTO> Items { get; set; }
        /// <summary>
        /// Each schedule is converted with its full history in input order. An empty sequence gives
        /// an empty Items list.
        /// </summary>
        public static ScheduleDTOs GetDTOsFromDomainEntities(IEnumerable<Schedule> Schedules)
        {
            var dtoSchedules = new ScheduleDTOs();
            ScheduleDTO dtoSchedule = null;
            foreach (var item in Schedules)
            {
                dtoSchedule = ScheduleDTO.GetDTOFromDomainEntity(item);
                dtoSchedules.Items.Add(dtoSchedule);
            }
            return dtoSchedules;
        }
        /// <summary>
        /// Converts the dtos argument, not this instance's Items. Each returned entity gets new
        /// history objects.
        /// </summary>
        public List<Schedule> GetDomainEntitiesFromDTOs(ScheduleDTOs dtos)
        {
            var schedules = new List<Schedule>();
            Schedule item = null;
            foreach (var dto in dtos.Items)
            {
                item = ScheduleDTO.GetDomainEntityFromDTO(dto);
                schedules.Add(item);
            }
            return schedules;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }
        /// <summary>
        /// Uses a temp file and move operation to avoid file lock issues.
        /// </summary>
        /// <param name="file">Name of the file</param>
        public void SaveToXML(string file)
        {
            string output = this.ToXML();           
            string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The content is written under a random temporary name first, so a failed write does
            // not leave a partial file at the target path.
            System.IO.File.WriteAllText(temp, output);
            // An existing file at the target path is overwritten, and the temporary copy is
            // removed afterwards.
            System.IO.File.Copy(temp, file, true);
            System.IO.File.Delete(temp);
        }
        /// <summary>
        /// Create an object from its XML representation. 
        /// </summary>
        /// <param name="xml">The raw xml document as a string</param>
        /// <returns>ScheduleDTOs</returns>
        public static ScheduleDTOs LoadXML(string xml)
        {           
            return Serializer.DeserializeResponse<ScheduleDTOs>(xml, "");
        }
        public static ScheduleDTOs LoadXMLFromFile(string file)
        {
            // ReadAllText throws if the file is missing or locked, and nothing is deserialized in
            // that case.
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<ScheduleDTOs>(xml, "");
        }
        
    }
}

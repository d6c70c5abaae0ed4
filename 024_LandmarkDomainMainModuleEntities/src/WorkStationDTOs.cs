namespace Landmark.Domain.MainModule.Entities
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
    
    public class WorkStationDTOs
    {
        public WorkStationDTOs()
        {
            // Items starts empty rather than null, so GetDTOsFromDomainEntities can Add without a
            // check.
            this.Items = new List<WorkStationDTO>();
        }
    
        public List<WorkStationDTO> Items { get; set; }
    
    	public static WorkStationDTOs GetDTOsFromDomainEntities(IEnumerable<WorkStation> WorkStations)
        {
            var dtos = new WorkStationDTOs();
            WorkStationDTO dto = null;
    
            foreach (var item in WorkStations)
            {
                dto = WorkStationDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
    
        /// <summary>
        /// Uses only the dtos argument, never this instance's Items. A null dtos, or a null element
        /// in dtos.Items, throws NullReferenceException.
        /// </summary>
        public List<WorkStation> GetDomainEntitiesFromDTOs(WorkStationDTOs dtos)
        {
            var domainEntities = new List<WorkStation>();
            WorkStation domain = null;
    
            foreach (var dto in dtos.Items)
            {
                domain = WorkStationDTO.GetDomainEntityFromDTO(dto);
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
            // File.Move does not overwrite, so any existing file at the target is deleted first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempFilePath, file);
            System.IO.File.Delete(tempFilePath);
        }

        public static WorkStationDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<WorkStationDTOs>(xml);
        }

        public static WorkStationDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<WorkStationDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}

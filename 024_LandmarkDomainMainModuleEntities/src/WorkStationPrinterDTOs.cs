namespace Landmark.Domain.MainModule.Entities
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
    
    public class WorkStationPrinterDTOs
    {
        public WorkStationPrinterDTOs()
        {
            this.Items = new List<WorkStationPrinterDTO>();
        }
    
        public List<WorkStationPrinterDTO> Items { get; set; }
    
    	/// <summary>
    	/// Enumerates WorkStationPrinters once. An empty sequence gives a wrapper with an empty
    	/// Items list, and a null sequence or a null element throws NullReferenceException.
    	/// </summary>
    	public static WorkStationPrinterDTOs GetDTOsFromDomainEntities(IEnumerable<WorkStationPrinter> WorkStationPrinters)
        {
            var dtos = new WorkStationPrinterDTOs();
            WorkStationPrinterDTO dto = null;
    
            foreach (var item in WorkStationPrinters)
            {
                dto = WorkStationPrinterDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
    
        /// <summary>
        /// Reads only the dtos argument, not this instance's Items, and keeps the order of
        /// dtos.Items.
        /// </summary>
        public List<WorkStationPrinter> GetDomainEntitiesFromDTOs(WorkStationPrinterDTOs dtos)
        {
            var domainEntities = new List<WorkStationPrinter>();
            WorkStationPrinter domain = null;
    
            foreach (var dto in dtos.Items)
            {
                domain = WorkStationPrinterDTO.GetDomainEntityFromDTO(dto);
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
            // The random file name in the temp folder makes it unlikely that two saves share one
            // temporary file before each is moved to its target.
            string tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName()); 
            System.IO.File.WriteAllText(tempFilePath, xml);
            // Move fails when the file already exists, so the path is cleared first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempFilePath, file);
            System.IO.File.Delete(tempFilePath);
        }

        public static WorkStationPrinterDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<WorkStationPrinterDTOs>(xml);
        }

        public static WorkStationPrinterDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<WorkStationPrinterDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}

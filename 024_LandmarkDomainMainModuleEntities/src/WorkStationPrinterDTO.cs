namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

    public class WorkStationPrinterDTO
    {
        public WorkStationPrinterDTO()
		{
		}

        public long Id { get; set; }
        public long WorkStationId { get; set; }
        public string PrinterName { get; set; }
        public bool Report { get; set; }
        public bool Label { get; set; }
        public bool Image { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }

        /// <summary>
        /// WorkStationPrinterDTOs calls this once per element. A null item throws
        /// NullReferenceException when Id is read. The Report, Label and Image flags are copied
        /// independently, so any combination of them survives the conversion.
        /// </summary>
        public static WorkStationPrinterDTO GetDTOFromDomainEntity(WorkStationPrinter item)
        {
            return new WorkStationPrinterDTO()
            {
                Id = item.Id,
                WorkStationId = item.WorkStationId,
                PrinterName = item.PrinterName,
                Report = item.Report,
                Label = item.Label,
                Image = item.Image,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
            };
        }
    
        /// <summary>
        /// Reverses GetDTOFromDomainEntity over the same ten properties. A DTO whose CreateDate was
        /// never set passes default(DateTime) to the entity.
        /// </summary>
        public static WorkStationPrinter GetDomainEntityFromDTO(WorkStationPrinterDTO item)
        {
            return new WorkStationPrinter()
            {
                Id = item.Id,
                WorkStationId = item.WorkStationId,
                PrinterName = item.PrinterName,
                Report = item.Report,
                Label = item.Label,
                Image = item.Image,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
            };
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this,this.GetType(), false);
        }

        public void SaveToXML(string file)
        {
            // ToXML runs before any file operation, so a serialization failure leaves the target
            // file untouched.
            var xml = ToXML();
            string tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName()); 
            System.IO.File.WriteAllText(tempFilePath, xml);
            // Move throws if the file exists, so the destination is freed first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempFilePath, file);
            System.IO.File.Delete(tempFilePath);
        }

        public static WorkStationPrinterDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<WorkStationPrinterDTO>(xml);
        }

        public static WorkStationPrinterDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<WorkStationPrinterDTO>(System.IO.File.ReadAllText(file));
        }
    }
}

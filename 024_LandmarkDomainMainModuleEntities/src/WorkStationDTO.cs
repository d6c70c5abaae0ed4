namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Collections.Generic;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

    public class WorkStationDTO
    {
        public WorkStationDTO()
		{
            // Starting with an empty printer list lets GetDTOFromDomainEntity add printers
            // directly, and a DTO built with no printers exposes an empty list instead of null.
            WorkStationPrinters = new List<WorkStationPrinterDTO>();
		}

        public long Id { get; set; }
        public Nullable<long> LandmarkLoginID { get; set; }
        public string LandmarkLoginUser { get; set; }
        public string LandmarkLoginFullName { get; set; }
        public string LandmarkVersion { get; set; }
        public string WorkstationName { get; set; }
        public string NetworkDomain { get; set; }
        public string NetworkLogin { get; set; }
        public string OSName { get; set; }
        public string OSEdition { get; set; }
        public string OSServicePack { get; set; }
        public string OSVersion { get; set; }
        public string OSBits { get; set; }
        public string ProcessorBits { get; set; }
        public string ProgramBits { get; set; }
        public string NETFrameWorkVersion { get; set; }
        public string ScreenResolution { get; set; }
        public string AvailableMemory { get; set; }
        public string TotalMemory { get; set; }
        public string InstallPath { get; set; }
        public string LandmarkMemoryUsage { get; set; }
        public string TotalHardDriveSpace { get; set; }
        public string AvailableHardDriveSpace { get; set; }
        public Nullable<System.DateTime> FirstLogon { get; set; }
        public Nullable<System.DateTime> LastLogon { get; set; }
        public Nullable<System.DateTime> LastLogoff { get; set; }
        public Nullable<bool> LoggedOn { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public string CrystalViewerVersion { get; set; }
        public string CPU { get; set; }
        public string GraphicsCard { get; set; }

        public List<WorkStationPrinterDTO> WorkStationPrinters { get; set; }

        /// <summary>
        /// Copies each scalar property of the entity, then the printers. A null item, or an item
        /// whose WorkStationPrinters is null, throws NullReferenceException. For example, an entity
        /// with two printers yields a DTO whose WorkStationPrinters holds two new
        /// WorkStationPrinterDTO objects in the same order.
        /// </summary>
        public static WorkStationDTO GetDTOFromDomainEntity(WorkStation item)
        {
            var dto =  new WorkStationDTO()
            {
                Id = item.Id,
                LandmarkLoginID = item.LandmarkLoginID,
                LandmarkLoginUser = item.LandmarkLoginUser,
                LandmarkLoginFullName = item.LandmarkLoginFullName,
                LandmarkVersion = item.LandmarkVersion,
                WorkstationName = item.WorkstationName,
                NetworkDomain = item.NetworkDomain,
                NetworkLogin = item.NetworkLogin,
                OSName = item.OSName,
                OSEdition = item.OSEdition,
                OSServicePack = item.OSServicePack,
                OSVersion = item.OSVersion,
                OSBits = item.OSBits,
                ProcessorBits = item.ProcessorBits,
                ProgramBits = item.ProgramBits,
                NETFrameWorkVersion = item.NETFrameWorkVersion,
                ScreenResolution = item.ScreenResolution,
                AvailableMemory = item.AvailableMemory,
                TotalMemory = item.TotalMemory,
                InstallPath = item.InstallPath,
                LandmarkMemoryUsage = item.LandmarkMemoryUsage,
                TotalHardDriveSpace = item.TotalHardDriveSpace,
                AvailableHardDriveSpace = item.AvailableHardDriveSpace,
                FirstLogon = item.FirstLogon,
                LastLogon = item.LastLogon,
                LastLogoff = item.LastLogoff,
                LoggedOn = item.LoggedOn,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                CrystalViewerVersion = item.CrystalViewerVersion,
                CPU = item.CPU,
                GraphicsCard = item.GraphicsCard,
            };


            // Printers are copied field by field here, using the same ten properties that
            // WorkStationPrinterDTO.GetDTOFromDomainEntity copies. A property added to the printer
            // types must be added in both places.
            WorkStationPrinterDTO dtoT;
            foreach (var itemT in item.WorkStationPrinters)
            {
                // A fresh DTO is needed on each pass; reusing one instance would make every list
                // entry point to the last printer.
                dtoT = new WorkStationPrinterDTO();
                dtoT.Id = itemT.Id;
                dtoT.WorkStationId = itemT.WorkStationId;
                dtoT.PrinterName = itemT.PrinterName;
                dtoT.Report = itemT.Report;
                dtoT.Label = itemT.Label;
                dtoT.Image = itemT.Image;
                dtoT.CreateByUserId = itemT.CreateByUserId;
                dtoT.CreateDate = itemT.CreateDate;
                dtoT.ModifyByUserId = itemT.ModifyByUserId;
                dtoT.ModifyDate = itemT.ModifyDate;

                dto.WorkStationPrinters.Add(dtoT);
            }

            return dto;
        }
    
        /// <summary>
        /// Mirrors GetDTOFromDomainEntity. Null strings and null nullable values stay null.
        /// Non-nullable fields such as CreateDate carry whatever the DTO holds, including
        /// default(DateTime) if it was never set.
        /// </summary>
        public static WorkStation GetDomainEntityFromDTO(WorkStationDTO item)
        {
            var domainEntity = new WorkStation()
            {
                Id = item.Id,
                LandmarkLoginID = item.LandmarkLoginID,
                LandmarkLoginUser = item.LandmarkLoginUser,
                LandmarkLoginFullName = item.LandmarkLoginFullName,
                LandmarkVersion = item.LandmarkVersion,
                WorkstationName = item.WorkstationName,
                NetworkDomain = item.NetworkDomain,
                NetworkLogin = item.NetworkLogin,
                OSName = item.OSName,
                OSEdition = item.OSEdition,
                OSServicePack = item.OSServicePack,
                OSVersion = item.OSVersion,
                OSBits = item.OSBits,
                ProcessorBits = item.ProcessorBits,
                ProgramBits = item.ProgramBits,
                NETFrameWorkVersion = item.NETFrameWorkVersion,
                ScreenResolution = item.ScreenResolution,
                AvailableMemory = item.AvailableMemory,
                TotalMemory = item.TotalMemory,
                InstallPath = item.InstallPath,
                LandmarkMemoryUsage = item.LandmarkMemoryUsage,
                TotalHardDriveSpace = item.TotalHardDriveSpace,
                AvailableHardDriveSpace = item.AvailableHardDriveSpace,
                FirstLogon = item.FirstLogon,
                LastLogon = item.LastLogon,
                LastLogoff = item.LastLogoff,
                LoggedOn = item.LoggedOn,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                CrystalViewerVersion = item.CrystalViewerVersion,
                CPU = item.CPU,
                GraphicsCard = item.GraphicsCard,
            };

            // The loop adds to the WorkStationPrinters collection of the newly created entity, so
            // that collection must be non-null after the WorkStation constructor runs. The copied
            // fields match WorkStationPrinterDTO.GetDomainEntityFromDTO.
            WorkStationPrinter domainEntityT;
            foreach (var itemT in item.WorkStationPrinters)
            {
                domainEntityT = new WorkStationPrinter();
                domainEntityT.Id = itemT.Id;
                domainEntityT.WorkStationId = itemT.WorkStationId;
                domainEntityT.PrinterName = itemT.PrinterName;
                domainEntityT.Report = itemT.Report;
                domainEntityT.Label = itemT.Label;
                domainEntityT.Image = itemT.Image;
                domainEntityT.CreateByUserId = itemT.CreateByUserId;
                domainEntityT.CreateDate = itemT.CreateDate;
                domainEntityT.ModifyByUserId = itemT.ModifyByUserId;
                domainEntityT.ModifyDate = itemT.ModifyDate;

                domainEntity.WorkStationPrinters.Add(domainEntityT);
            }
            return domainEntity;
        }

        public string ToXML()
        {
            // Passing GetType() rather than a fixed type makes the serializer use the runtime type
            // of the instance.
            return Serializer.SerializeResponse(this,this.GetType(), false);
        }

        public void SaveToXML(string file)
        {
            // Serialization happens before any file is touched, so a failure in ToXML leaves the
            // target file as it was.
            var xml = ToXML();
            // The XML goes to a randomly named file in the temp folder first, so a failed write
            // leaves the existing target file intact.
            string tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName()); 
            System.IO.File.WriteAllText(tempFilePath, xml);
            // Move fails if the file already exists, so the path is freed first.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            // After the delete above, the target path is absent until this Move completes.
            System.IO.File.Move(tempFilePath, file);
            System.IO.File.Delete(tempFilePath);
        }

        /// <summary>
        /// Static, so callers can rebuild a DTO from XML text without an existing instance.
        /// </summary>
        public static WorkStationDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<WorkStationDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file into one string and deserializes it the same way LoadXML does. A
        /// missing file throws from File.ReadAllText.
        /// </summary>
        public static WorkStationDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<WorkStationDTO>(System.IO.File.ReadAllText(file));
        }
    }
}

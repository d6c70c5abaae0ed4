/*
 * Wraps a list of export-file transfer objects so a batch can be converted, or saved and loaded,
 * as one XML document. Each element goes through ExportFileDTO's mappers in input order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class ExportFileDTOs
    {
        public ExportFileDTOs()
        {
            // Starts empty, so a new wrapper can be filled or converted at once.
            Items = new List<ExportFileDTO>();
        }
        public List<ExportFileDTO> Items { get; set; }

        /// <summary>
        /// An empty source gives an empty Items list, and a null source throws when enumerated.
        /// </summary>
        public static ExportFileDTOs GetDTOsFromDomainEntities(IEnumerable<ExportFile> ExportFiles)
        {
            ExportFileDTOs dtos = new ExportFileDTOs();
            ExportFileDTO dto = null;
            foreach (var ExportFile in ExportFiles)
            {
                dto = ExportFileDTO.GetDTOFromDomainEntity(ExportFile);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Reads only the dtos argument, never this instance's Items, and returns a new list in the
        /// same order.
        /// </summary>
        public List<ExportFile> GetDomainEntitiesFromDTOs(ExportFileDTOs dtos)
        {
            List<ExportFile> ExportFiles = new List<ExportFile>();
            ExportFile obj = null;
            foreach (var dto in dtos.Items)
            {
                obj = ExportFileDTO.GetDomainEntityFromDTO(dto);
                ExportFiles.Add(obj);
            }
            return ExportFiles;
        }
        public String ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Deletes an existing target file first, because File.Move does not overwrite.
        /// </summary>
        public void SaveToXML(String file)
        {
            string xml = ToXML();
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempPath, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempPath, file);
            File.Delete(tempPath);
        }

        public static ExportFileDTOs LoadXML(String xml)
        {
            return Serializer.DeserializeResponse<ExportFileDTOs>(xml);
        }

        public static ExportFileDTOs LoadXMLFromFile(String file)
        {
            // Reads the whole file into memory, then deserializes exactly as LoadXML does.
            return Serializer.DeserializeResponse<ExportFileDTOs>(File.ReadAllText(file));
        }
    }
}

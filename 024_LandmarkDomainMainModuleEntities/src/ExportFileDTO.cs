/*
 * Moves export-file settings between the ExportFile entity and a flat transfer object with
 * twenty-five properties, and writes or reads that object as XML. The two static mappers are exact
 * mirrors built with object initializers. Any property added on one side must be added to both, or
 * it drops out on a round trip. The XML helpers serialize through the shared Serializer, save
 * through a temp file moved into place, and load from a string or from a whole file read into
 * memory. No member holds state beyond the properties.
 */
using System;
using System.IO;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class ExportFileDTO
    {
        /// <summary>
        /// Sets nothing, so Id and CreateByUserId start at 0, CreateDate at DateTime.MinValue, and
        /// every other property at null.
        /// </summary>
        public ExportFileDTO()
        {
        }
        public Int64 Id { get; set; }
        public String ExportFormat { get; set; }
        public String ExportFormatDesc { get; set; }
        public String AcceptanceCode { get; set; }
        public String ExportFileName { get; set; }
        /// <summary>
        /// Nullable Boolean with three states: null, true and false. The mappers copy null through
        /// and never replace it with a default.
        /// </summary>
        public Boolean? ExportPending { get; set; }
        public Int64? ExportFileNumber { get; set; }
        public DateTime? LastExportDate { get; set; }
        public DateTime? BackDate { get; set; }
        public String BookTypes { get; set; }
        public String LastExportCFN { get; set; }
        public String LastReleasedClerkFileNumber { get; set; }
        public DateTime? ReleasedThroughDate { get; set; }
        public String ReleasedThroughCFN { get; set; }
        public String ReleasedThroughBook { get; set; }
        public String ReleasedThroughPage { get; set; }
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Int64? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        /// <summary>
        /// These two fields are kept apart from LastExportDate and LastExportCFN. The mappers copy
        /// each field on its own and never derive one from another.
        /// </summary>
        public DateTime? LastExportDatePrev { get; set; }
        public String LastExportCFNPrev { get; set; }
        /// <summary>
        /// Copied as is, like HistoricFromDate and HistoricToDate, with no check that the from date
        /// comes before the to date.
        /// </summary>
        public Boolean? NONGaHistoricExport { get; set; }
        public DateTime? HistoricFromDate { get; set; }
        public DateTime? HistoricToDate { get; set; }

        /// <summary>
        /// Reading item.Id throws when item is null. Otherwise all twenty-five properties are
        /// copied one to one into a new transfer object.
        /// </summary>
        public static ExportFileDTO GetDTOFromDomainEntity(ExportFile item)
        {
            var dto = new ExportFileDTO
            {
                Id = item.Id,
                ExportFormat = item.ExportFormat,
                ExportFormatDesc = item.ExportFormatDesc,
                AcceptanceCode = item.AcceptanceCode,
                ExportFileName = item.ExportFileName,
                ExportPending = item.ExportPending,
                ExportFileNumber = item.ExportFileNumber,
                LastExportDate = item.LastExportDate,
                BackDate = item.BackDate,
                BookTypes = item.BookTypes,
                LastExportCFN = item.LastExportCFN,
                LastReleasedClerkFileNumber = item.LastReleasedClerkFileNumber,
                ReleasedThroughDate = item.ReleasedThroughDate,
                ReleasedThroughCFN = item.ReleasedThroughCFN,
                ReleasedThroughBook = item.ReleasedThroughBook,
                ReleasedThroughPage = item.ReleasedThroughPage,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                LastExportDatePrev = item.LastExportDatePrev,
                LastExportCFNPrev = item.LastExportCFNPrev,
                NONGaHistoricExport = item.NONGaHistoricExport,
                HistoricFromDate = item.HistoricFromDate,
                HistoricToDate = item.HistoricToDate
            };
            return dto;
        }

        /// <summary>
        /// Mirror of GetDTOFromDomainEntity with the same twenty-five properties. A null item
        /// throws before anything is returned.
        /// </summary>
        public static ExportFile GetDomainEntityFromDTO(ExportFileDTO item)
        {
            var entity = new ExportFile
            {
                Id = item.Id,
                ExportFormat = item.ExportFormat,
                ExportFormatDesc = item.ExportFormatDesc,
                AcceptanceCode = item.AcceptanceCode,
                ExportFileName = item.ExportFileName,
                ExportPending = item.ExportPending,
                ExportFileNumber = item.ExportFileNumber,
                LastExportDate = item.LastExportDate,
                BackDate = item.BackDate,
                BookTypes = item.BookTypes,
                LastExportCFN = item.LastExportCFN,
                LastReleasedClerkFileNumber = item.LastReleasedClerkFileNumber,
                ReleasedThroughDate = item.ReleasedThroughDate,
                ReleasedThroughCFN = item.ReleasedThroughCFN,
                ReleasedThroughBook = item.ReleasedThroughBook,
                ReleasedThroughPage = item.ReleasedThroughPage,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                LastExportDatePrev = item.LastExportDatePrev,
                LastExportCFNPrev = item.LastExportCFNPrev,
                NONGaHistoricExport = item.NONGaHistoricExport,
                HistoricFromDate = item.HistoricFromDate,
                HistoricToDate = item.HistoricToDate
            };
            return entity;
        }
        public String ToXML()
        {
            // Uses the runtime type of the instance when serializing.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Temp file plus move; an existing file is deleted first.
        /// </summary>
        public void SaveToXML(String file)
        {
            // Building the XML before any file call means a serializer failure leaves an existing
            // target untouched.
            string xml = ToXML();
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempPath, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempPath, file);
            File.Delete(tempPath);
        }

        public static ExportFileDTO LoadXML(String xml)
        {
            return Serializer.DeserializeResponse<ExportFileDTO>(xml);
        }

        public static ExportFileDTO LoadXMLFromFile(String file)
        {
            // Reads the whole file as text first, and a missing file throws from File.ReadAllText.
            return Serializer.DeserializeResponse<ExportFileDTO>(File.ReadAllText(file));
        }
    }
}

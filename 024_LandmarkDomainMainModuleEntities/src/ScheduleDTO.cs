/*
 * Holds a flat copy of a Schedule record and its history rows, maps it to and from the Schedule
 * domain entity, and round-trips it through XML. GetDTOFromDomainEntity and GetDomainEntityFromDTO
 * copy the same scalar properties one by one and then rebuild the history list. Each rebuild
 * creates a new object per history element, so the two sides never share history instances. ToXML
 * feeds SaveToXML, which stages the text in a temp file before moving it into place. LoadXML and
 * LoadXMLFromFile both end in the same deserializer call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System.Xml.Schema;
using System.IO;
namespace Landmark.Domain.MainModule.Entities
{
   public class ScheduleDTO 
    {
          /// <summary>
          /// Starts ScheduleHistories as an empty list so GetDTOFromDomainEntity can add to it
          /// straight away; a DTO that is never mapped reports zero histories rather than null.
          /// </summary>
          public ScheduleDTO()
        {
            this.ScheduleHistories = new List<ScheduleHistoryDTO>();
        }
        public long Id { get; set; }
        /// <summary>
        /// IncludeData, IncludeImages and ExportConfidential are plain bool, so an unset value
        /// reads as false. The bool? properties further down can also be null, and both mappings
        /// keep that null as it is.
        /// </summary>
        public bool IncludeData { get; set; }
        public bool IncludeImages { get; set; }
        public string ExportFileType { get; set; }
        public string Pagination { get; set; }
        public string ImageType { get; set; }
        public string DateRangeType { get; set; }
        public bool ExportConfidential { get; set; }
        public bool? UsePerDayLayout { get; set; }
        public bool? HistoricalMode { get; set; }
        public DateTime? HistDate { get; set; }
        /// <summary>
        /// DateRangeFrom and DateRangeTo are non-nullable and hold DateTime.MinValue if never
        /// assigned; the mappings pass that value through unchanged, and no method here checks that
        /// From is not after To.
        /// </summary>
        public DateTime DateRangeFrom { get; set; }
        public DateTime DateRangeTo { get; set; }
        public int DirectoryFTP { get; set; }
        public string DirectoryLoc { get; set; }
        public string FTPSite { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// ModifyByUserId and ModifyDate are copied independently, so one can be null while the
        /// other is set; nothing here keeps them paired.
        /// </summary>
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public DateTime? NextRunDate { get; set; }
        public DateTime? LastRunDate { get; set; }
        public string Interval { get; set; }
        public string ExceptionMessage { get; set; }
        /// <summary>
        /// The pairs BookFrom/BookTo, CFNFrom/CFNTo and PageFrom/PageTo are copied field by field
        /// with no ordering or null-pairing check, and PageFrom and PageTo are strings rather than
        /// numbers.
        /// </summary>
        public int? BookFrom { get; set; }
        public int? BookTo { get; set; }
        public string BookType { get; set; }
        public long? CFNFrom { get; set; }
        public long? CFNTo { get; set; }
        public int? ExportDocumentType { get; set; }
        public bool? IncludeTargetPages { get; set; }
        public bool? Normal { get; set; }
        public bool? Original { get; set; }
        public bool? OnlyRedactedImages { get; set; }
        public string PageFrom { get; set; }
        public string PageTo { get; set; }
        public bool? BestCopyPossible { get; set; }
        public long? DocumentGroupId { get; set; }
        public bool? ContiguousMode { get; set; }
        public DateTime? LastSentVerifyThruDate { get; set; }
        public bool? TransferForm { get; set; }
        public long? QueryId { get; set; }
        public bool? FtpPassive { get; set; }
        public bool? FtpSecure { get; set; }
        public string FtpSSHHostKey { get; set; }
        public string FtpCertificate { get; set; }
        public string FtpSecureType { get; set; }
        public int? FtpPort { get; set; }
        public bool? FtpDisableTransferResume { get; set; }
        public long? AgentId { get; set; }
        public DateTime? LastSentDate { get; set; }
        public bool? PickUpMode { get; set; }
        public bool? ExcludeBackpostDocuments { get; set; }
        public bool? MarkConfidential { get; set; }
        public string ExportFileFormat { get; set; }
        /// <summary>
        /// The public setter lets callers or the deserializer replace the list; if it is set to
        /// null, GetDomainEntityFromDTO throws NullReferenceException when it enumerates it.
        /// </summary>
        public List<ScheduleHistoryDTO>  ScheduleHistories{get;set;}
        /// <summary>
        /// Copies each scalar property from the entity, then walks item.ScheduleHistories. A null
        /// item, or a null ScheduleHistories collection on it, throws NullReferenceException.
        /// Strings are copied as shared references, which is harmless because strings are
        /// immutable, and every other copied value is a value type.
        /// </summary>
        public static ScheduleDTO GetDTOFromDomainEntity(Schedule item)
        {
            var dto = new ScheduleDTO();
            dto.Id = item.Id;
            dto.IncludeData = item.IncludeData;
            dto.IncludeImages = item.IncludeImages;
            dto.ExportFileType = item.ExportFileType;
            dto.Pagination = item.Pagination;
            dto.ImageType = item.ImageType;
            dto.DateRangeType = item.DateRangeType;
            dto.ExportConfidential = item.ExportConfidential;
            dto.UsePerDayLayout = item.UsePerDayLayout;
            dto.HistoricalMode = item.HistoricalMode;
            dto.HistDate = item.HistDate;
            dto.DateRangeFrom = item.DateRangeFrom;
            dto.DateRangeTo = item.DateRangeTo;
            dto.DirectoryFTP = item.DirectoryFTP;
            dto.DirectoryLoc = item.DirectoryLoc;
            dto.FTPSite = item.FTPSite;
            dto.UserName = item.UserName;
            dto.Password = item.Password;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.NextRunDate = item.NextRunDate;
            dto.LastRunDate = item.LastRunDate;
            dto.Interval = item.Interval;
            dto.ExceptionMessage = item.ExceptionMessage;
            dto.BookFrom = item.BookFrom;
            dto.BookTo = item.BookTo;
            dto.BookType = item.BookType;
            dto.CFNFrom = item.CFNFrom;
            dto.CFNTo = item.CFNTo;
            dto.ExportDocumentType = item.ExportDocumentType;
            dto.IncludeTargetPages = item.IncludeTargetPages;
            dto.Normal = item.Normal;
            dto.Original = item.Original;
            dto.OnlyRedactedImages = item.OnlyRedactedImages;
            dto.PageFrom = item.PageFrom;
            dto.PageTo = item.PageTo;
            dto.BestCopyPossible = item.BestCopyPossible;
            dto.DocumentGroupId = item.DocumentGroupId;
            dto.ContiguousMode = item.ContiguousMode;
            dto.LastSentVerifyThruDate = item.LastSentVerifyThruDate;
            dto.TransferForm = item.TransferForm;
            dto.QueryId = item.QueryId;
            dto.FtpPassive = item.FtpPassive;
            dto.FtpSecure = item.FtpSecure;
            dto.FtpSSHHostKey = item.FtpSSHHostKey;
            dto.FtpCertificate = item.FtpCertificate;
            dto.FtpSecureType = item.FtpSecureType;
            dto.FtpPort = item.FtpPort;
            dto.FtpDisableTransferResume = item.FtpDisableTransferResume;
            dto.AgentId = item.AgentId;
            dto.LastSentDate = item.LastSentDate;
            dto.PickUpMode = item.PickUpMode;
            dto.ExcludeBackpostDocuments = item.ExcludeBackpostDocuments;
            dto.MarkConfidential = item.MarkConfidential;
            dto.ExportFileFormat = item.ExportFileFormat;
            {
                // Each history is rebuilt as a new ScheduleHistoryDTO with its nine fields, in the
                // order the entity enumerates them. For example, an entity with three histories
                // yields a DTO whose list holds three new objects in that same order. ScheduleId
                // comes from each history rather than from the parent Id, so any mismatch is
                // carried over as is.
                ScheduleHistoryDTO ScheduleHistory;
                foreach (var itmrel in item.ScheduleHistories)
                {
                    ScheduleHistory = new ScheduleHistoryDTO();
                    ScheduleHistory.Id = itmrel.Id;
                    ScheduleHistory.ScheduleId = itmrel.ScheduleId;
                    ScheduleHistory.Options = itmrel.Options;
                    ScheduleHistory.RunDate = itmrel.RunDate;
                    ScheduleHistory.Result = itmrel.Result;
                    ScheduleHistory.CreateByUserId = itmrel.CreateByUserId;
                    ScheduleHistory.CreateDate = itmrel.CreateDate;
                    ScheduleHistory.ModifyByUserId = itmrel.ModifyByUserId;
                    ScheduleHistory.ModifyDate = itmrel.ModifyDate;
                    // Appends to the list made in the constructor; the DTO is new on every call,
                    // so histories never build up across calls.
                    dto.ScheduleHistories.Add(ScheduleHistory);
                }
            }
            return dto;
        }
        /// <summary>
        /// Mirrors GetDTOFromDomainEntity, so its scalar list and the nine history fields must stay
        /// in step with that method, or a property added to one side is lost on a round trip. A
        /// null item, or a null ScheduleHistories list, throws NullReferenceException.
        /// </summary>
        public static Schedule GetDomainEntityFromDTO(ScheduleDTO item)
        {
            var Schedule = new Schedule();
            Schedule.Id = item.Id;
            Schedule.IncludeData = item.IncludeData;
            Schedule.IncludeImages = item.IncludeImages;
            Schedule.ExportFileType = item.ExportFileType;
            Schedule.Pagination = item.Pagination;
            Schedule.ImageType = item.ImageType;
            Schedule.DateRangeType = item.DateRangeType;
            Schedule.ExportConfidential = item.ExportConfidential;
            Schedule.UsePerDayLayout = item.UsePerDayLayout;
            Schedule.HistoricalMode = item.HistoricalMode;
            Schedule.HistDate = item.HistDate;
            Schedule.DateRangeFrom = item.DateRangeFrom;
            Schedule.DateRangeTo = item.DateRangeTo;
            Schedule.DirectoryFTP = item.DirectoryFTP;
            Schedule.DirectoryLoc = item.DirectoryLoc;
            Schedule.FTPSite = item.FTPSite;
            Schedule.UserName = item.UserName;
            Schedule.Password = item.Password;
            Schedule.CreateByUserId = item.CreateByUserId;
            Schedule.CreateDate = item.CreateDate;
            Schedule.ModifyByUserId = item.ModifyByUserId;
            Schedule.ModifyDate = item.ModifyDate;
            Schedule.NextRunDate = item.NextRunDate;
            Schedule.LastRunDate = item.LastRunDate;
            Schedule.Interval = item.Interval;
            Schedule.ExceptionMessage = item.ExceptionMessage;
            Schedule.BookFrom = item.BookFrom;
            Schedule.BookTo = item.BookTo;
            Schedule.BookType = item.BookType;
            Schedule.CFNFrom = item.CFNFrom;
            Schedule.CFNTo = item.CFNTo;
            Schedule.ExportDocumentType = item.ExportDocumentType;
            Schedule.IncludeTargetPages = item.IncludeTargetPages;
            Schedule.Normal = item.Normal;
            Schedule.Original = item.Original;
            Schedule.OnlyRedactedImages = item.OnlyRedactedImages;
            Schedule.PageFrom = item.PageFrom;
            Schedule.PageTo = item.PageTo;
            Schedule.BestCopyPossible = item.BestCopyPossible;
            Schedule.DocumentGroupId = item.DocumentGroupId;
            Schedule.ContiguousMode = item.ContiguousMode;
            Schedule.LastSentVerifyThruDate = item.LastSentVerifyThruDate;
            Schedule.TransferForm = item.TransferForm;
            Schedule.QueryId = item.QueryId;
            Schedule.FtpPassive = item.FtpPassive;
            Schedule.FtpSecure = item.FtpSecure;
            Schedule.FtpSSHHostKey = item.FtpSSHHostKey;
            Schedule.FtpCertificate = item.FtpCertificate;
            Schedule.FtpSecureType = item.FtpSecureType;
            Schedule.FtpPort = item.FtpPort;
            Schedule.FtpDisableTransferResume = item.FtpDisableTransferResume;
            Schedule.AgentId = item.AgentId;
            Schedule.LastSentDate = item.LastSentDate;
            Schedule.PickUpMode = item.PickUpMode;
            Schedule.ExcludeBackpostDocuments = item.ExcludeBackpostDocuments;
            Schedule.MarkConfidential = item.MarkConfidential;
            Schedule.ExportFileFormat = item.ExportFileFormat;
            {
                // Builds a fresh ScheduleHistory for each DTO element, so editing the entity's
                // histories afterwards does not change the DTO, and the reverse holds too.
                ScheduleHistory ScheduleHistory;
                foreach (var itmrel in item.ScheduleHistories)
                {
                    ScheduleHistory = new ScheduleHistory();
                    ScheduleHistory.Id = itmrel.Id;
                    ScheduleHistory.ScheduleId = itmrel.ScheduleId;
                    ScheduleHistory.Options = itmrel.Options;
                    ScheduleHistory.RunDate = itmrel.RunDate;
                    ScheduleHistory.Result = itmrel.Result;
                    ScheduleHistory.CreateByUserId = itmrel.CreateByUserId;
                    ScheduleHistory.CreateDate = itmrel.CreateDate;
                    ScheduleHistory.ModifyByUserId = itmrel.ModifyByUserId;
                    ScheduleHistory.ModifyDate = itmrel.ModifyDate;
                    // Add needs the ScheduleHistories collection on the newly constructed Schedule
                    // to be non-null already, because this method never assigns it.
                    Schedule.ScheduleHistories.Add(ScheduleHistory);
                }
            }
            return Schedule;
        }
        public string ToXML()
        {
            // Passes the runtime type from GetType() along with the instance, so the object is
            // serialized by its actual type.
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }
        /// <summary>
        /// Uses a temp file and move operation to avoid file lock issues.
        /// </summary>
        /// <param name="file">Name of the file</param>
        public void SaveToXML(string file)
        {
            string output = this.ToXML();           
            // The text goes to a randomly named file in the system temp folder first. If
            // WriteAllText fails, the exception is raised before the existing destination is
            // deleted, so that destination is left intact.
            string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            System.IO.File.WriteAllText(temp, output);
            // An existing destination is deleted first, because File.Move does not overwrite.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            // When the temp folder and the destination are on different volumes, File.Move copies
            // the file and then deletes the source instead of renaming it.
            System.IO.File.Move(temp, file);
            System.IO.File.Delete(temp);
        }
        /// <summary>
        /// Create an object from its XML representation. 
        /// </summary>
        /// <param name="xml">The raw xml document as a string</param>
        /// <returns>ScheduleDTO</returns>
        public static ScheduleDTO LoadXML(string xml)
        {           
            // LoadXML and LoadXMLFromFile make the same deserializer call, so any change to its
            // arguments has to be made in both.
            return Serializer.DeserializeResponse<ScheduleDTO>(xml, "");
        }
        public static ScheduleDTO LoadXMLFromFile(string file)
        {
            // ReadAllText detects the encoding from a byte order mark and otherwise reads UTF-8; a
            // missing file throws FileNotFoundException before any deserialization starts.
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<ScheduleDTO>(xml, "");
        }
        
    }
}

/*
 * Carries one document group, with its nested list of schedules, between the domain layer and an
 * XML form. GetDTOFromDomainEntity and GetDomainEntityFromDTO copy every group property, then
 * rebuild each schedule inline, one property at a time, as the other side's schedule type, so the
 * two loops must name the same fields. ToXML hands the whole object, schedules included, to the
 * shared Serializer. SaveToXML writes that text to a temp file before moving it onto the target
 * path, and LoadXML and LoadXMLFromFile turn such text back into a DTO.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocumentGroupDTO
    {
        #region Constructors
        public DocumentGroupDTO()
        {
            // Schedules starts empty so GetDTOFromDomainEntity can Add to it without creating the
            // list first; a group with no schedules keeps this empty list.
            Schedules = new List<ScheduleDTO>();
        }
        #endregion

        #region Properties 
        public Int64 Id { get; set; }
        public string Description { get; set; }
        public string DocumentTypeIds { get; set; }
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// The modify fields and IsQuickSearch are nullable, and both mapping methods pass a null
        /// through unchanged rather than substituting a default.
        /// </summary>
        public Int64? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public bool? IsQuickSearch { get; set; }
        public string QuickSearchText { get; set; }
        public List<ScheduleDTO> Schedules { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Copies are shallow: strings and other reference values are shared with the entity, while
        /// the schedule list is new and filled with new ScheduleDTO objects. A null item throws on
        /// the first property read, and a null item.Schedules throws when the loop starts.
        /// </summary>
        public static DocumentGroupDTO GetDTOFromDomainEntity(DocumentGroup item)
        {
            DocumentGroupDTO newDTO = new DocumentGroupDTO();

            newDTO.Id = item.Id;
            newDTO.Description = item.Description;
            newDTO.DocumentTypeIds = item.DocumentTypeIds;
            newDTO.CreateByUserId = item.CreateByUserId;
            newDTO.CreateDate = item.CreateDate;
            newDTO.ModifyByUserId = item.ModifyByUserId;
            newDTO.ModifyDate = item.ModifyDate;
            newDTO.IsQuickSearch = item.IsQuickSearch;
            newDTO.QuickSearchText = item.QuickSearchText;

            // For example, a group whose Schedules holds two schedules yields a DTO with two
            // ScheduleDTO entries, added in the order the loop visits them.
            ScheduleDTO newScheduleDTO;
            foreach(Schedule schedule in item.Schedules)
            {
                newScheduleDTO = new ScheduleDTO();

                // Every schedule property is copied by name, one assignment each. A property added
                // to Schedule and ScheduleDTO but left out here keeps its ScheduleDTO default
                // after mapping, and the same holds for the reverse loop in
                // GetDomainEntityFromDTO.
                newScheduleDTO.Id = schedule.Id;
                newScheduleDTO.IncludeData = schedule.IncludeData;
                newScheduleDTO.IncludeImages = schedule.IncludeImages;
                newScheduleDTO.ExportFileType = schedule.ExportFileType;
                newScheduleDTO.Pagination = schedule.Pagination;
                newScheduleDTO.ImageType = schedule.ImageType;
                newScheduleDTO.DateRangeType = schedule.DateRangeType;
                newScheduleDTO.ExportConfidential = schedule.ExportConfidential;
                newScheduleDTO.UsePerDayLayout = schedule.UsePerDayLayout;
                newScheduleDTO.HistoricalMode = schedule.HistoricalMode;
                newScheduleDTO.HistDate = schedule.HistDate;
                newScheduleDTO.DateRangeFrom = schedule.DateRangeFrom;
                newScheduleDTO.DateRangeTo = schedule.DateRangeTo;
                newScheduleDTO.DirectoryFTP = schedule.DirectoryFTP;
                newScheduleDTO.DirectoryLoc = schedule.DirectoryLoc;
                newScheduleDTO.FTPSite = schedule.FTPSite;
                newScheduleDTO.UserName = schedule.UserName;
                // UserName and Password are copied as they stand, so whatever values they hold on
                // the entity are also part of what ToXML later serializes.
                newScheduleDTO.Password = schedule.Password;
                newScheduleDTO.CreateByUserId = schedule.CreateByUserId;
                newScheduleDTO.CreateDate = schedule.CreateDate;
                newScheduleDTO.ModifyByUserId = schedule.ModifyByUserId;
                newScheduleDTO.ModifyDate = schedule.ModifyDate;
                newScheduleDTO.NextRunDate = schedule.NextRunDate;
                newScheduleDTO.LastRunDate = schedule.LastRunDate;
                newScheduleDTO.Interval = schedule.Interval;
                newScheduleDTO.ExceptionMessage = schedule.ExceptionMessage;
                newScheduleDTO.BookFrom = schedule.BookFrom;
                newScheduleDTO.BookTo = schedule.BookTo;
                newScheduleDTO.BookType = schedule.BookType;
                newScheduleDTO.CFNFrom = schedule.CFNFrom;
                newScheduleDTO.CFNTo = schedule.CFNTo;
                newScheduleDTO.ExportDocumentType = schedule.ExportDocumentType;
                newScheduleDTO.IncludeTargetPages = schedule.IncludeTargetPages;
                newScheduleDTO.Normal = schedule.Normal;
                newScheduleDTO.Original = schedule.Original;
                newScheduleDTO.OnlyRedactedImages = schedule.OnlyRedactedImages;
                newScheduleDTO.PageFrom = schedule.PageFrom;
                newScheduleDTO.PageTo = schedule.PageTo;
                newScheduleDTO.BestCopyPossible = schedule.BestCopyPossible;
                // DocumentGroupId is taken from the schedule itself, not from the group's Id, so
                // the two values are not made to agree here.
                newScheduleDTO.DocumentGroupId = schedule.DocumentGroupId;
                newScheduleDTO.ContiguousMode = schedule.ContiguousMode;
                newScheduleDTO.LastSentVerifyThruDate = schedule.LastSentVerifyThruDate;
                newScheduleDTO.TransferForm = schedule.TransferForm;
                newScheduleDTO.QueryId = schedule.QueryId;
                newScheduleDTO.FtpPassive = schedule.FtpPassive;
                newScheduleDTO.FtpSecure = schedule.FtpSecure;
                newScheduleDTO.FtpSSHHostKey = schedule.FtpSSHHostKey;
                newScheduleDTO.FtpCertificate = schedule.FtpCertificate;
                newScheduleDTO.FtpSecureType = schedule.FtpSecureType;
                newScheduleDTO.FtpPort = schedule.FtpPort;
                newScheduleDTO.FtpDisableTransferResume = schedule.FtpDisableTransferResume;
                newScheduleDTO.AgentId = schedule.AgentId;
                newScheduleDTO.LastSentDate = schedule.LastSentDate;
                newScheduleDTO.PickUpMode = schedule.PickUpMode;
                newScheduleDTO.ExcludeBackpostDocuments = schedule.ExcludeBackpostDocuments;
                newScheduleDTO.MarkConfidential = schedule.MarkConfidential;
                newScheduleDTO.ExportFileFormat = schedule.ExportFileFormat;

                // Each ScheduleDTO is newly constructed and added to the DTO's own list, so the
                // result never shares a schedule object with the entity.
                newDTO.Schedules.Add(newScheduleDTO);
            }

            return newDTO;
        }

        /// <summary>
        /// Mirrors GetDTOFromDomainEntity: the group fields are copied first, then each ScheduleDTO
        /// becomes a new Schedule. A null item, or a null Schedules list on it, throws.
        /// </summary>
        public static DocumentGroup GetDomainEntityFromDTO(DocumentGroupDTO item)
        {
            // The loop below adds to newDomain.Schedules, so this relies on the new DocumentGroup
            // exposing a Schedules collection that can be added to.
            DocumentGroup newDomain = new DocumentGroup();

            newDomain.Id = item.Id;
            newDomain.Description = item.Description;
            newDomain.DocumentTypeIds = item.DocumentTypeIds;
            newDomain.CreateByUserId = item.CreateByUserId;
            newDomain.CreateDate = item.CreateDate;
            newDomain.ModifyByUserId = item.ModifyByUserId;
            newDomain.ModifyDate = item.ModifyDate;
            newDomain.IsQuickSearch = item.IsQuickSearch;
            newDomain.QuickSearchText = item.QuickSearchText;

            Schedule newSchedule;
            foreach (ScheduleDTO schedule in item.Schedules)
            {
                newSchedule = new Schedule();

                // This field list must match the one in GetDTOFromDomainEntity for a round trip to
                // give back the same values. Any field that is copied one way but not the other is
                // lost on the trip.
                newSchedule.Id = schedule.Id;
                newSchedule.IncludeData = schedule.IncludeData;
                newSchedule.IncludeImages = schedule.IncludeImages;
                newSchedule.ExportFileType = schedule.ExportFileType;
                newSchedule.Pagination = schedule.Pagination;
                newSchedule.ImageType = schedule.ImageType;
                newSchedule.DateRangeType = schedule.DateRangeType;
                newSchedule.ExportConfidential = schedule.ExportConfidential;
                newSchedule.UsePerDayLayout = schedule.UsePerDayLayout;
                newSchedule.HistoricalMode = schedule.HistoricalMode;
                newSchedule.HistDate = schedule.HistDate;
                newSchedule.DateRangeFrom = schedule.DateRangeFrom;
                newSchedule.DateRangeTo = schedule.DateRangeTo;
                newSchedule.DirectoryFTP = schedule.DirectoryFTP;
                newSchedule.DirectoryLoc = schedule.DirectoryLoc;
                newSchedule.FTPSite = schedule.FTPSite;
                newSchedule.UserName = schedule.UserName;
                newSchedule.Password = schedule.Password;
                newSchedule.CreateByUserId = schedule.CreateByUserId;
                newSchedule.CreateDate = schedule.CreateDate;
                newSchedule.ModifyByUserId = schedule.ModifyByUserId;
                newSchedule.ModifyDate = schedule.ModifyDate;
                newSchedule.NextRunDate = schedule.NextRunDate;
                newSchedule.LastRunDate = schedule.LastRunDate;
                newSchedule.Interval = schedule.Interval;
                newSchedule.ExceptionMessage = schedule.ExceptionMessage;
                newSchedule.BookFrom = schedule.BookFrom;
                newSchedule.BookTo = schedule.BookTo;
                newSchedule.BookType = schedule.BookType;
                newSchedule.CFNFrom = schedule.CFNFrom;
                newSchedule.CFNTo = schedule.CFNTo;
                newSchedule.ExportDocumentType = schedule.ExportDocumentType;
                newSchedule.IncludeTargetPages = schedule.IncludeTargetPages;
                newSchedule.Normal = schedule.Normal;
                newSchedule.Original = schedule.Original;
                newSchedule.OnlyRedactedImages = schedule.OnlyRedactedImages;
                newSchedule.PageFrom = schedule.PageFrom;
                newSchedule.PageTo = schedule.PageTo;
                newSchedule.BestCopyPossible = schedule.BestCopyPossible;
                newSchedule.DocumentGroupId = schedule.DocumentGroupId;
                newSchedule.ContiguousMode = schedule.ContiguousMode;
                newSchedule.LastSentVerifyThruDate = schedule.LastSentVerifyThruDate;
                newSchedule.TransferForm = schedule.TransferForm;
                newSchedule.QueryId = schedule.QueryId;
                newSchedule.FtpPassive = schedule.FtpPassive;
                newSchedule.FtpSecure = schedule.FtpSecure;
                newSchedule.FtpSSHHostKey = schedule.FtpSSHHostKey;
                newSchedule.FtpCertificate = schedule.FtpCertificate;
                newSchedule.FtpSecureType = schedule.FtpSecureType;
                newSchedule.FtpPort = schedule.FtpPort;
                newSchedule.FtpDisableTransferResume = schedule.FtpDisableTransferResume;
                newSchedule.AgentId = schedule.AgentId;
                newSchedule.LastSentDate = schedule.LastSentDate;
                newSchedule.PickUpMode = schedule.PickUpMode;
                newSchedule.ExcludeBackpostDocuments = schedule.ExcludeBackpostDocuments;
                newSchedule.MarkConfidential = schedule.MarkConfidential;
                newSchedule.ExportFileFormat = schedule.ExportFileFormat;

                // Schedules are appended in the order of item.Schedules, which is a List, so the
                // entity receives them in the DTO's order.
                newDomain.Schedules.Add(newSchedule);
            }

            return newDomain;
        }

        /// <summary>
        /// Passes the runtime type from GetType, not a fixed DocumentGroupDTO type, to the
        /// serializer.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        #region SaveLoadXML

        /// <summary>
        /// Saves xml content to file using temp file
        /// </summary>
        /// <param name="file"></param>
        public void SaveToXML(string file)
        {
            var xml = this.ToXML();

            // The XML is written in full to a randomly named file in the temp folder first, so an
            // exception while writing leaves any existing target untouched.
            string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            File.WriteAllText(tempFile, xml);

            // Move throws if the target file already exists, so the path is cleared first.
            if (File.Exists(file))
                File.Delete(file);
            // Move relocates the temp file rather than copying it, so the written text ends up at
            // the target path.
            File.Move(tempFile, file);

            File.Delete(tempFile);
        }

        public static DocumentGroupDTO LoadXML(string xml)
        {
            DocumentGroupDTO result = null;
            // Parsing is left entirely to the shared Serializer, and this method adds no checks on
            // the returned DTO.
            result = Serializer.DeserializeResponse<DocumentGroupDTO>(xml, "");

            return result;
        }

        public static DocumentGroupDTO LoadXMLFromFile(string file)
        {
            // ReadAllText loads the whole file as one string and throws if the path does not
            // exist, before any parsing starts.
            string xml = File.ReadAllText(file);
            return LoadXML(xml);
        }
        #endregion
        #endregion
    }
}

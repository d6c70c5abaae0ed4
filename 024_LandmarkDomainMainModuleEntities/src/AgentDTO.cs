/*
 * Moves an agent, along with its document types, schedules, contacts and queued emails, between
 * the Agent domain entity and a serializable AgentDTO, and saves that graph to XML or loads it
 * back. Both mappers first copy the agent's scalar properties and then walk the four child
 * collections in a fixed order, building a new child object for each element and appending it. The
 * child mappings are written inline, so the contact loops repeat the field lists in
 * AgentContactDTO's own mappers and must be kept in step with them. The XML methods serialize the
 * whole graph, children included.
 */
using System;
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{

    public class AgentDTO
    {
        public AgentDTO()
        {
            // All four lists are created up front so the mapper's Add calls work on a fresh
            // instance, and an agent with no children serializes with empty lists instead of
            // missing ones.
            this.BelmeTroDocumentTypes = new List<BelmeTroDocumentTypeDTO>();
            this.Schedules = new List<ScheduleDTO>();
            this.AgentContacts = new List<AgentContactDTO>();
            this.EmailQueues = new List<EmailQueueDTO>();
        }

        public long Id { get; set; }
        public string Code { get; set; }
        public string AgentName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        /// <summary>
        /// Both escrow amounts are nullable and copied as they are. Neither mapper compares
        /// EscrowBalance with MinAllowedEscrowBalance.
        /// </summary>
        public Nullable<decimal> EscrowBalance { get; set; }
        public Nullable<bool> WaivbelmeTroingFees { get; set; }
        public string DefaultSource { get; set; }
        public Nullable<bool> AllowChecks { get; set; }
        /// <summary>
        /// As on the contact DTO, the Create audit pair is non-nullable and the Modify pair is
        /// nullable.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        public Nullable<bool> AutoRedactBelmeTroImages { get; set; }
        /// <summary>
        /// A nullable int that the mappers copy without interpreting it.
        /// </summary>
        public Nullable<int> BelmeTroPaymentType { get; set; }
        public string WillCall { get; set; }
        public string AttentionTo { get; set; }
        public Nullable<bool> CanEscrowPayment { get; set; }
        public Nullable<decimal> MinAllowedEscrowBalance { get; set; }
        public Nullable<bool> IsGovernment { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<bool> WebUser { get; set; }
        public string ACHRoutingNumber { get; set; }
        public string ACHAccountNumber { get; set; }
        public Nullable<bool> CanDeferPayment { get; set; }
        public Nullable<bool> AllowBelmeTroSubmission { get; set; }
        public string Location { get; set; }
        public Nullable<bool> Exported { get; set; }
        public string Department { get; set; }
        public Nullable<bool> AllowACH { get; set; }
        public Nullable<bool> HideImagesFromWeb { get; set; }
        public Nullable<bool> PreventDeleteBelmeTroDoc { get; set; }


        /// <summary>
        /// These four collections are the only nested data. Each child is copied one level deep:
        /// the children carry an AgentId and no collections of their own.
        /// </summary>
        public List<BelmeTroDocumentTypeDTO> BelmeTroDocumentTypes { get; set; }
        public List<ScheduleDTO> Schedules { get; set; }
        public List<AgentContactDTO> AgentContacts { get; set; }
        public List<EmailQueueDTO> EmailQueues { get; set; }


        /// <summary>
        /// Builds a new DTO and fills it in two stages: the scalar block first, then one loop per
        /// child collection. A null item throws on the first property read. A null collection on
        /// the entity throws when its loop starts, so every child collection must be non-null
        /// before the call.
        /// </summary>
        public static AgentDTO GetDTOFromDomainEntity(Agent item)
        {
            var data = new AgentDTO();

            // The scalar assignments follow the same order as the property declarations, which
            // makes a missing field easy to spot when comparing against the reverse mapper.
            data.Id = item.Id;
            data.Code = item.Code;
            data.AgentName = item.AgentName;
            data.Address1 = item.Address1;
            data.Address2 = item.Address2;
            data.City = item.City;
            data.State = item.State;
            data.Zip = item.Zip;
            data.EscrowBalance = item.EscrowBalance;
            data.WaivbelmeTroingFees = item.WaivbelmeTroingFees;
            data.DefaultSource = item.DefaultSource;
            data.AllowChecks = item.AllowChecks;
            data.CreateByUserId = item.CreateByUserId;
            data.CreateDate = item.CreateDate;
            data.ModifyByUserId = item.ModifyByUserId;
            data.ModifyDate = item.ModifyDate;
            data.AutoRedactBelmeTroImages = item.AutoRedactBelmeTroImages;
            data.BelmeTroPaymentType = item.BelmeTroPaymentType;
            data.WillCall = item.WillCall;
            data.AttentionTo = item.AttentionTo;
            data.CanEscrowPayment = item.CanEscrowPayment;
            data.MinAllowedEscrowBalance = item.MinAllowedEscrowBalance;
            data.IsGovernment = item.IsGovernment;
            data.Phone = item.Phone;
            data.Fax = item.Fax;
            data.Email = item.Email;
            data.Active = item.Active;
            data.WebUser = item.WebUser;
            data.ACHRoutingNumber = item.ACHRoutingNumber;
            data.ACHAccountNumber = item.ACHAccountNumber;
            data.CanDeferPayment = item.CanDeferPayment;
            data.AllowBelmeTroSubmission = item.AllowBelmeTroSubmission;
            data.Location = item.Location;
            data.Exported = item.Exported;
            data.Department = item.Department;
            data.AllowACH = item.AllowACH;
            data.HideImagesFromWeb = item.HideImagesFromWeb;
            data.PreventDeleteBelmeTroDoc = item.PreventDeleteBelmeTroDoc;

            // Each document type becomes a new DTO with its nine fields copied. Two types on the
            // entity give two DTOs, in the same order.
            foreach (var item2 in item.BelmeTroDocumentTypes)
            {
                var itm = new BelmeTroDocumentTypeDTO();
                itm.Id = item2.Id;
                itm.DocumentTypeId = item2.DocumentTypeId;
                itm.Code = item2.Code;
                itm.AgentId = item2.AgentId;
                itm.CreateByUserId = item2.CreateByUserId;
                itm.CreateDate = item2.CreateDate;
                itm.ModifyByUserId = item2.ModifyByUserId;
                itm.ModifyDate = item2.ModifyDate;
                itm.SinglePagePerDocument = item2.SinglePagePerDocument;
                // Appends to the list the constructor created, so the DTO's order matches the
                // entity's enumeration order.
                data.BelmeTroDocumentTypes.Add(itm);
            }
            // Every schedule field is copied by direct assignment, the FTP connection settings and
            // the date and page ranges included. A ScheduleDTO property that is left out of this
            // block stays at its default after mapping.
            foreach (var item2 in item.Schedules)
            {
                var itm = new ScheduleDTO();
                itm.Id = item2.Id;
                itm.IncludeData = item2.IncludeData;
                itm.IncludeImages = item2.IncludeImages;
                itm.ExportFileType = item2.ExportFileType;
                itm.Pagination = item2.Pagination;
                itm.ImageType = item2.ImageType;
                itm.DateRangeType = item2.DateRangeType;
                itm.ExportConfidential = item2.ExportConfidential;
                itm.UsePerDayLayout = item2.UsePerDayLayout;
                itm.HistoricalMode = item2.HistoricalMode;
                // The date and range values are copied without checking that a From value comes
                // before its To value.
                itm.HistDate = item2.HistDate;
                itm.DateRangeFrom = item2.DateRangeFrom;
                itm.DateRangeTo = item2.DateRangeTo;
                itm.DirectoryFTP = item2.DirectoryFTP;
                itm.DirectoryLoc = item2.DirectoryLoc;
                itm.FTPSite = item2.FTPSite;
                itm.UserName = item2.UserName;
                itm.Password = item2.Password;
                itm.CreateByUserId = item2.CreateByUserId;
                itm.CreateDate = item2.CreateDate;
                itm.ModifyByUserId = item2.ModifyByUserId;
                itm.ModifyDate = item2.ModifyDate;
                itm.NextRunDate = item2.NextRunDate;
                itm.LastRunDate = item2.LastRunDate;
                itm.Interval = item2.Interval;
                itm.ExceptionMessage = item2.ExceptionMessage;
                itm.BookFrom = item2.BookFrom;
                itm.BookTo = item2.BookTo;
                itm.BookType = item2.BookType;
                itm.CFNFrom = item2.CFNFrom;
                itm.CFNTo = item2.CFNTo;
                itm.ExportDocumentType = item2.ExportDocumentType;
                itm.IncludeTargetPages = item2.IncludeTargetPages;
                itm.Normal = item2.Normal;
                itm.Original = item2.Original;
                itm.OnlyRedactedImages = item2.OnlyRedactedImages;
                itm.PageFrom = item2.PageFrom;
                itm.PageTo = item2.PageTo;
                itm.BestCopyPossible = item2.BestCopyPossible;
                itm.DocumentGroupId = item2.DocumentGroupId;
                itm.ContiguousMode = item2.ContiguousMode;
                itm.LastSentVerifyThruDate = item2.LastSentVerifyThruDate;
                itm.TransferForm = item2.TransferForm;
                itm.QueryId = item2.QueryId;
                itm.FtpPassive = item2.FtpPassive;
                itm.FtpSecure = item2.FtpSecure;
                itm.FtpSSHHostKey = item2.FtpSSHHostKey;
                itm.FtpCertificate = item2.FtpCertificate;
                itm.FtpSecureType = item2.FtpSecureType;
                itm.FtpPort = item2.FtpPort;
                itm.FtpDisableTransferResume = item2.FtpDisableTransferResume;
                // The child keeps its own AgentId from the entity. It is not overwritten with
                // data.Id, so whatever the entity holds passes through unchanged.
                itm.AgentId = item2.AgentId;
                itm.LastSentDate = item2.LastSentDate;
                itm.PickUpMode = item2.PickUpMode;
                itm.ExcludeBackpostDocuments = item2.ExcludeBackpostDocuments;
                itm.MarkConfidential = item2.MarkConfidential;
                itm.ExportFileFormat = item2.ExportFileFormat;
                data.Schedules.Add(itm);
            }
            // Sets the same eighteen fields as AgentContactDTO.GetDTOFromDomainEntity but does not
            // call it. A field added there must also be added here, or contacts reached through an
            // agent will lack it.
            foreach (var item2 in item.AgentContacts)
            {
                var itm = new AgentContactDTO();
                itm.Id = item2.Id;
                itm.AgentId = item2.AgentId;
                itm.AgentName = item2.AgentName;
                itm.Address1 = item2.Address1;
                itm.Address2 = item2.Address2;
                itm.City = item2.City;
                itm.State = item2.State;
                itm.Zip = item2.Zip;
                itm.WillCall = item2.WillCall;
                itm.AttentionTo = item2.AttentionTo;
                itm.Phone = item2.Phone;
                itm.Fax = item2.Fax;
                itm.Email = item2.Email;
                itm.Active = item2.Active;
                itm.CreateByUserId = item2.CreateByUserId;
                itm.CreateDate = item2.CreateDate;
                itm.ModifyByUserId = item2.ModifyByUserId;
                itm.ModifyDate = item2.ModifyDate;
                data.AgentContacts.Add(itm);
            }
            // Queued emails are copied with their body, status, error text and attachment fields.
            // Any reference-typed value is assigned by reference, not cloned.
            foreach (var item2 in item.EmailQueues)
            {
                var itm = new EmailQueueDTO();
                itm.Id = item2.Id;
                itm.Name = item2.Name;
                itm.Email = item2.Email;
                itm.Subject = item2.Subject;
                itm.Body = item2.Body;
                itm.IsHtml = item2.IsHtml;
                itm.Status = item2.Status;
                itm.SentDate = item2.SentDate;
                itm.Error = item2.Error;
                itm.CreateByUserId = item2.CreateByUserId;
                itm.CreateDate = item2.CreateDate;
                itm.ModifyByUserId = item2.ModifyByUserId;
                itm.ModifyDate = item2.ModifyDate;
                itm.EmailTypeId = item2.EmailTypeId;
                itm.AgentId = item2.AgentId;
                itm.Attachment = item2.Attachment;
                itm.AttachmentName = item2.AttachmentName;
                data.EmailQueues.Add(itm);
            }


            // The returned DTO holds new child objects. Adding to or removing from its lists later
            // does not change the entity's collections.
            return data;
        }

        /// <summary>
        /// Mirrors GetDTOFromDomainEntity in the other direction. It calls Add on the collections
        /// of a freshly built Agent, so those collections must be non-null once Agent is
        /// constructed, or the first Add throws. A null child list on the DTO throws when its loop
        /// starts.
        /// </summary>
        public static Agent GetDomainEntityFromDTO(AgentDTO item)
        {
            var data = new Agent();

            // Id and the audit fields are copied too, so the new entity carries the DTO's key and
            // timestamps rather than fresh ones.
            data.Id = item.Id;
            data.Code = item.Code;
            data.AgentName = item.AgentName;
            data.Address1 = item.Address1;
            data.Address2 = item.Address2;
            data.City = item.City;
            data.State = item.State;
            data.Zip = item.Zip;
            data.EscrowBalance = item.EscrowBalance;
            data.WaivbelmeTroingFees = item.WaivbelmeTroingFees;
            data.DefaultSource = item.DefaultSource;
            data.AllowChecks = item.AllowChecks;
            data.CreateByUserId = item.CreateByUserId;
            data.CreateDate = item.CreateDate;
            data.ModifyByUserId = item.ModifyByUserId;
            data.ModifyDate = item.ModifyDate;
            data.AutoRedactBelmeTroImages = item.AutoRedactBelmeTroImages;
            data.BelmeTroPaymentType = item.BelmeTroPaymentType;
            data.WillCall = item.WillCall;
            data.AttentionTo = item.AttentionTo;
            data.CanEscrowPayment = item.CanEscrowPayment;
            data.MinAllowedEscrowBalance = item.MinAllowedEscrowBalance;
            data.IsGovernment = item.IsGovernment;
            data.Phone = item.Phone;
            data.Fax = item.Fax;
            data.Email = item.Email;
            data.Active = item.Active;
            data.WebUser = item.WebUser;
            data.ACHRoutingNumber = item.ACHRoutingNumber;
            data.ACHAccountNumber = item.ACHAccountNumber;
            data.CanDeferPayment = item.CanDeferPayment;
            data.AllowBelmeTroSubmission = item.AllowBelmeTroSubmission;
            data.Location = item.Location;
            data.Exported = item.Exported;
            data.Department = item.Department;
            data.AllowACH = item.AllowACH;
            data.HideImagesFromWeb = item.HideImagesFromWeb;
            data.PreventDeleteBelmeTroDoc = item.PreventDeleteBelmeTroDoc;

            // For example, a DTO with two document types, one schedule and no contacts yields an
            // Agent with two BelmeTroDocumentType entities, one Schedule, and nothing added to
            // AgentContacts.
            foreach (var item2 in item.BelmeTroDocumentTypes)
            {
                var itm = new BelmeTroDocumentType();
                itm.Id = item2.Id;
                itm.DocumentTypeId = item2.DocumentTypeId;
                itm.Code = item2.Code;
                itm.AgentId = item2.AgentId;
                itm.CreateByUserId = item2.CreateByUserId;
                itm.CreateDate = item2.CreateDate;
                itm.ModifyByUserId = item2.ModifyByUserId;
                itm.ModifyDate = item2.ModifyDate;
                itm.SinglePagePerDocument = item2.SinglePagePerDocument;
                data.BelmeTroDocumentTypes.Add(itm);
            }
            // Copies the same schedule fields as the forward loop, so a field added to one loop
            // must also be added to the other for schedules to round-trip.
            foreach (var item2 in item.Schedules)
            {
                var itm = new Schedule();
                itm.Id = item2.Id;
                itm.IncludeData = item2.IncludeData;
                itm.IncludeImages = item2.IncludeImages;
                itm.ExportFileType = item2.ExportFileType;
                itm.Pagination = item2.Pagination;
                itm.ImageType = item2.ImageType;
                itm.DateRangeType = item2.DateRangeType;
                itm.ExportConfidential = item2.ExportConfidential;
                itm.UsePerDayLayout = item2.UsePerDayLayout;
                itm.HistoricalMode = item2.HistoricalMode;
                itm.HistDate = item2.HistDate;
                itm.DateRangeFrom = item2.DateRangeFrom;
                itm.DateRangeTo = item2.DateRangeTo;
                itm.DirectoryFTP = item2.DirectoryFTP;
                itm.DirectoryLoc = item2.DirectoryLoc;
                itm.FTPSite = item2.FTPSite;
                itm.UserName = item2.UserName;
                itm.Password = item2.Password;
                itm.CreateByUserId = item2.CreateByUserId;
                itm.CreateDate = item2.CreateDate;
                itm.ModifyByUserId = item2.ModifyByUserId;
                itm.ModifyDate = item2.ModifyDate;
                itm.NextRunDate = item2.NextRunDate;
                itm.LastRunDate = item2.LastRunDate;
                itm.Interval = item2.Interval;
                itm.ExceptionMessage = item2.ExceptionMessage;
                itm.BookFrom = item2.BookFrom;
                itm.BookTo = item2.BookTo;
                itm.BookType = item2.BookType;
                itm.CFNFrom = item2.CFNFrom;
                itm.CFNTo = item2.CFNTo;
                itm.ExportDocumentType = item2.ExportDocumentType;
                itm.IncludeTargetPages = item2.IncludeTargetPages;
                itm.Normal = item2.Normal;
                itm.Original = item2.Original;
                itm.OnlyRedactedImages = item2.OnlyRedactedImages;
                itm.PageFrom = item2.PageFrom;
                itm.PageTo = item2.PageTo;
                itm.BestCopyPossible = item2.BestCopyPossible;
                itm.DocumentGroupId = item2.DocumentGroupId;
                itm.ContiguousMode = item2.ContiguousMode;
                itm.LastSentVerifyThruDate = item2.LastSentVerifyThruDate;
                itm.TransferForm = item2.TransferForm;
                itm.QueryId = item2.QueryId;
                itm.FtpPassive = item2.FtpPassive;
                itm.FtpSecure = item2.FtpSecure;
                itm.FtpSSHHostKey = item2.FtpSSHHostKey;
                itm.FtpCertificate = item2.FtpCertificate;
                itm.FtpSecureType = item2.FtpSecureType;
                itm.FtpPort = item2.FtpPort;
                itm.FtpDisableTransferResume = item2.FtpDisableTransferResume;
                itm.AgentId = item2.AgentId;
                itm.LastSentDate = item2.LastSentDate;
                itm.PickUpMode = item2.PickUpMode;
                itm.ExcludeBackpostDocuments = item2.ExcludeBackpostDocuments;
                itm.MarkConfidential = item2.MarkConfidential;
                itm.ExportFileFormat = item2.ExportFileFormat;
                data.Schedules.Add(itm);
            }
            // Sets the same fields as AgentContactDTO.GetDomainEntityFromDTO without calling it,
            // and must be kept in step with it.
            foreach (var item2 in item.AgentContacts)
            {
                var itm = new AgentContact();
                itm.Id = item2.Id;
                itm.AgentId = item2.AgentId;
                itm.AgentName = item2.AgentName;
                itm.Address1 = item2.Address1;
                itm.Address2 = item2.Address2;
                itm.City = item2.City;
                itm.State = item2.State;
                itm.Zip = item2.Zip;
                itm.WillCall = item2.WillCall;
                itm.AttentionTo = item2.AttentionTo;
                itm.Phone = item2.Phone;
                itm.Fax = item2.Fax;
                itm.Email = item2.Email;
                itm.Active = item2.Active;
                itm.CreateByUserId = item2.CreateByUserId;
                itm.CreateDate = item2.CreateDate;
                itm.ModifyByUserId = item2.ModifyByUserId;
                itm.ModifyDate = item2.ModifyDate;
                data.AgentContacts.Add(itm);
            }
            // EmailTypeId and AgentId are copied from the DTO, so references to other rows are
            // kept as ids and not looked up.
            foreach (var item2 in item.EmailQueues)
            {
                var itm = new EmailQueue();
                itm.Id = item2.Id;
                itm.Name = item2.Name;
                itm.Email = item2.Email;
                itm.Subject = item2.Subject;
                itm.Body = item2.Body;
                itm.IsHtml = item2.IsHtml;
                itm.Status = item2.Status;
                itm.SentDate = item2.SentDate;
                itm.Error = item2.Error;
                itm.CreateByUserId = item2.CreateByUserId;
                itm.CreateDate = item2.CreateDate;
                itm.ModifyByUserId = item2.ModifyByUserId;
                itm.ModifyDate = item2.ModifyDate;
                itm.EmailTypeId = item2.EmailTypeId;
                itm.AgentId = item2.AgentId;
                itm.Attachment = item2.Attachment;
                itm.AttachmentName = item2.AttachmentName;
                data.EmailQueues.Add(itm);
            }


            // The result is a new object graph. Whether it updates or inserts stored rows depends
            // on how the caller uses the copied Id values.
            return data;
        }

        #region Serializer
        public string ToXML()
        {
            // The runtime type is passed, and the whole graph, all four child lists included, goes
            // into one XML string.
            return Serializer.SerializeResponse(this, GetType());
        }
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            // The XML is written in full under a random temp name first, then copied over the
            // target, and the temp copy is removed afterwards.
            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tempFile, xml); // writes xml to a safe temporary location which certainly has write access
            // The overwrite flag set to true replaces an existing file at the target path.
            File.Copy(tempFile, file, true); // copies it to desired location
            File.Delete(tempFile);
        }
        public static AgentDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<AgentDTO>(xml);
        }
        public static AgentDTO LoadXMLFromFile(string file)
        {
            // Reads the whole file into memory before deserializing, so the file must hold one
            // complete AgentDTO document.
            return Serializer.DeserializeResponse<AgentDTO>(File.ReadAllText(file));
        }
        #endregion
    }
}

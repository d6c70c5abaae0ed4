/*
 * Carries a book record and its document types in a flat, serializable form, and converts between
 * it and the Book and DocumentType domain entities. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO copy the same book properties and, for each document type, the same
 * property list in opposite directions. A field added to one mapping must therefore be added to
 * the other, or it is lost on a round trip. ToXML and SaveToXML write a DTO through the shared
 * Serializer, and LoadXML and LoadXMLFromFile read one back as BookDTO.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// All state lives in public get/set properties, so a caller can change a DTO after mapping;
    /// each mapper copies the values as they are when it runs.
    /// </summary>
    public class BookDTO
    {
        /// <summary>
        /// Starts DocumentTypes as an empty list so GetDTOFromDomainEntity can add to it at once,
        /// and so a book with no document types maps to an empty list rather than null.
        /// </summary>
        public BookDTO()
        {
            DocumentTypes = new List<DocumentTypeDTO>();
        }

        /// <summary>
        /// Id is a non-nullable long, so a DTO always carries a value; an unset DTO holds 0, and
        /// that 0 is copied into Book unchanged.
        /// </summary>
        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Both date bounds are nullable, so a book may lack either one, and the mappers pass null
        /// straight through.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool Active { get; set; }
        /// <summary>
        /// MaxPageCount and AllowedOveragePageCount are nullable ints, so having no value is kept
        /// distinct from a limit of 0.
        /// </summary>
        public int? MaxPageCount { get; set; }
        public long? EndorsementId { get; set; }
        /// <summary>
        /// The sequence and endorsement Id properties are nullable longs, so each of these links
        /// may be absent on either side of the mapping.
        /// </summary>
        public long? BookNumberSequenceId { get; set; }
        public long? CFNSequenceId { get; set; }
        public DateTime? ReleasedThroughDate { get; set; }
        /// <summary>
        /// The released-through book, page and CFN values are strings, so text such as leading
        /// zeros is kept as given rather than parsed as numbers.
        /// </summary>
        public string ReleasedThroughBookNumber { get; set; }
        public string ReleasedThroughPageNumber { get; set; }
        public string ReleasedThroughCFN { get; set; }
        /// <summary>
        /// The create fields are non-nullable while the modify fields are nullable, so a record can
        /// carry creation values with no modify values at all.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public long? EndorsementMiddlePageId { get; set; }
        public long? EndorsementLastPageId { get; set; }
        public long? PageSequenceId { get; set; }
        public long? EndorsementLabelId { get; set; }
        public long? EndorsementCheckId { get; set; }
        public DateTime? EarliestDateRepresented { get; set; }
        public long? EndorsementCoverPageId { get; set; }
        public long? EndorsementTrailingPageId { get; set; }
        public int? AllowedOveragePageCount { get; set; }
        public long? EndorsementCopyLabelId { get; set; }
        /// <summary>
        /// HideBook is a nullable bool while Active is a plain bool, so HideBook has three states,
        /// and null passes through both mappings instead of becoming false.
        /// </summary>
        public bool? HideBook { get; set; }

        /// <summary>
        /// The setter is public; if this is left null, GetDomainEntityFromDTO throws a
        /// NullReferenceException in its loop.
        /// </summary>
        public List<DocumentTypeDTO> DocumentTypes { get; set; }

        /// <summary>
        /// Builds a new BookDTO from a Book: book properties are assigned one by one in the
        /// initializer, then each document type becomes a new DocumentTypeDTO in source order. item
        /// and item.DocumentTypes must be non-null, or a NullReferenceException is thrown before
        /// anything is returned.
        /// </summary>
        public static BookDTO GetDTOFromDomainEntity(Book item)
        {
            // The object initializer runs after the constructor, so dto.DocumentTypes is already
            // an empty list when the loop below adds to it.
            var dto = new BookDTO()
            {
                Id = item.Id,
                Code = item.Code,
                Description = item.Description,
                StartDate = item.StartDate,
                EndDate = item.EndDate,
                Active = item.Active,
                MaxPageCount = item.MaxPageCount,
                EndorsementId = item.EndorsementId,
                BookNumberSequenceId = item.BookNumberSequenceId,
                CFNSequenceId = item.CFNSequenceId,
                ReleasedThroughDate = item.ReleasedThroughDate,
                ReleasedThroughBookNumber = item.ReleasedThroughBookNumber,
                ReleasedThroughPageNumber =item.ReleasedThroughPageNumber,
                ReleasedThroughCFN =item.ReleasedThroughCFN,
                CreateByUserId=item.CreateByUserId,
                CreateDate=item.CreateDate,
                ModifyByUserId=item.ModifyByUserId,
                ModifyDate =item.ModifyDate,
                EndorsementMiddlePageId =item.EndorsementMiddlePageId,
                EndorsementLastPageId=item.EndorsementLastPageId,
                PageSequenceId=item.PageSequenceId,
                EndorsementLabelId=item.EndorsementLabelId,
                EndorsementCheckId=item.EndorsementCheckId,
                EarliestDateRepresented=item.EarliestDateRepresented,
                EndorsementCoverPageId=item.EndorsementCoverPageId,
                EndorsementTrailingPageId=item.EndorsementTrailingPageId,
                AllowedOveragePageCount=item.AllowedOveragePageCount,
                EndorsementCopyLabelId =item.EndorsementCopyLabelId,
                HideBook =item.HideBook
            };

            // One variable is reused, but each pass creates a fresh object, so no two list entries
            // share an instance.
            DocumentTypeDTO documentType = null;
            // A book with three document types yields a DTO with three entries in the same order;
            // with none, the list stays empty.
            foreach (var dt in item.DocumentTypes)
            {
                // Only the document type's BookId is copied, with no reference back to the book
                // object, so this mapping never walks back up to the Book.
                documentType = new DocumentTypeDTO()
                {
                    Id = dt.Id,
                    Code = dt.Code,
                    Description = dt.Description,
                    Active = dt.Active,
                    BookId = dt.BookId,
                    StateCode = dt.StateCode,
                    PublicSecurity = dt.PublicSecurity,
                    Recordable = dt.Recordable,
                    ComplexityLevel = dt.ComplexityLevel,
                    CreateByUserId = dt.CreateByUserId,
                    CreateDate = dt.CreateDate,
                    ModifyByUserId = dt.ModifyByUserId,
                    ModifyDate = dt.ModifyDate,
                    DocLegalFormula = dt.DocLegalFormula,
                    HideFromWeb = dt.HideFromWeb,
                    Category = dt.Category,
                    ProgramControl = dt.ProgramControl,
                    ReportCategory = dt.ReportCategory,
                    GLNumberId = dt.GLNumberId,
                    Redaction = dt.Redaction,
                    SightVerify = dt.SightVerify,
                    DocLinkNamePull = dt.DocLinkNamePull,
                    DocLinkPullLegal = dt.DocLinkPullLegal,
                    IsMarriageDoc = dt.IsMarriageDoc,
                    PreventBelmeTroing = dt.PreventBelmeTroing,
                    IndexingComplexityLevel = dt.IndexingComplexityLevel,
                    AllowTransferForm = dt.AllowTransferForm,
                    DefaultSaveFormat = dt.DefaultSaveFormat,
                    SendToAssessor = dt.SendToAssessor,
                    WebFilter = dt.WebFilter,
                    ForceIntoIndexQueue = dt.ForceIntoIndexQueue,
                    ConfidentialVerbiage = dt.ConfidentialVerbiage,
                    NumberOfLabelCopies = dt.NumberOfLabelCopies,
                    EndorsementId = dt.EndorsementId,
                    EndorsementMiddlePageId = dt.EndorsementMiddlePageId,
                    EndorsementLastPageId = dt.EndorsementLastPageId,
                    TransferFormSequenceId = dt.TransferFormSequenceId,
                    ChildDocumentTypeId = dt.ChildDocumentTypeId,
                    EndorsementLabelId = dt.EndorsementLabelId,
                    PrintLabelPerPage = dt.PrintLabelPerPage,
                    MarriageAssignCfnAtPost = dt.MarriageAssignCfnAtPost,
                    WebHidePages = dt.WebHidePages,
                    ShowMargins = dt.ShowMargins,
                    RegisteredLand = dt.RegisteredLand,
                    EndorsementCoverPageId = dt.EndorsementCoverPageId,
                    EndorsementTrailingPageId = dt.EndorsementTrailingPageId,
                    belmeTroWebPrompt = dt.belmeTroWebPrompt,
                    AutoIndex = dt.AutoIndex,
                    DisallowFillPage = dt.DisallowFillPage,
                    RequireGroupLegal = dt.RequireGroupLegal,
                    BookNumberSequenceId = dt.BookNumberSequenceId,
                    PageNumberSequenceId = dt.PageNumberSequenceId,
                    CFNSequenceId = dt.CFNSequenceId,
                    MaxPageCount = dt.MaxPageCount,
                    AllowedOveragePageCount = dt.AllowedOveragePageCount,
                    QCAllNotAllowed = dt.QCAllNotAllowed,
                    RightName = dt.RightName,
                    belmeTroPriority = dt.belmeTroPriority,
                    FreeViewOnWeb = dt.FreeViewOnWeb,
                    BlindKeyVerifyDocType = dt.BlindKeyVerifyDocType,
                    TransactionAlert= dt.TransactionAlert,
                    EndorsementCopyLabelId= dt.EndorsementCopyLabelId,
                    WebHideFromFeeCalculator = dt.WebHideFromFeeCalculator,
                    PreventInternalBelmeTroing = dt.PreventInternalBelmeTroing,
                    HideFromPFA  = dt.HideFromPFA
                };

                dto.DocumentTypes.Add(documentType);
            }

            return dto;
        }

        /// <summary>
        /// Reverse of GetDTOFromDomainEntity, using the same book and document type property lists.
        /// item.DocumentTypes must be non-null, and the Book must start with a non-null
        /// DocumentTypes list, or the loop throws.
        /// </summary>
        public static Book GetDomainEntityFromDTO(BookDTO item)
        {
            var b = new Book()
            {
                Id = item.Id,
                Code = item.Code,
                Description = item.Description,
                StartDate = item.StartDate,
                EndDate = item.EndDate,
                Active = item.Active,
                MaxPageCount = item.MaxPageCount,
                EndorsementId = item.EndorsementId,
                BookNumberSequenceId = item.BookNumberSequenceId,
                CFNSequenceId = item.CFNSequenceId,
                ReleasedThroughDate = item.ReleasedThroughDate,
                ReleasedThroughBookNumber = item.ReleasedThroughBookNumber,
                ReleasedThroughPageNumber = item.ReleasedThroughPageNumber,
                ReleasedThroughCFN = item.ReleasedThroughCFN,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                EndorsementMiddlePageId = item.EndorsementMiddlePageId,
                EndorsementLastPageId = item.EndorsementLastPageId,
                PageSequenceId = item.PageSequenceId,
                EndorsementLabelId = item.EndorsementLabelId,
                EndorsementCheckId = item.EndorsementCheckId,
                EarliestDateRepresented = item.EarliestDateRepresented,
                EndorsementCoverPageId = item.EndorsementCoverPageId,
                EndorsementTrailingPageId = item.EndorsementTrailingPageId,
                AllowedOveragePageCount = item.AllowedOveragePageCount,
                EndorsementCopyLabelId = item.EndorsementCopyLabelId,
                HideBook = item.HideBook
            };

            DocumentType documentType = null;
            foreach (var dt in item.DocumentTypes)
            {
                // BookId comes from each DTO entry, not from b.Id. For example, a DTO with Id 5
                // whose document type holds BookId 7 gives Book 5 holding a DocumentType with
                // BookId 7.
                documentType = new DocumentType()
                {
                    Id = dt.Id,
                    Code = dt.Code,
                    Description = dt.Description,
                    Active = dt.Active,
                    BookId = dt.BookId,
                    StateCode = dt.StateCode,
                    PublicSecurity = dt.PublicSecurity,
                    Recordable = dt.Recordable,
                    ComplexityLevel = dt.ComplexityLevel,
                    CreateByUserId = dt.CreateByUserId,
                    CreateDate = dt.CreateDate,
                    ModifyByUserId = dt.ModifyByUserId,
                    ModifyDate = dt.ModifyDate,
                    DocLegalFormula = dt.DocLegalFormula,
                    HideFromWeb = dt.HideFromWeb,
                    Category = dt.Category,
                    ProgramControl = dt.ProgramControl,
                    ReportCategory = dt.ReportCategory,
                    GLNumberId = dt.GLNumberId,
                    Redaction = dt.Redaction,
                    SightVerify = dt.SightVerify,
                    DocLinkNamePull = dt.DocLinkNamePull,
                    DocLinkPullLegal = dt.DocLinkPullLegal,
                    IsMarriageDoc = dt.IsMarriageDoc,
                    PreventBelmeTroing = dt.PreventBelmeTroing,
                    IndexingComplexityLevel = dt.IndexingComplexityLevel,
                    AllowTransferForm = dt.AllowTransferForm,
                    DefaultSaveFormat = dt.DefaultSaveFormat,
                    SendToAssessor = dt.SendToAssessor,
                    WebFilter = dt.WebFilter,
                    ForceIntoIndexQueue = dt.ForceIntoIndexQueue,
                    ConfidentialVerbiage = dt.ConfidentialVerbiage,
                    NumberOfLabelCopies = dt.NumberOfLabelCopies,
                    EndorsementId = dt.EndorsementId,
                    EndorsementMiddlePageId = dt.EndorsementMiddlePageId,
                    EndorsementLastPageId = dt.EndorsementLastPageId,
                    TransferFormSequenceId = dt.TransferFormSequenceId,
                    ChildDocumentTypeId = dt.ChildDocumentTypeId,
                    EndorsementLabelId = dt.EndorsementLabelId,
                    PrintLabelPerPage = dt.PrintLabelPerPage,
                    MarriageAssignCfnAtPost = dt.MarriageAssignCfnAtPost,
                    WebHidePages = dt.WebHidePages,
                    ShowMargins = dt.ShowMargins,
                    RegisteredLand = dt.RegisteredLand,
                    EndorsementCoverPageId = dt.EndorsementCoverPageId,
                    EndorsementTrailingPageId = dt.EndorsementTrailingPageId,
                    belmeTroWebPrompt = dt.belmeTroWebPrompt,
                    AutoIndex = dt.AutoIndex,
                    DisallowFillPage = dt.DisallowFillPage,
                    RequireGroupLegal = dt.RequireGroupLegal,
                    BookNumberSequenceId = dt.BookNumberSequenceId,
                    PageNumberSequenceId = dt.PageNumberSequenceId,
                    CFNSequenceId = dt.CFNSequenceId,
                    MaxPageCount = dt.MaxPageCount,
                    AllowedOveragePageCount = dt.AllowedOveragePageCount,
                    QCAllNotAllowed = dt.QCAllNotAllowed,
                    RightName = dt.RightName,
                    belmeTroPriority = dt.belmeTroPriority,
                    FreeViewOnWeb = dt.FreeViewOnWeb,
                    BlindKeyVerifyDocType = dt.BlindKeyVerifyDocType,
                    TransactionAlert = dt.TransactionAlert,
                    EndorsementCopyLabelId = dt.EndorsementCopyLabelId,
                    WebHideFromFeeCalculator = dt.WebHideFromFeeCalculator,
                    PreventInternalBelmeTroing = dt.PreventInternalBelmeTroing,
                    HideFromPFA = dt.HideFromPFA
                };

                // Entries are appended in the DTO's list order, so the order of document types is
                // kept both ways.
                b.DocumentTypes.Add(documentType);
            }

            return b;
        }

        /// <summary>
        /// Serializes this instance through the shared Serializer, passing the runtime type from
        /// GetType() rather than a fixed BookDTO type.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }

        /// <summary>
        /// The XML is first written in full to a randomly named file in the temp folder, so the
        /// target path never holds a half-written document. File.Move throws if the target file
        /// already exists, so an existing file is removed first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // The XML is built in memory before any file is touched, so a serializer failure
            // leaves both the target and the temp folder unchanged.
            string xml=ToXML();
            // GetRandomFileName only builds a name; no file exists until WriteAllText creates it.
            String tmpFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // WriteAllText without an encoding writes UTF-8 without a byte order mark, and
            // LoadXMLFromFile reads the text back with ReadAllText.
            File.WriteAllText(tmpFile, xml);
            if (File.Exists(file))
                File.Delete(file);
            // If the move throws, the exception propagates to the caller and the temp file stays
            // in the temp folder.
            File.Move(tmpFile, file);
            File.Delete(tmpFile);
        }

        /// <summary>
        /// Parses an XML string straight into a BookDTO; the type is fixed here, whereas ToXML
        /// takes the runtime type.
        /// </summary>
        public static BookDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<BookDTO>(xml, "");
        }

        /// <summary>
        /// Reads the whole file into memory first, so a missing file makes File.ReadAllText throw
        /// before the serializer is called.
        /// </summary>
        public static BookDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<BookDTO>(File.ReadAllText(file), "");
        }
    }
}

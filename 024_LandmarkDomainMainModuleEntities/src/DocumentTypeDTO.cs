/*
 * Converts document type records between the domain entity DocumentType and a flat transfer object
 * that can be serialized, and saves or loads those objects as XML. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO copy the scalar properties one by one and rebuild the three child
 * collections (fees, fields and BelmeTro document types) as freshly created objects, so the two
 * object graphs never share a child instance. DocumentTypeDTOs wraps a list of DTOs and maps it
 * element by element through those same two methods. XML text comes from the Serializer helper,
 * and SaveToXML writes that text to a temporary file before moving it onto the target path.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Carries one document type with its fees, fields and BelmeTro document types. It holds no
    /// behaviour of its own beyond mapping and XML persistence, so any property added here has to
    /// be added to both mapping methods to survive a round trip.
    /// </summary>
    public class DocumentTypeDTO
    {
        /// <summary>
        /// Creates the three child lists empty, so a new DTO never has null collections and the
        /// mapping loops can call Add without a check. A freshly built DTO has Id 0, CreateByUserId
        /// 0 and CreateDate equal to DateTime.MinValue until they are set.
        /// </summary>
        public DocumentTypeDTO()
        {
            DocumentTypeFees = new List<DocumentTypeFeeDTO>();
            DocumentTypeFields = new List<DocumentTypeFieldDTO>();
            BelmeTroDocumentTypes = new List<BelmeTroDocumentTypeDTO>();
        }
        /// <summary>
        /// Non-nullable key: a DTO that was never filled from an entity reports 0 here rather than
        /// null.
        /// </summary>
        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Most flags are Nullable&lt;bool&gt;, so null, false and true are three distinct states;
        /// the mapping methods pass null through unchanged and never turn it into false.
        /// </summary>
        public Nullable<bool> Active { get; set; }
        public Nullable<long> BookId { get; set; }
        public string StateCode { get; set; }
        public Nullable<int> PublicSecurity { get; set; }
        public Nullable<bool> Recordable { get; set; }
        public Nullable<int> ComplexityLevel { get; set; }
        /// <summary>
        /// Creation audit values are non-nullable, unlike the modify pair below, so they always
        /// carry a value even when the source entity was never saved.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        public string DocLegalFormula { get; set; }
        public Nullable<bool> HideFromWeb { get; set; }
        public Nullable<int> Category { get; set; }
        public string ProgramControl { get; set; }
        public string ReportCategory { get; set; }
        public Nullable<long> GLNumberId { get; set; }
        public Nullable<bool> Redaction { get; set; }
        public Nullable<bool> SightVerify { get; set; }
        public Nullable<int> DocLinkNamePull { get; set; }
        public Nullable<bool> DocLinkPullLegal { get; set; }
        public Nullable<bool> IsMarriageDoc { get; set; }
        public Nullable<bool> PreventBelmeTroing { get; set; }
        public Nullable<int> IndexingComplexityLevel { get; set; }
        public Nullable<bool> AllowTransferForm { get; set; }
        public Nullable<int> DefaultSaveFormat { get; set; }
        public Nullable<bool> SendToAssessor { get; set; }
        public Nullable<int> WebFilter { get; set; }
        public Nullable<bool> ForceIntoIndexQueue { get; set; }
        public string ConfidentialVerbiage { get; set; }
        public Nullable<int> NumberOfLabelCopies { get; set; }
        public Nullable<long> EndorsementId { get; set; }
        public Nullable<long> EndorsementMiddlePageId { get; set; }
        public Nullable<long> EndorsementLastPageId { get; set; }
        public Nullable<long> TransferFormSequenceId { get; set; }
        public Nullable<long> ChildDocumentTypeId { get; set; }
        public Nullable<long> EndorsementLabelId { get; set; }
        public Nullable<bool> PrintLabelPerPage { get; set; }
        public Nullable<bool> MarriageAssignCfnAtPost { get; set; }
        public string WebHidePages { get; set; }
        public Nullable<bool> ShowMargins { get; set; }
        public Nullable<bool> RegisteredLand { get; set; }
        public Nullable<long> EndorsementCoverPageId { get; set; }
        public Nullable<long> EndorsementTrailingPageId { get; set; }
        /// <summary>
        /// Spelled with a lower-case first letter; both mapping methods use this exact name, so a
        /// rename must be made in all three places.
        /// </summary>
        public string belmeTroWebPrompt { get; set; }
        public Nullable<bool> AutoIndex { get; set; }
        public Nullable<bool> DisallowFillPage { get; set; }
        public Nullable<bool> RequireGroupLegal { get; set; }
        public Nullable<long> BookNumberSequenceId { get; set; }
        public Nullable<long> PageNumberSequenceId { get; set; }
        public Nullable<long> CFNSequenceId { get; set; }
        public Nullable<int> MaxPageCount { get; set; }
        public Nullable<int> AllowedOveragePageCount { get; set; }
        public Nullable<bool> QCAllNotAllowed { get; set; }
        public string RightName { get; set; }
        public Nullable<int> belmeTroPriority { get; set; }

        public Nullable<bool> FreeViewOnWeb { get; set; }
        public Nullable<bool> BlindKeyVerifyDocType { get; set; }
        public string TransactionAlert { get; set; }
        public Nullable<long> EndorsementCopyLabelId { get; set; }
        public Nullable<bool> WebHideFromFeeCalculator { get; set; }
        public Nullable<bool> PreventInternalBelmeTroing { get; set; }
        public Nullable<bool> HideFromPFA { get; set; }
        /// <summary>
        /// The child lists have public setters, so a caller may replace one or set it to null;
        /// GetDomainEntityFromDTO enumerates these lists and would throw NullReferenceException on
        /// a null list.
        /// </summary>
        public List<DocumentTypeFeeDTO> DocumentTypeFees { get; set; }
        public List<DocumentTypeFieldDTO> DocumentTypeFields { get; set; }
        public List<BelmeTroDocumentTypeDTO> BelmeTroDocumentTypes { get; set; }
        /// <summary>
        /// Builds a DTO from an entity by copying each scalar property and then creating one new
        /// child DTO per child entity. A null item throws NullReferenceException at the first
        /// property read, as does a null child collection on the entity when its foreach starts.
        /// Strings are copied as references, which is harmless because they are immutable; nullable
        /// values are copied as values.
        /// </summary>
        public static DocumentTypeDTO GetDTOFromDomainEntity(DocumentType item)
        {
            // Going through the constructor gives the result its three empty lists, which the
            // loops below append to.
            DocumentTypeDTO result = new DocumentTypeDTO();
            result.Id = item.Id;
            result.Code = item.Code;
            result.Description = item.Description;
            result.Active = item.Active;
            result.BookId = item.BookId;
            result.StateCode = item.StateCode;
            result.PublicSecurity = item.PublicSecurity;
            result.Recordable = item.Recordable;
            result.ComplexityLevel = item.ComplexityLevel;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            result.DocLegalFormula = item.DocLegalFormula;
            result.HideFromWeb = item.HideFromWeb;
            result.Category = item.Category;
            result.ProgramControl = item.ProgramControl;
            result.ReportCategory = item.ReportCategory;
            result.GLNumberId = item.GLNumberId;
            result.Redaction = item.Redaction;
            result.SightVerify = item.SightVerify;
            result.DocLinkNamePull = item.DocLinkNamePull;
            result.DocLinkPullLegal = item.DocLinkPullLegal;
            result.IsMarriageDoc = item.IsMarriageDoc;
            result.PreventBelmeTroing = item.PreventBelmeTroing;
            result.IndexingComplexityLevel = item.IndexingComplexityLevel;
            result.AllowTransferForm = item.AllowTransferForm;
            result.DefaultSaveFormat = item.DefaultSaveFormat;
            result.SendToAssessor = item.SendToAssessor;
            result.WebFilter = item.WebFilter;
            result.ForceIntoIndexQueue = item.ForceIntoIndexQueue;
            result.ConfidentialVerbiage = item.ConfidentialVerbiage;
            result.NumberOfLabelCopies = item.NumberOfLabelCopies;
            result.EndorsementId = item.EndorsementId;
            result.EndorsementMiddlePageId = item.EndorsementMiddlePageId;
            result.EndorsementLastPageId = item.EndorsementLastPageId;
            result.TransferFormSequenceId = item.TransferFormSequenceId;
            result.ChildDocumentTypeId = item.ChildDocumentTypeId;
            result.EndorsementLabelId = item.EndorsementLabelId;
            result.PrintLabelPerPage = item.PrintLabelPerPage;
            result.MarriageAssignCfnAtPost = item.MarriageAssignCfnAtPost;
            result.WebHidePages = item.WebHidePages;
            result.ShowMargins = item.ShowMargins;
            result.RegisteredLand = item.RegisteredLand;
            result.EndorsementCoverPageId = item.EndorsementCoverPageId;
            result.EndorsementTrailingPageId = item.EndorsementTrailingPageId;
            result.belmeTroWebPrompt = item.belmeTroWebPrompt;
            result.AutoIndex = item.AutoIndex;
            result.DisallowFillPage = item.DisallowFillPage;
            result.RequireGroupLegal = item.RequireGroupLegal;
            result.BookNumberSequenceId = item.BookNumberSequenceId;
            result.PageNumberSequenceId = item.PageNumberSequenceId;
            result.CFNSequenceId = item.CFNSequenceId;
            result.MaxPageCount = item.MaxPageCount;
            result.AllowedOveragePageCount = item.AllowedOveragePageCount;
            result.QCAllNotAllowed = item.QCAllNotAllowed;
            result.RightName = item.RightName;
            result.belmeTroPriority = item.belmeTroPriority;
            result.FreeViewOnWeb = item.FreeViewOnWeb;
            result.BlindKeyVerifyDocType = item.BlindKeyVerifyDocType;
            result.TransactionAlert = item.TransactionAlert;
            result.EndorsementCopyLabelId = item.EndorsementCopyLabelId;
            result.WebHideFromFeeCalculator = item.WebHideFromFeeCalculator;
            result.PreventInternalBelmeTroing = item.PreventInternalBelmeTroing;
            result.HideFromPFA = item.HideFromPFA;
            // These locals are reassigned to a new object on every iteration, so each list entry
            // is a distinct instance even though the variable is declared once.
            DocumentTypeFeeDTO documentTypeFeeItem = default(DocumentTypeFeeDTO);
            DocumentTypeFieldDTO documentTypeFieldItem = default(DocumentTypeFieldDTO);
            BelmeTroDocumentTypeDTO belmeTroDocumentTypeItem = default(BelmeTroDocumentTypeDTO);

            // Copies the same nine fee properties as DocumentTypeFeeDTO.GetDTOFromDomainEntity
            // does, but inline; a new fee property must be added here as well as there. Entries
            // are appended in the entity collection's enumeration order, and an empty collection
            // leaves the DTO list empty.
            foreach (DocumentTypeFee documentTypeFee in item.DocumentTypeFees)
            {
                documentTypeFeeItem = new DocumentTypeFeeDTO();
                documentTypeFeeItem.Id = documentTypeFee.Id;
                documentTypeFeeItem.DocumentTypeId = documentTypeFee.DocumentTypeId;
                documentTypeFeeItem.FeeId = documentTypeFee.FeeId;
                documentTypeFeeItem.CreateByUserId = documentTypeFee.CreateByUserId;
                documentTypeFeeItem.CreateDate = documentTypeFee.CreateDate;
                documentTypeFeeItem.ModifyByUserId = documentTypeFee.ModifyByUserId;
                documentTypeFeeItem.ModifyDate = documentTypeFee.ModifyDate;
                documentTypeFeeItem.StartEffectiveDate = documentTypeFee.StartEffectiveDate;
                documentTypeFeeItem.EndEffectiveDate = documentTypeFee.EndEffectiveDate;
                result.DocumentTypeFees.Add(documentTypeFeeItem);
            }

            // Copies each field definition, including its prompts, combo list and numeric limits,
            // into a new DocumentTypeFieldDTO, keeping the source order. Nothing is validated or
            // defaulted here, so a null prompt or max length stays null.
            foreach (DocumentTypeField documentTypeField in item.DocumentTypeFields)
            {
                documentTypeFieldItem = new DocumentTypeFieldDTO();

                documentTypeFieldItem.Id = documentTypeField.Id;
                documentTypeFieldItem.DocumentTypeId = documentTypeField.DocumentTypeId;
                documentTypeFieldItem.FieldName = documentTypeField.FieldName;
                documentTypeFieldItem.Prompt = documentTypeField.Prompt;
                documentTypeFieldItem.DefaultValue = documentTypeField.DefaultValue;
                documentTypeFieldItem.DisplayOrder = documentTypeField.DisplayOrder;
                documentTypeFieldItem.RequiredForRecording = documentTypeField.RequiredForRecording;
                documentTypeFieldItem.RequiredForIndexing = documentTypeField.RequiredForIndexing;
                documentTypeFieldItem.HideFromSearch = documentTypeField.HideFromSearch;
                documentTypeFieldItem.CreateByUserId = documentTypeField.CreateByUserId;
                documentTypeFieldItem.CreateDate = documentTypeField.CreateDate;
                documentTypeFieldItem.ModifyByUserId = documentTypeField.ModifyByUserId;
                documentTypeFieldItem.ModifyDate = documentTypeField.ModifyDate;
                documentTypeFieldItem.BlindKeyVerify = documentTypeField.BlindKeyVerify;
                documentTypeFieldItem.LegalGroup = documentTypeField.LegalGroup;
                documentTypeFieldItem.SpanishPrompt = documentTypeField.SpanishPrompt;
                documentTypeFieldItem.EnglishPromptHelper = documentTypeField.EnglishPromptHelper;
                documentTypeFieldItem.SpanishPromptHelper = documentTypeField.SpanishPromptHelper;
                documentTypeFieldItem.FormatMask = documentTypeField.FormatMask;
                documentTypeFieldItem.ComboList = documentTypeField.ComboList;
                documentTypeFieldItem.LimitToComboList = documentTypeField.LimitToComboList;
                documentTypeFieldItem.LegalRange = documentTypeField.LegalRange;
                documentTypeFieldItem.BelmeTroMapping = documentTypeField.BelmeTroMapping;
                documentTypeFieldItem.MaxLength = documentTypeField.MaxLength;
                documentTypeFieldItem.ValidCharacters = documentTypeField.ValidCharacters;
                documentTypeFieldItem.Tooltip = documentTypeField.Tooltip;
                documentTypeFieldItem.AvailableForBelmeTro = documentTypeField.AvailableForBelmeTro;
                documentTypeFieldItem.RequiredForBelmeTro = documentTypeField.RequiredForBelmeTro;
                documentTypeFieldItem.VerifyReadOnly = documentTypeField.VerifyReadOnly;
                documentTypeFieldItem.RequiredForBulkScan = documentTypeField.RequiredForBulkScan;
                documentTypeFieldItem.ChinesePrompt = documentTypeField.ChinesePrompt;
                documentTypeFieldItem.ChinesePromptHelper = documentTypeField.ChinesePromptHelper;
                documentTypeFieldItem.NumericFieldNumericFormat = documentTypeField.NumericFieldNumericFormat;
                documentTypeFieldItem.NumericFieldNumberofDigits = documentTypeField.NumericFieldNumberofDigits;
                documentTypeFieldItem.NumericFieldMinimumValue = documentTypeField.NumericFieldMinimumValue;
                documentTypeFieldItem.NumericFieldMaximumValue = documentTypeField.NumericFieldMaximumValue;
                documentTypeFieldItem.NumericFieldSmallChange = documentTypeField.NumericFieldSmallChange;
                documentTypeFieldItem.NumericFieldLargeChange = documentTypeField.NumericFieldLargeChange;
                result.DocumentTypeFields.Add(documentTypeFieldItem);
            }
            // Copies each BelmeTro mapping for this document type; DocumentTypeId is taken from
            // the child itself, not from result.Id, so a mismatched child keeps its own value.
            foreach (BelmeTroDocumentType belmeTroDocumentType in item.BelmeTroDocumentTypes)
            {
                belmeTroDocumentTypeItem = new BelmeTroDocumentTypeDTO();
                belmeTroDocumentTypeItem.Id = belmeTroDocumentType.Id;
                belmeTroDocumentTypeItem.DocumentTypeId = belmeTroDocumentType.DocumentTypeId;
                belmeTroDocumentTypeItem.Code = belmeTroDocumentType.Code;
                belmeTroDocumentTypeItem.AgentId = belmeTroDocumentType.AgentId;
                belmeTroDocumentTypeItem.CreateByUserId = belmeTroDocumentType.CreateByUserId;
                belmeTroDocumentTypeItem.CreateDate = belmeTroDocumentType.CreateDate;
                belmeTroDocumentTypeItem.ModifyByUserId = belmeTroDocumentType.ModifyByUserId;
                belmeTroDocumentTypeItem.ModifyDate = belmeTroDocumentType.ModifyDate;
                belmeTroDocumentTypeItem.SinglePagePerDocument = belmeTroDocumentType.SinglePagePerDocument;
                result.BelmeTroDocumentTypes.Add(belmeTroDocumentTypeItem);
            }

            // The returned DTO is independent of the entity: later changes to either one's child
            // lists or child objects do not affect the other.
            return result;
        }
        /// <summary>
        /// The inverse of GetDTOFromDomainEntity: it creates a DocumentType, copies the scalar
        /// properties back and builds new child entities from the child DTOs. A null item, or a
        /// null child list on it, throws NullReferenceException.
        /// </summary>
        public static DocumentType GetDomainEntityFromDTO(DocumentTypeDTO item)
        {
            // The child entities are appended to whatever collections the new DocumentType exposes
            // after its constructor runs; this method does not create those collections itself.
            DocumentType result = new DocumentType();
            result.Id = item.Id;
            result.Code = item.Code;
            result.Description = item.Description;
            result.Active = item.Active;
            result.BookId = item.BookId;
            result.StateCode = item.StateCode;
            result.PublicSecurity = item.PublicSecurity;
            result.Recordable = item.Recordable;
            result.ComplexityLevel = item.ComplexityLevel;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            result.DocLegalFormula = item.DocLegalFormula;
            result.HideFromWeb = item.HideFromWeb;
            result.Category = item.Category;
            result.ProgramControl = item.ProgramControl;
            result.ReportCategory = item.ReportCategory;
            result.GLNumberId = item.GLNumberId;
            result.Redaction = item.Redaction;
            result.SightVerify = item.SightVerify;
            result.DocLinkNamePull = item.DocLinkNamePull;
            result.DocLinkPullLegal = item.DocLinkPullLegal;
            result.IsMarriageDoc = item.IsMarriageDoc;
            result.PreventBelmeTroing = item.PreventBelmeTroing;
            result.IndexingComplexityLevel = item.IndexingComplexityLevel;
            result.AllowTransferForm = item.AllowTransferForm;
            result.DefaultSaveFormat = item.DefaultSaveFormat;
            result.SendToAssessor = item.SendToAssessor;
            result.WebFilter = item.WebFilter;
            result.ForceIntoIndexQueue = item.ForceIntoIndexQueue;
            result.ConfidentialVerbiage = item.ConfidentialVerbiage;
            result.NumberOfLabelCopies = item.NumberOfLabelCopies;
            result.EndorsementId = item.EndorsementId;
            result.EndorsementMiddlePageId = item.EndorsementMiddlePageId;
            result.EndorsementLastPageId = item.EndorsementLastPageId;
            result.TransferFormSequenceId = item.TransferFormSequenceId;
            result.ChildDocumentTypeId = item.ChildDocumentTypeId;
            result.EndorsementLabelId = item.EndorsementLabelId;
            result.PrintLabelPerPage = item.PrintLabelPerPage;
            result.MarriageAssignCfnAtPost = item.MarriageAssignCfnAtPost;
            result.WebHidePages = item.WebHidePages;
            result.ShowMargins = item.ShowMargins;
            result.RegisteredLand = item.RegisteredLand;
            result.EndorsementCoverPageId = item.EndorsementCoverPageId;
            result.EndorsementTrailingPageId = item.EndorsementTrailingPageId;
            result.belmeTroWebPrompt = item.belmeTroWebPrompt;
            result.AutoIndex = item.AutoIndex;
            result.DisallowFillPage = item.DisallowFillPage;
            result.RequireGroupLegal = item.RequireGroupLegal;
            result.BookNumberSequenceId = item.BookNumberSequenceId;
            result.PageNumberSequenceId = item.PageNumberSequenceId;
            result.CFNSequenceId = item.CFNSequenceId;
            result.MaxPageCount = item.MaxPageCount;
            result.AllowedOveragePageCount = item.AllowedOveragePageCount;
            result.QCAllNotAllowed = item.QCAllNotAllowed;
            result.RightName = item.RightName;
            result.belmeTroPriority = item.belmeTroPriority;
            result.FreeViewOnWeb = item.FreeViewOnWeb;
            result.BlindKeyVerifyDocType = item.BlindKeyVerifyDocType;
            result.TransactionAlert = item.TransactionAlert;
            result.EndorsementCopyLabelId = item.EndorsementCopyLabelId;
            result.WebHideFromFeeCalculator = item.WebHideFromFeeCalculator;
            result.PreventInternalBelmeTroing = item.PreventInternalBelmeTroing;
            result.HideFromPFA = item.HideFromPFA;
            // As in the forward mapping, these locals point to a new instance on each pass, so no
            // two added children share an object.
            DocumentTypeFee documentTypeFeeItem = default(DocumentTypeFee);
            DocumentTypeField documentTypeFieldItem = default(DocumentTypeField);
            BelmeTroDocumentType belmeTroDocumentTypeItem = default(BelmeTroDocumentType);

            // Mirrors the fee copy in DocumentTypeFeeDTO.GetDomainEntityFromDTO, property for
            // property; keep the two in step when the fee shape changes.
            foreach (DocumentTypeFeeDTO documentTypeFeeDTO in item.DocumentTypeFees)
            {
                documentTypeFeeItem = new DocumentTypeFee();
                documentTypeFeeItem.Id = documentTypeFeeDTO.Id;
                documentTypeFeeItem.DocumentTypeId = documentTypeFeeDTO.DocumentTypeId;
                documentTypeFeeItem.FeeId = documentTypeFeeDTO.FeeId;
                documentTypeFeeItem.CreateByUserId = documentTypeFeeDTO.CreateByUserId;
                documentTypeFeeItem.CreateDate = documentTypeFeeDTO.CreateDate;
                documentTypeFeeItem.ModifyByUserId = documentTypeFeeDTO.ModifyByUserId;
                documentTypeFeeItem.ModifyDate = documentTypeFeeDTO.ModifyDate;
                documentTypeFeeItem.StartEffectiveDate = documentTypeFeeDTO.StartEffectiveDate;
                documentTypeFeeItem.EndEffectiveDate = documentTypeFeeDTO.EndEffectiveDate;
                result.DocumentTypeFees.Add(documentTypeFeeItem);
            }

            // Field DTOs become new DocumentTypeField entities in list order; the field set copied
            // here matches the forward loop exactly, which is what lets a DTO round-trip without
            // losing field settings.
            foreach (DocumentTypeFieldDTO documentTypeField in item.DocumentTypeFields)
            {
                documentTypeFieldItem = new DocumentTypeField();

                documentTypeFieldItem.Id = documentTypeField.Id;
                documentTypeFieldItem.DocumentTypeId = documentTypeField.DocumentTypeId;
                documentTypeFieldItem.FieldName = documentTypeField.FieldName;
                documentTypeFieldItem.Prompt = documentTypeField.Prompt;
                documentTypeFieldItem.DefaultValue = documentTypeField.DefaultValue;
                documentTypeFieldItem.DisplayOrder = documentTypeField.DisplayOrder;
                documentTypeFieldItem.RequiredForRecording = documentTypeField.RequiredForRecording;
                documentTypeFieldItem.RequiredForIndexing = documentTypeField.RequiredForIndexing;
                documentTypeFieldItem.HideFromSearch = documentTypeField.HideFromSearch;
                documentTypeFieldItem.CreateByUserId = documentTypeField.CreateByUserId;
                documentTypeFieldItem.CreateDate = documentTypeField.CreateDate;
                documentTypeFieldItem.ModifyByUserId = documentTypeField.ModifyByUserId;
                documentTypeFieldItem.ModifyDate = documentTypeField.ModifyDate;
                documentTypeFieldItem.BlindKeyVerify = documentTypeField.BlindKeyVerify;
                documentTypeFieldItem.LegalGroup = documentTypeField.LegalGroup;
                documentTypeFieldItem.SpanishPrompt = documentTypeField.SpanishPrompt;
                documentTypeFieldItem.EnglishPromptHelper = documentTypeField.EnglishPromptHelper;
                documentTypeFieldItem.SpanishPromptHelper = documentTypeField.SpanishPromptHelper;
                documentTypeFieldItem.FormatMask = documentTypeField.FormatMask;
                documentTypeFieldItem.ComboList = documentTypeField.ComboList;
                documentTypeFieldItem.LimitToComboList = documentTypeField.LimitToComboList;
                documentTypeFieldItem.LegalRange = documentTypeField.LegalRange;
                documentTypeFieldItem.BelmeTroMapping = documentTypeField.BelmeTroMapping;
                documentTypeFieldItem.MaxLength = documentTypeField.MaxLength;
                documentTypeFieldItem.ValidCharacters = documentTypeField.ValidCharacters;
                documentTypeFieldItem.Tooltip = documentTypeField.Tooltip;
                documentTypeFieldItem.AvailableForBelmeTro = documentTypeField.AvailableForBelmeTro;
                documentTypeFieldItem.RequiredForBelmeTro = documentTypeField.RequiredForBelmeTro;
                documentTypeFieldItem.VerifyReadOnly = documentTypeField.VerifyReadOnly;
                documentTypeFieldItem.RequiredForBulkScan = documentTypeField.RequiredForBulkScan;
                documentTypeFieldItem.ChinesePrompt = documentTypeField.ChinesePrompt;
                documentTypeFieldItem.ChinesePromptHelper = documentTypeField.ChinesePromptHelper;
                documentTypeFieldItem.NumericFieldNumericFormat = documentTypeField.NumericFieldNumericFormat;
                documentTypeFieldItem.NumericFieldNumberofDigits = documentTypeField.NumericFieldNumberofDigits;
                documentTypeFieldItem.NumericFieldMinimumValue = documentTypeField.NumericFieldMinimumValue;
                documentTypeFieldItem.NumericFieldMaximumValue = documentTypeField.NumericFieldMaximumValue;
                documentTypeFieldItem.NumericFieldSmallChange = documentTypeField.NumericFieldSmallChange;
                documentTypeFieldItem.NumericFieldLargeChange = documentTypeField.NumericFieldLargeChange;
                result.DocumentTypeFields.Add(documentTypeFieldItem);
            }

            // Ids and DocumentTypeId are copied as given, so a DTO built for a new record carries
            // whatever Id it holds, 0 by default, into the entity.
            foreach (BelmeTroDocumentTypeDTO belmeTroDocumentTypeDTO in item.BelmeTroDocumentTypes)
            {
                belmeTroDocumentTypeItem = new BelmeTroDocumentType();
                belmeTroDocumentTypeItem.Id = belmeTroDocumentTypeDTO.Id;
                belmeTroDocumentTypeItem.DocumentTypeId = belmeTroDocumentTypeDTO.DocumentTypeId;
                belmeTroDocumentTypeItem.Code = belmeTroDocumentTypeDTO.Code;
                belmeTroDocumentTypeItem.AgentId = belmeTroDocumentTypeDTO.AgentId;
                belmeTroDocumentTypeItem.CreateByUserId = belmeTroDocumentTypeDTO.CreateByUserId;
                belmeTroDocumentTypeItem.CreateDate = belmeTroDocumentTypeDTO.CreateDate;
                belmeTroDocumentTypeItem.ModifyByUserId = belmeTroDocumentTypeDTO.ModifyByUserId;
                belmeTroDocumentTypeItem.ModifyDate = belmeTroDocumentTypeDTO.ModifyDate;
                belmeTroDocumentTypeItem.SinglePagePerDocument = belmeTroDocumentTypeDTO.SinglePagePerDocument;
                result.BelmeTroDocumentTypes.Add(belmeTroDocumentTypeItem);
            }

            // The entity is returned detached: nothing here attaches it to a context or looks up
            // existing rows.
            return result;
        }


        /// <summary>
        /// Serializes this instance with its runtime type from GetType(), so a derived class would
        /// be written with its own members rather than only those of DocumentTypeDTO.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }

        /// <summary>
        /// Writes the XML to a uniquely named file in the user's temp folder first, so the target
        /// path is not opened for writing while the text is produced. An exception from ToXML or
        /// WriteAllText leaves any existing target untouched.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            // GetRandomFileName only builds a name and creates no file; WriteAllText on the next
            // line creates it.
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // WriteAllText creates or overwrites the temp file and uses UTF-8 without a byte order
            // mark.
            File.WriteAllText(tempPath, xml);
            // File.Move throws IOException if the target file already exists, so an existing file
            // is deleted first. A move across volumes copies the data and removes the source.
            if (File.Exists(file))
                File.Delete(file);
            // If Move throws, the exception propagates, the temp file stays in the temp folder,
            // and an existing target has already been deleted by then.
            File.Move(tempPath, file);
            // After a successful move nothing remains at tempPath, and File.Delete returns
            // normally for a missing file, so this call completes without error.
            File.Delete(tempPath);
        }

        /// <summary>
        /// Parses XML text produced by ToXML back into a new DTO through the same Serializer
        /// helper; its handling of malformed text is up to that helper.
        /// </summary>
        public static DocumentTypeDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentTypeDTO>(xml, "");
        }

        /// <summary>
        /// Reads the whole file into memory with File.ReadAllText, which throws
        /// FileNotFoundException or DirectoryNotFoundException for a missing path before any
        /// parsing starts.
        /// </summary>
        public static DocumentTypeDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentTypeDTO>(File.ReadAllText(file), "");
        }
    }


    /// <summary>
    /// Wraps a list of DocumentTypeDTO so a set of document types can be mapped and persisted as
    /// one XML document.
    /// </summary>
    public class DocumentTypeDTOs
    {
        /// <summary>
        /// Starts with an empty, non-null Items list so the mapping method can append straight
        /// away.
        /// </summary>
        public DocumentTypeDTOs()
        {
            Items = new List<DocumentTypeDTO>();
        }
        /// <summary>
        /// Public setter: a caller or the deserializer can replace the list, and a null list makes
        /// GetDomainEntitiesFromDTOs throw when it enumerates Items.
        /// </summary>
        public List<DocumentTypeDTO> Items { get; set; }

        /// <summary>
        /// Maps each entity through DocumentTypeDTO.GetDTOFromDomainEntity, keeping the input
        /// order; an empty sequence yields an empty Items list, and a null sequence throws
        /// NullReferenceException when the loop starts.
        /// </summary>
        public static DocumentTypeDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentType> DocumentTypes)
        {
            DocumentTypeDTOs result = new DocumentTypeDTOs();

            DocumentTypeDTO aDocumentType = null;
            // A null element in the sequence throws inside GetDTOFromDomainEntity when it reads
            // item.Id.
            foreach (DocumentType DocumentType in DocumentTypes)
            {
                aDocumentType = DocumentTypeDTO.GetDTOFromDomainEntity(DocumentType);
                result.Items.Add(aDocumentType);
            }

            return result;
        }

        /// <summary>
        /// An instance method that reads only the dtos argument and not this instance's Items, so
        /// the result depends entirely on what is passed in. Each DTO becomes a new entity through
        /// DocumentTypeDTO.GetDomainEntityFromDTO, in list order.
        /// </summary>
        public List<DocumentType> GetDomainEntitiesFromDTOs(DocumentTypeDTOs dtos)
        {
            List<DocumentType> result = new List<DocumentType>();

            DocumentType aDocumentType = null;

            // A null dtos, or a null Items list on it, throws NullReferenceException here.
            foreach (DocumentTypeDTO dto in dtos.Items)
            {
                aDocumentType = DocumentTypeDTO.GetDomainEntityFromDTO(dto);
                result.Add(aDocumentType);
            }

            return result;
        }

        /// <summary>
        /// Serializes the wrapper together with every DTO in Items, as one document.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            string xml = ToXML();
            // Same temp-file-then-move save as the single DTO, and likewise deletes an existing
            // target first.
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Same temp-then-move sequence as DocumentTypeDTO.SaveToXML, with the same failure
            // behaviour: if Move throws, the temp file stays and the old target is already gone.
            File.WriteAllText(tempPath, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempPath, file);
            // Nothing remains at tempPath after the move, and deleting a missing file returns
            // normally.
            File.Delete(tempPath);
        }

        /// <summary>
        /// Returns a new wrapper built from XML written by ToXML.
        /// </summary>
        public static DocumentTypeDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentTypeDTOs>(xml, "");
        }

        /// <summary>
        /// File.ReadAllText detects the encoding from a byte order mark and falls back to UTF-8,
        /// matching what SaveToXML writes.
        /// </summary>
        public static DocumentTypeDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentTypeDTOs>(File.ReadAllText(file), "");
        }

    }
}

/*
 * Converts an Endorsement domain entity, with its Books, PaymentTypes, Books1, Books11 and
 * DocumentTypes collections, to and from a DTO graph, and moves the DTO through XML.
 * GetDTOFromDomainEntity copies every scalar property, then walks each child collection and builds
 * a new child DTO per item through inline field copies. GetDomainEntityFromDTO does the same in
 * reverse. The child copies go only one level deep: each child object receives its own listed
 * fields and no nested collections. ToXML and LoadXML wrap the shared Serializer, and SaveToXML
 * and LoadXMLFromFile add file I/O around them.
 */
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Data.Common;

    /// <summary>
    /// Holds an endorsement's settings plus its related child lists. Adding a property means
    /// updating both converters. Adding a field to a child type means updating every inline copy
    /// block for that type, in both converters.
    /// </summary>
    public class EndorsementDTO
    {
        /// <summary>
        /// The constructor creates all five lists, which is what lets GetDTOFromDomainEntity call
        /// Add on them without null checks. A DTO made with this constructor has empty lists, never
        /// null ones, until a caller replaces them through the public setters.
        /// </summary>
        public EndorsementDTO()
        {
            this.Books = new List<BookDTO>();
            this.PaymentTypes = new List<PaymentTypeDTO>();
            Books1 = new List<BookDTO>();
            Books11 = new List<BookDTO>();
            DocumentTypes = new List<DocumentTypeDTO>();
        }
        
        /// <summary>
        /// Id is copied in both directions as a plain value. A DTO built with the constructor alone
        /// has Id 0, and GetDomainEntityFromDTO passes that 0 on to the entity.
        /// </summary>
        public long Id { get; set; }
        public string Code { get; set; }
        public string EndorsementText { get; set; }
        /// <summary>
        /// CreateByUserId and CreateDate are non-nullable, so an unset DTO carries 0 and
        /// DateTime.MinValue rather than null. Those values are copied into the entity as they are.
        /// </summary>
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        /// <summary>
        /// ModifyByUserId and ModifyDate are nullable, so an endorsement that was never modified
        /// can carry null here, and both converters keep the null.
        /// </summary>
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        /// <summary>
        /// XLoc, YLoc, FontSize and HorzTextOffset are nullable, so null and 0 are different
        /// values. Both converters copy null through unchanged.
        /// </summary>
        public Nullable<int> XLoc { get; set; }
        public Nullable<int> YLoc { get; set; }
        public Nullable<int> FontSize { get; set; }
        public string FontName { get; set; }
        /// <summary>
        /// TextColor, AnnotationTextDirection and PageSideToApplyAnnotation are free strings.
        /// Neither converter checks their contents.
        /// </summary>
        public string TextColor { get; set; }
        public string AnnotationTextDirection { get; set; }
        /// <summary>
        /// AddWhiteSpace and PreserveOriginalImageDimensions keep null apart from false through
        /// both converters.
        /// </summary>
        public Nullable<bool> AddWhiteSpace { get; set; }
        public Nullable<bool> PreserveOriginalImageDimensions { get; set; }
        public string PageSideToApplyAnnotation { get; set; }
        /// <summary>
        /// SequenceNumber is a plain int, unlike the nullable numbers above, so it defaults to 0
        /// when never set.
        /// </summary>
        public int SequenceNumber { get; set; }
        /// <summary>
        /// ImageFile is copied as a string only. Neither converter reads or checks any file.
        /// </summary>
        public string ImageFile { get; set; }
        public Nullable<int> HorzTextOffset { get; set; }
        /// <summary>
        /// IsHtml and IsBarcode are nullable bools, so each has three states (null, false, true),
        /// and both converters preserve all three.
        /// </summary>
        public Nullable<bool> IsHtml { get; set; }
        public Nullable<bool> IsBarcode { get; set; }
        public string PrinterType { get; set; }
        public string Description { get; set; }
    
        
        /// <summary>
        /// These setters are public, so a caller can set a list to null. GetDomainEntityFromDTO
        /// then throws NullReferenceException in the matching foreach.
        /// </summary>
        public List<BookDTO> Books { get; set; }
        public List<PaymentTypeDTO> PaymentTypes { get; set; }
        /// <summary>
        /// Books1 and Books11 have the same element type as Books but are separate lists, each
        /// filled only from the like-named list on the entity.
        /// </summary>
        public List<BookDTO> Books1 { get; set; }
        public List<BookDTO>  Books11 { get; set; }
        public List<DocumentTypeDTO>  DocumentTypes { get; set; }

        /// <summary>
        /// Returns a new DTO built from item. A null item, or a null child collection on it, throws
        /// NullReferenceException. Scalars are copied first, then the five child collections in a
        /// fixed order: Books, PaymentTypes, Books1, Books11, DocumentTypes. Each list keeps the
        /// enumeration order of its source, and an empty source collection leaves the matching DTO
        /// list empty.
        /// </summary>
        static public EndorsementDTO GetDTOFromDomainEntity(Domain.MainModule.Entities.Endorsement item)
        {
            EndorsementDTO dto = new EndorsementDTO();
            // These are plain assignments: value types are copied, and string properties end up
            // referring to the same string instances as the entity.
            dto.Id=item.Id;
            dto.Code=item.Code;
            dto.EndorsementText=item.EndorsementText;
            dto.CreateByUserId=item.CreateByUserId;
            dto.CreateDate=item.CreateDate;
            dto.ModifyByUserId=item.ModifyByUserId;
            dto.ModifyDate=item.ModifyDate;
            dto.XLoc=item.XLoc;
            dto.YLoc=item.YLoc;
            dto.FontSize=item.FontSize;
            dto.FontName=item.FontName;
            dto.TextColor=item.TextColor;
            dto.AnnotationTextDirection=item.AnnotationTextDirection;
            dto.AddWhiteSpace=item.AddWhiteSpace;
            dto.PreserveOriginalImageDimensions=item.PreserveOriginalImageDimensions;
            dto.PageSideToApplyAnnotation=item.PageSideToApplyAnnotation;
            dto.SequenceNumber=item.SequenceNumber;
            dto.ImageFile=item.ImageFile;
            dto.HorzTextOffset=item.HorzTextOffset;
            dto.IsHtml=item.IsHtml;
            dto.IsBarcode=item.IsBarcode;
            dto.PrinterType=item.PrinterType;
            dto.Description=item.Description;
            // Each variable is reused across its loop, but a new object is assigned to it on every
            // pass, so each list entry is a distinct instance.
            BookDTO dtoBook;
            PaymentTypeDTO dtoPaymentType;
            BookDTO dtoBook1;
            BookDTO dtoBook11;
            DocumentTypeDTO dtoDocumentType;
            // Each Book is copied field by field into a BookDTO, written inline here. If the same
            // Book appears in Books and also in Books1 or Books11, each list gets its own separate
            // BookDTO with equal values.
            foreach(var subitem in item.Books)
            {
                 // Creating the BookDTO inside the loop keeps the entries independent. Creating it
                 // once outside would make every list entry the same object, holding the last
                 // book's values.
                 dtoBook = new BookDTO();
                dtoBook.Id=subitem.Id;
                dtoBook.Code=subitem.Code;
                dtoBook.Description=subitem.Description;
                dtoBook.StartDate=subitem.StartDate;
                dtoBook.EndDate=subitem.EndDate;
                dtoBook.Active=subitem.Active;
                dtoBook.MaxPageCount=subitem.MaxPageCount;
                // Foreign keys are copied as stored, not derived from the parent. For example, for
                // an endorsement with Id 7 whose Book has EndorsementId 3, the BookDTO keeps 3
                // while dto.Id is 7.
                dtoBook.EndorsementId=subitem.EndorsementId;
                dtoBook.BookNumberSequenceId=subitem.BookNumberSequenceId;
                dtoBook.CFNSequenceId=subitem.CFNSequenceId;
                dtoBook.ReleasedThroughDate=subitem.ReleasedThroughDate;
                dtoBook.ReleasedThroughBookNumber=subitem.ReleasedThroughBookNumber;
                dtoBook.ReleasedThroughPageNumber=subitem.ReleasedThroughPageNumber;
                dtoBook.ReleasedThroughCFN=subitem.ReleasedThroughCFN;
                dtoBook.CreateByUserId=subitem.CreateByUserId;
                dtoBook.CreateDate=subitem.CreateDate;
                dtoBook.ModifyByUserId=subitem.ModifyByUserId;
                dtoBook.ModifyDate=subitem.ModifyDate;
                dtoBook.EndorsementMiddlePageId=subitem.EndorsementMiddlePageId;
                dtoBook.EndorsementLastPageId=subitem.EndorsementLastPageId;
                dtoBook.PageSequenceId=subitem.PageSequenceId;
                dtoBook.EndorsementLabelId=subitem.EndorsementLabelId;
                dtoBook.EndorsementCheckId=subitem.EndorsementCheckId;
                dtoBook.EarliestDateRepresented=subitem.EarliestDateRepresented;
                dtoBook.EndorsementCoverPageId=subitem.EndorsementCoverPageId;
                dtoBook.EndorsementTrailingPageId=subitem.EndorsementTrailingPageId;
                dtoBook.AllowedOveragePageCount=subitem.AllowedOveragePageCount;
                dtoBook.EndorsementCopyLabelId=subitem.EndorsementCopyLabelId;
                dtoBook.HideBook=subitem.HideBook;
                // Appending in loop order means dto.Books[i] corresponds to the i-th Book
                // enumerated from item.Books.
                dto.Books.Add(dtoBook);
            }
            // Payment types get the same treatment as books. Only the listed fields are copied, so
            // fee references such as RefundFeeId and OverageFeeId stay as ids.
            foreach(var subitem in item.PaymentTypes)
            {
                 dtoPaymentType = new PaymentTypeDTO();
                dtoPaymentType.Id=subitem.Id;
                dtoPaymentType.Code=subitem.Code;
                dtoPaymentType.Description=subitem.Description;
                dtoPaymentType.ReportCategory=subitem.ReportCategory;
                dtoPaymentType.ProgramControl=subitem.ProgramControl;
                dtoPaymentType.RefundFeeId=subitem.RefundFeeId;
                dtoPaymentType.OverageFeeId=subitem.OverageFeeId;
                dtoPaymentType.EndorsementId=subitem.EndorsementId;
                dtoPaymentType.Active=subitem.Active;
                dtoPaymentType.CreateByUserId=subitem.CreateByUserId;
                dtoPaymentType.CreateDate=subitem.CreateDate;
                dtoPaymentType.ModifyByUserId=subitem.ModifyByUserId;
                dtoPaymentType.ModifyDate=subitem.ModifyDate;
                dtoPaymentType.GLNumberId=subitem.GLNumberId;
                dtoPaymentType.OutsideCCFormula=subitem.OutsideCCFormula;
                dtoPaymentType.ACHHold=subitem.ACHHold;
                dtoPaymentType.WebHelpMessage=subitem.WebHelpMessage;
                dtoPaymentType.AvailableForBelmetroWeb=subitem.AvailableForBelmetroWeb;
                dto.PaymentTypes.Add(dtoPaymentType);
            }
            // This repeats the Books copy for Books1. A change to the Book field list must be made
            // in this block, the Books block and the Books11 block.
            foreach(var subitem in item.Books1)
            {
                 dtoBook1 = new BookDTO();
                dtoBook1.Id=subitem.Id;
                dtoBook1.Code=subitem.Code;
                dtoBook1.Description=subitem.Description;
                dtoBook1.StartDate=subitem.StartDate;
                dtoBook1.EndDate=subitem.EndDate;
                dtoBook1.Active=subitem.Active;
                dtoBook1.MaxPageCount=subitem.MaxPageCount;
                dtoBook1.EndorsementId=subitem.EndorsementId;
                dtoBook1.BookNumberSequenceId=subitem.BookNumberSequenceId;
                dtoBook1.CFNSequenceId=subitem.CFNSequenceId;
                dtoBook1.ReleasedThroughDate=subitem.ReleasedThroughDate;
                dtoBook1.ReleasedThroughBookNumber=subitem.ReleasedThroughBookNumber;
                dtoBook1.ReleasedThroughPageNumber=subitem.ReleasedThroughPageNumber;
                dtoBook1.ReleasedThroughCFN=subitem.ReleasedThroughCFN;
                dtoBook1.CreateByUserId=subitem.CreateByUserId;
                dtoBook1.CreateDate=subitem.CreateDate;
                dtoBook1.ModifyByUserId=subitem.ModifyByUserId;
                dtoBook1.ModifyDate=subitem.ModifyDate;
                dtoBook1.EndorsementMiddlePageId=subitem.EndorsementMiddlePageId;
                dtoBook1.EndorsementLastPageId=subitem.EndorsementLastPageId;
                dtoBook1.PageSequenceId=subitem.PageSequenceId;
                dtoBook1.EndorsementLabelId=subitem.EndorsementLabelId;
                dtoBook1.EndorsementCheckId=subitem.EndorsementCheckId;
                dtoBook1.EarliestDateRepresented=subitem.EarliestDateRepresented;
                dtoBook1.EndorsementCoverPageId=subitem.EndorsementCoverPageId;
                dtoBook1.EndorsementTrailingPageId=subitem.EndorsementTrailingPageId;
                dtoBook1.AllowedOveragePageCount=subitem.AllowedOveragePageCount;
                dtoBook1.EndorsementCopyLabelId=subitem.EndorsementCopyLabelId;
                dtoBook1.HideBook=subitem.HideBook;
                dto.Books1.Add(dtoBook1);
            }
            // Third Book copy block, for Books11. It writes into dto.Books11 only.
            foreach(var subitem in item.Books11)
            {
                 dtoBook11 = new BookDTO();
                dtoBook11.Id=subitem.Id;
                dtoBook11.Code=subitem.Code;
                dtoBook11.Description=subitem.Description;
                dtoBook11.StartDate=subitem.StartDate;
                dtoBook11.EndDate=subitem.EndDate;
                dtoBook11.Active=subitem.Active;
                dtoBook11.MaxPageCount=subitem.MaxPageCount;
                dtoBook11.EndorsementId=subitem.EndorsementId;
                dtoBook11.BookNumberSequenceId=subitem.BookNumberSequenceId;
                dtoBook11.CFNSequenceId=subitem.CFNSequenceId;
                dtoBook11.ReleasedThroughDate=subitem.ReleasedThroughDate;
                dtoBook11.ReleasedThroughBookNumber=subitem.ReleasedThroughBookNumber;
                dtoBook11.ReleasedThroughPageNumber=subitem.ReleasedThroughPageNumber;
                dtoBook11.ReleasedThroughCFN=subitem.ReleasedThroughCFN;
                dtoBook11.CreateByUserId=subitem.CreateByUserId;
                dtoBook11.CreateDate=subitem.CreateDate;
                dtoBook11.ModifyByUserId=subitem.ModifyByUserId;
                dtoBook11.ModifyDate=subitem.ModifyDate;
                dtoBook11.EndorsementMiddlePageId=subitem.EndorsementMiddlePageId;
                dtoBook11.EndorsementLastPageId=subitem.EndorsementLastPageId;
                dtoBook11.PageSequenceId=subitem.PageSequenceId;
                dtoBook11.EndorsementLabelId=subitem.EndorsementLabelId;
                dtoBook11.EndorsementCheckId=subitem.EndorsementCheckId;
                dtoBook11.EarliestDateRepresented=subitem.EarliestDateRepresented;
                dtoBook11.EndorsementCoverPageId=subitem.EndorsementCoverPageId;
                dtoBook11.EndorsementTrailingPageId=subitem.EndorsementTrailingPageId;
                dtoBook11.AllowedOveragePageCount=subitem.AllowedOveragePageCount;
                dtoBook11.EndorsementCopyLabelId=subitem.EndorsementCopyLabelId;
                dtoBook11.HideBook=subitem.HideBook;
                dto.Books11.Add(dtoBook11);
            }
            // Document types carry several endorsement ids (EndorsementId,
            // EndorsementMiddlePageId, EndorsementLastPageId, EndorsementLabelId and others). All
            // are copied as plain values, so a document type can point at endorsements other than
            // the one being converted.
            foreach(var subitem in item.DocumentTypes)
            {
                 dtoDocumentType = new DocumentTypeDTO();
                dtoDocumentType.Id=subitem.Id;
                dtoDocumentType.Code=subitem.Code;
                dtoDocumentType.Description=subitem.Description;
                dtoDocumentType.Active=subitem.Active;
                dtoDocumentType.BookId=subitem.BookId;
                dtoDocumentType.StateCode=subitem.StateCode;
                dtoDocumentType.PublicSecurity=subitem.PublicSecurity;
                dtoDocumentType.Recordable=subitem.Recordable;
                dtoDocumentType.ComplexityLevel=subitem.ComplexityLevel;
                dtoDocumentType.CreateByUserId=subitem.CreateByUserId;
                dtoDocumentType.CreateDate=subitem.CreateDate;
                dtoDocumentType.ModifyByUserId=subitem.ModifyByUserId;
                dtoDocumentType.ModifyDate=subitem.ModifyDate;
                dtoDocumentType.DocLegalFormula=subitem.DocLegalFormula;
                dtoDocumentType.HideFromWeb=subitem.HideFromWeb;
                dtoDocumentType.Category=subitem.Category;
                dtoDocumentType.ProgramControl=subitem.ProgramControl;
                dtoDocumentType.ReportCategory=subitem.ReportCategory;
                dtoDocumentType.GLNumberId=subitem.GLNumberId;
                dtoDocumentType.Redaction=subitem.Redaction;
                dtoDocumentType.SightVerify=subitem.SightVerify;
                dtoDocumentType.DocLinkNamePull=subitem.DocLinkNamePull;
                dtoDocumentType.DocLinkPullLegal=subitem.DocLinkPullLegal;
                dtoDocumentType.IsMarriageDoc=subitem.IsMarriageDoc;
                dtoDocumentType.PreventBelmeTroing=subitem.PreventBelmeTroing;
                dtoDocumentType.IndexingComplexityLevel=subitem.IndexingComplexityLevel;
                dtoDocumentType.AllowTransferForm=subitem.AllowTransferForm;
                dtoDocumentType.DefaultSaveFormat=subitem.DefaultSaveFormat;
                dtoDocumentType.SendToAssessor=subitem.SendToAssessor;
                dtoDocumentType.WebFilter=subitem.WebFilter;
                dtoDocumentType.ForceIntoIndexQueue=subitem.ForceIntoIndexQueue;
                dtoDocumentType.ConfidentialVerbiage=subitem.ConfidentialVerbiage;
                dtoDocumentType.NumberOfLabelCopies=subitem.NumberOfLabelCopies;
                dtoDocumentType.EndorsementId=subitem.EndorsementId;
                dtoDocumentType.EndorsementMiddlePageId=subitem.EndorsementMiddlePageId;
                dtoDocumentType.EndorsementLastPageId=subitem.EndorsementLastPageId;
                dtoDocumentType.TransferFormSequenceId=subitem.TransferFormSequenceId;
                dtoDocumentType.ChildDocumentTypeId=subitem.ChildDocumentTypeId;
                dtoDocumentType.EndorsementLabelId=subitem.EndorsementLabelId;
                dtoDocumentType.PrintLabelPerPage=subitem.PrintLabelPerPage;
                dtoDocumentType.MarriageAssignCfnAtPost=subitem.MarriageAssignCfnAtPost;
                dtoDocumentType.WebHidePages=subitem.WebHidePages;
                dtoDocumentType.ShowMargins=subitem.ShowMargins;
                dtoDocumentType.RegisteredLand=subitem.RegisteredLand;
                dtoDocumentType.EndorsementCoverPageId=subitem.EndorsementCoverPageId;
                dtoDocumentType.EndorsementTrailingPageId=subitem.EndorsementTrailingPageId;
                dtoDocumentType.belmeTroWebPrompt=subitem.belmeTroWebPrompt;
                dtoDocumentType.AutoIndex=subitem.AutoIndex;
                dtoDocumentType.DisallowFillPage=subitem.DisallowFillPage;
                dtoDocumentType.RequireGroupLegal=subitem.RequireGroupLegal;
                dtoDocumentType.BookNumberSequenceId=subitem.BookNumberSequenceId;
                dtoDocumentType.PageNumberSequenceId=subitem.PageNumberSequenceId;
                dtoDocumentType.CFNSequenceId=subitem.CFNSequenceId;
                // MaxPageCount and AllowedOveragePageCount are copied without any check, so
                // whatever the entity holds, including 0, reaches the DTO.
                dtoDocumentType.MaxPageCount=subitem.MaxPageCount;
                dtoDocumentType.AllowedOveragePageCount=subitem.AllowedOveragePageCount;
                dtoDocumentType.QCAllNotAllowed=subitem.QCAllNotAllowed;
                dtoDocumentType.RightName=subitem.RightName;
                dtoDocumentType.belmeTroPriority=subitem.belmeTroPriority;
                dtoDocumentType.FreeViewOnWeb=subitem.FreeViewOnWeb;
                dtoDocumentType.BlindKeyVerifyDocType=subitem.BlindKeyVerifyDocType;
                dtoDocumentType.TransactionAlert=subitem.TransactionAlert;
                dtoDocumentType.EndorsementCopyLabelId=subitem.EndorsementCopyLabelId;
                dtoDocumentType.WebHideFromFeeCalculator=subitem.WebHideFromFeeCalculator;
                dtoDocumentType.PreventInternalBelmeTroing=subitem.PreventInternalBelmeTroing;
                dtoDocumentType.HideFromPFA=subitem.HideFromPFA;
                dto.DocumentTypes.Add(dtoDocumentType);
            }

            // The returned DTO owns new child objects only, so changing them later does not touch
            // item or its children.
            return dto;
        }
        
        /// <summary>
        /// Builds a new Endorsement from a DTO, copying the same scalars as GetDTOFromDomainEntity
        /// and rebuilding each child as a new Book, PaymentType or DocumentType. A null item or a
        /// null child list throws NullReferenceException. A round trip through both converters
        /// yields an entity with equal field values but none of the original object instances.
        /// </summary>
        static public Domain.MainModule.Entities.Endorsement  GetDomainEntityFromDTO(EndorsementDTO item)
        {
            // Children are added to the collections of this new entity. This method never assigns
            // those collections, so it relies on Endorsement's constructor having created all
            // five.
            Domain.MainModule.Entities.Endorsement entity = new Domain.MainModule.Entities.Endorsement();
            entity.Id= item.Id;
            entity.Code= item.Code;
            entity.EndorsementText= item.EndorsementText;
            entity.CreateByUserId= item.CreateByUserId;
            entity.CreateDate= item.CreateDate;
            entity.ModifyByUserId= item.ModifyByUserId;
            entity.ModifyDate= item.ModifyDate;
            entity.XLoc= item.XLoc;
            entity.YLoc= item.YLoc;
            entity.FontSize= item.FontSize;
            entity.FontName= item.FontName;
            entity.TextColor= item.TextColor;
            entity.AnnotationTextDirection= item.AnnotationTextDirection;
            entity.AddWhiteSpace= item.AddWhiteSpace;
            entity.PreserveOriginalImageDimensions= item.PreserveOriginalImageDimensions;
            entity.PageSideToApplyAnnotation= item.PageSideToApplyAnnotation;
            entity.SequenceNumber= item.SequenceNumber;
            entity.ImageFile= item.ImageFile;
            entity.HorzTextOffset= item.HorzTextOffset;
            entity.IsHtml= item.IsHtml;
            entity.IsBarcode= item.IsBarcode;
            entity.PrinterType= item.PrinterType;
            entity.Description= item.Description;
            // As in the other direction, each loop assigns a fresh object on every pass before
            // adding it.
            Book entityBook;
            PaymentType entityPaymentType;
            Book entityBook1;
            Book entityBook11;
            DocumentType entityDocumentType;
            // Books from the DTO become new Book entities in the same order. Their Id and
            // EndorsementId values are kept, so the entity reflects whatever ids the DTO held.
            foreach(var subitem in item.Books)
            {
                 entityBook = new Book();
                entityBook.Id= subitem.Id;
                entityBook.Code= subitem.Code;
                entityBook.Description= subitem.Description;
                entityBook.StartDate= subitem.StartDate;
                entityBook.EndDate= subitem.EndDate;
                entityBook.Active= subitem.Active;
                entityBook.MaxPageCount= subitem.MaxPageCount;
                // EndorsementId is taken from the BookDTO, not from item.Id, so a child can carry
                // a different parent id than the entity it is added to.
                entityBook.EndorsementId= subitem.EndorsementId;
                entityBook.BookNumberSequenceId= subitem.BookNumberSequenceId;
                entityBook.CFNSequenceId= subitem.CFNSequenceId;
                entityBook.ReleasedThroughDate= subitem.ReleasedThroughDate;
                entityBook.ReleasedThroughBookNumber= subitem.ReleasedThroughBookNumber;
                entityBook.ReleasedThroughPageNumber= subitem.ReleasedThroughPageNumber;
                entityBook.ReleasedThroughCFN= subitem.ReleasedThroughCFN;
                entityBook.CreateByUserId= subitem.CreateByUserId;
                entityBook.CreateDate= subitem.CreateDate;
                entityBook.ModifyByUserId= subitem.ModifyByUserId;
                entityBook.ModifyDate= subitem.ModifyDate;
                entityBook.EndorsementMiddlePageId= subitem.EndorsementMiddlePageId;
                entityBook.EndorsementLastPageId= subitem.EndorsementLastPageId;
                entityBook.PageSequenceId= subitem.PageSequenceId;
                entityBook.EndorsementLabelId= subitem.EndorsementLabelId;
                entityBook.EndorsementCheckId= subitem.EndorsementCheckId;
                entityBook.EarliestDateRepresented= subitem.EarliestDateRepresented;
                entityBook.EndorsementCoverPageId= subitem.EndorsementCoverPageId;
                entityBook.EndorsementTrailingPageId= subitem.EndorsementTrailingPageId;
                entityBook.AllowedOveragePageCount= subitem.AllowedOveragePageCount;
                entityBook.EndorsementCopyLabelId= subitem.EndorsementCopyLabelId;
                entityBook.HideBook= subitem.HideBook;
                // Adding to entity.Books only builds the in-memory graph. Nothing here saves the
                // entities or attaches them anywhere.
                entity.Books.Add(entityBook);
            }
            // PaymentTypeDTOs become new PaymentType entities, using the same field list as the
            // forward conversion.
            foreach(var subitem in item.PaymentTypes)
            {
                 entityPaymentType = new PaymentType();
                entityPaymentType.Id= subitem.Id;
                entityPaymentType.Code= subitem.Code;
                entityPaymentType.Description= subitem.Description;
                entityPaymentType.ReportCategory= subitem.ReportCategory;
                entityPaymentType.ProgramControl= subitem.ProgramControl;
                entityPaymentType.RefundFeeId= subitem.RefundFeeId;
                entityPaymentType.OverageFeeId= subitem.OverageFeeId;
                entityPaymentType.EndorsementId= subitem.EndorsementId;
                entityPaymentType.Active= subitem.Active;
                entityPaymentType.CreateByUserId= subitem.CreateByUserId;
                entityPaymentType.CreateDate= subitem.CreateDate;
                entityPaymentType.ModifyByUserId= subitem.ModifyByUserId;
                entityPaymentType.ModifyDate= subitem.ModifyDate;
                entityPaymentType.GLNumberId= subitem.GLNumberId;
                entityPaymentType.OutsideCCFormula= subitem.OutsideCCFormula;
                entityPaymentType.ACHHold= subitem.ACHHold;
                entityPaymentType.WebHelpMessage= subitem.WebHelpMessage;
                entityPaymentType.AvailableForBelmetroWeb= subitem.AvailableForBelmetroWeb;
                entity.PaymentTypes.Add(entityPaymentType);
            }
            // Books1 is rebuilt into entity.Books1. The Book field list here must stay in step
            // with the Books and Books11 blocks and with the three Book blocks in
            // GetDTOFromDomainEntity.
            foreach(var subitem in item.Books1)
            {
                 entityBook1 = new Book();
                entityBook1.Id= subitem.Id;
                entityBook1.Code= subitem.Code;
                entityBook1.Description= subitem.Description;
                entityBook1.StartDate= subitem.StartDate;
                entityBook1.EndDate= subitem.EndDate;
                entityBook1.Active= subitem.Active;
                entityBook1.MaxPageCount= subitem.MaxPageCount;
                entityBook1.EndorsementId= subitem.EndorsementId;
                entityBook1.BookNumberSequenceId= subitem.BookNumberSequenceId;
                entityBook1.CFNSequenceId= subitem.CFNSequenceId;
                entityBook1.ReleasedThroughDate= subitem.ReleasedThroughDate;
                entityBook1.ReleasedThroughBookNumber= subitem.ReleasedThroughBookNumber;
                entityBook1.ReleasedThroughPageNumber= subitem.ReleasedThroughPageNumber;
                entityBook1.ReleasedThroughCFN= subitem.ReleasedThroughCFN;
                entityBook1.CreateByUserId= subitem.CreateByUserId;
                entityBook1.CreateDate= subitem.CreateDate;
                entityBook1.ModifyByUserId= subitem.ModifyByUserId;
                entityBook1.ModifyDate= subitem.ModifyDate;
                entityBook1.EndorsementMiddlePageId= subitem.EndorsementMiddlePageId;
                entityBook1.EndorsementLastPageId= subitem.EndorsementLastPageId;
                entityBook1.PageSequenceId= subitem.PageSequenceId;
                entityBook1.EndorsementLabelId= subitem.EndorsementLabelId;
                entityBook1.EndorsementCheckId= subitem.EndorsementCheckId;
                entityBook1.EarliestDateRepresented= subitem.EarliestDateRepresented;
                entityBook1.EndorsementCoverPageId= subitem.EndorsementCoverPageId;
                entityBook1.EndorsementTrailingPageId= subitem.EndorsementTrailingPageId;
                entityBook1.AllowedOveragePageCount= subitem.AllowedOveragePageCount;
                entityBook1.EndorsementCopyLabelId= subitem.EndorsementCopyLabelId;
                entityBook1.HideBook= subitem.HideBook;
                entity.Books1.Add(entityBook1);
            }
            // Books11 is rebuilt the same way, into entity.Books11.
            foreach(var subitem in item.Books11)
            {
                 entityBook11 = new Book();
                entityBook11.Id= subitem.Id;
                entityBook11.Code= subitem.Code;
                entityBook11.Description= subitem.Description;
                entityBook11.StartDate= subitem.StartDate;
                entityBook11.EndDate= subitem.EndDate;
                entityBook11.Active= subitem.Active;
                entityBook11.MaxPageCount= subitem.MaxPageCount;
                entityBook11.EndorsementId= subitem.EndorsementId;
                entityBook11.BookNumberSequenceId= subitem.BookNumberSequenceId;
                entityBook11.CFNSequenceId= subitem.CFNSequenceId;
                entityBook11.ReleasedThroughDate= subitem.ReleasedThroughDate;
                entityBook11.ReleasedThroughBookNumber= subitem.ReleasedThroughBookNumber;
                entityBook11.ReleasedThroughPageNumber= subitem.ReleasedThroughPageNumber;
                entityBook11.ReleasedThroughCFN= subitem.ReleasedThroughCFN;
                entityBook11.CreateByUserId= subitem.CreateByUserId;
                entityBook11.CreateDate= subitem.CreateDate;
                entityBook11.ModifyByUserId= subitem.ModifyByUserId;
                entityBook11.ModifyDate= subitem.ModifyDate;
                entityBook11.EndorsementMiddlePageId= subitem.EndorsementMiddlePageId;
                entityBook11.EndorsementLastPageId= subitem.EndorsementLastPageId;
                entityBook11.PageSequenceId= subitem.PageSequenceId;
                entityBook11.EndorsementLabelId= subitem.EndorsementLabelId;
                entityBook11.EndorsementCheckId= subitem.EndorsementCheckId;
                entityBook11.EarliestDateRepresented= subitem.EarliestDateRepresented;
                entityBook11.EndorsementCoverPageId= subitem.EndorsementCoverPageId;
                entityBook11.EndorsementTrailingPageId= subitem.EndorsementTrailingPageId;
                entityBook11.AllowedOveragePageCount= subitem.AllowedOveragePageCount;
                entityBook11.EndorsementCopyLabelId= subitem.EndorsementCopyLabelId;
                entityBook11.HideBook= subitem.HideBook;
                entity.Books11.Add(entityBook11);
            }
            // DocumentTypeDTOs become new DocumentType entities. Every field written in the
            // forward block is read back here, so values such as NumberOfLabelCopies or
            // MaxPageCount survive a round trip unchanged.
            foreach(var subitem in item.DocumentTypes)
            {
                 entityDocumentType = new DocumentType();
                entityDocumentType.Id= subitem.Id;
                entityDocumentType.Code= subitem.Code;
                entityDocumentType.Description= subitem.Description;
                entityDocumentType.Active= subitem.Active;
                entityDocumentType.BookId= subitem.BookId;
                entityDocumentType.StateCode= subitem.StateCode;
                entityDocumentType.PublicSecurity= subitem.PublicSecurity;
                entityDocumentType.Recordable= subitem.Recordable;
                entityDocumentType.ComplexityLevel= subitem.ComplexityLevel;
                entityDocumentType.CreateByUserId= subitem.CreateByUserId;
                entityDocumentType.CreateDate= subitem.CreateDate;
                entityDocumentType.ModifyByUserId= subitem.ModifyByUserId;
                entityDocumentType.ModifyDate= subitem.ModifyDate;
                entityDocumentType.DocLegalFormula= subitem.DocLegalFormula;
                entityDocumentType.HideFromWeb= subitem.HideFromWeb;
                entityDocumentType.Category= subitem.Category;
                entityDocumentType.ProgramControl= subitem.ProgramControl;
                entityDocumentType.ReportCategory= subitem.ReportCategory;
                entityDocumentType.GLNumberId= subitem.GLNumberId;
                entityDocumentType.Redaction= subitem.Redaction;
                entityDocumentType.SightVerify= subitem.SightVerify;
                entityDocumentType.DocLinkNamePull= subitem.DocLinkNamePull;
                entityDocumentType.DocLinkPullLegal= subitem.DocLinkPullLegal;
                entityDocumentType.IsMarriageDoc= subitem.IsMarriageDoc;
                entityDocumentType.PreventBelmeTroing= subitem.PreventBelmeTroing;
                entityDocumentType.IndexingComplexityLevel= subitem.IndexingComplexityLevel;
                entityDocumentType.AllowTransferForm= subitem.AllowTransferForm;
                entityDocumentType.DefaultSaveFormat= subitem.DefaultSaveFormat;
                entityDocumentType.SendToAssessor= subitem.SendToAssessor;
                entityDocumentType.WebFilter= subitem.WebFilter;
                entityDocumentType.ForceIntoIndexQueue= subitem.ForceIntoIndexQueue;
                entityDocumentType.ConfidentialVerbiage= subitem.ConfidentialVerbiage;
                entityDocumentType.NumberOfLabelCopies= subitem.NumberOfLabelCopies;
                // Here too EndorsementId comes from the child DTO, and nothing aligns it with
                // entity.Id.
                entityDocumentType.EndorsementId= subitem.EndorsementId;
                entityDocumentType.EndorsementMiddlePageId= subitem.EndorsementMiddlePageId;
                entityDocumentType.EndorsementLastPageId= subitem.EndorsementLastPageId;
                entityDocumentType.TransferFormSequenceId= subitem.TransferFormSequenceId;
                entityDocumentType.ChildDocumentTypeId= subitem.ChildDocumentTypeId;
                entityDocumentType.EndorsementLabelId= subitem.EndorsementLabelId;
                entityDocumentType.PrintLabelPerPage= subitem.PrintLabelPerPage;
                entityDocumentType.MarriageAssignCfnAtPost= subitem.MarriageAssignCfnAtPost;
                entityDocumentType.WebHidePages= subitem.WebHidePages;
                entityDocumentType.ShowMargins= subitem.ShowMargins;
                entityDocumentType.RegisteredLand= subitem.RegisteredLand;
                entityDocumentType.EndorsementCoverPageId= subitem.EndorsementCoverPageId;
                entityDocumentType.EndorsementTrailingPageId= subitem.EndorsementTrailingPageId;
                entityDocumentType.belmeTroWebPrompt= subitem.belmeTroWebPrompt;
                entityDocumentType.AutoIndex= subitem.AutoIndex;
                entityDocumentType.DisallowFillPage= subitem.DisallowFillPage;
                entityDocumentType.RequireGroupLegal= subitem.RequireGroupLegal;
                entityDocumentType.BookNumberSequenceId= subitem.BookNumberSequenceId;
                entityDocumentType.PageNumberSequenceId= subitem.PageNumberSequenceId;
                entityDocumentType.CFNSequenceId= subitem.CFNSequenceId;
                entityDocumentType.MaxPageCount= subitem.MaxPageCount;
                entityDocumentType.AllowedOveragePageCount= subitem.AllowedOveragePageCount;
                entityDocumentType.QCAllNotAllowed= subitem.QCAllNotAllowed;
                entityDocumentType.RightName= subitem.RightName;
                entityDocumentType.belmeTroPriority= subitem.belmeTroPriority;
                entityDocumentType.FreeViewOnWeb= subitem.FreeViewOnWeb;
                entityDocumentType.BlindKeyVerifyDocType= subitem.BlindKeyVerifyDocType;
                entityDocumentType.TransactionAlert= subitem.TransactionAlert;
                entityDocumentType.EndorsementCopyLabelId= subitem.EndorsementCopyLabelId;
                entityDocumentType.WebHideFromFeeCalculator= subitem.WebHideFromFeeCalculator;
                entityDocumentType.PreventInternalBelmeTroing= subitem.PreventInternalBelmeTroing;
                entityDocumentType.HideFromPFA= subitem.HideFromPFA;
                entity.DocumentTypes.Add(entityDocumentType);
            }

            // The entity is returned with all five child lists processed. An empty DTO list adds
            // nothing to the matching entity list.
            return entity;
        }

        /// <summary>
        /// Passes this instance and GetType() to the shared Serializer, so a derived type would be
        /// serialized as its runtime type. The remaining two arguments are passed as fixed values.
        /// </summary>
        public string ToXML()
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, GetType(),false,"");
        }

        /// <summary>
        /// Writes the XML into a random file under the temp folder first, then copies it over the
        /// target path and removes the temp file. The XML is therefore complete before the target
        /// is touched.
        /// </summary>
        public void SaveToXML(string file)
        {
            // ToXML runs first, so if serialization throws, no temp file exists yet and the target
            // file keeps its earlier content.
            string xml = ToXML();
            // GetRandomFileName returns a name only and creates nothing, so the temp path does not
            // exist until the next line writes it.
            string tmpName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // WriteAllText creates the temp file, or overwrites one with that name, and writes
            // UTF-8 without a byte order mark.
            System.IO.File.WriteAllText(tmpName, xml);

            // File.Copy with overwrite replaces an earlier save at the same path, and works
            // across volumes.
            System.IO.File.Copy(tmpName, file, true);
            // After a successful Copy the temp file is removed here. If Copy throws, this line is
            // never reached and the temp file stays behind.
            System.IO.File.Delete(tmpName);
        }

        /// <summary>
        /// Turns an XML string into a new EndorsementDTO through the shared Serializer. It reads
        /// what ToXML writes.
        /// </summary>
        public static EndorsementDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<EndorsementDTO>(xml,"");
        }
        /// <summary>
        /// Reads the whole file into memory before deserializing. A missing path throws
        /// FileNotFoundException, and no partial DTO is returned.
        /// </summary>
        public static EndorsementDTO LoadXMLFromFile(string file)
        {
            return LoadXML(System.IO.File.ReadAllText(file));
        }
    }
}

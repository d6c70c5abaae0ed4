/*
 * Converts one redaction record between its stored entity form, Redact, and this flat transfer
 * form, and saves or loads the transfer form as XML text. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO first copy the record's scalar fields one by one. They then walk the two
 * linked document lists and build a new object for every item, so the result shares no document
 * object with its source. ToXML hands the whole instance to a shared serializer, SaveToXML writes
 * that text to the target path through a temp file, and LoadXML and LoadXMLFromFile parse it back
 * into a new instance. The class keeps no static fields, so each method works only on its argument
 * or on the instance it is called on.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Transfer object for one redaction record, holding its image paths, status, check and error
    /// details and audit fields, plus two lists of linked documents. Documents and Documents1 are
    /// kept apart and are never merged by the converters below.
    /// </summary>
    public class RedactDTO
    {
        /// <summary>
        /// Both lists start empty so the converters and callers can call Add without a null check.
        /// A deserializer that assigns null to either list still leaves the foreach loops in
        /// GetDomainEntityFromDTO exposed to that null.
        /// </summary>
        public RedactDTO()
        {
            // The list is created here rather than left null, so a DTO built with new RedactDTO()
            // and passed to GetDomainEntityFromDTO runs its first loop zero times instead of
            // throwing. Assigning another list through the setter later replaces this one, and
            // items already added to the old list are not carried over to the new one.
            Documents = new List<DocumentDTO>();
            // Documents1 gets its own list object, separate from the one above, so adding to one
            // list never shows up in the other. If both properties pointed at one list, every
            // document would appear twice and be converted into both entity collections by
            // GetDomainEntityFromDTO.
            Documents1 = new List<DocumentDTO>();
        }

        /// <summary>
        /// Copied unchanged in both converters. A DTO made by the constructor and never filled in
        /// holds 0 here, and GetDomainEntityFromDTO passes that 0 on to the new Redact as it is.
        /// Nothing in this class gives 0 any special meaning or replaces it.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Plain path text. No method in this class opens, checks or normalizes it, and a null
        /// value passes through both converters as null.
        /// </summary>
        public string SourceImagePath { get; set; }
        /// <summary>
        /// Nullable, so a record with no send date keeps null through both converters. It does not
        /// become DateTime.MinValue, which is what a non-nullable field such as CreateDate holds
        /// when it is never set.
        /// </summary>
        public DateTime? DateSent { get; set; }
        /// <summary>
        /// Nullable, so a record that has not been given a status carries no value rather than
        /// zero. The meaning of each number is not defined in this class.
        /// </summary>
        public int? RedactionStatus { get; set; }
        /// <summary>
        /// Copied in both directions the same way as SourceImagePath. The two paths are independent
        /// strings, and nothing here compares them or checks that either one exists on disk.
        /// </summary>
        public string RedactedImagePath { get; set; }
        /// <summary>
        /// Nullable like DateSent. Nothing in this class orders the dates, so DateReturned may be
        /// earlier than DateSent, or set while DateSent is null, and it is still copied unchanged
        /// in both directions.
        /// </summary>
        public DateTime? DateReturned { get; set; }
        /// <summary>
        /// The time of the last image check, copied as it is. LastCheckInformation below is a
        /// separate string and is neither cleared nor set when this value changes, so the two can
        /// disagree without any effect on the converters.
        /// </summary>
        public DateTime? LastImageCheck { get; set; }
        public string LastCheckInformation { get; set; }
        /// <summary>
        /// Three states: null, true and false. Both converters copy the nullable value directly, so
        /// null is never turned into false. Code that reads this value must handle the null case
        /// itself.
        /// </summary>
        public bool? HasRedactions { get; set; }
        /// <summary>
        /// Nullable, so the absence of an error stays distinct from an error code of 0. No number
        /// is interpreted anywhere in this class. ErrorInformation is not required to be present
        /// when a code is set, nor the other way round.
        /// </summary>
        public int? ErrorCode { get; set; }
        public string ErrorInformation { get; set; }
        /// <summary>
        /// Copied as-is in both directions. Documents carry their own RedactKey, and nothing here
        /// checks that the two keys agree.
        /// </summary>
        public string RedactKey { get; set; }
        /// <summary>
        /// Not nullable, unlike ModifyByUserId. A DTO built by the constructor and never filled in
        /// therefore carries zero here and DateTime.MinValue in CreateDate.
        /// </summary>
        public long CreateByUserId { get; set; }
        /// <summary>
        /// Not nullable. An unfilled DTO holds DateTime.MinValue here, and GetDomainEntityFromDTO
        /// writes that value onto the new Redact without substituting the current time.
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// Nullable, unlike CreateByUserId, so a record that was never modified can carry null here
        /// and in ModifyDate. The two are copied separately and are not required to be both set or
        /// both null.
        /// </summary>
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Has a public setter, so callers or a deserializer can swap in another list.
        /// GetDTOFromDomainEntity adds to whatever list is present when it runs. Because that
        /// method builds the DTO itself, this is always the list the constructor created.
        /// </summary>
        public List<DocumentDTO> Documents { get; set; }

        /// <summary>
        /// Filled only from the entity's Documents1 collection and written back only to it. Code
        /// that moves a document between the two lists changes which collection it is saved into.
        /// </summary>
        public List<DocumentDTO> Documents1 { get; set; }

        /// <summary>
        /// Builds a DTO from a stored Redact, copying the scalar fields and both document
        /// collections. A null item, or a null Documents or Documents1 collection on it, throws
        /// NullReferenceException, because nothing is checked before use. Each document is copied
        /// field by field into a new DocumentDTO, so the two object graphs share only strings and
        /// values.
        /// </summary>
        public static RedactDTO GetDTOFromDomainEntity(Entities.Redact item)
        {
            // Starting from a new DTO means both lists begin empty, so each list ends up holding
            // exactly the converted items from its source collection. For example, a Redact with
            // three items in Documents and none in Documents1 gives a result whose Documents.Count
            // is 3 and whose Documents1.Count is 0.
            RedactDTO redactDTO = new RedactDTO();
            // Reading item.Id is the first member access on item, so a null argument throws
            // NullReferenceException here, before any other work is done. The value is copied as
            // it is: a Redact whose Id is 42 gives a DTO whose Id is 42.
            redactDTO.Id = item.Id;
            redactDTO.SourceImagePath = item.SourceImagePath;
            redactDTO.DateSent = item.DateSent;
            // A nullable int copied directly, so a null status stays null. No range check is made,
            // and any stored number, for example 5 or -1, reaches the DTO unchanged.
            redactDTO.RedactionStatus = item.RedactionStatus;
            redactDTO.RedactedImagePath = item.RedactedImagePath;
            redactDTO.DateReturned = item.DateReturned;
            redactDTO.LastImageCheck = item.LastImageCheck;
            redactDTO.LastCheckInformation = item.LastCheckInformation;
            redactDTO.HasRedactions = item.HasRedactions;
            redactDTO.ErrorCode = item.ErrorCode;
            redactDTO.ErrorInformation = item.ErrorInformation;
            // The record's RedactKey is copied here, and each document's own RedactKey is copied
            // separately inside the loops below. Changing one of them on the DTO afterwards does
            // not change the others.
            redactDTO.RedactKey = item.RedactKey;
            // CreateByUserId and CreateDate come over as stored. The entity is read at the moment
            // of this call, so later changes to the entity are not seen by the DTO, and changes to
            // the DTO do not reach the entity.
            redactDTO.CreateByUserId = item.CreateByUserId;
            redactDTO.CreateDate = item.CreateDate;
            redactDTO.ModifyByUserId = item.ModifyByUserId;
            // ModifyDate is the last scalar copied. All scalar fields are set before either loop
            // starts, so if a document loop throws, the exception leaves the method and the caller
            // gets no DTO at all, not one with scalars but a partly filled list.
            redactDTO.ModifyDate = item.ModifyDate;

            // One variable is reused across the whole loop. Each pass assigns a fresh object
            // before it is added, so the items in the list stay distinct.
            DocumentDTO DocumentsDTO;
            // Items are added in the order the entity's collection yields them, so list order
            // follows that collection. An empty collection leaves Documents empty rather than
            // null.
            foreach (Entities.Document Documents in item.Documents)
            {
                // The new DocumentDTO starts with default field values. Every field below is then
                // written from the source document, so no default survives for a field that
                // appears in this block.
                DocumentsDTO = new DocumentDTO();
                // This is the first access to the loop variable, so a null element in
                // item.Documents throws NullReferenceException on this line. Ids are not checked
                // for duplicates: two source documents with Id 10 produce two DocumentDTOs with Id
                // 10.
                DocumentsDTO.Id = Documents.Id;
                // OrderId and DocumentTypeId are copied as plain values. This method does not look
                // up or confirm the order or type they refer to.
                DocumentsDTO.OrderId = Documents.OrderId;
                DocumentsDTO.DocumentTypeId = Documents.DocumentTypeId;
                // PageCount and NameCount are copied without bounds checks, so a count of 0 or a
                // negative count passes through unchanged.
                DocumentsDTO.PageCount = Documents.PageCount;
                DocumentsDTO.NameCount = Documents.NameCount;
                DocumentsDTO.Consideration1 = Documents.Consideration1;
                DocumentsDTO.Consideration2 = Documents.Consideration2;
                // PublicSecurity here and Security further down are two separate fields. Each is
                // copied on its own line, and neither value is derived from the other.
                DocumentsDTO.PublicSecurity = Documents.PublicSecurity;
                DocumentsDTO.BookNumber = Documents.BookNumber;
                DocumentsDTO.PageNumber = Documents.PageNumber;
                DocumentsDTO.ClerkFileNumber = Documents.ClerkFileNumber;
                DocumentsDTO.RecordDate = Documents.RecordDate;
                DocumentsDTO.DirectDocumentNameId = Documents.DirectDocumentNameId;
                DocumentsDTO.ReverseDocumentNameId = Documents.ReverseDocumentNameId;
                DocumentsDTO.ReturnName = Documents.ReturnName;
                DocumentsDTO.ReturnAddress1 = Documents.ReturnAddress1;
                DocumentsDTO.ReturnAddress2 = Documents.ReturnAddress2;
                DocumentsDTO.ReturnCity = Documents.ReturnCity;
                DocumentsDTO.ReturnState = Documents.ReturnState;
                // The document's audit fields are copied from the document itself, not from the
                // parent record. A document created by user 3 under a record created by user 8
                // keeps 3 here.
                DocumentsDTO.CreateByUserId = Documents.CreateByUserId;
                DocumentsDTO.CreateDate = Documents.CreateDate;
                DocumentsDTO.ModifyByUserId = Documents.ModifyByUserId;
                DocumentsDTO.ModifyDate = Documents.ModifyDate;
                DocumentsDTO.ReturnZip = Documents.ReturnZip;
                DocumentsDTO.Notes = Documents.Notes;
                DocumentsDTO.DocumentSequence = Documents.DocumentSequence;
                DocumentsDTO.BookType = Documents.BookType;
                DocumentsDTO.Status = Documents.Status;
                DocumentsDTO.AcknowledgementDate = Documents.AcknowledgementDate;
                DocumentsDTO.FilingDate = Documents.FilingDate;
                DocumentsDTO.SearchDocumentId = Documents.SearchDocumentId;
                DocumentsDTO.Category = Documents.Category;
                // Prep, index and verify come as user and date pairs. Each field is copied
                // separately, so a pair where only the date or only the user is set is kept
                // exactly as it is.
                DocumentsDTO.PrepByUserId = Documents.PrepByUserId;
                DocumentsDTO.PrepByDate = Documents.PrepByDate;
                DocumentsDTO.IndexByUserId = Documents.IndexByUserId;
                DocumentsDTO.IndexDate = Documents.IndexDate;
                DocumentsDTO.VerifyByUserId = Documents.VerifyByUserId;
                DocumentsDTO.VerifyDate = Documents.VerifyDate;
                DocumentsDTO.Security = Documents.Security;
                DocumentsDTO.RedactStatus = Documents.RedactStatus;
                DocumentsDTO.RedactKey = Documents.RedactKey;
                // RedactId is copied as stored. This method does not set it to item.Id, so a
                // document can carry a RedactId that differs from its parent.
                DocumentsDTO.RedactId = Documents.RedactId;
                // TextField1 to TextField25 come first. TextField26 to 36 and TextField37 to 80
                // follow further down, separated by other fields. These numbered runs are the
                // parts of each block that are easiest to misalign when editing, because the lines
                // differ only in their number.
                DocumentsDTO.TextField1 = Documents.TextField1;
                DocumentsDTO.TextField2 = Documents.TextField2;
                DocumentsDTO.TextField3 = Documents.TextField3;
                DocumentsDTO.TextField4 = Documents.TextField4;
                DocumentsDTO.TextField5 = Documents.TextField5;
                DocumentsDTO.TextField6 = Documents.TextField6;
                DocumentsDTO.TextField7 = Documents.TextField7;
                DocumentsDTO.TextField8 = Documents.TextField8;
                DocumentsDTO.TextField9 = Documents.TextField9;
                DocumentsDTO.TextField10 = Documents.TextField10;
                DocumentsDTO.TextField11 = Documents.TextField11;
                DocumentsDTO.TextField12 = Documents.TextField12;
                DocumentsDTO.TextField13 = Documents.TextField13;
                DocumentsDTO.TextField14 = Documents.TextField14;
                DocumentsDTO.TextField15 = Documents.TextField15;
                DocumentsDTO.TextField16 = Documents.TextField16;
                DocumentsDTO.TextField17 = Documents.TextField17;
                DocumentsDTO.TextField18 = Documents.TextField18;
                DocumentsDTO.TextField19 = Documents.TextField19;
                DocumentsDTO.TextField20 = Documents.TextField20;
                DocumentsDTO.TextField21 = Documents.TextField21;
                DocumentsDTO.TextField22 = Documents.TextField22;
                DocumentsDTO.TextField23 = Documents.TextField23;
                DocumentsDTO.TextField24 = Documents.TextField24;
                DocumentsDTO.TextField25 = Documents.TextField25;
                // DateField1 to DateField10. DateField11 to 20 are copied much later, after the
                // request location and duration pairs, not in this run.
                DocumentsDTO.DateField1 = Documents.DateField1;
                DocumentsDTO.DateField2 = Documents.DateField2;
                DocumentsDTO.DateField3 = Documents.DateField3;
                DocumentsDTO.DateField4 = Documents.DateField4;
                DocumentsDTO.DateField5 = Documents.DateField5;
                DocumentsDTO.DateField6 = Documents.DateField6;
                DocumentsDTO.DateField7 = Documents.DateField7;
                DocumentsDTO.DateField8 = Documents.DateField8;
                DocumentsDTO.DateField9 = Documents.DateField9;
                DocumentsDTO.DateField10 = Documents.DateField10;
                // BitField1 to BitField10 are copied as stored. Whatever their declared type, no
                // value is converted or defaulted here.
                DocumentsDTO.BitField1 = Documents.BitField1;
                DocumentsDTO.BitField2 = Documents.BitField2;
                DocumentsDTO.BitField3 = Documents.BitField3;
                DocumentsDTO.BitField4 = Documents.BitField4;
                DocumentsDTO.BitField5 = Documents.BitField5;
                DocumentsDTO.BitField6 = Documents.BitField6;
                DocumentsDTO.BitField7 = Documents.BitField7;
                DocumentsDTO.BitField8 = Documents.BitField8;
                DocumentsDTO.BitField9 = Documents.BitField9;
                DocumentsDTO.BitField10 = Documents.BitField10;
                // ComboField1 to ComboField10, and CommandField1 to CommandField10 below them, are
                // copied as plain values. Nothing here resolves them against any list of choices
                // or commands.
                DocumentsDTO.ComboField1 = Documents.ComboField1;
                DocumentsDTO.ComboField2 = Documents.ComboField2;
                DocumentsDTO.ComboField3 = Documents.ComboField3;
                DocumentsDTO.ComboField4 = Documents.ComboField4;
                DocumentsDTO.ComboField5 = Documents.ComboField5;
                DocumentsDTO.ComboField6 = Documents.ComboField6;
                DocumentsDTO.ComboField7 = Documents.ComboField7;
                DocumentsDTO.ComboField8 = Documents.ComboField8;
                DocumentsDTO.ComboField9 = Documents.ComboField9;
                DocumentsDTO.ComboField10 = Documents.ComboField10;
                DocumentsDTO.CommandField1 = Documents.CommandField1;
                DocumentsDTO.CommandField2 = Documents.CommandField2;
                DocumentsDTO.CommandField3 = Documents.CommandField3;
                DocumentsDTO.CommandField4 = Documents.CommandField4;
                DocumentsDTO.CommandField5 = Documents.CommandField5;
                DocumentsDTO.CommandField6 = Documents.CommandField6;
                DocumentsDTO.CommandField7 = Documents.CommandField7;
                DocumentsDTO.CommandField8 = Documents.CommandField8;
                DocumentsDTO.CommandField9 = Documents.CommandField9;
                DocumentsDTO.CommandField10 = Documents.CommandField10;
                // RbelmetroCorrection, CopyInfo and RecordByUserId are copied as they stand
                // between the numbered groups. Their position in the block has no effect on the
                // result, because every assignment is independent of the others.
                DocumentsDTO.RbelmetroCorrection = Documents.RbelmetroCorrection;
                DocumentsDTO.CopyInfo = Documents.CopyInfo;
                DocumentsDTO.RecordByUserId = Documents.RecordByUserId;
                DocumentsDTO.TextField26 = Documents.TextField26;
                DocumentsDTO.TextField27 = Documents.TextField27;
                DocumentsDTO.TextField28 = Documents.TextField28;
                DocumentsDTO.TextField29 = Documents.TextField29;
                DocumentsDTO.TextField30 = Documents.TextField30;
                DocumentsDTO.TextField31 = Documents.TextField31;
                DocumentsDTO.TextField32 = Documents.TextField32;
                DocumentsDTO.TextField33 = Documents.TextField33;
                DocumentsDTO.TextField34 = Documents.TextField34;
                DocumentsDTO.TextField35 = Documents.TextField35;
                DocumentsDTO.TextField36 = Documents.TextField36;
                // IndexStatus and ParentDocId are copied but not followed. A document whose
                // ParentDocId names another document in the same list is not linked to that DTO
                // object; the link exists only as the stored value.
                DocumentsDTO.IndexStatus = Documents.IndexStatus;
                DocumentsDTO.ParentDocId = Documents.ParentDocId;
                DocumentsDTO.BackPostBatchId = Documents.BackPostBatchId;
                // Scan, image QC and return each come as a date and user pair, copied field by
                // field like the other pairs above.
                DocumentsDTO.ScanDate = Documents.ScanDate;
                DocumentsDTO.ScanByUserId = Documents.ScanByUserId;
                DocumentsDTO.ImageQCDate = Documents.ImageQCDate;
                DocumentsDTO.ImageQCByUserId = Documents.ImageQCByUserId;
                DocumentsDTO.ReturnDate = Documents.ReturnDate;
                DocumentsDTO.ReturnByUserId = Documents.ReturnByUserId;
                // From here to PaperRequestDuration, each step contributes a Location and Duration
                // pair. The pairs are listed in the same order in all four blocks, so the blocks
                // can be compared line by line to check that none is missing.
                DocumentsDTO.ScanLocation = Documents.ScanLocation;
                DocumentsDTO.ScanDuration = Documents.ScanDuration;
                DocumentsDTO.PrepLocation = Documents.PrepLocation;
                DocumentsDTO.PrepDuration = Documents.PrepDuration;
                DocumentsDTO.ImageQCLocation = Documents.ImageQCLocation;
                DocumentsDTO.ImageQCDuration = Documents.ImageQCDuration;
                DocumentsDTO.ReturnLocation = Documents.ReturnLocation;
                DocumentsDTO.ReturnDuration = Documents.ReturnDuration;
                DocumentsDTO.IndexLocation = Documents.IndexLocation;
                DocumentsDTO.IndexDuration = Documents.IndexDuration;
                DocumentsDTO.VerifyLocation = Documents.VerifyLocation;
                DocumentsDTO.VerifyDuration = Documents.VerifyDuration;
                DocumentsDTO.FullServiceLocation = Documents.FullServiceLocation;
                DocumentsDTO.FullServiceDuration = Documents.FullServiceDuration;
                DocumentsDTO.BackPostIndexLocation = Documents.BackPostIndexLocation;
                DocumentsDTO.BackPostIndexDuration = Documents.BackPostIndexDuration;
                DocumentsDTO.BackPostVerifyLocation = Documents.BackPostVerifyLocation;
                DocumentsDTO.BackPostVerifyDuration = Documents.BackPostVerifyDuration;
                DocumentsDTO.BelmeTroLocation = Documents.BelmeTroLocation;
                DocumentsDTO.BelmeTroDuration = Documents.BelmeTroDuration;
                DocumentsDTO.MarriageLocation = Documents.MarriageLocation;
                DocumentsDTO.MarriageDuration = Documents.MarriageDuration;
                DocumentsDTO.PassportLocation = Documents.PassportLocation;
                DocumentsDTO.PassportDuration = Documents.PassportDuration;
                DocumentsDTO.SearchLocation = Documents.SearchLocation;
                DocumentsDTO.SearchDuration = Documents.SearchDuration;
                DocumentsDTO.DeferredLocation = Documents.DeferredLocation;
                DocumentsDTO.DeferredDuration = Documents.DeferredDuration;
                DocumentsDTO.CashierLocation = Documents.CashierLocation;
                DocumentsDTO.CashierDuration = Documents.CashierDuration;
                DocumentsDTO.ElectronicRequestLocation = Documents.ElectronicRequestLocation;
                DocumentsDTO.ElectronicRequestDuration = Documents.ElectronicRequestDuration;
                DocumentsDTO.PaperRequestLocation = Documents.PaperRequestLocation;
                DocumentsDTO.PaperRequestDuration = Documents.PaperRequestDuration;
                // DateField11 to DateField20, the second run of numbered dates, copied like the
                // first.
                DocumentsDTO.DateField11 = Documents.DateField11;
                DocumentsDTO.DateField12 = Documents.DateField12;
                DocumentsDTO.DateField13 = Documents.DateField13;
                DocumentsDTO.DateField14 = Documents.DateField14;
                DocumentsDTO.DateField15 = Documents.DateField15;
                DocumentsDTO.DateField16 = Documents.DateField16;
                DocumentsDTO.DateField17 = Documents.DateField17;
                DocumentsDTO.DateField18 = Documents.DateField18;
                DocumentsDTO.DateField19 = Documents.DateField19;
                DocumentsDTO.DateField20 = Documents.DateField20;
                // TextField37 to TextField80, the last numbered text run: 80 minus 37 plus 1 gives
                // 44 fields.
                DocumentsDTO.TextField37 = Documents.TextField37;
                DocumentsDTO.TextField38 = Documents.TextField38;
                DocumentsDTO.TextField39 = Documents.TextField39;
                DocumentsDTO.TextField40 = Documents.TextField40;
                DocumentsDTO.TextField41 = Documents.TextField41;
                DocumentsDTO.TextField42 = Documents.TextField42;
                DocumentsDTO.TextField43 = Documents.TextField43;
                DocumentsDTO.TextField44 = Documents.TextField44;
                DocumentsDTO.TextField45 = Documents.TextField45;
                DocumentsDTO.TextField46 = Documents.TextField46;
                DocumentsDTO.TextField47 = Documents.TextField47;
                DocumentsDTO.TextField48 = Documents.TextField48;
                DocumentsDTO.TextField49 = Documents.TextField49;
                DocumentsDTO.TextField50 = Documents.TextField50;
                DocumentsDTO.TextField51 = Documents.TextField51;
                DocumentsDTO.TextField52 = Documents.TextField52;
                DocumentsDTO.TextField53 = Documents.TextField53;
                DocumentsDTO.TextField54 = Documents.TextField54;
                DocumentsDTO.TextField55 = Documents.TextField55;
                DocumentsDTO.TextField56 = Documents.TextField56;
                DocumentsDTO.TextField57 = Documents.TextField57;
                DocumentsDTO.TextField58 = Documents.TextField58;
                DocumentsDTO.TextField59 = Documents.TextField59;
                DocumentsDTO.TextField60 = Documents.TextField60;
                DocumentsDTO.TextField61 = Documents.TextField61;
                DocumentsDTO.TextField62 = Documents.TextField62;
                DocumentsDTO.TextField63 = Documents.TextField63;
                DocumentsDTO.TextField64 = Documents.TextField64;
                DocumentsDTO.TextField65 = Documents.TextField65;
                DocumentsDTO.TextField66 = Documents.TextField66;
                DocumentsDTO.TextField67 = Documents.TextField67;
                DocumentsDTO.TextField68 = Documents.TextField68;
                DocumentsDTO.TextField69 = Documents.TextField69;
                DocumentsDTO.TextField70 = Documents.TextField70;
                DocumentsDTO.TextField71 = Documents.TextField71;
                DocumentsDTO.TextField72 = Documents.TextField72;
                DocumentsDTO.TextField73 = Documents.TextField73;
                DocumentsDTO.TextField74 = Documents.TextField74;
                DocumentsDTO.TextField75 = Documents.TextField75;
                DocumentsDTO.TextField76 = Documents.TextField76;
                DocumentsDTO.TextField77 = Documents.TextField77;
                DocumentsDTO.TextField78 = Documents.TextField78;
                DocumentsDTO.TextField79 = Documents.TextField79;
                DocumentsDTO.TextField80 = Documents.TextField80;
                // SentToAssessorDate, ReleaseDate and SubscriptionMonths are copied as stored. No
                // date arithmetic is done here, and SubscriptionMonths is not added to ReleaseDate
                // or to any other date.
                DocumentsDTO.SentToAssessorDate = Documents.SentToAssessorDate;
                DocumentsDTO.ReleaseDate = Documents.ReleaseDate;
                DocumentsDTO.SubscriptionMonths = Documents.SubscriptionMonths;
                // The transfer-form redaction fields are copied independently of RedactId,
                // RedactStatus and RedactKey above. The two sets are not kept in step here.
                DocumentsDTO.TransferFormRedactId = Documents.TransferFormRedactId;
                DocumentsDTO.TransferFormRedactStatus = Documents.TransferFormRedactStatus;
                DocumentsDTO.TransferFormRedactKey = Documents.TransferFormRedactKey;
                // NumericField1 to NumericField20, copied without rounding or range checks.
                DocumentsDTO.NumericField1 = Documents.NumericField1;
                DocumentsDTO.NumericField2 = Documents.NumericField2;
                DocumentsDTO.NumericField3 = Documents.NumericField3;
                DocumentsDTO.NumericField4 = Documents.NumericField4;
                DocumentsDTO.NumericField5 = Documents.NumericField5;
                DocumentsDTO.NumericField6 = Documents.NumericField6;
                DocumentsDTO.NumericField7 = Documents.NumericField7;
                DocumentsDTO.NumericField8 = Documents.NumericField8;
                DocumentsDTO.NumericField9 = Documents.NumericField9;
                DocumentsDTO.NumericField10 = Documents.NumericField10;
                DocumentsDTO.NumericField11 = Documents.NumericField11;
                DocumentsDTO.NumericField12 = Documents.NumericField12;
                DocumentsDTO.NumericField13 = Documents.NumericField13;
                DocumentsDTO.NumericField14 = Documents.NumericField14;
                DocumentsDTO.NumericField15 = Documents.NumericField15;
                DocumentsDTO.NumericField16 = Documents.NumericField16;
                DocumentsDTO.NumericField17 = Documents.NumericField17;
                DocumentsDTO.NumericField18 = Documents.NumericField18;
                DocumentsDTO.NumericField19 = Documents.NumericField19;
                DocumentsDTO.NumericField20 = Documents.NumericField20;
                // Confidential is copied as it is. This converter does not hide or blank any field
                // because of it, so a document marked this way reaches the DTO with all its text
                // fields.
                DocumentsDTO.Confidential = Documents.Confidential;
                // Index1 to Index3 come first, followed by three Indexing groups, each with a
                // date, user, duration and location. The three groups are independent, so one can
                // be filled while the others are empty.
                DocumentsDTO.Index1 = Documents.Index1;
                DocumentsDTO.Index2 = Documents.Index2;
                DocumentsDTO.Index3 = Documents.Index3;
                DocumentsDTO.Indexing1Date = Documents.Indexing1Date;
                DocumentsDTO.Indexing1ByUserId = Documents.Indexing1ByUserId;
                DocumentsDTO.Indexing1Duration = Documents.Indexing1Duration;
                DocumentsDTO.Indexing1Location = Documents.Indexing1Location;
                DocumentsDTO.Indexing2Date = Documents.Indexing2Date;
                DocumentsDTO.Indexing2ByUserId = Documents.Indexing2ByUserId;
                DocumentsDTO.Indexing2Duration = Documents.Indexing2Duration;
                DocumentsDTO.Indexing2Location = Documents.Indexing2Location;
                DocumentsDTO.Indexing3Date = Documents.Indexing3Date;
                DocumentsDTO.Indexing3ByUserId = Documents.Indexing3ByUserId;
                DocumentsDTO.Indexing3Duration = Documents.Indexing3Duration;
                DocumentsDTO.Indexing3Location = Documents.Indexing3Location;

                // Any field added to DocumentDTO or Document must be added to all four copy blocks
                // in this file. Otherwise it is silently dropped when converting in one direction,
                // or in one of the two lists.
                redactDTO.Documents.Add(DocumentsDTO);
            }


            // This block repeats the Documents copy for Documents1 and must list the same fields
            // in both directions.
            DocumentDTO Documents1DTO;
            foreach (Entities.Document Documents1 in item.Documents1)
            {
                // Each Documents1 item becomes a new DocumentDTO that is added only to
                // redactDTO.Documents1. If the same document object appears in both entity
                // collections, it yields two separate DTO objects with equal field values, one in
                // each list.
                Documents1DTO = new DocumentDTO();
                // As in the first loop, reading Id is the first access to the loop variable, so a
                // null element in item.Documents1 throws here and the whole conversion stops.
                Documents1DTO.Id = Documents1.Id;
                Documents1DTO.OrderId = Documents1.OrderId;
                Documents1DTO.DocumentTypeId = Documents1.DocumentTypeId;
                Documents1DTO.PageCount = Documents1.PageCount;
                Documents1DTO.NameCount = Documents1.NameCount;
                Documents1DTO.Consideration1 = Documents1.Consideration1;
                Documents1DTO.Consideration2 = Documents1.Consideration2;
                Documents1DTO.PublicSecurity = Documents1.PublicSecurity;
                Documents1DTO.BookNumber = Documents1.BookNumber;
                Documents1DTO.PageNumber = Documents1.PageNumber;
                Documents1DTO.ClerkFileNumber = Documents1.ClerkFileNumber;
                Documents1DTO.RecordDate = Documents1.RecordDate;
                Documents1DTO.DirectDocumentNameId = Documents1.DirectDocumentNameId;
                Documents1DTO.ReverseDocumentNameId = Documents1.ReverseDocumentNameId;
                Documents1DTO.ReturnName = Documents1.ReturnName;
                Documents1DTO.ReturnAddress1 = Documents1.ReturnAddress1;
                Documents1DTO.ReturnAddress2 = Documents1.ReturnAddress2;
                Documents1DTO.ReturnCity = Documents1.ReturnCity;
                Documents1DTO.ReturnState = Documents1.ReturnState;
                Documents1DTO.CreateByUserId = Documents1.CreateByUserId;
                Documents1DTO.CreateDate = Documents1.CreateDate;
                Documents1DTO.ModifyByUserId = Documents1.ModifyByUserId;
                Documents1DTO.ModifyDate = Documents1.ModifyDate;
                Documents1DTO.ReturnZip = Documents1.ReturnZip;
                Documents1DTO.Notes = Documents1.Notes;
                Documents1DTO.DocumentSequence = Documents1.DocumentSequence;
                Documents1DTO.BookType = Documents1.BookType;
                Documents1DTO.Status = Documents1.Status;
                Documents1DTO.AcknowledgementDate = Documents1.AcknowledgementDate;
                Documents1DTO.FilingDate = Documents1.FilingDate;
                Documents1DTO.SearchDocumentId = Documents1.SearchDocumentId;
                Documents1DTO.Category = Documents1.Category;
                Documents1DTO.PrepByUserId = Documents1.PrepByUserId;
                Documents1DTO.PrepByDate = Documents1.PrepByDate;
                Documents1DTO.IndexByUserId = Documents1.IndexByUserId;
                Documents1DTO.IndexDate = Documents1.IndexDate;
                Documents1DTO.VerifyByUserId = Documents1.VerifyByUserId;
                Documents1DTO.VerifyDate = Documents1.VerifyDate;
                Documents1DTO.Security = Documents1.Security;
                // RedactStatus, RedactKey and RedactId are copied as stored for Documents1 items,
                // just as for Documents items. Which list a document sits in does not change these
                // values.
                Documents1DTO.RedactStatus = Documents1.RedactStatus;
                Documents1DTO.RedactKey = Documents1.RedactKey;
                Documents1DTO.RedactId = Documents1.RedactId;
                Documents1DTO.TextField1 = Documents1.TextField1;
                Documents1DTO.TextField2 = Documents1.TextField2;
                Documents1DTO.TextField3 = Documents1.TextField3;
                Documents1DTO.TextField4 = Documents1.TextField4;
                Documents1DTO.TextField5 = Documents1.TextField5;
                Documents1DTO.TextField6 = Documents1.TextField6;
                Documents1DTO.TextField7 = Documents1.TextField7;
                Documents1DTO.TextField8 = Documents1.TextField8;
                Documents1DTO.TextField9 = Documents1.TextField9;
                Documents1DTO.TextField10 = Documents1.TextField10;
                Documents1DTO.TextField11 = Documents1.TextField11;
                Documents1DTO.TextField12 = Documents1.TextField12;
                Documents1DTO.TextField13 = Documents1.TextField13;
                Documents1DTO.TextField14 = Documents1.TextField14;
                Documents1DTO.TextField15 = Documents1.TextField15;
                Documents1DTO.TextField16 = Documents1.TextField16;
                Documents1DTO.TextField17 = Documents1.TextField17;
                Documents1DTO.TextField18 = Documents1.TextField18;
                Documents1DTO.TextField19 = Documents1.TextField19;
                Documents1DTO.TextField20 = Documents1.TextField20;
                Documents1DTO.TextField21 = Documents1.TextField21;
                Documents1DTO.TextField22 = Documents1.TextField22;
                Documents1DTO.TextField23 = Documents1.TextField23;
                Documents1DTO.TextField24 = Documents1.TextField24;
                Documents1DTO.TextField25 = Documents1.TextField25;
                Documents1DTO.DateField1 = Documents1.DateField1;
                Documents1DTO.DateField2 = Documents1.DateField2;
                Documents1DTO.DateField3 = Documents1.DateField3;
                Documents1DTO.DateField4 = Documents1.DateField4;
                Documents1DTO.DateField5 = Documents1.DateField5;
                Documents1DTO.DateField6 = Documents1.DateField6;
                Documents1DTO.DateField7 = Documents1.DateField7;
                Documents1DTO.DateField8 = Documents1.DateField8;
                Documents1DTO.DateField9 = Documents1.DateField9;
                Documents1DTO.DateField10 = Documents1.DateField10;
                Documents1DTO.BitField1 = Documents1.BitField1;
                Documents1DTO.BitField2 = Documents1.BitField2;
                Documents1DTO.BitField3 = Documents1.BitField3;
                Documents1DTO.BitField4 = Documents1.BitField4;
                Documents1DTO.BitField5 = Documents1.BitField5;
                Documents1DTO.BitField6 = Documents1.BitField6;
                Documents1DTO.BitField7 = Documents1.BitField7;
                Documents1DTO.BitField8 = Documents1.BitField8;
                Documents1DTO.BitField9 = Documents1.BitField9;
                Documents1DTO.BitField10 = Documents1.BitField10;
                Documents1DTO.ComboField1 = Documents1.ComboField1;
                Documents1DTO.ComboField2 = Documents1.ComboField2;
                Documents1DTO.ComboField3 = Documents1.ComboField3;
                Documents1DTO.ComboField4 = Documents1.ComboField4;
                Documents1DTO.ComboField5 = Documents1.ComboField5;
                Documents1DTO.ComboField6 = Documents1.ComboField6;
                Documents1DTO.ComboField7 = Documents1.ComboField7;
                Documents1DTO.ComboField8 = Documents1.ComboField8;
                Documents1DTO.ComboField9 = Documents1.ComboField9;
                Documents1DTO.ComboField10 = Documents1.ComboField10;
                Documents1DTO.CommandField1 = Documents1.CommandField1;
                Documents1DTO.CommandField2 = Documents1.CommandField2;
                Documents1DTO.CommandField3 = Documents1.CommandField3;
                Documents1DTO.CommandField4 = Documents1.CommandField4;
                Documents1DTO.CommandField5 = Documents1.CommandField5;
                Documents1DTO.CommandField6 = Documents1.CommandField6;
                Documents1DTO.CommandField7 = Documents1.CommandField7;
                Documents1DTO.CommandField8 = Documents1.CommandField8;
                Documents1DTO.CommandField9 = Documents1.CommandField9;
                Documents1DTO.CommandField10 = Documents1.CommandField10;
                Documents1DTO.RbelmetroCorrection = Documents1.RbelmetroCorrection;
                Documents1DTO.CopyInfo = Documents1.CopyInfo;
                Documents1DTO.RecordByUserId = Documents1.RecordByUserId;
                Documents1DTO.TextField26 = Documents1.TextField26;
                Documents1DTO.TextField27 = Documents1.TextField27;
                Documents1DTO.TextField28 = Documents1.TextField28;
                Documents1DTO.TextField29 = Documents1.TextField29;
                Documents1DTO.TextField30 = Documents1.TextField30;
                Documents1DTO.TextField31 = Documents1.TextField31;
                Documents1DTO.TextField32 = Documents1.TextField32;
                Documents1DTO.TextField33 = Documents1.TextField33;
                Documents1DTO.TextField34 = Documents1.TextField34;
                Documents1DTO.TextField35 = Documents1.TextField35;
                Documents1DTO.TextField36 = Documents1.TextField36;
                Documents1DTO.IndexStatus = Documents1.IndexStatus;
                Documents1DTO.ParentDocId = Documents1.ParentDocId;
                Documents1DTO.BackPostBatchId = Documents1.BackPostBatchId;
                Documents1DTO.ScanDate = Documents1.ScanDate;
                Documents1DTO.ScanByUserId = Documents1.ScanByUserId;
                Documents1DTO.ImageQCDate = Documents1.ImageQCDate;
                Documents1DTO.ImageQCByUserId = Documents1.ImageQCByUserId;
                Documents1DTO.ReturnDate = Documents1.ReturnDate;
                Documents1DTO.ReturnByUserId = Documents1.ReturnByUserId;
                Documents1DTO.ScanLocation = Documents1.ScanLocation;
                Documents1DTO.ScanDuration = Documents1.ScanDuration;
                Documents1DTO.PrepLocation = Documents1.PrepLocation;
                Documents1DTO.PrepDuration = Documents1.PrepDuration;
                Documents1DTO.ImageQCLocation = Documents1.ImageQCLocation;
                Documents1DTO.ImageQCDuration = Documents1.ImageQCDuration;
                Documents1DTO.ReturnLocation = Documents1.ReturnLocation;
                Documents1DTO.ReturnDuration = Documents1.ReturnDuration;
                Documents1DTO.IndexLocation = Documents1.IndexLocation;
                Documents1DTO.IndexDuration = Documents1.IndexDuration;
                Documents1DTO.VerifyLocation = Documents1.VerifyLocation;
                Documents1DTO.VerifyDuration = Documents1.VerifyDuration;
                Documents1DTO.FullServiceLocation = Documents1.FullServiceLocation;
                Documents1DTO.FullServiceDuration = Documents1.FullServiceDuration;
                Documents1DTO.BackPostIndexLocation = Documents1.BackPostIndexLocation;
                Documents1DTO.BackPostIndexDuration = Documents1.BackPostIndexDuration;
                Documents1DTO.BackPostVerifyLocation = Documents1.BackPostVerifyLocation;
                Documents1DTO.BackPostVerifyDuration = Documents1.BackPostVerifyDuration;
                Documents1DTO.BelmeTroLocation = Documents1.BelmeTroLocation;
                Documents1DTO.BelmeTroDuration = Documents1.BelmeTroDuration;
                Documents1DTO.MarriageLocation = Documents1.MarriageLocation;
                Documents1DTO.MarriageDuration = Documents1.MarriageDuration;
                Documents1DTO.PassportLocation = Documents1.PassportLocation;
                Documents1DTO.PassportDuration = Documents1.PassportDuration;
                Documents1DTO.SearchLocation = Documents1.SearchLocation;
                Documents1DTO.SearchDuration = Documents1.SearchDuration;
                Documents1DTO.DeferredLocation = Documents1.DeferredLocation;
                Documents1DTO.DeferredDuration = Documents1.DeferredDuration;
                Documents1DTO.CashierLocation = Documents1.CashierLocation;
                Documents1DTO.CashierDuration = Documents1.CashierDuration;
                Documents1DTO.ElectronicRequestLocation = Documents1.ElectronicRequestLocation;
                Documents1DTO.ElectronicRequestDuration = Documents1.ElectronicRequestDuration;
                Documents1DTO.PaperRequestLocation = Documents1.PaperRequestLocation;
                Documents1DTO.PaperRequestDuration = Documents1.PaperRequestDuration;
                Documents1DTO.DateField11 = Documents1.DateField11;
                Documents1DTO.DateField12 = Documents1.DateField12;
                Documents1DTO.DateField13 = Documents1.DateField13;
                Documents1DTO.DateField14 = Documents1.DateField14;
                Documents1DTO.DateField15 = Documents1.DateField15;
                Documents1DTO.DateField16 = Documents1.DateField16;
                Documents1DTO.DateField17 = Documents1.DateField17;
                Documents1DTO.DateField18 = Documents1.DateField18;
                Documents1DTO.DateField19 = Documents1.DateField19;
                Documents1DTO.DateField20 = Documents1.DateField20;
                Documents1DTO.TextField37 = Documents1.TextField37;
                Documents1DTO.TextField38 = Documents1.TextField38;
                Documents1DTO.TextField39 = Documents1.TextField39;
                Documents1DTO.TextField40 = Documents1.TextField40;
                Documents1DTO.TextField41 = Documents1.TextField41;
                Documents1DTO.TextField42 = Documents1.TextField42;
                Documents1DTO.TextField43 = Documents1.TextField43;
                Documents1DTO.TextField44 = Documents1.TextField44;
                Documents1DTO.TextField45 = Documents1.TextField45;
                Documents1DTO.TextField46 = Documents1.TextField46;
                Documents1DTO.TextField47 = Documents1.TextField47;
                Documents1DTO.TextField48 = Documents1.TextField48;
                Documents1DTO.TextField49 = Documents1.TextField49;
                Documents1DTO.TextField50 = Documents1.TextField50;
                Documents1DTO.TextField51 = Documents1.TextField51;
                Documents1DTO.TextField52 = Documents1.TextField52;
                Documents1DTO.TextField53 = Documents1.TextField53;
                Documents1DTO.TextField54 = Documents1.TextField54;
                Documents1DTO.TextField55 = Documents1.TextField55;
                Documents1DTO.TextField56 = Documents1.TextField56;
                Documents1DTO.TextField57 = Documents1.TextField57;
                Documents1DTO.TextField58 = Documents1.TextField58;
                Documents1DTO.TextField59 = Documents1.TextField59;
                Documents1DTO.TextField60 = Documents1.TextField60;
                Documents1DTO.TextField61 = Documents1.TextField61;
                Documents1DTO.TextField62 = Documents1.TextField62;
                Documents1DTO.TextField63 = Documents1.TextField63;
                Documents1DTO.TextField64 = Documents1.TextField64;
                Documents1DTO.TextField65 = Documents1.TextField65;
                Documents1DTO.TextField66 = Documents1.TextField66;
                Documents1DTO.TextField67 = Documents1.TextField67;
                Documents1DTO.TextField68 = Documents1.TextField68;
                Documents1DTO.TextField69 = Documents1.TextField69;
                Documents1DTO.TextField70 = Documents1.TextField70;
                Documents1DTO.TextField71 = Documents1.TextField71;
                Documents1DTO.TextField72 = Documents1.TextField72;
                Documents1DTO.TextField73 = Documents1.TextField73;
                Documents1DTO.TextField74 = Documents1.TextField74;
                Documents1DTO.TextField75 = Documents1.TextField75;
                Documents1DTO.TextField76 = Documents1.TextField76;
                Documents1DTO.TextField77 = Documents1.TextField77;
                Documents1DTO.TextField78 = Documents1.TextField78;
                Documents1DTO.TextField79 = Documents1.TextField79;
                Documents1DTO.TextField80 = Documents1.TextField80;
                Documents1DTO.SentToAssessorDate = Documents1.SentToAssessorDate;
                Documents1DTO.ReleaseDate = Documents1.ReleaseDate;
                Documents1DTO.SubscriptionMonths = Documents1.SubscriptionMonths;
                // The transfer-form fields for Documents1 items. As with the plain RedactId above,
                // nothing here sets them from the parent record.
                Documents1DTO.TransferFormRedactId = Documents1.TransferFormRedactId;
                Documents1DTO.TransferFormRedactStatus = Documents1.TransferFormRedactStatus;
                Documents1DTO.TransferFormRedactKey = Documents1.TransferFormRedactKey;
                Documents1DTO.NumericField1 = Documents1.NumericField1;
                Documents1DTO.NumericField2 = Documents1.NumericField2;
                Documents1DTO.NumericField3 = Documents1.NumericField3;
                Documents1DTO.NumericField4 = Documents1.NumericField4;
                Documents1DTO.NumericField5 = Documents1.NumericField5;
                Documents1DTO.NumericField6 = Documents1.NumericField6;
                Documents1DTO.NumericField7 = Documents1.NumericField7;
                Documents1DTO.NumericField8 = Documents1.NumericField8;
                Documents1DTO.NumericField9 = Documents1.NumericField9;
                Documents1DTO.NumericField10 = Documents1.NumericField10;
                Documents1DTO.NumericField11 = Documents1.NumericField11;
                Documents1DTO.NumericField12 = Documents1.NumericField12;
                Documents1DTO.NumericField13 = Documents1.NumericField13;
                Documents1DTO.NumericField14 = Documents1.NumericField14;
                Documents1DTO.NumericField15 = Documents1.NumericField15;
                Documents1DTO.NumericField16 = Documents1.NumericField16;
                Documents1DTO.NumericField17 = Documents1.NumericField17;
                Documents1DTO.NumericField18 = Documents1.NumericField18;
                Documents1DTO.NumericField19 = Documents1.NumericField19;
                Documents1DTO.NumericField20 = Documents1.NumericField20;
                Documents1DTO.Confidential = Documents1.Confidential;
                Documents1DTO.Index1 = Documents1.Index1;
                Documents1DTO.Index2 = Documents1.Index2;
                Documents1DTO.Index3 = Documents1.Index3;
                Documents1DTO.Indexing1Date = Documents1.Indexing1Date;
                Documents1DTO.Indexing1ByUserId = Documents1.Indexing1ByUserId;
                Documents1DTO.Indexing1Duration = Documents1.Indexing1Duration;
                Documents1DTO.Indexing1Location = Documents1.Indexing1Location;
                Documents1DTO.Indexing2Date = Documents1.Indexing2Date;
                Documents1DTO.Indexing2ByUserId = Documents1.Indexing2ByUserId;
                Documents1DTO.Indexing2Duration = Documents1.Indexing2Duration;
                Documents1DTO.Indexing2Location = Documents1.Indexing2Location;
                Documents1DTO.Indexing3Date = Documents1.Indexing3Date;
                Documents1DTO.Indexing3ByUserId = Documents1.Indexing3ByUserId;
                Documents1DTO.Indexing3Duration = Documents1.Indexing3Duration;
                Documents1DTO.Indexing3Location = Documents1.Indexing3Location;

                // Items are added in the order item.Documents1 yields them. When both collections
                // are empty, the method returns a DTO whose two lists are empty, not null.
                redactDTO.Documents1.Add(Documents1DTO);
            }

            
            // The returned DTO is new and belongs to the caller. No assignment above writes to
            // item, so the entity passed in is left as it was.
            return redactDTO;
        }
        /// <summary>
        /// Builds a new Redact from a DTO, with new Document entities for both lists. The Id values
        /// are copied, but whether the result is treated as a new or an existing record is up to
        /// the caller's data layer. A null Documents or Documents1 list on the DTO throws here.
        /// </summary>
        public static Redact GetDomainEntityFromDTO(RedactDTO item)
        {
            // Relies on the Redact constructor leaving Documents and Documents1 non-null, because
            // Add is called on them without any check.
            Redact redact = new Redact();
            // Reading item.Id is the first access on item, so a null DTO throws
            // NullReferenceException here. The Id goes to the entity unchanged: a DTO left at Id 0
            // by its constructor produces a Redact with Id 0.
            redact.Id = item.Id;
            redact.SourceImagePath = item.SourceImagePath;
            redact.DateSent = item.DateSent;
            // Nullable values are copied straight across, so a null status, date, HasRedactions or
            // ErrorCode on the DTO stays null on the entity.
            redact.RedactionStatus = item.RedactionStatus;
            redact.RedactedImagePath = item.RedactedImagePath;
            redact.DateReturned = item.DateReturned;
            redact.LastImageCheck = item.LastImageCheck;
            redact.LastCheckInformation = item.LastCheckInformation;
            redact.HasRedactions = item.HasRedactions;
            redact.ErrorCode = item.ErrorCode;
            redact.ErrorInformation = item.ErrorInformation;
            redact.RedactKey = item.RedactKey;
            // CreateByUserId and CreateDate are taken from the DTO, not from the current user or
            // clock. A DTO that never had them set gives 0 and DateTime.MinValue here.
            redact.CreateByUserId = item.CreateByUserId;
            redact.CreateDate = item.CreateDate;
            redact.ModifyByUserId = item.ModifyByUserId;
            // ModifyDate is copied from the DTO as well. This method does not set it to the time
            // of conversion, so a caller that wants a fresh ModifyDate must set it on the result
            // after this call.
            redact.ModifyDate = item.ModifyDate;

            // A single variable serves both loops. Each pass assigns a new Document before it is
            // added, so no entity lands in both collections.
            Entities.Document document;
            // item.Documents is a List<T>, so adding to it or removing from it while this loop
            // runs makes the enumerator throw InvalidOperationException on its next step. An empty
            // list adds nothing to redact.Documents.
            foreach (DocumentDTO DocumentsDTO in item.Documents)
            {
                // A fresh entity is made for each DTO item. For a DTO with two items in Documents,
                // this line runs twice and two separate Document entities are added.
                document = new Entities.Document();
                // This is the first access to the loop variable, so a null entry in item.Documents
                // throws NullReferenceException here, and no Redact is returned. When the DTO came
                // from GetDTOFromDomainEntity, this Id matches the Id of the stored document it
                // was copied from.
                document.Id = DocumentsDTO.Id;
                document.OrderId = DocumentsDTO.OrderId;
                document.DocumentTypeId = DocumentsDTO.DocumentTypeId;
                document.PageCount = DocumentsDTO.PageCount;
                document.NameCount = DocumentsDTO.NameCount;
                document.Consideration1 = DocumentsDTO.Consideration1;
                document.Consideration2 = DocumentsDTO.Consideration2;
                document.PublicSecurity = DocumentsDTO.PublicSecurity;
                document.BookNumber = DocumentsDTO.BookNumber;
                document.PageNumber = DocumentsDTO.PageNumber;
                document.ClerkFileNumber = DocumentsDTO.ClerkFileNumber;
                document.RecordDate = DocumentsDTO.RecordDate;
                document.DirectDocumentNameId = DocumentsDTO.DirectDocumentNameId;
                document.ReverseDocumentNameId = DocumentsDTO.ReverseDocumentNameId;
                document.ReturnName = DocumentsDTO.ReturnName;
                document.ReturnAddress1 = DocumentsDTO.ReturnAddress1;
                document.ReturnAddress2 = DocumentsDTO.ReturnAddress2;
                document.ReturnCity = DocumentsDTO.ReturnCity;
                document.ReturnState = DocumentsDTO.ReturnState;
                document.CreateByUserId = DocumentsDTO.CreateByUserId;
                document.CreateDate = DocumentsDTO.CreateDate;
                document.ModifyByUserId = DocumentsDTO.ModifyByUserId;
                document.ModifyDate = DocumentsDTO.ModifyDate;
                document.ReturnZip = DocumentsDTO.ReturnZip;
                document.Notes = DocumentsDTO.Notes;
                document.DocumentSequence = DocumentsDTO.DocumentSequence;
                document.BookType = DocumentsDTO.BookType;
                document.Status = DocumentsDTO.Status;
                document.AcknowledgementDate = DocumentsDTO.AcknowledgementDate;
                document.FilingDate = DocumentsDTO.FilingDate;
                document.SearchDocumentId = DocumentsDTO.SearchDocumentId;
                document.Category = DocumentsDTO.Category;
                document.PrepByUserId = DocumentsDTO.PrepByUserId;
                document.PrepByDate = DocumentsDTO.PrepByDate;
                document.IndexByUserId = DocumentsDTO.IndexByUserId;
                document.IndexDate = DocumentsDTO.IndexDate;
                document.VerifyByUserId = DocumentsDTO.VerifyByUserId;
                document.VerifyDate = DocumentsDTO.VerifyDate;
                document.Security = DocumentsDTO.Security;
                // RedactStatus, RedactKey and RedactId come from the DTO item, not from the parent
                // Redact being built. A DTO with parent Id 42 and a document whose RedactId is 7
                // gives an entity whose RedactId is still 7.
                document.RedactStatus = DocumentsDTO.RedactStatus;
                document.RedactKey = DocumentsDTO.RedactKey;
                document.RedactId = DocumentsDTO.RedactId;
                document.TextField1 = DocumentsDTO.TextField1;
                document.TextField2 = DocumentsDTO.TextField2;
                document.TextField3 = DocumentsDTO.TextField3;
                document.TextField4 = DocumentsDTO.TextField4;
                document.TextField5 = DocumentsDTO.TextField5;
                document.TextField6 = DocumentsDTO.TextField6;
                document.TextField7 = DocumentsDTO.TextField7;
                document.TextField8 = DocumentsDTO.TextField8;
                document.TextField9 = DocumentsDTO.TextField9;
                document.TextField10 = DocumentsDTO.TextField10;
                document.TextField11 = DocumentsDTO.TextField11;
                document.TextField12 = DocumentsDTO.TextField12;
                document.TextField13 = DocumentsDTO.TextField13;
                document.TextField14 = DocumentsDTO.TextField14;
                document.TextField15 = DocumentsDTO.TextField15;
                document.TextField16 = DocumentsDTO.TextField16;
                document.TextField17 = DocumentsDTO.TextField17;
                document.TextField18 = DocumentsDTO.TextField18;
                document.TextField19 = DocumentsDTO.TextField19;
                document.TextField20 = DocumentsDTO.TextField20;
                document.TextField21 = DocumentsDTO.TextField21;
                document.TextField22 = DocumentsDTO.TextField22;
                document.TextField23 = DocumentsDTO.TextField23;
                document.TextField24 = DocumentsDTO.TextField24;
                document.TextField25 = DocumentsDTO.TextField25;
                document.DateField1 = DocumentsDTO.DateField1;
                document.DateField2 = DocumentsDTO.DateField2;
                document.DateField3 = DocumentsDTO.DateField3;
                document.DateField4 = DocumentsDTO.DateField4;
                document.DateField5 = DocumentsDTO.DateField5;
                document.DateField6 = DocumentsDTO.DateField6;
                document.DateField7 = DocumentsDTO.DateField7;
                document.DateField8 = DocumentsDTO.DateField8;
                document.DateField9 = DocumentsDTO.DateField9;
                document.DateField10 = DocumentsDTO.DateField10;
                document.BitField1 = DocumentsDTO.BitField1;
                document.BitField2 = DocumentsDTO.BitField2;
                document.BitField3 = DocumentsDTO.BitField3;
                document.BitField4 = DocumentsDTO.BitField4;
                document.BitField5 = DocumentsDTO.BitField5;
                document.BitField6 = DocumentsDTO.BitField6;
                document.BitField7 = DocumentsDTO.BitField7;
                document.BitField8 = DocumentsDTO.BitField8;
                document.BitField9 = DocumentsDTO.BitField9;
                document.BitField10 = DocumentsDTO.BitField10;
                document.ComboField1 = DocumentsDTO.ComboField1;
                document.ComboField2 = DocumentsDTO.ComboField2;
                document.ComboField3 = DocumentsDTO.ComboField3;
                document.ComboField4 = DocumentsDTO.ComboField4;
                document.ComboField5 = DocumentsDTO.ComboField5;
                document.ComboField6 = DocumentsDTO.ComboField6;
                document.ComboField7 = DocumentsDTO.ComboField7;
                document.ComboField8 = DocumentsDTO.ComboField8;
                document.ComboField9 = DocumentsDTO.ComboField9;
                document.ComboField10 = DocumentsDTO.ComboField10;
                document.CommandField1 = DocumentsDTO.CommandField1;
                document.CommandField2 = DocumentsDTO.CommandField2;
                document.CommandField3 = DocumentsDTO.CommandField3;
                document.CommandField4 = DocumentsDTO.CommandField4;
                document.CommandField5 = DocumentsDTO.CommandField5;
                document.CommandField6 = DocumentsDTO.CommandField6;
                document.CommandField7 = DocumentsDTO.CommandField7;
                document.CommandField8 = DocumentsDTO.CommandField8;
                document.CommandField9 = DocumentsDTO.CommandField9;
                document.CommandField10 = DocumentsDTO.CommandField10;
                document.RbelmetroCorrection = DocumentsDTO.RbelmetroCorrection;
                document.CopyInfo = DocumentsDTO.CopyInfo;
                document.RecordByUserId = DocumentsDTO.RecordByUserId;
                document.TextField26 = DocumentsDTO.TextField26;
                document.TextField27 = DocumentsDTO.TextField27;
                document.TextField28 = DocumentsDTO.TextField28;
                document.TextField29 = DocumentsDTO.TextField29;
                document.TextField30 = DocumentsDTO.TextField30;
                document.TextField31 = DocumentsDTO.TextField31;
                document.TextField32 = DocumentsDTO.TextField32;
                document.TextField33 = DocumentsDTO.TextField33;
                document.TextField34 = DocumentsDTO.TextField34;
                document.TextField35 = DocumentsDTO.TextField35;
                document.TextField36 = DocumentsDTO.TextField36;
                document.IndexStatus = DocumentsDTO.IndexStatus;
                document.ParentDocId = DocumentsDTO.ParentDocId;
                document.BackPostBatchId = DocumentsDTO.BackPostBatchId;
                document.ScanDate = DocumentsDTO.ScanDate;
                document.ScanByUserId = DocumentsDTO.ScanByUserId;
                document.ImageQCDate = DocumentsDTO.ImageQCDate;
                document.ImageQCByUserId = DocumentsDTO.ImageQCByUserId;
                document.ReturnDate = DocumentsDTO.ReturnDate;
                document.ReturnByUserId = DocumentsDTO.ReturnByUserId;
                document.ScanLocation = DocumentsDTO.ScanLocation;
                document.ScanDuration = DocumentsDTO.ScanDuration;
                document.PrepLocation = DocumentsDTO.PrepLocation;
                document.PrepDuration = DocumentsDTO.PrepDuration;
                document.ImageQCLocation = DocumentsDTO.ImageQCLocation;
                document.ImageQCDuration = DocumentsDTO.ImageQCDuration;
                document.ReturnLocation = DocumentsDTO.ReturnLocation;
                document.ReturnDuration = DocumentsDTO.ReturnDuration;
                document.IndexLocation = DocumentsDTO.IndexLocation;
                document.IndexDuration = DocumentsDTO.IndexDuration;
                document.VerifyLocation = DocumentsDTO.VerifyLocation;
                document.VerifyDuration = DocumentsDTO.VerifyDuration;
                document.FullServiceLocation = DocumentsDTO.FullServiceLocation;
                document.FullServiceDuration = DocumentsDTO.FullServiceDuration;
                document.BackPostIndexLocation = DocumentsDTO.BackPostIndexLocation;
                document.BackPostIndexDuration = DocumentsDTO.BackPostIndexDuration;
                document.BackPostVerifyLocation = DocumentsDTO.BackPostVerifyLocation;
                document.BackPostVerifyDuration = DocumentsDTO.BackPostVerifyDuration;
                document.BelmeTroLocation = DocumentsDTO.BelmeTroLocation;
                document.BelmeTroDuration = DocumentsDTO.BelmeTroDuration;
                document.MarriageLocation = DocumentsDTO.MarriageLocation;
                document.MarriageDuration = DocumentsDTO.MarriageDuration;
                document.PassportLocation = DocumentsDTO.PassportLocation;
                document.PassportDuration = DocumentsDTO.PassportDuration;
                document.SearchLocation = DocumentsDTO.SearchLocation;
                document.SearchDuration = DocumentsDTO.SearchDuration;
                document.DeferredLocation = DocumentsDTO.DeferredLocation;
                document.DeferredDuration = DocumentsDTO.DeferredDuration;
                document.CashierLocation = DocumentsDTO.CashierLocation;
                document.CashierDuration = DocumentsDTO.CashierDuration;
                document.ElectronicRequestLocation = DocumentsDTO.ElectronicRequestLocation;
                document.ElectronicRequestDuration = DocumentsDTO.ElectronicRequestDuration;
                document.PaperRequestLocation = DocumentsDTO.PaperRequestLocation;
                document.PaperRequestDuration = DocumentsDTO.PaperRequestDuration;
                document.DateField11 = DocumentsDTO.DateField11;
                document.DateField12 = DocumentsDTO.DateField12;
                document.DateField13 = DocumentsDTO.DateField13;
                document.DateField14 = DocumentsDTO.DateField14;
                document.DateField15 = DocumentsDTO.DateField15;
                document.DateField16 = DocumentsDTO.DateField16;
                document.DateField17 = DocumentsDTO.DateField17;
                document.DateField18 = DocumentsDTO.DateField18;
                document.DateField19 = DocumentsDTO.DateField19;
                document.DateField20 = DocumentsDTO.DateField20;
                document.TextField37 = DocumentsDTO.TextField37;
                document.TextField38 = DocumentsDTO.TextField38;
                document.TextField39 = DocumentsDTO.TextField39;
                document.TextField40 = DocumentsDTO.TextField40;
                document.TextField41 = DocumentsDTO.TextField41;
                document.TextField42 = DocumentsDTO.TextField42;
                document.TextField43 = DocumentsDTO.TextField43;
                document.TextField44 = DocumentsDTO.TextField44;
                document.TextField45 = DocumentsDTO.TextField45;
                document.TextField46 = DocumentsDTO.TextField46;
                document.TextField47 = DocumentsDTO.TextField47;
                document.TextField48 = DocumentsDTO.TextField48;
                document.TextField49 = DocumentsDTO.TextField49;
                document.TextField50 = DocumentsDTO.TextField50;
                document.TextField51 = DocumentsDTO.TextField51;
                document.TextField52 = DocumentsDTO.TextField52;
                document.TextField53 = DocumentsDTO.TextField53;
                document.TextField54 = DocumentsDTO.TextField54;
                document.TextField55 = DocumentsDTO.TextField55;
                document.TextField56 = DocumentsDTO.TextField56;
                document.TextField57 = DocumentsDTO.TextField57;
                document.TextField58 = DocumentsDTO.TextField58;
                document.TextField59 = DocumentsDTO.TextField59;
                document.TextField60 = DocumentsDTO.TextField60;
                document.TextField61 = DocumentsDTO.TextField61;
                document.TextField62 = DocumentsDTO.TextField62;
                document.TextField63 = DocumentsDTO.TextField63;
                document.TextField64 = DocumentsDTO.TextField64;
                document.TextField65 = DocumentsDTO.TextField65;
                document.TextField66 = DocumentsDTO.TextField66;
                document.TextField67 = DocumentsDTO.TextField67;
                document.TextField68 = DocumentsDTO.TextField68;
                document.TextField69 = DocumentsDTO.TextField69;
                document.TextField70 = DocumentsDTO.TextField70;
                document.TextField71 = DocumentsDTO.TextField71;
                document.TextField72 = DocumentsDTO.TextField72;
                document.TextField73 = DocumentsDTO.TextField73;
                document.TextField74 = DocumentsDTO.TextField74;
                document.TextField75 = DocumentsDTO.TextField75;
                document.TextField76 = DocumentsDTO.TextField76;
                document.TextField77 = DocumentsDTO.TextField77;
                document.TextField78 = DocumentsDTO.TextField78;
                document.TextField79 = DocumentsDTO.TextField79;
                document.TextField80 = DocumentsDTO.TextField80;
                document.SentToAssessorDate = DocumentsDTO.SentToAssessorDate;
                document.ReleaseDate = DocumentsDTO.ReleaseDate;
                document.SubscriptionMonths = DocumentsDTO.SubscriptionMonths;
                // The transfer-form redaction fields are copied back from the DTO exactly as they
                // were copied out, each on its own line.
                document.TransferFormRedactId = DocumentsDTO.TransferFormRedactId;
                document.TransferFormRedactStatus = DocumentsDTO.TransferFormRedactStatus;
                document.TransferFormRedactKey = DocumentsDTO.TransferFormRedactKey;
                document.NumericField1 = DocumentsDTO.NumericField1;
                document.NumericField2 = DocumentsDTO.NumericField2;
                document.NumericField3 = DocumentsDTO.NumericField3;
                document.NumericField4 = DocumentsDTO.NumericField4;
                document.NumericField5 = DocumentsDTO.NumericField5;
                document.NumericField6 = DocumentsDTO.NumericField6;
                document.NumericField7 = DocumentsDTO.NumericField7;
                document.NumericField8 = DocumentsDTO.NumericField8;
                document.NumericField9 = DocumentsDTO.NumericField9;
                document.NumericField10 = DocumentsDTO.NumericField10;
                document.NumericField11 = DocumentsDTO.NumericField11;
                document.NumericField12 = DocumentsDTO.NumericField12;
                document.NumericField13 = DocumentsDTO.NumericField13;
                document.NumericField14 = DocumentsDTO.NumericField14;
                document.NumericField15 = DocumentsDTO.NumericField15;
                document.NumericField16 = DocumentsDTO.NumericField16;
                document.NumericField17 = DocumentsDTO.NumericField17;
                document.NumericField18 = DocumentsDTO.NumericField18;
                document.NumericField19 = DocumentsDTO.NumericField19;
                document.NumericField20 = DocumentsDTO.NumericField20;
                document.Confidential = DocumentsDTO.Confidential;
                document.Index1 = DocumentsDTO.Index1;
                document.Index2 = DocumentsDTO.Index2;
                document.Index3 = DocumentsDTO.Index3;
                document.Indexing1Date = DocumentsDTO.Indexing1Date;
                document.Indexing1ByUserId = DocumentsDTO.Indexing1ByUserId;
                document.Indexing1Duration = DocumentsDTO.Indexing1Duration;
                document.Indexing1Location = DocumentsDTO.Indexing1Location;
                document.Indexing2Date = DocumentsDTO.Indexing2Date;
                document.Indexing2ByUserId = DocumentsDTO.Indexing2ByUserId;
                document.Indexing2Duration = DocumentsDTO.Indexing2Duration;
                document.Indexing2Location = DocumentsDTO.Indexing2Location;
                document.Indexing3Date = DocumentsDTO.Indexing3Date;
                document.Indexing3ByUserId = DocumentsDTO.Indexing3ByUserId;
                document.Indexing3Duration = DocumentsDTO.Indexing3Duration;
                document.Indexing3Location = DocumentsDTO.Indexing3Location;

                // Entities are appended to whatever the collections already hold after
                // construction. Nothing here removes duplicates when two DTOs share an Id.
                redact.Documents.Add(document);
            }

            // This block mirrors the Documents loop for Documents1. The two copy blocks must list
            // the same fields or the lists come back with different data.
            foreach (DocumentDTO Documents1DTO in item.Documents1)
            {
                // Assigning a new Document here does not affect the last entity added by the
                // previous loop. That entity is already held by redact.Documents; only the local
                // reference is replaced.
                document = new Entities.Document();
                document.Id = Documents1DTO.Id;
                document.OrderId = Documents1DTO.OrderId;
                document.DocumentTypeId = Documents1DTO.DocumentTypeId;
                document.PageCount = Documents1DTO.PageCount;
                document.NameCount = Documents1DTO.NameCount;
                document.Consideration1 = Documents1DTO.Consideration1;
                document.Consideration2 = Documents1DTO.Consideration2;
                document.PublicSecurity = Documents1DTO.PublicSecurity;
                document.BookNumber = Documents1DTO.BookNumber;
                document.PageNumber = Documents1DTO.PageNumber;
                document.ClerkFileNumber = Documents1DTO.ClerkFileNumber;
                document.RecordDate = Documents1DTO.RecordDate;
                document.DirectDocumentNameId = Documents1DTO.DirectDocumentNameId;
                document.ReverseDocumentNameId = Documents1DTO.ReverseDocumentNameId;
                document.ReturnName = Documents1DTO.ReturnName;
                document.ReturnAddress1 = Documents1DTO.ReturnAddress1;
                document.ReturnAddress2 = Documents1DTO.ReturnAddress2;
                document.ReturnCity = Documents1DTO.ReturnCity;
                document.ReturnState = Documents1DTO.ReturnState;
                document.CreateByUserId = Documents1DTO.CreateByUserId;
                document.CreateDate = Documents1DTO.CreateDate;
                document.ModifyByUserId = Documents1DTO.ModifyByUserId;
                document.ModifyDate = Documents1DTO.ModifyDate;
                document.ReturnZip = Documents1DTO.ReturnZip;
                document.Notes = Documents1DTO.Notes;
                document.DocumentSequence = Documents1DTO.DocumentSequence;
                document.BookType = Documents1DTO.BookType;
                document.Status = Documents1DTO.Status;
                document.AcknowledgementDate = Documents1DTO.AcknowledgementDate;
                document.FilingDate = Documents1DTO.FilingDate;
                document.SearchDocumentId = Documents1DTO.SearchDocumentId;
                document.Category = Documents1DTO.Category;
                document.PrepByUserId = Documents1DTO.PrepByUserId;
                document.PrepByDate = Documents1DTO.PrepByDate;
                document.IndexByUserId = Documents1DTO.IndexByUserId;
                document.IndexDate = Documents1DTO.IndexDate;
                document.VerifyByUserId = Documents1DTO.VerifyByUserId;
                document.VerifyDate = Documents1DTO.VerifyDate;
                document.Security = Documents1DTO.Security;
                document.RedactStatus = Documents1DTO.RedactStatus;
                document.RedactKey = Documents1DTO.RedactKey;
                // RedactId is copied in the same way as on the way out. In a round trip, a
                // document with RedactId 7 in Documents1 comes back with RedactId 7 in the
                // entity's Documents1.
                document.RedactId = Documents1DTO.RedactId;
                document.TextField1 = Documents1DTO.TextField1;
                document.TextField2 = Documents1DTO.TextField2;
                document.TextField3 = Documents1DTO.TextField3;
                document.TextField4 = Documents1DTO.TextField4;
                document.TextField5 = Documents1DTO.TextField5;
                document.TextField6 = Documents1DTO.TextField6;
                document.TextField7 = Documents1DTO.TextField7;
                document.TextField8 = Documents1DTO.TextField8;
                document.TextField9 = Documents1DTO.TextField9;
                document.TextField10 = Documents1DTO.TextField10;
                document.TextField11 = Documents1DTO.TextField11;
                document.TextField12 = Documents1DTO.TextField12;
                document.TextField13 = Documents1DTO.TextField13;
                document.TextField14 = Documents1DTO.TextField14;
                document.TextField15 = Documents1DTO.TextField15;
                document.TextField16 = Documents1DTO.TextField16;
                document.TextField17 = Documents1DTO.TextField17;
                document.TextField18 = Documents1DTO.TextField18;
                document.TextField19 = Documents1DTO.TextField19;
                document.TextField20 = Documents1DTO.TextField20;
                document.TextField21 = Documents1DTO.TextField21;
                document.TextField22 = Documents1DTO.TextField22;
                document.TextField23 = Documents1DTO.TextField23;
                document.TextField24 = Documents1DTO.TextField24;
                document.TextField25 = Documents1DTO.TextField25;
                document.DateField1 = Documents1DTO.DateField1;
                document.DateField2 = Documents1DTO.DateField2;
                document.DateField3 = Documents1DTO.DateField3;
                document.DateField4 = Documents1DTO.DateField4;
                document.DateField5 = Documents1DTO.DateField5;
                document.DateField6 = Documents1DTO.DateField6;
                document.DateField7 = Documents1DTO.DateField7;
                document.DateField8 = Documents1DTO.DateField8;
                document.DateField9 = Documents1DTO.DateField9;
                document.DateField10 = Documents1DTO.DateField10;
                document.BitField1 = Documents1DTO.BitField1;
                document.BitField2 = Documents1DTO.BitField2;
                document.BitField3 = Documents1DTO.BitField3;
                document.BitField4 = Documents1DTO.BitField4;
                document.BitField5 = Documents1DTO.BitField5;
                document.BitField6 = Documents1DTO.BitField6;
                document.BitField7 = Documents1DTO.BitField7;
                document.BitField8 = Documents1DTO.BitField8;
                document.BitField9 = Documents1DTO.BitField9;
                document.BitField10 = Documents1DTO.BitField10;
                document.ComboField1 = Documents1DTO.ComboField1;
                document.ComboField2 = Documents1DTO.ComboField2;
                document.ComboField3 = Documents1DTO.ComboField3;
                document.ComboField4 = Documents1DTO.ComboField4;
                document.ComboField5 = Documents1DTO.ComboField5;
                document.ComboField6 = Documents1DTO.ComboField6;
                document.ComboField7 = Documents1DTO.ComboField7;
                document.ComboField8 = Documents1DTO.ComboField8;
                document.ComboField9 = Documents1DTO.ComboField9;
                document.ComboField10 = Documents1DTO.ComboField10;
                document.CommandField1 = Documents1DTO.CommandField1;
                document.CommandField2 = Documents1DTO.CommandField2;
                document.CommandField3 = Documents1DTO.CommandField3;
                document.CommandField4 = Documents1DTO.CommandField4;
                document.CommandField5 = Documents1DTO.CommandField5;
                document.CommandField6 = Documents1DTO.CommandField6;
                document.CommandField7 = Documents1DTO.CommandField7;
                document.CommandField8 = Documents1DTO.CommandField8;
                document.CommandField9 = Documents1DTO.CommandField9;
                document.CommandField10 = Documents1DTO.CommandField10;
                document.RbelmetroCorrection = Documents1DTO.RbelmetroCorrection;
                document.CopyInfo = Documents1DTO.CopyInfo;
                document.RecordByUserId = Documents1DTO.RecordByUserId;
                document.TextField26 = Documents1DTO.TextField26;
                document.TextField27 = Documents1DTO.TextField27;
                document.TextField28 = Documents1DTO.TextField28;
                document.TextField29 = Documents1DTO.TextField29;
                document.TextField30 = Documents1DTO.TextField30;
                document.TextField31 = Documents1DTO.TextField31;
                document.TextField32 = Documents1DTO.TextField32;
                document.TextField33 = Documents1DTO.TextField33;
                document.TextField34 = Documents1DTO.TextField34;
                document.TextField35 = Documents1DTO.TextField35;
                document.TextField36 = Documents1DTO.TextField36;
                document.IndexStatus = Documents1DTO.IndexStatus;
                document.ParentDocId = Documents1DTO.ParentDocId;
                document.BackPostBatchId = Documents1DTO.BackPostBatchId;
                document.ScanDate = Documents1DTO.ScanDate;
                document.ScanByUserId = Documents1DTO.ScanByUserId;
                document.ImageQCDate = Documents1DTO.ImageQCDate;
                document.ImageQCByUserId = Documents1DTO.ImageQCByUserId;
                document.ReturnDate = Documents1DTO.ReturnDate;
                document.ReturnByUserId = Documents1DTO.ReturnByUserId;
                document.ScanLocation = Documents1DTO.ScanLocation;
                document.ScanDuration = Documents1DTO.ScanDuration;
                document.PrepLocation = Documents1DTO.PrepLocation;
                document.PrepDuration = Documents1DTO.PrepDuration;
                document.ImageQCLocation = Documents1DTO.ImageQCLocation;
                document.ImageQCDuration = Documents1DTO.ImageQCDuration;
                document.ReturnLocation = Documents1DTO.ReturnLocation;
                document.ReturnDuration = Documents1DTO.ReturnDuration;
                document.IndexLocation = Documents1DTO.IndexLocation;
                document.IndexDuration = Documents1DTO.IndexDuration;
                document.VerifyLocation = Documents1DTO.VerifyLocation;
                document.VerifyDuration = Documents1DTO.VerifyDuration;
                document.FullServiceLocation = Documents1DTO.FullServiceLocation;
                document.FullServiceDuration = Documents1DTO.FullServiceDuration;
                document.BackPostIndexLocation = Documents1DTO.BackPostIndexLocation;
                document.BackPostIndexDuration = Documents1DTO.BackPostIndexDuration;
                document.BackPostVerifyLocation = Documents1DTO.BackPostVerifyLocation;
                document.BackPostVerifyDuration = Documents1DTO.BackPostVerifyDuration;
                document.BelmeTroLocation = Documents1DTO.BelmeTroLocation;
                document.BelmeTroDuration = Documents1DTO.BelmeTroDuration;
                document.MarriageLocation = Documents1DTO.MarriageLocation;
                document.MarriageDuration = Documents1DTO.MarriageDuration;
                document.PassportLocation = Documents1DTO.PassportLocation;
                document.PassportDuration = Documents1DTO.PassportDuration;
                document.SearchLocation = Documents1DTO.SearchLocation;
                document.SearchDuration = Documents1DTO.SearchDuration;
                document.DeferredLocation = Documents1DTO.DeferredLocation;
                document.DeferredDuration = Documents1DTO.DeferredDuration;
                document.CashierLocation = Documents1DTO.CashierLocation;
                document.CashierDuration = Documents1DTO.CashierDuration;
                document.ElectronicRequestLocation = Documents1DTO.ElectronicRequestLocation;
                document.ElectronicRequestDuration = Documents1DTO.ElectronicRequestDuration;
                document.PaperRequestLocation = Documents1DTO.PaperRequestLocation;
                document.PaperRequestDuration = Documents1DTO.PaperRequestDuration;
                document.DateField11 = Documents1DTO.DateField11;
                document.DateField12 = Documents1DTO.DateField12;
                document.DateField13 = Documents1DTO.DateField13;
                document.DateField14 = Documents1DTO.DateField14;
                document.DateField15 = Documents1DTO.DateField15;
                document.DateField16 = Documents1DTO.DateField16;
                document.DateField17 = Documents1DTO.DateField17;
                document.DateField18 = Documents1DTO.DateField18;
                document.DateField19 = Documents1DTO.DateField19;
                document.DateField20 = Documents1DTO.DateField20;
                document.TextField37 = Documents1DTO.TextField37;
                document.TextField38 = Documents1DTO.TextField38;
                document.TextField39 = Documents1DTO.TextField39;
                document.TextField40 = Documents1DTO.TextField40;
                document.TextField41 = Documents1DTO.TextField41;
                document.TextField42 = Documents1DTO.TextField42;
                document.TextField43 = Documents1DTO.TextField43;
                document.TextField44 = Documents1DTO.TextField44;
                document.TextField45 = Documents1DTO.TextField45;
                document.TextField46 = Documents1DTO.TextField46;
                document.TextField47 = Documents1DTO.TextField47;
                document.TextField48 = Documents1DTO.TextField48;
                document.TextField49 = Documents1DTO.TextField49;
                document.TextField50 = Documents1DTO.TextField50;
                document.TextField51 = Documents1DTO.TextField51;
                document.TextField52 = Documents1DTO.TextField52;
                document.TextField53 = Documents1DTO.TextField53;
                document.TextField54 = Documents1DTO.TextField54;
                document.TextField55 = Documents1DTO.TextField55;
                document.TextField56 = Documents1DTO.TextField56;
                document.TextField57 = Documents1DTO.TextField57;
                document.TextField58 = Documents1DTO.TextField58;
                document.TextField59 = Documents1DTO.TextField59;
                document.TextField60 = Documents1DTO.TextField60;
                document.TextField61 = Documents1DTO.TextField61;
                document.TextField62 = Documents1DTO.TextField62;
                document.TextField63 = Documents1DTO.TextField63;
                document.TextField64 = Documents1DTO.TextField64;
                document.TextField65 = Documents1DTO.TextField65;
                document.TextField66 = Documents1DTO.TextField66;
                document.TextField67 = Documents1DTO.TextField67;
                document.TextField68 = Documents1DTO.TextField68;
                document.TextField69 = Documents1DTO.TextField69;
                document.TextField70 = Documents1DTO.TextField70;
                document.TextField71 = Documents1DTO.TextField71;
                document.TextField72 = Documents1DTO.TextField72;
                document.TextField73 = Documents1DTO.TextField73;
                document.TextField74 = Documents1DTO.TextField74;
                document.TextField75 = Documents1DTO.TextField75;
                document.TextField76 = Documents1DTO.TextField76;
                document.TextField77 = Documents1DTO.TextField77;
                document.TextField78 = Documents1DTO.TextField78;
                document.TextField79 = Documents1DTO.TextField79;
                document.TextField80 = Documents1DTO.TextField80;
                document.SentToAssessorDate = Documents1DTO.SentToAssessorDate;
                document.ReleaseDate = Documents1DTO.ReleaseDate;
                document.SubscriptionMonths = Documents1DTO.SubscriptionMonths;
                // As in every block, the three transfer-form values are copied separately, with no
                // check that they are set together.
                document.TransferFormRedactId = Documents1DTO.TransferFormRedactId;
                document.TransferFormRedactStatus = Documents1DTO.TransferFormRedactStatus;
                document.TransferFormRedactKey = Documents1DTO.TransferFormRedactKey;
                document.NumericField1 = Documents1DTO.NumericField1;
                document.NumericField2 = Documents1DTO.NumericField2;
                document.NumericField3 = Documents1DTO.NumericField3;
                document.NumericField4 = Documents1DTO.NumericField4;
                document.NumericField5 = Documents1DTO.NumericField5;
                document.NumericField6 = Documents1DTO.NumericField6;
                document.NumericField7 = Documents1DTO.NumericField7;
                document.NumericField8 = Documents1DTO.NumericField8;
                document.NumericField9 = Documents1DTO.NumericField9;
                document.NumericField10 = Documents1DTO.NumericField10;
                document.NumericField11 = Documents1DTO.NumericField11;
                document.NumericField12 = Documents1DTO.NumericField12;
                document.NumericField13 = Documents1DTO.NumericField13;
                document.NumericField14 = Documents1DTO.NumericField14;
                document.NumericField15 = Documents1DTO.NumericField15;
                document.NumericField16 = Documents1DTO.NumericField16;
                document.NumericField17 = Documents1DTO.NumericField17;
                document.NumericField18 = Documents1DTO.NumericField18;
                document.NumericField19 = Documents1DTO.NumericField19;
                document.NumericField20 = Documents1DTO.NumericField20;
                document.Confidential = Documents1DTO.Confidential;
                document.Index1 = Documents1DTO.Index1;
                document.Index2 = Documents1DTO.Index2;
                document.Index3 = Documents1DTO.Index3;
                document.Indexing1Date = Documents1DTO.Indexing1Date;
                document.Indexing1ByUserId = Documents1DTO.Indexing1ByUserId;
                document.Indexing1Duration = Documents1DTO.Indexing1Duration;
                document.Indexing1Location = Documents1DTO.Indexing1Location;
                document.Indexing2Date = Documents1DTO.Indexing2Date;
                document.Indexing2ByUserId = Documents1DTO.Indexing2ByUserId;
                document.Indexing2Duration = Documents1DTO.Indexing2Duration;
                document.Indexing2Location = Documents1DTO.Indexing2Location;
                document.Indexing3Date = Documents1DTO.Indexing3Date;
                document.Indexing3ByUserId = Documents1DTO.Indexing3ByUserId;
                document.Indexing3Duration = Documents1DTO.Indexing3Duration;
                document.Indexing3Location = Documents1DTO.Indexing3Location;

                // Each entity is appended after whatever the constructor left in the collection,
                // in DTO list order. A DTO whose lists hold 3 and 1 items adds four new entities:
                // three to Documents and one to Documents1.
                redact.Documents1.Add(document);
            }

            // Documents keep the RedactId from the DTO. Linking them to this Redact's Id is left
            // to the caller.
            return redact;
        }

        /// <summary>
        /// Returns the XML text for this object without touching the file system; SaveToXML is
        /// built on it. The result is whatever the serializer produces for the given arguments, and
        /// this method adds nothing before or after it.
        /// </summary>
        public string ToXML()
        {
            // Serializes this instance by its runtime type, so a subclass instance is written with
            // its own members. The false flag and the empty string are passed through unchanged to
            // the serializer, and LoadXML passes the same empty string when reading back.
            return Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        /// <summary>
        /// Writes this object's XML to the given path, replacing any file already there. Its
        /// directory must exist, or Move throws and the temp file stays behind.
        /// </summary>
        public void SaveToXML(string file)
        {
            // The XML is built completely before any file is touched. If serialization throws,
            // neither the temp folder nor the target path has been changed.
            string sXML = this.ToXML();
            // GetRandomFileName only builds a name and creates no file; WriteAllText below creates
            // it. When the temp folder and the target are on different volumes, Move copies the
            // file and then deletes the source rather than renaming it.
            string fileTemp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // With no encoding given, File.WriteAllText writes UTF-8 without a byte order mark,
            // and File.ReadAllText in LoadXMLFromFile reads UTF-8 by default, so the two agree. If
            // this write throws, the method ends before the target file is deleted.
            File.WriteAllText(fileTemp, sXML);

            // File.Move throws IOException when the target file already exists, so an earlier file
            // at the target is deleted first and then replaced by the new one.
            // The full text is written to the temp folder first, so the target name only appears
            // once the whole XML has been written.
            if (File.Exists(file))
                File.Delete(file);
            // The target receives exactly the text written to the temp file above. For a target
            // "out.xml" that already exists, the steps are: write the temp file, delete out.xml,
            // then move the temp file to out.xml. Between the delete and the move, no file exists
            // at the target path.
            File.Move(fileTemp, file);
            // After a successful Move nothing is left at fileTemp, and File.Delete does not throw
            // for a missing file, so this line only matters if the earlier steps change.
            File.Delete(fileTemp);
        }

        /// <summary>
        /// Parses XML text produced by ToXML into a new RedactDTO. Whether null, empty or malformed
        /// input throws or returns null is decided by the serializer, not here.
        /// </summary>
        public static RedactDTO LoadXML(string xml)
        {
            // The second argument is the same empty string that ToXML passes, so reading and
            // writing hand the serializer the same value for that parameter. The type argument
            // fixes the result type as RedactDTO.
            RedactDTO item = Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<RedactDTO>(xml, "");
            // The result is returned without any check, so whatever the serializer produces,
            // including null, reaches the caller unchanged.
            return item;
        }

        /// <summary>
        /// Reads the whole file into memory as text, then parses it the same way LoadXML does. A
        /// missing file throws from File.ReadAllText before any parsing starts.
        /// </summary>
        public static RedactDTO LoadXMLFromFile(string file)
        {
            // File.ReadAllText reads UTF-8 by default and honors a byte order mark if one is
            // present, which matches the text SaveToXML writes. The whole file is held in memory
            // as one string before parsing starts, so memory use grows with the size of the file.
            RedactDTO item = Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<RedactDTO>(File.ReadAllText(file), "");
            // The result goes back on the same path as in LoadXML, with no check on what the
            // serializer returned.
            return item;
        }
    }
}

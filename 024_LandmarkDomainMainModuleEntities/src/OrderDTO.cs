/*
 * Converts an order and its eight child collections between the domain entity types and matching
 * data-transfer types, and reads and writes the transfer form as XML. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO mirror each other. Each builds a fresh root object, copies the scalar
 * properties one by one, then walks every child collection and appends a newly built counterpart
 * to the matching list. The constructor's list setup is what lets the DTO side append without null
 * checks. ToXML hands the whole object graph to the shared Serializer, SaveToXML writes that text
 * through a temp file, and the two Load methods turn XML text back into an OrderDTO.
 */
using System;
using System.Collections.Generic;

using System.IO;

using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Carries an order's own values plus eight lists of child records. No property validates or
    /// derives anything from another, so every value is whatever the last mapper or deserializer
    /// put there. The class does nothing beyond the two mapping methods and the XML helpers.
    /// </summary>
    public class OrderDTO
    {
        /// <summary>
        /// Creates every child list empty, so GetDTOFromDomainEntity can call Add on each one at
        /// once and a DTO built by hand holds zero children rather than null. For example, mapping
        /// an Order that has three documents and no refunds gives Documents.Count of 3 and an
        /// empty, non-null Refunds list.
        /// </summary>
        public OrderDTO()
        {
            // The lists are created in the same order the mapping loops fill them, though that
            // order has no effect here. A child list added to the class needs its own line in this
            // constructor, or its first Add in GetDTOFromDomainEntity throws
            // NullReferenceException.
            Documents = new List<DocumentDTO>();
            OrderMiscellaneous = new List<OrderMiscellaneouDTO>();
            Suspenses = new List<SuspenseDTO>();
            BelmeTros = new List<BelmeTroDTO>();
            Queues = new List<QueueDTO>();
            Refunds = new List<RefundDTO>();
            BelmeTroParticipants = new List<BelmeTroParticipantDTO>();
            CheckRequests = new List<CheckRequestDTO>();
        }

        /// <summary>
        /// Both mappers copy this straight through, so a DTO keeps the identity of the entity it
        /// came from. A DTO made with new starts at 0, and nothing in this class checks that an id
        /// was set before GetDomainEntityFromDTO copies it onto a new Order.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Nullable ids like this one pass through as null when the source has none. Neither mapper
        /// substitutes 0 or looks the referenced record up, so null and 0 stay distinct after a
        /// round trip.
        /// </summary>
        public long? AgentId { get; set; }
        public String OrderName { get; set; }
        /// <summary>
        /// The address block, from Address1 through PhoneNumber, is copied field by field. Refunds
        /// and check requests have their own address fields, and these order-level values are never
        /// used to fill them.
        /// </summary>
        public String Address1 { get; set; }
        public String Address2 { get; set; }
        public String City { get; set; }
        public String State { get; set; }
        public String Zip { get; set; }
        public String PhoneNumber { get; set; }
        public String ContactName { get; set; }
        public String ProcessDirections { get; set; }
        public String OrderSource { get; set; }
        public String Bin { get; set; }
        public String Status { get; set; }
        /// <summary>
        /// Held as its own value and never recomputed from Documents. An Order with DocumentCount 5
        /// whose Documents collection holds only 2 entries maps to a DTO with DocumentCount 5 and
        /// Documents.Count 2, and mapping back keeps that gap.
        /// </summary>
        public int? DocumentCount { get; set; }
        /// <summary>
        /// LockByUserId, LockDate and LockWorkstation are three independent values. The mappers
        /// copy each one separately and nothing here sets, clears or checks them as a group, so a
        /// DTO can carry a LockDate with a null LockByUserId or the reverse.
        /// </summary>
        public int? LockByUserId { get; set; }
        public DateTime? LockDate { get; set; }
        /// <summary>
        /// Unlike ModifyByUserId and ModifyDate, this and CreateDate are not nullable. A DTO made
        /// with new and never filled therefore carries 0 and DateTime.MinValue, and
        /// GetDomainEntityFromDTO passes those defaults on to the Order unchanged.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public int? TransactionType { get; set; }
        public String ReturnCode { get; set; }
        /// <summary>
        /// A stored flag that both mappers copy as it is. It is not set from whether BelmeTros or
        /// BelmeTroParticipants contain anything, so the flag and those lists can disagree.
        /// </summary>
        public bool? BelmeTroOrder { get; set; }
        public String WillCall { get; set; }
        public String AttentionTo { get; set; }
        public bool? DoNotPrintAgentMailLabel { get; set; }
        public String Location { get; set; }
        public long? WebUserId { get; set; }
        /// <summary>
        /// SubmitterID and ParticipantID are strings, unlike the numeric ids around them. They are
        /// copied as text with no parsing, so an empty string and null stay different after
        /// mapping.
        /// </summary>
        public String SubmitterID { get; set; }
        public String ParticipantID { get; set; }
        public String SubmitterCompanyName { get; set; }
        public String SubmitterContactName { get; set; }
        public String ParticipantCompanyName { get; set; }
        public String ParticipantContactName { get; set; }
        /// <summary>
        /// Email, Department and Location are copied as plain strings with no trimming or format
        /// check, so whatever text the entity or the XML holds is passed on unchanged.
        /// </summary>
        public String Email { get; set; }
        public String LockWorkstation { get; set; }
        public String Department { get; set; }
        public long? AgentContactId { get; set; }
        /// <summary>
        /// Copied as a nullable decimal with no rounding or scale change, so a balance of 12.345
        /// stays 12.345 in both directions. Null stays null rather than becoming 0.
        /// </summary>
        public decimal? LedgerBalance { get; set; }
        /// <summary>
        /// PrevTransferOrderId and NextTransferOrderId are raw ids of other orders. Neither mapper
        /// follows them, so a DTO never contains the linked orders themselves, only their numbers.
        /// </summary>
        public long? PrevTransferOrderId { get; set; }
        public long? NextTransferOrderId { get; set; }
        public String BondStatus { get; set; }
        /// <summary>
        /// Nullable, so a missing stage stays null through both mappers instead of turning into 0.
        /// </summary>
        public int? Stage { get; set; }

        /// <summary>
        /// The child lists have public setters, so callers or a deserializer may replace them. A
        /// list set to null makes the matching foreach in GetDomainEntityFromDTO throw
        /// NullReferenceException, while an empty list just produces no children of that kind.
        /// </summary>
        public List<DocumentDTO> Documents { get; set; }
        public List<OrderMiscellaneouDTO> OrderMiscellaneous { get; set; }
        public List<SuspenseDTO> Suspenses { get; set; }
        public List<BelmeTroDTO> BelmeTros { get; set; }
        public List<QueueDTO> Queues { get; set; }
        public List<RefundDTO> Refunds { get; set; }
        public List<BelmeTroParticipantDTO> BelmeTroParticipants { get; set; }
        public List<CheckRequestDTO> CheckRequests { get; set; }

        /// <summary>
        /// Builds a new OrderDTO from an Order in two phases: all scalar properties first, then one
        /// loop per child collection in the order Documents, OrderMiscellaneous, Suspenses,
        /// BelmeTros, Queues, Refunds, BelmeTroParticipants, CheckRequests. A null item throws
        /// NullReferenceException on the first property read. Any child collection on the Order
        /// that is null when its foreach starts throws the same way. The Order is only read here,
        /// never changed.
        /// </summary>
        public static OrderDTO GetDTOFromDomainEntity(Order item)
        {
            // A fresh DTO is used rather than one passed in, so its eight lists start empty from
            // the constructor and the loops below only append. Calling the method twice on the
            // same Order yields two separate DTOs that share no lists.
            OrderDTO retItem = new OrderDTO();
            // This scalar block mirrors the one in GetDomainEntityFromDTO. A property added to
            // both Order and OrderDTO needs an assignment in both blocks. If it is left out here,
            // it is silently dropped from every DTO; if it is left out there, it never reaches the
            // rebuilt Order.
            retItem.Id = item.Id;
            retItem.AgentId = item.AgentId;
            retItem.OrderName = item.OrderName;
            retItem.Address1 = item.Address1;
            retItem.Address2 = item.Address2;
            retItem.City = item.City;
            retItem.State = item.State;
            retItem.Zip = item.Zip;
            retItem.PhoneNumber = item.PhoneNumber;
            retItem.ContactName = item.ContactName;
            retItem.ProcessDirections = item.ProcessDirections;
            retItem.OrderSource = item.OrderSource;
            retItem.Bin = item.Bin;
            retItem.Status = item.Status;
            // Taken from the entity's stored value, not from item.Documents, even though that
            // collection is walked further down.
            retItem.DocumentCount = item.DocumentCount;
            retItem.LockByUserId = item.LockByUserId;
            retItem.LockDate = item.LockDate;
            // The two audit pairs differ in nullability. CreateByUserId and CreateDate are plain
            // long and DateTime on the DTO, while ModifyByUserId and ModifyDate are nullable, so
            // only the modify pair can come through as null.
            retItem.CreateByUserId = item.CreateByUserId;
            retItem.CreateDate = item.CreateDate;
            retItem.ModifyByUserId = item.ModifyByUserId;
            retItem.ModifyDate = item.ModifyDate;
            retItem.TransactionType = item.TransactionType;
            retItem.ReturnCode = item.ReturnCode;
            retItem.BelmeTroOrder = item.BelmeTroOrder;
            retItem.WillCall = item.WillCall;
            retItem.AttentionTo = item.AttentionTo;
            retItem.DoNotPrintAgentMailLabel = item.DoNotPrintAgentMailLabel;
            retItem.Location = item.Location;
            retItem.WebUserId = item.WebUserId;
            retItem.SubmitterID = item.SubmitterID;
            retItem.ParticipantID = item.ParticipantID;
            retItem.SubmitterCompanyName = item.SubmitterCompanyName;
            retItem.SubmitterContactName = item.SubmitterContactName;
            retItem.ParticipantCompanyName = item.ParticipantCompanyName;
            retItem.ParticipantContactName = item.ParticipantContactName;
            retItem.Email = item.Email;
            retItem.LockWorkstation = item.LockWorkstation;
            retItem.Department = item.Department;
            retItem.AgentContactId = item.AgentContactId;
            // Copied as a value and not recalculated from Refunds or CheckRequests, both of which
            // are mapped later in this method.
            retItem.LedgerBalance = item.LedgerBalance;
            retItem.PrevTransferOrderId = item.PrevTransferOrderId;
            retItem.NextTransferOrderId = item.NextTransferOrderId;
            retItem.BondStatus = item.BondStatus;
            retItem.Stage = item.Stage;

            // The variable is declared once outside the loop, but each pass assigns it a new
            // DocumentDTO before filling it. That new is what keeps the entries distinct. Filling
            // and adding one shared instance would leave the list holding the same object several
            // times, all showing the last document's values.
            DocumentDTO documentdto;
            // Documents are appended in the order the entity's collection enumerates them, so
            // position i in the DTO list matches position i in the source. Nothing here sorts by
            // DocumentSequence or Id, and duplicate entries are copied as duplicates.
            foreach (var document in item.Documents)
            {
                // Any DocumentDTO member not assigned below keeps the value a newly constructed
                // DocumentDTO has.
                documentdto = new DocumentDTO();
                documentdto.Id = document.Id;
                // Read from the document itself rather than set from item.Id. A child whose
                // OrderId differs from its parent's Id keeps that differing value in the DTO.
                documentdto.OrderId = document.OrderId;
                documentdto.DocumentTypeId = document.DocumentTypeId;
                documentdto.PageCount = document.PageCount;
                documentdto.NameCount = document.NameCount;
                documentdto.Consideration1 = document.Consideration1;
                documentdto.Consideration2 = document.Consideration2;
                documentdto.PublicSecurity = document.PublicSecurity;
                documentdto.BookNumber = document.BookNumber;
                documentdto.PageNumber = document.PageNumber;
                documentdto.ClerkFileNumber = document.ClerkFileNumber;
                documentdto.RecordDate = document.RecordDate;
                documentdto.DirectDocumentNameId = document.DirectDocumentNameId;
                documentdto.ReverseDocumentNameId = document.ReverseDocumentNameId;
                documentdto.ReturnName = document.ReturnName;
                documentdto.ReturnAddress1 = document.ReturnAddress1;
                documentdto.ReturnAddress2 = document.ReturnAddress2;
                documentdto.ReturnCity = document.ReturnCity;
                documentdto.ReturnState = document.ReturnState;
                documentdto.CreateByUserId = document.CreateByUserId;
                documentdto.CreateDate = document.CreateDate;
                documentdto.ModifyByUserId = document.ModifyByUserId;
                documentdto.ModifyDate = document.ModifyDate;
                documentdto.ReturnZip = document.ReturnZip;
                documentdto.Notes = document.Notes;
                // Only copied: the loop neither renumbers documents nor checks that sequence
                // values are unique or contiguous.
                documentdto.DocumentSequence = document.DocumentSequence;
                documentdto.BookType = document.BookType;
                documentdto.Status = document.Status;
                documentdto.AcknowledgementDate = document.AcknowledgementDate;
                documentdto.FilingDate = document.FilingDate;
                documentdto.SearchDocumentId = document.SearchDocumentId;
                documentdto.Category = document.Category;
                documentdto.PrepByUserId = document.PrepByUserId;
                documentdto.PrepByDate = document.PrepByDate;
                documentdto.IndexByUserId = document.IndexByUserId;
                documentdto.IndexDate = document.IndexDate;
                documentdto.VerifyByUserId = document.VerifyByUserId;
                documentdto.VerifyDate = document.VerifyDate;
                // Security, the three Redact values and, further down, the three
                // TransferFormRedact values are each copied on their own. No check is made of how
                // they relate to one another.
                documentdto.Security = document.Security;
                documentdto.RedactStatus = document.RedactStatus;
                documentdto.RedactKey = document.RedactKey;
                documentdto.RedactId = document.RedactId;
                // The numbered generic fields come in fixed blocks: TextField1 to 80, DateField1
                // to 20, BitField1 to 10, ComboField1 to 10, CommandField1 to 10 and NumericField1
                // to 20. Their assignments are split across this loop and are not in numeric
                // order, so search the whole loop when looking for one field.
                documentdto.TextField1 = document.TextField1;
                documentdto.TextField2 = document.TextField2;
                documentdto.TextField3 = document.TextField3;
                documentdto.TextField4 = document.TextField4;
                documentdto.TextField5 = document.TextField5;
                documentdto.TextField6 = document.TextField6;
                documentdto.TextField7 = document.TextField7;
                documentdto.TextField8 = document.TextField8;
                documentdto.TextField9 = document.TextField9;
                documentdto.TextField10 = document.TextField10;
                documentdto.TextField11 = document.TextField11;
                documentdto.TextField12 = document.TextField12;
                documentdto.TextField13 = document.TextField13;
                documentdto.TextField14 = document.TextField14;
                documentdto.TextField15 = document.TextField15;
                documentdto.TextField16 = document.TextField16;
                documentdto.TextField17 = document.TextField17;
                documentdto.TextField18 = document.TextField18;
                documentdto.TextField19 = document.TextField19;
                documentdto.TextField20 = document.TextField20;
                documentdto.TextField21 = document.TextField21;
                documentdto.TextField22 = document.TextField22;
                documentdto.TextField23 = document.TextField23;
                documentdto.TextField24 = document.TextField24;
                documentdto.TextField25 = document.TextField25;
                documentdto.DateField1 = document.DateField1;
                documentdto.DateField2 = document.DateField2;
                documentdto.DateField3 = document.DateField3;
                documentdto.DateField4 = document.DateField4;
                documentdto.DateField5 = document.DateField5;
                documentdto.DateField6 = document.DateField6;
                documentdto.DateField7 = document.DateField7;
                documentdto.DateField8 = document.DateField8;
                documentdto.DateField9 = document.DateField9;
                documentdto.DateField10 = document.DateField10;
                documentdto.BitField1 = document.BitField1;
                documentdto.BitField2 = document.BitField2;
                documentdto.BitField3 = document.BitField3;
                documentdto.BitField4 = document.BitField4;
                documentdto.BitField5 = document.BitField5;
                documentdto.BitField6 = document.BitField6;
                documentdto.BitField7 = document.BitField7;
                documentdto.BitField8 = document.BitField8;
                documentdto.BitField9 = document.BitField9;
                documentdto.BitField10 = document.BitField10;
                documentdto.ComboField1 = document.ComboField1;
                documentdto.ComboField2 = document.ComboField2;
                documentdto.ComboField3 = document.ComboField3;
                documentdto.ComboField4 = document.ComboField4;
                documentdto.ComboField5 = document.ComboField5;
                documentdto.ComboField6 = document.ComboField6;
                documentdto.ComboField7 = document.ComboField7;
                documentdto.ComboField8 = document.ComboField8;
                documentdto.ComboField9 = document.ComboField9;
                documentdto.ComboField10 = document.ComboField10;
                documentdto.CommandField1 = document.CommandField1;
                documentdto.CommandField2 = document.CommandField2;
                documentdto.CommandField3 = document.CommandField3;
                documentdto.CommandField4 = document.CommandField4;
                documentdto.CommandField5 = document.CommandField5;
                documentdto.CommandField6 = document.CommandField6;
                documentdto.CommandField7 = document.CommandField7;
                documentdto.CommandField8 = document.CommandField8;
                documentdto.CommandField9 = document.CommandField9;
                documentdto.CommandField10 = document.CommandField10;
                documentdto.RbelmetroCorrection = document.RbelmetroCorrection;
                documentdto.CopyInfo = document.CopyInfo;
                documentdto.RecordByUserId = document.RecordByUserId;
                // TextField26 to TextField36 continue the first text block here. TextField37
                // onwards resume after DateField20, and together the blocks cover 1 to 80 with no
                // gaps.
                documentdto.TextField26 = document.TextField26;
                documentdto.TextField27 = document.TextField27;
                documentdto.TextField28 = document.TextField28;
                documentdto.TextField29 = document.TextField29;
                documentdto.TextField30 = document.TextField30;
                documentdto.TextField31 = document.TextField31;
                documentdto.TextField32 = document.TextField32;
                documentdto.TextField33 = document.TextField33;
                documentdto.TextField34 = document.TextField34;
                documentdto.TextField35 = document.TextField35;
                documentdto.TextField36 = document.TextField36;
                documentdto.IndexStatus = document.IndexStatus;
                // ParentDocId and BackPostBatchId are stored as ids only. The loop does not look
                // for the parent among this order's other documents.
                documentdto.ParentDocId = document.ParentDocId;
                documentdto.BackPostBatchId = document.BackPostBatchId;
                // Each processing step from here on is carried as separate values. Scan, for
                // example, has a Date, ByUserId, Location and Duration, while some steps, such as
                // FullService, have only a Location and Duration. Each value is copied on its own
                // and none is derived from another, so no duration is computed from two dates.
                documentdto.ScanDate = document.ScanDate;
                documentdto.ScanByUserId = document.ScanByUserId;
                documentdto.ImageQCDate = document.ImageQCDate;
                documentdto.ImageQCByUserId = document.ImageQCByUserId;
                documentdto.ReturnDate = document.ReturnDate;
                documentdto.ReturnByUserId = document.ReturnByUserId;
                documentdto.ScanLocation = document.ScanLocation;
                documentdto.ScanDuration = document.ScanDuration;
                documentdto.PrepLocation = document.PrepLocation;
                documentdto.PrepDuration = document.PrepDuration;
                documentdto.ImageQCLocation = document.ImageQCLocation;
                documentdto.ImageQCDuration = document.ImageQCDuration;
                documentdto.ReturnLocation = document.ReturnLocation;
                documentdto.ReturnDuration = document.ReturnDuration;
                documentdto.IndexLocation = document.IndexLocation;
                documentdto.IndexDuration = document.IndexDuration;
                documentdto.VerifyLocation = document.VerifyLocation;
                documentdto.VerifyDuration = document.VerifyDuration;
                documentdto.FullServiceLocation = document.FullServiceLocation;
                documentdto.FullServiceDuration = document.FullServiceDuration;
                documentdto.BackPostIndexLocation = document.BackPostIndexLocation;
                documentdto.BackPostIndexDuration = document.BackPostIndexDuration;
                documentdto.BackPostVerifyLocation = document.BackPostVerifyLocation;
                documentdto.BackPostVerifyDuration = document.BackPostVerifyDuration;
                documentdto.BelmeTroLocation = document.BelmeTroLocation;
                documentdto.BelmeTroDuration = document.BelmeTroDuration;
                documentdto.MarriageLocation = document.MarriageLocation;
                documentdto.MarriageDuration = document.MarriageDuration;
                documentdto.PassportLocation = document.PassportLocation;
                documentdto.PassportDuration = document.PassportDuration;
                documentdto.SearchLocation = document.SearchLocation;
                documentdto.SearchDuration = document.SearchDuration;
                documentdto.DeferredLocation = document.DeferredLocation;
                documentdto.DeferredDuration = document.DeferredDuration;
                documentdto.CashierLocation = document.CashierLocation;
                documentdto.CashierDuration = document.CashierDuration;
                documentdto.ElectronicRequestLocation = document.ElectronicRequestLocation;
                documentdto.ElectronicRequestDuration = document.ElectronicRequestDuration;
                documentdto.PaperRequestLocation = document.PaperRequestLocation;
                documentdto.PaperRequestDuration = document.PaperRequestDuration;
                documentdto.DateField11 = document.DateField11;
                documentdto.DateField12 = document.DateField12;
                documentdto.DateField13 = document.DateField13;
                documentdto.DateField14 = document.DateField14;
                documentdto.DateField15 = document.DateField15;
                documentdto.DateField16 = document.DateField16;
                documentdto.DateField17 = document.DateField17;
                documentdto.DateField18 = document.DateField18;
                documentdto.DateField19 = document.DateField19;
                documentdto.DateField20 = document.DateField20;
                documentdto.TextField37 = document.TextField37;
                documentdto.TextField38 = document.TextField38;
                documentdto.TextField39 = document.TextField39;
                documentdto.TextField40 = document.TextField40;
                documentdto.TextField41 = document.TextField41;
                documentdto.TextField42 = document.TextField42;
                documentdto.TextField43 = document.TextField43;
                documentdto.TextField44 = document.TextField44;
                documentdto.TextField45 = document.TextField45;
                documentdto.TextField46 = document.TextField46;
                documentdto.TextField47 = document.TextField47;
                documentdto.TextField48 = document.TextField48;
                documentdto.TextField49 = document.TextField49;
                documentdto.TextField50 = document.TextField50;
                documentdto.TextField51 = document.TextField51;
                documentdto.TextField52 = document.TextField52;
                documentdto.TextField53 = document.TextField53;
                documentdto.TextField54 = document.TextField54;
                documentdto.TextField55 = document.TextField55;
                documentdto.TextField56 = document.TextField56;
                documentdto.TextField57 = document.TextField57;
                documentdto.TextField58 = document.TextField58;
                documentdto.TextField59 = document.TextField59;
                documentdto.TextField60 = document.TextField60;
                documentdto.TextField61 = document.TextField61;
                documentdto.TextField62 = document.TextField62;
                documentdto.TextField63 = document.TextField63;
                documentdto.TextField64 = document.TextField64;
                documentdto.TextField65 = document.TextField65;
                documentdto.TextField66 = document.TextField66;
                documentdto.TextField67 = document.TextField67;
                documentdto.TextField68 = document.TextField68;
                documentdto.TextField69 = document.TextField69;
                documentdto.TextField70 = document.TextField70;
                documentdto.TextField71 = document.TextField71;
                documentdto.TextField72 = document.TextField72;
                documentdto.TextField73 = document.TextField73;
                documentdto.TextField74 = document.TextField74;
                documentdto.TextField75 = document.TextField75;
                documentdto.TextField76 = document.TextField76;
                documentdto.TextField77 = document.TextField77;
                documentdto.TextField78 = document.TextField78;
                documentdto.TextField79 = document.TextField79;
                documentdto.TextField80 = document.TextField80;
                // SentToAssessorDate, ReleaseDate and SubscriptionMonths are copied as plain
                // values. No date is calculated from another using the month count.
                documentdto.SentToAssessorDate = document.SentToAssessorDate;
                documentdto.ReleaseDate = document.ReleaseDate;
                documentdto.SubscriptionMonths = document.SubscriptionMonths;
                documentdto.TransferFormRedactId = document.TransferFormRedactId;
                documentdto.TransferFormRedactStatus = document.TransferFormRedactStatus;
                documentdto.TransferFormRedactKey = document.TransferFormRedactKey;
                // NumericField1 to NumericField20 are copied as they are, with no rounding or
                // conversion between them.
                documentdto.NumericField1 = document.NumericField1;
                documentdto.NumericField2 = document.NumericField2;
                documentdto.NumericField3 = document.NumericField3;
                documentdto.NumericField4 = document.NumericField4;
                documentdto.NumericField5 = document.NumericField5;
                documentdto.NumericField6 = document.NumericField6;
                documentdto.NumericField7 = document.NumericField7;
                documentdto.NumericField8 = document.NumericField8;
                documentdto.NumericField9 = document.NumericField9;
                documentdto.NumericField10 = document.NumericField10;
                documentdto.NumericField11 = document.NumericField11;
                documentdto.NumericField12 = document.NumericField12;
                documentdto.NumericField13 = document.NumericField13;
                documentdto.NumericField14 = document.NumericField14;
                documentdto.NumericField15 = document.NumericField15;
                documentdto.NumericField16 = document.NumericField16;
                documentdto.NumericField17 = document.NumericField17;
                documentdto.NumericField18 = document.NumericField18;
                documentdto.NumericField19 = document.NumericField19;
                documentdto.NumericField20 = document.NumericField20;
                documentdto.Confidential = document.Confidential;
                // Index1 to Index3 and the Indexing1 to Indexing3 groups, each with a date, user,
                // duration and location, travel as separate values. Nothing here ties IndexN to
                // the matching IndexingN group.
                documentdto.Index1 = document.Index1;
                documentdto.Index2 = document.Index2;
                documentdto.Index3 = document.Index3;
                documentdto.Indexing1Date = document.Indexing1Date;
                documentdto.Indexing1ByUserId = document.Indexing1ByUserId;
                documentdto.Indexing1Duration = document.Indexing1Duration;
                documentdto.Indexing1Location = document.Indexing1Location;
                documentdto.Indexing2Date = document.Indexing2Date;
                documentdto.Indexing2ByUserId = document.Indexing2ByUserId;
                documentdto.Indexing2Duration = document.Indexing2Duration;
                documentdto.Indexing2Location = document.Indexing2Location;
                documentdto.Indexing3Date = document.Indexing3Date;
                documentdto.Indexing3ByUserId = document.Indexing3ByUserId;
                documentdto.Indexing3Duration = document.Indexing3Duration;
                documentdto.Indexing3Location = document.Indexing3Location;
                // The DTO is added only after every property is set, so the list never holds a
                // half-filled entry. If reading a source property throws partway through, the
                // exception leaves the method and no DTO is returned at all.
                retItem.Documents.Add(documentdto);
            }

            // OrderMiscellaneous follows the document pattern: one new OrderMiscellaneouDTO per
            // source entry, appended in source order, with OrderId taken from the entry rather
            // than from the parent.
            OrderMiscellaneouDTO ordermiscellaneoudto;
            foreach (var ordermiscellaneou in item.OrderMiscellaneous)
            {
                ordermiscellaneoudto = new OrderMiscellaneouDTO();
                ordermiscellaneoudto.Id = ordermiscellaneou.Id;
                ordermiscellaneoudto.OrderId = ordermiscellaneou.OrderId;
                ordermiscellaneoudto.DocumentTypeId = ordermiscellaneou.DocumentTypeId;
                ordermiscellaneoudto.Comments = ordermiscellaneou.Comments;
                ordermiscellaneoudto.CreateByUserId = ordermiscellaneou.CreateByUserId;
                ordermiscellaneoudto.CreateDate = ordermiscellaneou.CreateDate;
                ordermiscellaneoudto.ModifyByUserId = ordermiscellaneou.ModifyByUserId;
                ordermiscellaneoudto.ModifyDate = ordermiscellaneou.ModifyDate;
                ordermiscellaneoudto.Consideration1 = ordermiscellaneou.Consideration1;
                retItem.OrderMiscellaneous.Add(ordermiscellaneoudto);
            }

            // Each suspension is copied in source order with its suspend and unsuspend values side
            // by side. The loop does not decide whether a suspension is still open, so an entry
            // with a null UnsuspendDate and one with a date are handled alike.
            SuspenseDTO suspensedto;
            foreach (var suspense in item.Suspenses)
            {
                suspensedto = new SuspenseDTO();
                suspensedto.Id = suspense.Id;
                suspensedto.OrderId = suspense.OrderId;
                suspensedto.SuspendByUserId = suspense.SuspendByUserId;
                suspensedto.SuspendDate = suspense.SuspendDate;
                suspensedto.Reason = suspense.Reason;
                suspensedto.UnsuspendByUserId = suspense.UnsuspendByUserId;
                suspensedto.UnsuspendDate = suspense.UnsuspendDate;
                suspensedto.CreateByUserId = suspense.CreateByUserId;
                suspensedto.CreateDate = suspense.CreateDate;
                suspensedto.ModifyByUserId = suspense.ModifyByUserId;
                suspensedto.ModifyDate = suspense.ModifyDate;
                suspensedto.SuspenseCodeId = suspense.SuspenseCodeId;
                // A raw id, not matched against the Documents list mapped above, so a suspension
                // can name a document that is absent from that list.
                suspensedto.DocumentId = suspense.DocumentId;
                suspensedto.Location = suspense.Location;
                retItem.Suspenses.Add(suspensedto);
            }

            // BelmeTro children are copied flat. Participants that point at them through BelmeTroId
            // go into a separate list, and the link is kept only as the id value.
            BelmeTroDTO belmetrodto;
            foreach (var belmetro in item.BelmeTros)
            {
                belmetrodto = new BelmeTroDTO();
                belmetrodto.Id = belmetro.Id;
                belmetrodto.SubmitDate = belmetro.SubmitDate;
                belmetrodto.ReturnDate = belmetro.ReturnDate;
                belmetrodto.OrderId = belmetro.OrderId;
                belmetrodto.Status = belmetro.Status;
                belmetrodto.Errors = belmetro.Errors;
                belmetrodto.CreateByUserId = belmetro.CreateByUserId;
                belmetrodto.CreateDate = belmetro.CreateDate;
                belmetrodto.ModifyByUserId = belmetro.ModifyByUserId;
                belmetrodto.ModifyDate = belmetro.ModifyDate;
                // CrossRefID and CrossRefNum are two separate properties and both are copied;
                // neither is derived from the other. PackageSubmittedS and PackageReturnedS also
                // pass through exactly as stored.
                belmetrodto.CrossRefID = belmetro.CrossRefID;
                belmetrodto.PackageSubmittedS = belmetro.PackageSubmittedS;
                belmetrodto.PackageReturnedS = belmetro.PackageReturnedS;
                belmetrodto.CrossRefNum = belmetro.CrossRefNum;
                belmetrodto.ServiceHost = belmetro.ServiceHost;
                retItem.BelmeTros.Add(belmetrodto);
            }

            // Queue entries keep their own OrderId and DocumentId and are appended in source
            // order. Hold, HoldId and HoldDate are copied independently, so whatever combination
            // the entity holds appears unchanged in the DTO.
            QueueDTO queuedto;
            foreach (var queue in item.Queues)
            {
                queuedto = new QueueDTO();
                queuedto.Id = queue.Id;
                queuedto.QueueType = queue.QueueType;
                queuedto.DocumentId = queue.DocumentId;
                queuedto.Description = queue.Description;
                queuedto.Comment = queue.Comment;
                queuedto.OwnerId = queue.OwnerId;
                queuedto.OwnerName = queue.OwnerName;
                queuedto.CompleteDate = queue.CompleteDate;
                queuedto.CreateByUserId = queue.CreateByUserId;
                queuedto.CreateDate = queue.CreateDate;
                queuedto.ModifyByUserId = queue.ModifyByUserId;
                queuedto.ModifyDate = queue.ModifyDate;
                queuedto.Hold = queue.Hold;
                queuedto.HoldId = queue.HoldId;
                queuedto.HoldDate = queue.HoldDate;
                queuedto.OrderId = queue.OrderId;
                retItem.Queues.Add(queuedto);
            }

            // Refunds are copied one to one with all their amount and GlId values. The loop does
            // not sum RefundAmount across entries or compare it with LedgerBalance.
            RefundDTO refunddto;
            foreach (var refund in item.Refunds)
            {
                refunddto = new RefundDTO();
                refunddto.Id = refund.Id;
                refunddto.CreateDate = refund.CreateDate;
                refunddto.CreateByUserId = refund.CreateByUserId;
                refunddto.ModifyDate = refund.ModifyDate;
                refunddto.ModifyByUserId = refund.ModifyByUserId;
                refunddto.ReceiptId = refund.ReceiptId;
                refunddto.VoidDate = refund.VoidDate;
                refunddto.VoidByUserId = refund.VoidByUserId;
                refunddto.RefundReason = refund.RefundReason;
                refunddto.CheckName = refund.CheckName;
                refunddto.Address1 = refund.Address1;
                refunddto.Address2 = refund.Address2;
                refunddto.City = refund.City;
                refunddto.State = refund.State;
                refunddto.Zip = refund.Zip;
                refunddto.PhoneNumber = refund.PhoneNumber;
                refunddto.CheckNumber = refund.CheckNumber;
                refunddto.BatchNumber = refund.BatchNumber;
                refunddto.RefundAmount = refund.RefundAmount;
                refunddto.ExportDate = refund.ExportDate;
                refunddto.ExportByUserId = refund.ExportByUserId;
                // CombineToRefundId, CheckRequestId and DocumentId are kept as plain ids. None of
                // them is resolved against the Refunds, CheckRequests or Documents lists built in
                // this same call.
                refunddto.CombineToRefundId = refund.CombineToRefundId;
                refunddto.CheckPrintDate = refund.CheckPrintDate;
                refunddto.OrderId = refund.OrderId;
                refunddto.Approved = refund.Approved;
                refunddto.CheckNameLine2 = refund.CheckNameLine2;
                refunddto.CheckNameLine3 = refund.CheckNameLine3;
                refunddto.CheckNameLine4 = refund.CheckNameLine4;
                refunddto.CheckNameCareOf = refund.CheckNameCareOf;
                refunddto.Note = refund.Note;
                refunddto.CheckType = refund.CheckType;
                refunddto.CheckRequestId = refund.CheckRequestId;
                // Approved, Denied, ApprovedDate and DeniedDate are copied as four independent
                // values. The loop does not check any of them against the others.
                refunddto.Denied = refund.Denied;
                refunddto.ValidDate = refund.ValidDate;
                refunddto.ByPassValidDate = refund.ByPassValidDate;
                refunddto.ApprovedDate = refund.ApprovedDate;
                refunddto.DeniedDate = refund.DeniedDate;
                refunddto.DocumentId = refund.DocumentId;
                refunddto.DocumentSequence = refund.DocumentSequence;
                // The Cip1 and Cip2 amounts, interest amounts and their GlId values, plus
                // AccruedInterest, are copied one by one. No total or interest figure is computed
                // here.
                refunddto.Cip1Amount = refund.Cip1Amount;
                refunddto.Cip1GlId = refund.Cip1GlId;
                refunddto.Cip2Amount = refund.Cip2Amount;
                refunddto.Cip2GlId = refund.Cip2GlId;
                refunddto.Cip1InterestAmount = refund.Cip1InterestAmount;
                refunddto.Cip1InterestGlId = refund.Cip1InterestGlId;
                refunddto.Cip2InterestAmount = refund.Cip2InterestAmount;
                refunddto.Cip2InterestGlId = refund.Cip2InterestGlId;
                refunddto.AccruedInterest = refund.AccruedInterest;
                retItem.Refunds.Add(refunddto);
            }

            // BelmeTroId on each participant stays a raw id. It is not resolved against the
            // BelmeTros list copied above.
            BelmeTroParticipantDTO belmetroparticipantdto;
            foreach (var belmetroparticipant in item.BelmeTroParticipants)
            {
                belmetroparticipantdto = new BelmeTroParticipantDTO();
                belmetroparticipantdto.Id = belmetroparticipant.Id;
                belmetroparticipantdto.BelmeTroId = belmetroparticipant.BelmeTroId;
                belmetroparticipantdto.OrderId = belmetroparticipant.OrderId;
                belmetroparticipantdto.CreateDate = belmetroparticipant.CreateDate;
                belmetroparticipantdto.CreateByUserId = belmetroparticipant.CreateByUserId;
                belmetroparticipantdto.ModifyDate = belmetroparticipant.ModifyDate;
                belmetroparticipantdto.ModifyByUserId = belmetroparticipant.ModifyByUserId;
                belmetroparticipantdto.ContactName = belmetroparticipant.ContactName;
                belmetroparticipantdto.CompanyName = belmetroparticipant.CompanyName;
                belmetroparticipantdto.ReferenceNumber = belmetroparticipant.ReferenceNumber;
                belmetroparticipantdto.ParticipationStatus = belmetroparticipant.ParticipationStatus;
                belmetroparticipantdto.ParticipantType = belmetroparticipant.ParticipantType;
                belmetroparticipantdto.EffectiveDate = belmetroparticipant.EffectiveDate;
                // Copied as a single value. The loop does not look up the documents it refers to
                // or compare it with this order's Documents list.
                belmetroparticipantdto.VenderDocumentIds = belmetroparticipant.VenderDocumentIds;
                belmetroparticipantdto.LastValidatedDate = belmetroparticipant.LastValidatedDate;
                retItem.BelmeTroParticipants.Add(belmetroparticipantdto);
            }

            // Check requests are the last collection mapped, in source order, each as a new
            // CheckRequestDTO.
            CheckRequestDTO checkrequestdto;
            foreach (var checkrequest in item.CheckRequests)
            {
                checkrequestdto = new CheckRequestDTO();
                checkrequestdto.Id = checkrequest.Id;
                checkrequestdto.OrderId = checkrequest.OrderId;
                checkrequestdto.Amount = checkrequest.Amount;
                checkrequestdto.RequestDate = checkrequest.RequestDate;
                checkrequestdto.ReceiptName = checkrequest.ReceiptName;
                checkrequestdto.Address1 = checkrequest.Address1;
                checkrequestdto.Address2 = checkrequest.Address2;
                checkrequestdto.City = checkrequest.City;
                checkrequestdto.State = checkrequest.State;
                checkrequestdto.Zip = checkrequest.Zip;
                checkrequestdto.Status = checkrequest.Status;
                checkrequestdto.Note = checkrequest.Note;
                checkrequestdto.CashierByUserId = checkrequest.CashierByUserId;
                checkrequestdto.CashierDate = checkrequest.CashierDate;
                checkrequestdto.VoidByUserId = checkrequest.VoidByUserId;
                checkrequestdto.VoidDate = checkrequest.VoidDate;
                checkrequestdto.PriorCashierDate = checkrequest.PriorCashierDate;
                checkrequestdto.Location = checkrequest.Location;
                checkrequestdto.CheckRequestNumber = checkrequest.CheckRequestNumber;
                checkrequestdto.CheckNumber = checkrequest.CheckNumber;
                checkrequestdto.CheckDate = checkrequest.CheckDate;
                // The three escrow values are copied as stored. The method neither recomputes any
                // of them from the others nor checks that they agree.
                checkrequestdto.EscrowBalanceBefore = checkrequest.EscrowBalanceBefore;
                checkrequestdto.EscrowAmountApplied = checkrequest.EscrowAmountApplied;
                checkrequestdto.EscrowBalanceAfter = checkrequest.EscrowBalanceAfter;
                checkrequestdto.CreateByUserId = checkrequest.CreateByUserId;
                checkrequestdto.CreateDate = checkrequest.CreateDate;
                checkrequestdto.ModifyByUserId = checkrequest.ModifyByUserId;
                checkrequestdto.ModifyDate = checkrequest.ModifyDate;
                checkrequestdto.CheckNameLine2 = checkrequest.CheckNameLine2;
                checkrequestdto.CheckNameLine3 = checkrequest.CheckNameLine3;
                checkrequestdto.CheckNameLine4 = checkrequest.CheckNameLine4;
                checkrequestdto.CheckNameCareOf = checkrequest.CheckNameCareOf;
                retItem.CheckRequests.Add(checkrequestdto);
            }

            // The returned DTO and its child lists are new objects, not the Order's own
            // collections. Adding or removing children on one side does not change the other.
            return retItem;
        }

        /// <summary>
        /// Rebuilds an Order from a DTO with the same steps in the other direction: scalar
        /// properties, then the eight child collections in the same order as
        /// GetDTOFromDomainEntity. It calls Add on the Order's collections directly, so those
        /// collections must already exist after new Order(). A null list on either side throws
        /// NullReferenceException. Fed the output of GetDTOFromDomainEntity, it yields a new Order
        /// with the same scalar values and the same number of children per list, in the same order.
        /// </summary>
        public static Order GetDomainEntityFromDTO(OrderDTO item)
        {
            // A new Order is always created, so this method never updates an existing one. The
            // result matches a stored record only through the Id copied next.
            Order retItem = new Order();
            // Keep this block in step with the scalar block in GetDTOFromDomainEntity. A property
            // copied only on the other side is lost on the way back, and a round trip resets it to
            // whatever a new Order holds.
            retItem.Id = item.Id;
            retItem.AgentId = item.AgentId;
            retItem.OrderName = item.OrderName;
            retItem.Address1 = item.Address1;
            retItem.Address2 = item.Address2;
            retItem.City = item.City;
            retItem.State = item.State;
            retItem.Zip = item.Zip;
            retItem.PhoneNumber = item.PhoneNumber;
            retItem.ContactName = item.ContactName;
            retItem.ProcessDirections = item.ProcessDirections;
            retItem.OrderSource = item.OrderSource;
            retItem.Bin = item.Bin;
            retItem.Status = item.Status;
            retItem.DocumentCount = item.DocumentCount;
            retItem.LockByUserId = item.LockByUserId;
            retItem.LockDate = item.LockDate;
            retItem.CreateByUserId = item.CreateByUserId;
            retItem.CreateDate = item.CreateDate;
            retItem.ModifyByUserId = item.ModifyByUserId;
            retItem.ModifyDate = item.ModifyDate;
            retItem.TransactionType = item.TransactionType;
            retItem.ReturnCode = item.ReturnCode;
            retItem.BelmeTroOrder = item.BelmeTroOrder;
            retItem.WillCall = item.WillCall;
            retItem.AttentionTo = item.AttentionTo;
            retItem.DoNotPrintAgentMailLabel = item.DoNotPrintAgentMailLabel;
            retItem.Location = item.Location;
            retItem.WebUserId = item.WebUserId;
            retItem.SubmitterID = item.SubmitterID;
            retItem.ParticipantID = item.ParticipantID;
            retItem.SubmitterCompanyName = item.SubmitterCompanyName;
            retItem.SubmitterContactName = item.SubmitterContactName;
            retItem.ParticipantCompanyName = item.ParticipantCompanyName;
            retItem.ParticipantContactName = item.ParticipantContactName;
            retItem.Email = item.Email;
            retItem.LockWorkstation = item.LockWorkstation;
            retItem.Department = item.Department;
            retItem.AgentContactId = item.AgentContactId;
            retItem.LedgerBalance = item.LedgerBalance;
            retItem.PrevTransferOrderId = item.PrevTransferOrderId;
            retItem.NextTransferOrderId = item.NextTransferOrderId;
            retItem.BondStatus = item.BondStatus;
            retItem.Stage = item.Stage;

            // Documents are rebuilt first, in list order. A DTO that came from XML needs a
            // non-null Documents list here, because foreach over null throws.
            Document document;
            foreach (var documentdto in item.Documents)
            {
                // As on the other side, a new Document on each pass keeps the entries distinct.
                // Any Document member not assigned below keeps the value a new Document has.
                document = new Document();
                document.Id = documentdto.Id;
                document.OrderId = documentdto.OrderId;
                document.DocumentTypeId = documentdto.DocumentTypeId;
                document.PageCount = documentdto.PageCount;
                document.NameCount = documentdto.NameCount;
                document.Consideration1 = documentdto.Consideration1;
                document.Consideration2 = documentdto.Consideration2;
                document.PublicSecurity = documentdto.PublicSecurity;
                document.BookNumber = documentdto.BookNumber;
                document.PageNumber = documentdto.PageNumber;
                document.ClerkFileNumber = documentdto.ClerkFileNumber;
                document.RecordDate = documentdto.RecordDate;
                document.DirectDocumentNameId = documentdto.DirectDocumentNameId;
                document.ReverseDocumentNameId = documentdto.ReverseDocumentNameId;
                document.ReturnName = documentdto.ReturnName;
                document.ReturnAddress1 = documentdto.ReturnAddress1;
                document.ReturnAddress2 = documentdto.ReturnAddress2;
                document.ReturnCity = documentdto.ReturnCity;
                document.ReturnState = documentdto.ReturnState;
                document.CreateByUserId = documentdto.CreateByUserId;
                document.CreateDate = documentdto.CreateDate;
                document.ModifyByUserId = documentdto.ModifyByUserId;
                document.ModifyDate = documentdto.ModifyDate;
                document.ReturnZip = documentdto.ReturnZip;
                document.Notes = documentdto.Notes;
                document.DocumentSequence = documentdto.DocumentSequence;
                document.BookType = documentdto.BookType;
                document.Status = documentdto.Status;
                document.AcknowledgementDate = documentdto.AcknowledgementDate;
                document.FilingDate = documentdto.FilingDate;
                document.SearchDocumentId = documentdto.SearchDocumentId;
                document.Category = documentdto.Category;
                document.PrepByUserId = documentdto.PrepByUserId;
                document.PrepByDate = documentdto.PrepByDate;
                document.IndexByUserId = documentdto.IndexByUserId;
                document.IndexDate = documentdto.IndexDate;
                document.VerifyByUserId = documentdto.VerifyByUserId;
                document.VerifyDate = documentdto.VerifyDate;
                document.Security = documentdto.Security;
                document.RedactStatus = documentdto.RedactStatus;
                document.RedactKey = documentdto.RedactKey;
                document.RedactId = documentdto.RedactId;
                document.TextField1 = documentdto.TextField1;
                document.TextField2 = documentdto.TextField2;
                document.TextField3 = documentdto.TextField3;
                document.TextField4 = documentdto.TextField4;
                document.TextField5 = documentdto.TextField5;
                document.TextField6 = documentdto.TextField6;
                document.TextField7 = documentdto.TextField7;
                document.TextField8 = documentdto.TextField8;
                document.TextField9 = documentdto.TextField9;
                document.TextField10 = documentdto.TextField10;
                document.TextField11 = documentdto.TextField11;
                document.TextField12 = documentdto.TextField12;
                document.TextField13 = documentdto.TextField13;
                document.TextField14 = documentdto.TextField14;
                document.TextField15 = documentdto.TextField15;
                document.TextField16 = documentdto.TextField16;
                document.TextField17 = documentdto.TextField17;
                document.TextField18 = documentdto.TextField18;
                document.TextField19 = documentdto.TextField19;
                document.TextField20 = documentdto.TextField20;
                document.TextField21 = documentdto.TextField21;
                document.TextField22 = documentdto.TextField22;
                document.TextField23 = documentdto.TextField23;
                document.TextField24 = documentdto.TextField24;
                document.TextField25 = documentdto.TextField25;
                document.DateField1 = documentdto.DateField1;
                document.DateField2 = documentdto.DateField2;
                document.DateField3 = documentdto.DateField3;
                document.DateField4 = documentdto.DateField4;
                document.DateField5 = documentdto.DateField5;
                document.DateField6 = documentdto.DateField6;
                document.DateField7 = documentdto.DateField7;
                document.DateField8 = documentdto.DateField8;
                document.DateField9 = documentdto.DateField9;
                document.DateField10 = documentdto.DateField10;
                document.BitField1 = documentdto.BitField1;
                document.BitField2 = documentdto.BitField2;
                document.BitField3 = documentdto.BitField3;
                document.BitField4 = documentdto.BitField4;
                document.BitField5 = documentdto.BitField5;
                document.BitField6 = documentdto.BitField6;
                document.BitField7 = documentdto.BitField7;
                document.BitField8 = documentdto.BitField8;
                document.BitField9 = documentdto.BitField9;
                document.BitField10 = documentdto.BitField10;
                document.ComboField1 = documentdto.ComboField1;
                document.ComboField2 = documentdto.ComboField2;
                document.ComboField3 = documentdto.ComboField3;
                document.ComboField4 = documentdto.ComboField4;
                document.ComboField5 = documentdto.ComboField5;
                document.ComboField6 = documentdto.ComboField6;
                document.ComboField7 = documentdto.ComboField7;
                document.ComboField8 = documentdto.ComboField8;
                document.ComboField9 = documentdto.ComboField9;
                document.ComboField10 = documentdto.ComboField10;
                document.CommandField1 = documentdto.CommandField1;
                document.CommandField2 = documentdto.CommandField2;
                document.CommandField3 = documentdto.CommandField3;
                document.CommandField4 = documentdto.CommandField4;
                document.CommandField5 = documentdto.CommandField5;
                document.CommandField6 = documentdto.CommandField6;
                document.CommandField7 = documentdto.CommandField7;
                document.CommandField8 = documentdto.CommandField8;
                document.CommandField9 = documentdto.CommandField9;
                document.CommandField10 = documentdto.CommandField10;
                document.RbelmetroCorrection = documentdto.RbelmetroCorrection;
                document.CopyInfo = documentdto.CopyInfo;
                document.RecordByUserId = documentdto.RecordByUserId;
                document.TextField26 = documentdto.TextField26;
                document.TextField27 = documentdto.TextField27;
                document.TextField28 = documentdto.TextField28;
                document.TextField29 = documentdto.TextField29;
                document.TextField30 = documentdto.TextField30;
                document.TextField31 = documentdto.TextField31;
                document.TextField32 = documentdto.TextField32;
                document.TextField33 = documentdto.TextField33;
                document.TextField34 = documentdto.TextField34;
                document.TextField35 = documentdto.TextField35;
                document.TextField36 = documentdto.TextField36;
                document.IndexStatus = documentdto.IndexStatus;
                document.ParentDocId = documentdto.ParentDocId;
                document.BackPostBatchId = documentdto.BackPostBatchId;
                document.ScanDate = documentdto.ScanDate;
                document.ScanByUserId = documentdto.ScanByUserId;
                document.ImageQCDate = documentdto.ImageQCDate;
                document.ImageQCByUserId = documentdto.ImageQCByUserId;
                document.ReturnDate = documentdto.ReturnDate;
                document.ReturnByUserId = documentdto.ReturnByUserId;
                document.ScanLocation = documentdto.ScanLocation;
                document.ScanDuration = documentdto.ScanDuration;
                document.PrepLocation = documentdto.PrepLocation;
                document.PrepDuration = documentdto.PrepDuration;
                document.ImageQCLocation = documentdto.ImageQCLocation;
                document.ImageQCDuration = documentdto.ImageQCDuration;
                document.ReturnLocation = documentdto.ReturnLocation;
                document.ReturnDuration = documentdto.ReturnDuration;
                document.IndexLocation = documentdto.IndexLocation;
                document.IndexDuration = documentdto.IndexDuration;
                document.VerifyLocation = documentdto.VerifyLocation;
                document.VerifyDuration = documentdto.VerifyDuration;
                document.FullServiceLocation = documentdto.FullServiceLocation;
                document.FullServiceDuration = documentdto.FullServiceDuration;
                document.BackPostIndexLocation = documentdto.BackPostIndexLocation;
                document.BackPostIndexDuration = documentdto.BackPostIndexDuration;
                document.BackPostVerifyLocation = documentdto.BackPostVerifyLocation;
                document.BackPostVerifyDuration = documentdto.BackPostVerifyDuration;
                document.BelmeTroLocation = documentdto.BelmeTroLocation;
                document.BelmeTroDuration = documentdto.BelmeTroDuration;
                document.MarriageLocation = documentdto.MarriageLocation;
                document.MarriageDuration = documentdto.MarriageDuration;
                document.PassportLocation = documentdto.PassportLocation;
                document.PassportDuration = documentdto.PassportDuration;
                document.SearchLocation = documentdto.SearchLocation;
                document.SearchDuration = documentdto.SearchDuration;
                document.DeferredLocation = documentdto.DeferredLocation;
                document.DeferredDuration = documentdto.DeferredDuration;
                document.CashierLocation = documentdto.CashierLocation;
                document.CashierDuration = documentdto.CashierDuration;
                document.ElectronicRequestLocation = documentdto.ElectronicRequestLocation;
                document.ElectronicRequestDuration = documentdto.ElectronicRequestDuration;
                document.PaperRequestLocation = documentdto.PaperRequestLocation;
                document.PaperRequestDuration = documentdto.PaperRequestDuration;
                document.DateField11 = documentdto.DateField11;
                document.DateField12 = documentdto.DateField12;
                document.DateField13 = documentdto.DateField13;
                document.DateField14 = documentdto.DateField14;
                document.DateField15 = documentdto.DateField15;
                document.DateField16 = documentdto.DateField16;
                document.DateField17 = documentdto.DateField17;
                document.DateField18 = documentdto.DateField18;
                document.DateField19 = documentdto.DateField19;
                document.DateField20 = documentdto.DateField20;
                document.TextField37 = documentdto.TextField37;
                document.TextField38 = documentdto.TextField38;
                document.TextField39 = documentdto.TextField39;
                document.TextField40 = documentdto.TextField40;
                document.TextField41 = documentdto.TextField41;
                document.TextField42 = documentdto.TextField42;
                document.TextField43 = documentdto.TextField43;
                document.TextField44 = documentdto.TextField44;
                document.TextField45 = documentdto.TextField45;
                document.TextField46 = documentdto.TextField46;
                document.TextField47 = documentdto.TextField47;
                document.TextField48 = documentdto.TextField48;
                document.TextField49 = documentdto.TextField49;
                document.TextField50 = documentdto.TextField50;
                document.TextField51 = documentdto.TextField51;
                document.TextField52 = documentdto.TextField52;
                document.TextField53 = documentdto.TextField53;
                document.TextField54 = documentdto.TextField54;
                document.TextField55 = documentdto.TextField55;
                document.TextField56 = documentdto.TextField56;
                document.TextField57 = documentdto.TextField57;
                document.TextField58 = documentdto.TextField58;
                document.TextField59 = documentdto.TextField59;
                document.TextField60 = documentdto.TextField60;
                document.TextField61 = documentdto.TextField61;
                document.TextField62 = documentdto.TextField62;
                document.TextField63 = documentdto.TextField63;
                document.TextField64 = documentdto.TextField64;
                document.TextField65 = documentdto.TextField65;
                document.TextField66 = documentdto.TextField66;
                document.TextField67 = documentdto.TextField67;
                document.TextField68 = documentdto.TextField68;
                document.TextField69 = documentdto.TextField69;
                document.TextField70 = documentdto.TextField70;
                document.TextField71 = documentdto.TextField71;
                document.TextField72 = documentdto.TextField72;
                document.TextField73 = documentdto.TextField73;
                document.TextField74 = documentdto.TextField74;
                document.TextField75 = documentdto.TextField75;
                document.TextField76 = documentdto.TextField76;
                document.TextField77 = documentdto.TextField77;
                document.TextField78 = documentdto.TextField78;
                document.TextField79 = documentdto.TextField79;
                document.TextField80 = documentdto.TextField80;
                document.SentToAssessorDate = documentdto.SentToAssessorDate;
                document.ReleaseDate = documentdto.ReleaseDate;
                document.SubscriptionMonths = documentdto.SubscriptionMonths;
                document.TransferFormRedactId = documentdto.TransferFormRedactId;
                document.TransferFormRedactStatus = documentdto.TransferFormRedactStatus;
                document.TransferFormRedactKey = documentdto.TransferFormRedactKey;
                document.NumericField1 = documentdto.NumericField1;
                document.NumericField2 = documentdto.NumericField2;
                document.NumericField3 = documentdto.NumericField3;
                document.NumericField4 = documentdto.NumericField4;
                document.NumericField5 = documentdto.NumericField5;
                document.NumericField6 = documentdto.NumericField6;
                document.NumericField7 = documentdto.NumericField7;
                document.NumericField8 = documentdto.NumericField8;
                document.NumericField9 = documentdto.NumericField9;
                document.NumericField10 = documentdto.NumericField10;
                document.NumericField11 = documentdto.NumericField11;
                document.NumericField12 = documentdto.NumericField12;
                document.NumericField13 = documentdto.NumericField13;
                document.NumericField14 = documentdto.NumericField14;
                document.NumericField15 = documentdto.NumericField15;
                document.NumericField16 = documentdto.NumericField16;
                document.NumericField17 = documentdto.NumericField17;
                document.NumericField18 = documentdto.NumericField18;
                document.NumericField19 = documentdto.NumericField19;
                document.NumericField20 = documentdto.NumericField20;
                document.Confidential = documentdto.Confidential;
                document.Index1 = documentdto.Index1;
                document.Index2 = documentdto.Index2;
                document.Index3 = documentdto.Index3;
                document.Indexing1Date = documentdto.Indexing1Date;
                document.Indexing1ByUserId = documentdto.Indexing1ByUserId;
                document.Indexing1Duration = documentdto.Indexing1Duration;
                document.Indexing1Location = documentdto.Indexing1Location;
                document.Indexing2Date = documentdto.Indexing2Date;
                document.Indexing2ByUserId = documentdto.Indexing2ByUserId;
                document.Indexing2Duration = documentdto.Indexing2Duration;
                document.Indexing2Location = documentdto.Indexing2Location;
                document.Indexing3Date = documentdto.Indexing3Date;
                document.Indexing3ByUserId = documentdto.Indexing3ByUserId;
                document.Indexing3Duration = documentdto.Indexing3Duration;
                document.Indexing3Location = documentdto.Indexing3Location;
                // Entries are appended in the DTO's list order, so a DTO with three documents
                // gives the Order three documents in the same sequence.
                retItem.Documents.Add(document);
            }

            // The remaining collections use the same one-to-one pattern. Each DTO entry becomes a
            // new entity object, appended in list order, keeping its own OrderId rather than
            // taking the parent's Id.
            OrderMiscellaneou ordermiscellaneou;
            foreach (var ordermiscellaneoudto in item.OrderMiscellaneous)
            {
                ordermiscellaneou = new OrderMiscellaneou();
                ordermiscellaneou.Id = ordermiscellaneoudto.Id;
                ordermiscellaneou.OrderId = ordermiscellaneoudto.OrderId;
                ordermiscellaneou.DocumentTypeId = ordermiscellaneoudto.DocumentTypeId;
                ordermiscellaneou.Comments = ordermiscellaneoudto.Comments;
                ordermiscellaneou.CreateByUserId = ordermiscellaneoudto.CreateByUserId;
                ordermiscellaneou.CreateDate = ordermiscellaneoudto.CreateDate;
                ordermiscellaneou.ModifyByUserId = ordermiscellaneoudto.ModifyByUserId;
                ordermiscellaneou.ModifyDate = ordermiscellaneoudto.ModifyDate;
                ordermiscellaneou.Consideration1 = ordermiscellaneoudto.Consideration1;
                retItem.OrderMiscellaneous.Add(ordermiscellaneou);
            }

            // Suspend and unsuspend values are copied as they came, so an open or closed
            // suspension is rebuilt exactly as the DTO describes it.
            Suspense suspense;
            foreach (var suspensedto in item.Suspenses)
            {
                suspense = new Suspense();
                suspense.Id = suspensedto.Id;
                suspense.OrderId = suspensedto.OrderId;
                suspense.SuspendByUserId = suspensedto.SuspendByUserId;
                suspense.SuspendDate = suspensedto.SuspendDate;
                suspense.Reason = suspensedto.Reason;
                suspense.UnsuspendByUserId = suspensedto.UnsuspendByUserId;
                suspense.UnsuspendDate = suspensedto.UnsuspendDate;
                suspense.CreateByUserId = suspensedto.CreateByUserId;
                suspense.CreateDate = suspensedto.CreateDate;
                suspense.ModifyByUserId = suspensedto.ModifyByUserId;
                suspense.ModifyDate = suspensedto.ModifyDate;
                suspense.SuspenseCodeId = suspensedto.SuspenseCodeId;
                suspense.DocumentId = suspensedto.DocumentId;
                suspense.Location = suspensedto.Location;
                retItem.Suspenses.Add(suspense);
            }

            // Nothing in this method requires BelmeTros to be rebuilt before participants, because
            // participants are never resolved against them. The two loops could run in either
            // order with the same result.
            BelmeTro belmetro;
            foreach (var belmetrodto in item.BelmeTros)
            {
                belmetro = new BelmeTro();
                belmetro.Id = belmetrodto.Id;
                belmetro.SubmitDate = belmetrodto.SubmitDate;
                belmetro.ReturnDate = belmetrodto.ReturnDate;
                belmetro.OrderId = belmetrodto.OrderId;
                belmetro.Status = belmetrodto.Status;
                belmetro.Errors = belmetrodto.Errors;
                belmetro.CreateByUserId = belmetrodto.CreateByUserId;
                belmetro.CreateDate = belmetrodto.CreateDate;
                belmetro.ModifyByUserId = belmetrodto.ModifyByUserId;
                belmetro.ModifyDate = belmetrodto.ModifyDate;
                belmetro.CrossRefID = belmetrodto.CrossRefID;
                belmetro.PackageSubmittedS = belmetrodto.PackageSubmittedS;
                belmetro.PackageReturnedS = belmetrodto.PackageReturnedS;
                belmetro.CrossRefNum = belmetrodto.CrossRefNum;
                belmetro.ServiceHost = belmetrodto.ServiceHost;
                retItem.BelmeTros.Add(belmetro);
            }

            // Queues are rebuilt with the same property set used on the way out, with Hold, HoldId
            // and HoldDate again copied as separate values.
            Queue queue;
            foreach (var queuedto in item.Queues)
            {
                queue = new Queue();
                queue.Id = queuedto.Id;
                queue.QueueType = queuedto.QueueType;
                queue.DocumentId = queuedto.DocumentId;
                queue.Description = queuedto.Description;
                queue.Comment = queuedto.Comment;
                queue.OwnerId = queuedto.OwnerId;
                queue.OwnerName = queuedto.OwnerName;
                queue.CompleteDate = queuedto.CompleteDate;
                queue.CreateByUserId = queuedto.CreateByUserId;
                queue.CreateDate = queuedto.CreateDate;
                queue.ModifyByUserId = queuedto.ModifyByUserId;
                queue.ModifyDate = queuedto.ModifyDate;
                queue.Hold = queuedto.Hold;
                queue.HoldId = queuedto.HoldId;
                queue.HoldDate = queuedto.HoldDate;
                queue.OrderId = queuedto.OrderId;
                retItem.Queues.Add(queue);
            }

            // Amounts, approval values and ids go back onto a new Refund unchanged. CheckRequestId
            // is not checked against the CheckRequests list that is rebuilt after this loop.
            Refund refund;
            foreach (var refunddto in item.Refunds)
            {
                refund = new Refund();
                refund.Id = refunddto.Id;
                refund.CreateDate = refunddto.CreateDate;
                refund.CreateByUserId = refunddto.CreateByUserId;
                refund.ModifyDate = refunddto.ModifyDate;
                refund.ModifyByUserId = refunddto.ModifyByUserId;
                refund.ReceiptId = refunddto.ReceiptId;
                refund.VoidDate = refunddto.VoidDate;
                refund.VoidByUserId = refunddto.VoidByUserId;
                refund.RefundReason = refunddto.RefundReason;
                refund.CheckName = refunddto.CheckName;
                refund.Address1 = refunddto.Address1;
                refund.Address2 = refunddto.Address2;
                refund.City = refunddto.City;
                refund.State = refunddto.State;
                refund.Zip = refunddto.Zip;
                refund.PhoneNumber = refunddto.PhoneNumber;
                refund.CheckNumber = refunddto.CheckNumber;
                refund.BatchNumber = refunddto.BatchNumber;
                refund.RefundAmount = refunddto.RefundAmount;
                refund.ExportDate = refunddto.ExportDate;
                refund.ExportByUserId = refunddto.ExportByUserId;
                refund.CombineToRefundId = refunddto.CombineToRefundId;
                refund.CheckPrintDate = refunddto.CheckPrintDate;
                refund.OrderId = refunddto.OrderId;
                refund.Approved = refunddto.Approved;
                refund.CheckNameLine2 = refunddto.CheckNameLine2;
                refund.CheckNameLine3 = refunddto.CheckNameLine3;
                refund.CheckNameLine4 = refunddto.CheckNameLine4;
                refund.CheckNameCareOf = refunddto.CheckNameCareOf;
                refund.Note = refunddto.Note;
                refund.CheckType = refunddto.CheckType;
                refund.CheckRequestId = refunddto.CheckRequestId;
                refund.Denied = refunddto.Denied;
                refund.ValidDate = refunddto.ValidDate;
                refund.ByPassValidDate = refunddto.ByPassValidDate;
                refund.ApprovedDate = refunddto.ApprovedDate;
                refund.DeniedDate = refunddto.DeniedDate;
                refund.DocumentId = refunddto.DocumentId;
                refund.DocumentSequence = refunddto.DocumentSequence;
                refund.Cip1Amount = refunddto.Cip1Amount;
                refund.Cip1GlId = refunddto.Cip1GlId;
                refund.Cip2Amount = refunddto.Cip2Amount;
                refund.Cip2GlId = refunddto.Cip2GlId;
                refund.Cip1InterestAmount = refunddto.Cip1InterestAmount;
                refund.Cip1InterestGlId = refunddto.Cip1InterestGlId;
                refund.Cip2InterestAmount = refunddto.Cip2InterestAmount;
                refund.Cip2InterestGlId = refunddto.Cip2InterestGlId;
                refund.AccruedInterest = refunddto.AccruedInterest;
                retItem.Refunds.Add(refund);
            }

            // Participants come back in list order. A BelmeTroId with no matching entry in the
            // DTO's BelmeTros list is copied anyway, since nothing here compares the two lists.
            BelmeTroParticipant belmetroparticipant;
            foreach (var belmetroparticipantdto in item.BelmeTroParticipants)
            {
                belmetroparticipant = new BelmeTroParticipant();
                belmetroparticipant.Id = belmetroparticipantdto.Id;
                belmetroparticipant.BelmeTroId = belmetroparticipantdto.BelmeTroId;
                belmetroparticipant.OrderId = belmetroparticipantdto.OrderId;
                belmetroparticipant.CreateDate = belmetroparticipantdto.CreateDate;
                belmetroparticipant.CreateByUserId = belmetroparticipantdto.CreateByUserId;
                belmetroparticipant.ModifyDate = belmetroparticipantdto.ModifyDate;
                belmetroparticipant.ModifyByUserId = belmetroparticipantdto.ModifyByUserId;
                belmetroparticipant.ContactName = belmetroparticipantdto.ContactName;
                belmetroparticipant.CompanyName = belmetroparticipantdto.CompanyName;
                belmetroparticipant.ReferenceNumber = belmetroparticipantdto.ReferenceNumber;
                belmetroparticipant.ParticipationStatus = belmetroparticipantdto.ParticipationStatus;
                belmetroparticipant.ParticipantType = belmetroparticipantdto.ParticipantType;
                belmetroparticipant.EffectiveDate = belmetroparticipantdto.EffectiveDate;
                belmetroparticipant.VenderDocumentIds = belmetroparticipantdto.VenderDocumentIds;
                belmetroparticipant.LastValidatedDate = belmetroparticipantdto.LastValidatedDate;
                retItem.BelmeTroParticipants.Add(belmetroparticipant);
            }

            // Rebuilt last, so when this loop runs every other collection on retItem is already
            // filled.
            CheckRequest checkrequest;
            foreach (var checkrequestdto in item.CheckRequests)
            {
                checkrequest = new CheckRequest();
                checkrequest.Id = checkrequestdto.Id;
                checkrequest.OrderId = checkrequestdto.OrderId;
                checkrequest.Amount = checkrequestdto.Amount;
                checkrequest.RequestDate = checkrequestdto.RequestDate;
                checkrequest.ReceiptName = checkrequestdto.ReceiptName;
                checkrequest.Address1 = checkrequestdto.Address1;
                checkrequest.Address2 = checkrequestdto.Address2;
                checkrequest.City = checkrequestdto.City;
                checkrequest.State = checkrequestdto.State;
                checkrequest.Zip = checkrequestdto.Zip;
                checkrequest.Status = checkrequestdto.Status;
                checkrequest.Note = checkrequestdto.Note;
                checkrequest.CashierByUserId = checkrequestdto.CashierByUserId;
                checkrequest.CashierDate = checkrequestdto.CashierDate;
                checkrequest.VoidByUserId = checkrequestdto.VoidByUserId;
                checkrequest.VoidDate = checkrequestdto.VoidDate;
                checkrequest.PriorCashierDate = checkrequestdto.PriorCashierDate;
                checkrequest.Location = checkrequestdto.Location;
                checkrequest.CheckRequestNumber = checkrequestdto.CheckRequestNumber;
                checkrequest.CheckNumber = checkrequestdto.CheckNumber;
                checkrequest.CheckDate = checkrequestdto.CheckDate;
                checkrequest.EscrowBalanceBefore = checkrequestdto.EscrowBalanceBefore;
                checkrequest.EscrowAmountApplied = checkrequestdto.EscrowAmountApplied;
                checkrequest.EscrowBalanceAfter = checkrequestdto.EscrowBalanceAfter;
                checkrequest.CreateByUserId = checkrequestdto.CreateByUserId;
                checkrequest.CreateDate = checkrequestdto.CreateDate;
                checkrequest.ModifyByUserId = checkrequestdto.ModifyByUserId;
                checkrequest.ModifyDate = checkrequestdto.ModifyDate;
                checkrequest.CheckNameLine2 = checkrequestdto.CheckNameLine2;
                checkrequest.CheckNameLine3 = checkrequestdto.CheckNameLine3;
                checkrequest.CheckNameLine4 = checkrequestdto.CheckNameLine4;
                checkrequest.CheckNameCareOf = checkrequestdto.CheckNameCareOf;
                retItem.CheckRequests.Add(checkrequest);
            }

            // The Order's collections hold fresh child objects, not the DTO's own instances, so
            // later changes to the DTO lists do not reach it.
            return retItem;
        }

        /// <summary>
        /// Serializes the whole DTO, including every child list, in one call. It passes the runtime
        /// type from GetType(), so for a derived class the serializer receives the derived type
        /// rather than OrderDTO.
        /// </summary>
        public string ToXML()
        {
            // ToXML produces the string that SaveToXML writes and that LoadXML and LoadXMLFromFile
            // expect to read back.
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }

        /// <summary>
        /// Writes the XML to a randomly named file in the temp folder first, then moves it onto the
        /// target path, so the target never holds a half-written file. File.Move on .NET Framework
        /// 4.8 has no overwrite option and throws IOException if the target already exists, so an
        /// existing file at that path is deleted first. It also throws if the temp file and the
        /// target sit on volumes where a move is not allowed.
        /// </summary>
        public void SaveToXML(string file)
        {
            // The XML is built in memory before any file is touched, so a serialization error
            // leaves both the target path and the temp folder as they were.
            string xml = ToXML();
            // GetRandomFileName only returns a name and creates nothing, unlike GetTempFileName.
            // WriteAllText on the next line creates the file, or overwrites it if a file with that
            // name already exists.
            string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // WriteAllText writes UTF-8 without a byte order mark by default. If it throws, any
            // partly written temp file stays in the temp folder and the target is left as it was.
            File.WriteAllText(tempPath, xml);
            // From this delete until the move completes, no file exists at the target path. If the
            // move then throws, the old file is already gone and the new XML sits only in the temp
            // folder.
            if (File.Exists(file))
                File.Delete(file);
            // The target's directory must already exist. File.Move does not create it and throws
            // DirectoryNotFoundException otherwise.
            File.Move(tempPath, file);
            File.Delete(tempPath);
        }

        /// <summary>
        /// Turns XML text back into an OrderDTO through the same Serializer that ToXML uses, so
        /// text produced by ToXML or SaveToXML is the expected input. The caller supplies the
        /// string and no file is read.
        /// </summary>
        public static OrderDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<OrderDTO>(xml, "");
        }

        /// <summary>
        /// Reads the whole file into one string and deserializes it the same way LoadXML does. A
        /// missing file throws FileNotFoundException and a missing folder
        /// DirectoryNotFoundException before any parsing starts.
        /// </summary>
        public static OrderDTO LoadXMLFromFile(string file)
        {
            // ReadAllText honours a byte order mark if one is present and otherwise reads UTF-8,
            // which matches the UTF-8 without a mark that SaveToXML writes.
            string xml = File.ReadAllText(file);
            // This repeats the body of LoadXML rather than calling it, so any change to how the
            // XML is deserialized must be made in both methods.
            return Serializer.DeserializeResponse<OrderDTO>(xml, "");
        }
    }

}

/*
 * Holds, in one mutable object, the union of the fields of an order and of a document, so that
 * code written against IDocument or IOrder can read and write either kind of record through a
 * single instance. Every member is an auto-property with no logic, validation or initializer, so
 * the class keeps no invariants of its own, and whoever fills it must set related values together.
 * Scalar foreign keys sit beside the navigation objects they name. Child sets are held in
 * TrackableCollection properties that start out null.
 */
using FENRIZA.Domain.Core.Entities;
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    //Abstract over Order & MainDocument / Merge Of Order And MainDocument
    public class DocumentOrder : IDocument, IOrder
    {
        /// <summary>
        /// The submitter and participant strings are independent of one another. Setting
        /// SubmitterID leaves the company and contact names as they were, so a caller that changes
        /// an id must also set the matching names itself.
        /// </summary>
        public string Confidential { get; set; }
        public string SubmitterID { get; set; }
        public string ParticipantID { get; set; }
        public string SubmitterCompanyName { get; set; }
        public string SubmitterContactName { get; set; }
        public string ParticipantCompanyName { get; set; }
        public string ParticipantContactName { get; set; }

        /// <summary>
        /// Nullable dates like this one stay null until assigned, which lets readers tell an unset
        /// step from one that has taken place. Test HasValue before reading Value, because Value
        /// throws InvalidOperationException when the date is null.
        /// </summary>
        public System.Nullable<System.DateTime> AcknowledgementDate { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        /// <summary>
        /// AgentId and AgentContactId are separate nullable keys with no navigation object here, so
        /// nothing in this class checks that the contact belongs to the agent.
        /// </summary>
        public Nullable<long> AgentId { get; set; }
        public string AttentionTo { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// BackPostBatch and BackPostBatchId are two unrelated auto-properties. Assigning the
        /// object does not update the id, and assigning the id does not update the object, so code
        /// that moves an item to another batch must set both or the two will disagree.
        /// </summary>
        public BackPostBatch BackPostBatch { get; set; }
        public Nullable<long> BackPostBatchId { get; set; }
        public Nullable<int> BackPostIndexDuration { get; set; }
        public string BackPostIndexLocation { get; set; }
        public Nullable<int> BackPostVerifyDuration { get; set; }
        public string BackPostVerifyLocation { get; set; }
        public string Bin { get; set; }
        /// <summary>
        /// The ten BitField properties are tri-state: null, true or false. They are declared in
        /// text order, so BitField10 follows BitField1; find one by its full name, not by its
        /// position in the list.
        /// </summary>
        public Nullable<bool> BitField1 { get; set; }
        public Nullable<bool> BitField10 { get; set; }
        public Nullable<bool> BitField2 { get; set; }
        public Nullable<bool> BitField3 { get; set; }
        public Nullable<bool> BitField4 { get; set; }
        public Nullable<bool> BitField5 { get; set; }
        public Nullable<bool> BitField6 { get; set; }
        public Nullable<bool> BitField7 { get; set; }
        public Nullable<bool> BitField8 { get; set; }
        public Nullable<bool> BitField9 { get; set; }
        public string BookNumber { get; set; }
        public string BookType { get; set; }
        public Nullable<int> CashierDuration { get; set; }
        public string CashierLocation { get; set; }
        public Nullable<int> Category { get; set; }
        public string City { get; set; }
        public string ClerkFileNumber { get; set; }
        /// <summary>
        /// ComboField1 to ComboField10 hold free strings, and nothing here limits them to a fixed
        /// set of choices. Any check of allowed values has to happen wherever they are assigned.
        /// </summary>
        public string ComboField1 { get; set; }
        public string ComboField10 { get; set; }
        public string ComboField2 { get; set; }
        public string ComboField3 { get; set; }
        public string ComboField4 { get; set; }
        public string ComboField5 { get; set; }
        public string ComboField6 { get; set; }
        public string ComboField7 { get; set; }
        public string ComboField8 { get; set; }
        public string ComboField9 { get; set; }
        /// <summary>
        /// CommandField1 to CommandField10 are nullable flags like the BitFields and follow the
        /// same text ordering, with CommandField10 declared second.
        /// </summary>
        public Nullable<bool> CommandField1 { get; set; }
        public Nullable<bool> CommandField10 { get; set; }
        public Nullable<bool> CommandField2 { get; set; }
        public Nullable<bool> CommandField3 { get; set; }
        public Nullable<bool> CommandField4 { get; set; }
        public Nullable<bool> CommandField5 { get; set; }
        public Nullable<bool> CommandField6 { get; set; }
        public Nullable<bool> CommandField7 { get; set; }
        public Nullable<bool> CommandField8 { get; set; }
        public Nullable<bool> CommandField9 { get; set; }
        /// <summary>
        /// Consideration1 and Consideration2 are decimals, which keep exact base-ten amounts. Null
        /// here means no amount was given, which is distinct from an amount of zero.
        /// </summary>
        public Nullable<decimal> Consideration1 { get; set; }
        public Nullable<decimal> Consideration2 { get; set; }
        public string ContactName { get; set; }
        public string CopyInfo { get; set; }
        /// <summary>
        /// CreateByUserId and CreateDate are not nullable, so an instance built without setting
        /// them carries 0 and DateTime.MinValue rather than null. Code that needs to know whether
        /// creation data was filled in must compare against those defaults.
        /// </summary>
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        /// <summary>
        /// DateField1 to DateField20 are twenty generic nullable date slots. The text ordering puts
        /// DateField10 through DateField19 ahead of DateField2.
        /// </summary>
        public Nullable<System.DateTime> DateField1 { get; set; }
        public Nullable<System.DateTime> DateField10 { get; set; }
        public Nullable<System.DateTime> DateField11 { get; set; }
        public Nullable<System.DateTime> DateField12 { get; set; }
        public Nullable<System.DateTime> DateField13 { get; set; }
        public Nullable<System.DateTime> DateField14 { get; set; }
        public Nullable<System.DateTime> DateField15 { get; set; }
        public Nullable<System.DateTime> DateField16 { get; set; }
        public Nullable<System.DateTime> DateField17 { get; set; }
        public Nullable<System.DateTime> DateField18 { get; set; }
        public Nullable<System.DateTime> DateField19 { get; set; }
        public Nullable<System.DateTime> DateField2 { get; set; }
        public Nullable<System.DateTime> DateField20 { get; set; }
        public Nullable<System.DateTime> DateField3 { get; set; }
        public Nullable<System.DateTime> DateField4 { get; set; }
        public Nullable<System.DateTime> DateField5 { get; set; }
        public Nullable<System.DateTime> DateField6 { get; set; }
        public Nullable<System.DateTime> DateField7 { get; set; }
        public Nullable<System.DateTime> DateField8 { get; set; }
        public Nullable<System.DateTime> DateField9 { get; set; }
        /// <summary>
        /// Each work step is described by the same loose set of properties: a Duration integer and
        /// a Location string, often with a ByUserId and Date pair. Duration is a bare integer with
        /// no unit attached, and any of these values may be null independently of the others.
        /// </summary>
        public Nullable<int> DeferredDuration { get; set; }
        public string DeferredLocation { get; set; }
        public Nullable<long> DirectDocumentNameId { get; set; }
        /// <summary>
        /// Dirty and IsDeserializing are plain booleans that default to false. Nothing in this
        /// class sets them, so they change only when outside code assigns them.
        /// </summary>
        public bool Dirty { get; set; }
        public Nullable<int> DocumentCount { get; set; } //Count of Documents
        /// <summary>
        /// None of the collection properties is initialised, so on a new instance DocumentFees and
        /// the others are null. Check for null or assign a new collection before adding items, or
        /// the first Add throws NullReferenceException.
        /// </summary>
        public TrackableCollection<DocumentFee> DocumentFees { get; set; }
        public TrackableCollection<DocumentImage> DocumentImages { get; set; }
        public TrackableCollection<DocumentLegal> DocumentLegals { get; set; }
        public TrackableCollection<DocumentName> DocumentNames { get; set; }
        public TrackableCollection<DocumentReference> DocumentReferences { get; set; }
        /// <summary>
        /// DocumentReferences and DocumentReferences1 share one element type but are separate
        /// collections. Adding to one does not affect the other.
        /// </summary>
        public TrackableCollection<DocumentReference> DocumentReferences1 { get; set; }
        public TrackableCollection<Document> Documents { get; set; }
        public Nullable<int> DocumentSequence { get; set; }
        /// <summary>
        /// DocumentTypeId is a non-nullable long, so it reads 0 until set, whereas the DocumentType
        /// object reads null. As with the other object-and-key pairs, each must be assigned on its
        /// own.
        /// </summary>
        public DocumentType DocumentType { get; set; }
        public long DocumentTypeId { get; set; }
        public Nullable<bool> DoNotPrintAgentMailLabel { get; set; }
        public Nullable<int> ElectronicRequestDuration { get; set; }
        public string ElectronicRequestLocation { get; set; }
        /// <summary>
        /// The BelmeTro group follows the per-step pattern and adds a nullable BelmeTroOrder flag.
        /// It also adds the BelmeTros collection, which starts null like every collection here.
        /// </summary>
        public Nullable<int> BelmeTroDuration { get; set; }
        public string BelmeTroLocation { get; set; }
        public Nullable<bool> BelmeTroOrder { get; set; }
        public TrackableCollection<BelmeTro> BelmeTros { get; set; }
        public Nullable<System.DateTime> FilingDate { get; set; }
        public Nullable<int> FullServiceDuration { get; set; }
        public string FullServiceLocation { get; set; }
        /// <summary>
        /// Id defaults to 0, so an instance whose Id was never assigned reports 0.
        /// </summary>
        public long Id { get; set; } //IDocument
        public Nullable<long> ImageQCByUserId { get; set; }
        public Nullable<System.DateTime> ImageQCDate { get; set; }
        public Nullable<int> ImageQCDuration { get; set; }
        public string ImageQCLocation { get; set; }
        public Nullable<long> IndexByUserId { get; set; }
        public Nullable<System.DateTime> IndexDate { get; set; }
        public Nullable<int> IndexDuration { get; set; }
        public string IndexLocation { get; set; }
        public Nullable<int> IndexStatus { get; set; }
        public bool IsDeserializing { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// LockByUserId is int? while the other ByUserId properties are long?. Moving a user id
        /// from one of those into it needs an explicit cast, which cannot hold values above
        /// int.MaxValue.
        /// </summary>
        public Nullable<int> LockByUserId { get; set; }
        public Nullable<System.DateTime> LockDate { get; set; }
        public Nullable<int> MarriageDuration { get; set; }
        public string MarriageLocation { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public Nullable<int> NameCount { get; set; } //Count of Parties
        public string Notes { get; set; }
        /// <summary>
        /// Order and OrderId are another independent pair. OrderId is a non-nullable long that
        /// reads 0 until set, so an instance reports an OrderId even when Order is null.
        /// </summary>
        public Order Order { get; set; }
        public long OrderId { get; set; }
        public TrackableCollection<OrderMiscellaneou> OrderMiscellaneous { get; set; }
        public string OrderName { get; set; }
        public string OrderSource { get; set; }
        public Nullable<int> PageCount { get; set; }   //Count of All Pages
        public string PageNumber { get; set; }
        public Nullable<int> PaperRequestDuration { get; set; }
        public string PaperRequestLocation { get; set; }
        /// <summary>
        /// ParentDocId and SearchDocumentId are nullable keys with no matching object properties,
        /// so null is the only sign that no link was set.
        /// </summary>
        public Nullable<long> ParentDocId { get; set; }
        public Nullable<int> PassportDuration { get; set; }
        public string PassportLocation { get; set; }
        public string PhoneNumber { get; set; }
        public Nullable<System.DateTime> PrepByDate { get; set; }
        public Nullable<long> PrepByUserId { get; set; }
        public Nullable<int> PrepDuration { get; set; }
        public string PrepLocation { get; set; }
        public string ProcessDirections { get; set; }
        public Nullable<int> PublicSecurity { get; set; }
        public TrackableCollection<Queue> Queues { get; set; }
        public Nullable<long> RecordByUserId { get; set; }
        public Nullable<System.DateTime> RecordDate { get; set; }
        /// <summary>
        /// Redact and TransferFormRedact each come with an object, an id, a status and a key. The
        /// two groups share the Redact type but are stored separately, so updating one leaves the
        /// other unchanged.
        /// </summary>
        public Redact Redact { get; set; }
        public Nullable<long> RedactId { get; set; }
        public string RedactKey { get; set; }
        public Nullable<int> RedactStatus { get; set; }
        public Nullable<int> RbelmetroCorrection { get; set; }
        /// <summary>
        /// The Return address fields form a second address beside Address1, Address2, City, State
        /// and Zip. The two sets are unrelated properties, and copying one into the other is left
        /// to the caller.
        /// </summary>
        public string ReturnAddress1 { get; set; }
        public string ReturnAddress2 { get; set; }
        public Nullable<long> ReturnByUserId { get; set; }

        public string ReturnCity { get; set; }

        public string Department { get; set; }
        public string ReturnCode { get; set; }
        public Nullable<System.DateTime> ReturnDate { get; set; }
        public Nullable<int> ReturnDuration { get; set; }
        public string ReturnLocation { get; set; }
        public string ReturnName { get; set; }
        public string ReturnState { get; set; }
        public string ReturnZip { get; set; }
        /// <summary>
        /// DirectDocumentNameId and ReverseDocumentNameId are bare nullable keys. They are not tied
        /// to entries in DocumentNames by anything in this class.
        /// </summary>
        public Nullable<long> ReverseDocumentNameId { get; set; }
        public Nullable<long> ScanByUserId { get; set; }
        public Nullable<System.DateTime> ScanDate { get; set; }
        public Nullable<int> ScanDuration { get; set; }
        public string ScanLocation { get; set; }
        public Nullable<long> SearchDocumentId { get; set; }
        public Nullable<int> SearchDuration { get; set; }
        public string SearchLocation { get; set; }
        /// <summary>
        /// Security is a plain int that defaults to 0, while PublicSecurity is nullable. An unset
        /// Security therefore cannot be told apart from an explicit 0.
        /// </summary>
        public int Security { get; set; }
        public string State { get; set; }
        public string Status { get; set; }
        public TrackableCollection<Suspense> Suspenses { get; set; }
        /// <summary>
        /// TextField1 to TextField80 are eighty unconstrained string slots in text order, so
        /// TextField10 through TextField19 appear before TextField2. No length limit is applied
        /// here.
        /// </summary>
        public string TextField1 { get; set; }
        public string TextField10 { get; set; }
        public string TextField11 { get; set; }
        public string TextField12 { get; set; }
        public string TextField13 { get; set; }
        public string TextField14 { get; set; }
        public string TextField15 { get; set; }
        public string TextField16 { get; set; }
        public string TextField17 { get; set; }
        public string TextField18 { get; set; }
        public string TextField19 { get; set; }
        public string TextField2 { get; set; }
        public string TextField20 { get; set; }
        public string TextField21 { get; set; }
        public string TextField22 { get; set; }
        public string TextField23 { get; set; }
        public string TextField24 { get; set; }
        public string TextField25 { get; set; }
        public string TextField26 { get; set; }
        public string TextField27 { get; set; }
        public string TextField28 { get; set; }
        public string TextField29 { get; set; }
        public string TextField3 { get; set; }
        public string TextField30 { get; set; }
        public string TextField31 { get; set; }
        public string TextField32 { get; set; }
        public string TextField33 { get; set; }
        public string TextField34 { get; set; }
        public string TextField35 { get; set; }
        public string TextField36 { get; set; }
        public string TextField37 { get; set; }
        public string TextField38 { get; set; }
        public string TextField39 { get; set; }
        public string TextField4 { get; set; }
        public string TextField40 { get; set; }
        public string TextField41 { get; set; }
        public string TextField42 { get; set; }
        public string TextField43 { get; set; }
        public string TextField44 { get; set; }
        public string TextField45 { get; set; }
        public string TextField46 { get; set; }
        public string TextField47 { get; set; }
        public string TextField48 { get; set; }
        public string TextField49 { get; set; }
        public string TextField5 { get; set; }
        public string TextField50 { get; set; }
        public string TextField51 { get; set; }
        public string TextField52 { get; set; }
        public string TextField53 { get; set; }
        public string TextField54 { get; set; }
        public string TextField55 { get; set; }
        public string TextField56 { get; set; }
        public string TextField57 { get; set; }
        public string TextField58 { get; set; }
        public string TextField59 { get; set; }
        public string TextField6 { get; set; }
        public string TextField60 { get; set; }
        public string TextField61 { get; set; }
        public string TextField62 { get; set; }
        public string TextField63 { get; set; }
        public string TextField64 { get; set; }
        public string TextField65 { get; set; }
        public string TextField66 { get; set; }
        public string TextField67 { get; set; }
        public string TextField68 { get; set; }
        public string TextField69 { get; set; }
        public string TextField7 { get; set; }
        public string TextField70 { get; set; }
        public string TextField71 { get; set; }
        public string TextField72 { get; set; }
        public string TextField73 { get; set; }
        public string TextField74 { get; set; }
        public string TextField75 { get; set; }
        public string TextField76 { get; set; }
        public string TextField77 { get; set; }
        public string TextField78 { get; set; }
        public string TextField79 { get; set; }
        public string TextField8 { get; set; }
        public string TextField80 { get; set; }
        public string TextField9 { get; set; }
        /// <summary>
        /// NumericField1 to NumericField20 are declared in numeric order, unlike the other numbered
        /// groups. Each is a nullable decimal, where null and zero are distinct.
        /// </summary>
        public Nullable<decimal> NumericField1 { get; set; }
        public Nullable<decimal> NumericField2 { get; set; }
        public Nullable<decimal> NumericField3 { get; set; }
        public Nullable<decimal> NumericField4 { get; set; }
        public Nullable<decimal> NumericField5 { get; set; }
        public Nullable<decimal> NumericField6 { get; set; }
        public Nullable<decimal> NumericField7 { get; set; }
        public Nullable<decimal> NumericField8 { get; set; }
        public Nullable<decimal> NumericField9 { get; set; }
        public Nullable<decimal> NumericField10 { get; set; }
        public Nullable<decimal> NumericField11 { get; set; }
        public Nullable<decimal> NumericField12 { get; set; }
        public Nullable<decimal> NumericField13 { get; set; }
        public Nullable<decimal> NumericField14 { get; set; }
        public Nullable<decimal> NumericField15 { get; set; }
        public Nullable<decimal> NumericField16 { get; set; }
        public Nullable<decimal> NumericField17 { get; set; }
        public Nullable<decimal> NumericField18 { get; set; }
        public Nullable<decimal> NumericField19 { get; set; }
        public Nullable<decimal> NumericField20 { get; set; }
        /// <summary>
        /// TransactionType, Category, IndexStatus, RedactStatus and Stage are nullable ints with no
        /// enum attached, so any int value can be stored in them.
        /// </summary>
        public Nullable<int> TransactionType { get; set; }
        public Nullable<long> VerifyByUserId { get; set; }
        public Nullable<System.DateTime> VerifyDate { get; set; }
        public Nullable<int> VerifyDuration { get; set; }
        public string VerifyLocation { get; set; }
        public Nullable<long> WebUserId { get; set; }
        public string WillCall { get; set; }
        public string Zip { get; set; }
        public Nullable<System.DateTime> SentToAssessorDate { get; set; }
        public Nullable<System.DateTime> ReleaseDate { get; set; }
        public TrackableCollection<Refund> Refunds { get; set; }
        public Nullable<int> SubscriptionMonths { get; set; }
        /// <summary>
        /// LockWorkstation, LockByUserId and LockDate are separate properties, and nothing here
        /// sets or clears them together.
        /// </summary>
        public string LockWorkstation { get; set; }
        /// <summary>
        /// PrevTransferOrderId and NextTransferOrderId are independent nullable keys. Setting one
        /// here does not write the reverse link on the other order, so the caller must write both
        /// ends.
        /// </summary>
        public Nullable<long> PrevTransferOrderId { get; set; }
        public Nullable<long> NextTransferOrderId { get; set; }

        /// <summary>
        /// Index1 to Index3 are strings, while the Indexing1 to Indexing3 blocks below carry a
        /// date, a user, a duration and a location. No property ties a given Index value to its
        /// Indexing block.
        /// </summary>
        public string BondStatus { get; set; }
        public string Index1 { get; set; }
        public string Index2 { get; set; }
        public string Index3 { get; set; }

        /// <summary>
        /// Each numbered indexing block repeats the per-step pattern. The three blocks are
        /// independent, so recording one pass leaves the other two null.
        /// </summary>
        public Nullable<System.DateTime> Indexing1Date { get; set; }
        public Nullable<long> Indexing1ByUserId { get; set; }
        public Nullable<int> Indexing1Duration { get; set; }
        public string Indexing1Location { get; set; }

        public Nullable<System.DateTime> Indexing2Date { get; set; }
        public Nullable<long> Indexing2ByUserId { get; set; }
        public Nullable<int> Indexing2Duration { get; set; }
        public string Indexing2Location { get; set; }

        public Nullable<System.DateTime> Indexing3Date { get; set; }
        public Nullable<long> Indexing3ByUserId { get; set; }
        public Nullable<int> Indexing3Duration { get; set; }
        public string Indexing3Location { get; set; }

        public Nullable<long> TransferFormRedactId { get; set; }
        public Nullable<int> TransferFormRedactStatus { get; set; }
        public string TransferFormRedactKey { get; set; }
        public Redact TransferFormRedact { get; set; }

        public TrackableCollection<BelmeTroParticipant> BelmeTroParticipants { get; set; }
        public Nullable<long> AgentContactId { get; set; }
        /// <summary>
        /// LedgerBalance is a nullable decimal, so a missing balance stays null instead of reading
        /// as zero. Sums over several instances must skip or substitute the null values.
        /// </summary>
        public Nullable<decimal> LedgerBalance { get; set; }
        public Nullable<int> Stage { get; set; }

        /// <summary>
        /// CheckRequests, like Refunds and the other collections, starts null until a caller
        /// assigns it.
        /// </summary>
        public TrackableCollection<CheckRequest> CheckRequests { get; set; }
    }
}

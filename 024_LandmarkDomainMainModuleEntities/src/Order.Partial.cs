/*
 * Extends the Order entity with ledger rebuilding, comma-separated party ID lists, document
 * management, per-process completion checks and duration stamping, suspense handling and fee
 * totals. Nearly all of it reads or changes the shared Documents and BelmeTroParticipants
 * collections. UpdateLedgers rebuilds Ledgers from the receipt, the check requests and earlier
 * orders, then writes LedgerBalance. The ForDoc ID lists, and the unsuffixed properties that
 * forward to them, depend on the document last passed to SetDocForStamp, so set it before reading
 * them. Durations use StartTime, which the constructor sets, and split the elapsed time evenly
 * across Documents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;
using System.Transactions;
using Landmark.Infrastructure.CrossCutting.Utility;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class Order : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged , IPublisher, IOrder
    {
        /// <summary>
        /// Not a data member. UpdateLedgers creates it when it is null and rebuilds it on every
        /// call, so any rows added by hand are only kept if they belong to another transaction.
        /// </summary>
        public ObservableCollection<Ledger> Ledgers { get; set; }

        /// <summary>
        /// Rebuilds Ledgers in four steps. It drops this order's own rows and all summary rows, and
        /// gathers the remaining rows with the earlier orders' rows. It adds one row for the
        /// receipt and one for each check request that is posted, voided or revised. It sorts the
        /// rows and gives each one a running balance and a sequence number, then appends two
        /// summary rows. Example: sorted rows with BalanceAdjustment 100 and -40 get Balance 100
        /// and 60 and Seq 1 and 2, the spacer gets Seq 3, and TOTAL gets Seq 4 with Balance 60.
        /// </summary>
        public void UpdateLedgers(bool updateBalance, Receipt receipt, List<Order> previousLedgerBalances = null)
        {
            //Clear ledger row for this order
            if (Ledgers == null)
                Ledgers = new ObservableCollection<Ledger>();

            // Removes one matching row per pass until none is left. Rows stamped with this order's
            // Id are rebuilt from the receipt and check requests below, so keeping them would list
            // them twice.
            while (Ledgers.Any(t => t.TransactionID == Id))
                Ledgers.Remove(Ledgers.Where(t => t.TransactionID == Id).FirstOrDefault());

            // Summary rows are recreated at the end. If they were left in, they would be sorted in
            // with the real rows and counted in the totals.
            while (Ledgers.Any(t => t.SummaryRow))
                Ledgers.Remove(Ledgers.Where(t => t.SummaryRow).FirstOrDefault());
            
            Ledger l = null;
            
            // Collects every row to be sorted. Ledgers is emptied so that the rows can be added
            // back in sorted order with fresh Seq values.
            List<Ledger> newLedgers = new List<Ledger>();

            if (Ledgers.Count > 0)
            {
                foreach (var it in Ledgers)
                    newLedgers.Add(it);
                Ledgers.Clear();
            }

            //Add back all other transactions from previous balance only
            //This gives us a complete summary of this order receipt and all previous receipts
            //This shows all of the current calculated balances
            if (previousLedgerBalances != null)
            {
                // Only the non-summary rows of the earlier orders are taken. The Balance and Seq
                // written in the loop below land on those same Ledger instances.
                foreach (Order o in previousLedgerBalances)
                {
                    if (o.Ledgers != null)
                    {
                        foreach (Ledger led in o.Ledgers.Where(t => !t.SummaryRow))
                        {
                            newLedgers.Add(led);
                        }
                    }
                }
            }

            //If there is a receipt, we need to capture it and add it in AGAIN, 
            //because has already been posted, and needs to show on the ledger table
            //If it gets POSTED, the Ledger, will exist twice 
            if (receipt != null)
            {
                // A receipt in any other state adds no row, so its amounts appear neither in the
                // totals nor in the balance.
                if (receipt.IsPosted() || receipt.IsVoided() || receipt.IsRevised())
                {
                    l = Ledger.Create(receipt);                    
                    // Stamping the row with this order's Id lets the next call remove it in the
                    // first cleanup step, so rows do not pile up over repeated calls.
                    l.TransactionID = Id;
                    newLedgers.Add(l);
                }
            }

            //If there is a check request, we need to capture it and add it in AGAIN, 
            //because has already been posted, and needs to show on the ledger table
            //If it gets POSTED, the Ledger, will exist twice 
            foreach (var cr in CheckRequests)
            {
                // Null entries in CheckRequests are skipped. Entries that are not posted, voided
                // or revised add no row, as with the receipt.
                if (cr != null)
                {
                    if (cr.IsPosted() || cr.IsVoided() || cr.IsRevised())
                    {
                        l = Ledger.Create(cr);                        
                        l.TransactionID = Id;
                        newLedgers.Add(l);
                    }
                }
            }

            // The running balance is the cumulative BalanceAdjustment, not credit minus debit.
            // Credit and debit are only summed for the TOTAL row.
            decimal balance = 0, totalCredit = 0, totalDebit = 0, balanceAdj = 0;
            int seq = 0;
            // Rows are grouped by TransactionID first, so each order's rows stay together, then
            // sorted by Date and Type. LINQ ordering is stable, so full ties keep the order in
            // which they were gathered.
            foreach (var led in newLedgers.OrderBy(w => w.TransactionID).ThenBy(t => t.Date).ThenBy(t => t.Type))
            {
                totalCredit += led.Credit;
                totalDebit += led.Debit;
                balanceAdj += led.BalanceAdjustment;
                // After the last row, balance holds the sum of every BalanceAdjustment. Example:
                // adjustments 50, 25 and -10 leave 65 on the third row and on TOTAL.
                balance = balanceAdj;
                led.Balance = balance;
                ++seq;
                // Seq is 1-based and follows the sorted order. The two summary rows continue the
                // same count.
                led.Seq = seq;
                Ledgers.Add(led);
            }

            // With no rows at all, no summary rows are added and balance stays 0.
            if (Ledgers.Count > 0)
            {
                // The first summary row carries only SummaryRow, Date and Seq, with no amounts or
                // note.
                l = new Ledger();
                l.SummaryRow = true;
                l.Date = DateTime.Now;
                ++seq;
                l.Seq = seq;
                Ledgers.Add(l);
                // The TOTAL row carries the credit and debit sums and the final running balance.
                l = new Ledger();
                l.SummaryRow = true;
                l.Date = DateTime.Now;
                l.Note = "TOTAL";
                l.Credit = totalCredit;
                l.Debit = totalDebit;
                l.Balance = balance;
                ++seq;
                l.Seq = seq;
                Ledgers.Add(l);                
            }

            // LedgerBalance is only written when asked. Its setter does nothing when the value is
            // the same, and otherwise records the change and raises its own notification.
            if (updateBalance)
                LedgerBalance = balance;

            // These computed properties and the plain Ledgers property raise no notification of
            // their own, so bound listeners are told here that they may have changed.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs("SurplusFormatted"));
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs("LedgerBalanceFormatted"));
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs("Ledgers"));

        }

        /// <summary>
        /// Returns an empty string while LedgerBalance is null, and otherwise the amount in the
        /// current culture's currency format. The setter ignores its value.
        /// </summary>
        public string LedgerBalanceFormatted
        {
            get
            {
                if (LedgerBalance == null || !LedgerBalance.HasValue)
                    return "";

                return LedgerBalance.GetValueOrDefault().ToString("c");
            }
            set { }
        }

        [DataMember]
        public long DocToStampId { get; set; }

        //Signals we'd like to create BelmeTros Memory Records
        public bool ExistingOrder { get; set; }

        public bool UnPauseUOWAndFullySaveOrder { get; set; }

        /// <summary>
        /// Returns false when there are no BelmeTros.
        /// </summary>
        public bool IsGSCCCA
        {
            get
            {
                if (BelmeTros == null || BelmeTros.Count == 0)
                    return false;

                // Only the first BelmeTro is inspected. The match is a case-sensitive substring
                // test on the exact attribute text, quotes included.
                return (BelmeTros[0].PackageSubmittedS.NullSafeTrim().Contains("LoginAccountIdentifier=\"GSCCCA\""));
            }
        }

        /// <summary>
        /// Returns the ClerkFileNumber of the document with the lowest DocumentSequence. A null
        /// sequence sorts before any number. Returns null when there are no documents. The setter
        /// ignores its value.
        /// </summary>
        public String FirstCFN
        {
            get
            {
                if (Documents == null)
                    return null;

                Document doc = Documents.OrderBy(x => x.DocumentSequence).FirstOrDefault();
                if (doc == null)
                    return null;

                return doc.ClerkFileNumber;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns true in three cases: the order has no marriage documents, any marriage document
        /// still lacks a CFN, or every document is a marriage document whose type assigns the CFN
        /// at post. Each document must have Category set, because Category.Value is read. Example:
        /// two marriage documents, one with a CFN and one without, give true through the second
        /// rule.
        /// </summary>
        public bool PrintRecordedDocLabelsForMarriageTransaction
        {
            get
            {
                if (!Documents.Any(t => t.Category.Value == (int)DocumentCategory.Marriage))
                    return true;

                if (Documents.Any(t => t.Category.Value == (int)DocumentCategory.Marriage && t.ClerkFileNumber.IsEmpty()))
                    return true;

                if (Documents.All(t => t.Category.Value == (int)DocumentCategory.Marriage && (t.DocType.MarriageAssignCfnAtPost ?? false)))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Returns true as soon as any marriage document has a CFN. It is not the opposite of the
        /// property above: in the mixed example given there, both return true.
        /// </summary>
        public bool PrintMarriageDocLabelsForMarriageTransaction
        {
            get
            {
                if (Documents.Any(t => t.Category.Value == (int)DocumentCategory.Marriage && !t.ClerkFileNumber.IsEmpty()))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Returns true when at least one document reports duplicate fees for the given list of
        /// fees allowed to repeat.
        /// </summary>
        public bool HasDuplicateFeesOnDocument(List<Fee> allowedDuplicateFees)
        {
            return Documents.Count(t => t.HasDuplicateFees(allowedDuplicateFees)) > 0;
        }

        /// <summary>
        /// These unsuffixed properties all forward to the ForDoc variants, so their result changes
        /// with the document last passed to SetDocForStamp.
        /// </summary>
        public string BelmeTroSubmitterIdsCSV { get { return BelmeTroSubmitterIdsCSVForDoc; } }

        public string BelmeTroActiveSubmitterIdsCSV { get { return BelmeTroActiveSubmitterIdsCSVForDoc; } }

        public string BelmeTroParticipantIdsCSV { get { return BelmeTroParticipantIdsCSVForDoc; } }

        public string BelmeTroActiveParticipantIdsCSV { get { return BelmeTroActiveParticipantIdsCSVForDoc; } }

        public string BelmeTroPartyIdsCSV { get { return BelmeTroPartyIdsCSVForDoc; } }

        public string BelmeTroActivePartyIdsCSV { get { return BelmeTroActivePartyIdsCSVForDoc; } }

        //*****For Order*****//


        public string BelmeTroParticipantIdsCSVForOrder
        {
            // Puts the order's own ParticipantID first, then the ReferenceNumber of each
            // non-submitter participant in collection order, joined with ", ". Blank values are
            // dropped and duplicates are kept. Example: ParticipantID "P1" and references "A", ""
            // and "B" give "P1, A, B".
            get
            {
                string participantCSV = string.Empty;
                List<string> LISTParticipant = new List<string>();

                if (!string.IsNullOrWhiteSpace(ParticipantID))
                    LISTParticipant.Add(ParticipantID);

                LISTParticipant.AddRange(BelmeTroParticipants.Where(x => x.IsNotSubmitter() && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LISTParticipant);
            }
        }

        public string BelmeTroActiveParticipantIdsCSVForOrder
        {
            // Same as the list above, but only participants whose status, trimmed and lowercased,
            // is "active" add a ReferenceNumber. The order's ParticipantID is added whatever the
            // status.
            get
            {
                string participantCSV = string.Empty;

                List<string> LISTParticipant = new List<string>();

                if (!string.IsNullOrWhiteSpace(ParticipantID))
                    LISTParticipant.Add(ParticipantID);

                LISTParticipant.AddRange(BelmeTroParticipants
                    .Where(x => x.IsNotSubmitter() && x.ParticipationStatus.NullSafeTrimToLower() == "active" && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LISTParticipant);
            }
        }

        public string BelmeTroSubmitterIdsCSVForOrder
        {
            // Uses the order's SubmitterID only when no participant is a submitter, then adds each
            // submitter participant's ReferenceNumber.
            get
            {
                string submitterCSV = string.Empty;

                List<string> LISTSubmitter = new List<string>();

                // The fallback checks how many submitters there are, not whether they have
                // references. One submitter participant with a blank ReferenceNumber therefore
                // gives an empty result, even when SubmitterID is set.
                if (BelmeTroParticipants.Count(t => t.IsSubmitter()) == 0)
                {
                    if (!string.IsNullOrWhiteSpace(SubmitterID))
                        LISTSubmitter.Add(SubmitterID);
                }

                LISTSubmitter.AddRange(BelmeTroParticipants
                    .Where(x => x.IsSubmitter() && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LISTSubmitter);
            }
        }

        public string BelmeTroActiveSubmitterIdsCSVForOrder
        {
            // The fallback still looks at all submitters, active or not. So an order whose only
            // submitter is inactive returns neither SubmitterID nor that submitter.
            get
            {
                string submitterCSV = string.Empty;
                List<string> LISTSubmitter = new List<string>();

                if (BelmeTroParticipants.Count(t => t.IsSubmitter()) == 0)
                {
                    if (!string.IsNullOrWhiteSpace(SubmitterID))
                        LISTSubmitter.Add(SubmitterID);
                }

                LISTSubmitter.AddRange(BelmeTroParticipants
                    .Where(x => x.IsSubmitter() && x.ParticipationStatus.NullSafeTrimToLower() == "active"  && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LISTSubmitter);
            }
        }

        public string BelmeTroPartyIdsCSVForOrder
        {
            // The order is: SubmitterID (only when no participant is a submitter), then
            // ParticipantID, then the ReferenceNumber of every participant, whatever its role.
            // Example: no submitters, SubmitterID "S1", ParticipantID "P1" and one reference "R"
            // give "S1, P1, R".
            get
            {
                string CSV = string.Empty;
                List<string> LIST = new List<string>();

                if (BelmeTroParticipants.Count(t => t.IsSubmitter()) == 0)
                {
                    if (!string.IsNullOrWhiteSpace(SubmitterID))
                        LIST.Add(SubmitterID);
                }

                if (!string.IsNullOrWhiteSpace(ParticipantID))
                    LIST.Add(ParticipantID);

                LIST.AddRange(BelmeTroParticipants.Where(x => !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LIST);
            }
        }

        public string BelmeTroActivePartyIdsCSVForOrder
        {
            // Same as the party list above, except that only active participants add a
            // ReferenceNumber. The order-level IDs are not filtered by status.
            get
            {
                string CSV = string.Empty;
                List<string> LIST = new List<string>();

                if (BelmeTroParticipants.Count(t => t.IsSubmitter()) == 0)
                {
                    if (!string.IsNullOrWhiteSpace(SubmitterID))
                        LIST.Add(SubmitterID);
                }

                if (!string.IsNullOrWhiteSpace(ParticipantID))
                    LIST.Add(ParticipantID);

                LIST.AddRange(BelmeTroParticipants.Where(x => x.ParticipationStatus.NullSafeTrimToLower() == "active" && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LIST);
            }
        }

        //*****For Order*****//


        //*****For Document*****//

        //Because BelmeTroParticipant is based on docs PK, but
        //seq pos is positional within the doc or order, we need to handle
        //both cases
        public void SetDocForStamp(Document doc)
        {
            // The stored document stays in use until it is replaced. Passing null switches the
            // ForDoc lists back to all participants in collection order.
            _docForStamp = doc;
        }

        /// <summary>
        /// Shared by all ForDoc properties. It is not serialized, so after deserialization it
        /// starts as null.
        /// </summary>
        private Document _docForStamp = null;

        /// <summary>
        /// Returns a new list each time. With no stamp document, the list is in collection order.
        /// Otherwise it is sorted by each participant's SeqPosForDoc for that document, and the
        /// stable sort keeps collection order for equal positions.
        /// </summary>
        public List<BelmeTroParticipant> BelmeTroPartIDsOrderedForDoc
        {
            get
            {
                if (_docForStamp == null)
                {
                    return BelmeTroParticipants.ToList();
                }
                else
                {
                    List<BelmeTroParticipant> LIST = new List<BelmeTroParticipant>();

                    foreach (var it in BelmeTroParticipants.OrderBy(t => t.SeqPosForDoc(_docForStamp)))
                    {
                        LIST.Add(it);
                    }
                    return LIST;
                }
            }
        }

        public string BelmeTroParticipantIdsCSVForDoc
        {
            // Like the ForOrder participant list, but it walks the participants in document order.
            // When a stamp document is set, only participants linked to that document are kept.
            // ParticipantID is always first when it is not blank.
            get
            {
                string participantCSV = string.Empty;
                List<string> LISTParticipant = new List<string>();

                if (!string.IsNullOrWhiteSpace(ParticipantID))
                    LISTParticipant.Add(ParticipantID);

                LISTParticipant.AddRange(BelmeTroPartIDsOrderedForDoc
                    .Where(x => (_docForStamp == null || x.IsLinkedToDoc(_docForStamp)) && x.IsNotSubmitter() && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LISTParticipant);
            }
        }

        public string BelmeTroActiveParticipantIdsCSVForDoc
        {
            // Keeps only participants that are active, non-submitters, linked to the stamp
            // document when one is set, and have a ReferenceNumber.
            get
            {
                string participantCSV = string.Empty;

                List<string> LISTParticipant = new List<string>();

                if (!string.IsNullOrWhiteSpace(ParticipantID))
                    LISTParticipant.Add(ParticipantID);

                LISTParticipant.AddRange(BelmeTroPartIDsOrderedForDoc
                    .Where(x => (_docForStamp == null || x.IsLinkedToDoc(_docForStamp)) && x.IsNotSubmitter() && x.ParticipationStatus.NullSafeTrimToLower() == "active" && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LISTParticipant);
            }
        }

        public string BelmeTroSubmitterIdsCSVForDoc
        {
            // The SubmitterID fallback counts submitters across all participants, not only those
            // linked to the stamp document. If the only submitter belongs to another document, the
            // result for this document is empty.
            get
            {
                string submitterCSV = string.Empty;

                List<string> LISTSubmitter = new List<string>();

                if (BelmeTroParticipants.Count(t => t.IsSubmitter()) == 0)
                {
                    if (!string.IsNullOrWhiteSpace(SubmitterID))
                        LISTSubmitter.Add(SubmitterID);
                }

                LISTSubmitter.AddRange(BelmeTroPartIDsOrderedForDoc
                    .Where(x => (_docForStamp == null || x.IsLinkedToDoc(_docForStamp)) && x.IsSubmitter() && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LISTSubmitter);
            }
        }

        public string BelmeTroActiveSubmitterIdsCSVForDoc
        {
            // Combines the document link, submitter role and "active" status filters. The fallback
            // rule is the same as in the submitter list above.
            get
            {
                string submitterCSV = string.Empty;
                List<string> LISTSubmitter = new List<string>();

                if (BelmeTroParticipants.Count(t => t.IsSubmitter()) == 0)
                {
                    if (!string.IsNullOrWhiteSpace(SubmitterID))
                        LISTSubmitter.Add(SubmitterID);
                }

                LISTSubmitter.AddRange(BelmeTroPartIDsOrderedForDoc
                    .Where(x => (_docForStamp == null || x.IsLinkedToDoc(_docForStamp)) && x.IsSubmitter() && x.ParticipationStatus.NullSafeTrimToLower() == "active" && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LISTSubmitter);
            }
        }

        public string BelmeTroPartyIdsCSVForDoc
        {
            // Lists SubmitterID when there are no submitters, then ParticipantID, then every
            // linked participant's ReferenceNumber in document order, whatever its role.
            get
            {
                string CSV = string.Empty;
                List<string> LIST = new List<string>();

                if (BelmeTroParticipants.Count(t => t.IsSubmitter()) == 0)
                {
                    if (!string.IsNullOrWhiteSpace(SubmitterID))
                        LIST.Add(SubmitterID);
                }

                if (!string.IsNullOrWhiteSpace(ParticipantID))
                    LIST.Add(ParticipantID);

                LIST.AddRange(BelmeTroPartIDsOrderedForDoc
                    .Where(x => (_docForStamp == null || x.IsLinkedToDoc(_docForStamp)) && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LIST);
            }
        }

        public string BelmeTroActivePartyIdsCSVForDoc
        {
            // Same as the party list above, but only active linked participants add a
            // ReferenceNumber.
            get
            {
                string CSV = string.Empty;
                List<string> LIST = new List<string>();

                if (BelmeTroParticipants.Count(t => t.IsSubmitter()) == 0)
                {
                    if (!string.IsNullOrWhiteSpace(SubmitterID))
                        LIST.Add(SubmitterID);
                }

                if (!string.IsNullOrWhiteSpace(ParticipantID))
                    LIST.Add(ParticipantID);

                LIST.AddRange(BelmeTroPartIDsOrderedForDoc
                    .Where(x => (_docForStamp == null || x.IsLinkedToDoc(_docForStamp)) && x.ParticipationStatus.NullSafeTrimToLower() == "active" && !string.IsNullOrWhiteSpace(x.ReferenceNumber)).Select(x => x.ReferenceNumber));

                return String.Join(", ", LIST);
            }
        }

        //*****For Doc*****//

        public List<string> BelmeTroParticipantsInfo
        {
            // Builds one display line for the order's own participant and one for each participant
            // with any name or reference. Null parts join as empty strings, and one pass replaces
            // double spaces with single spaces before trimming. Example: company "Acme", no
            // contact and reference "P1" give "Acme P1". Participants with all three fields blank
            // are left out.
            get
            {
                List<string> LIST = new List<string>();
                if (!string.IsNullOrWhiteSpace(ParticipantCompanyName) || !string.IsNullOrWhiteSpace(ParticipantContactName) || !string.IsNullOrWhiteSpace(ParticipantID))
                {
                    LIST.Add(String.Join(" ", ParticipantCompanyName, ParticipantContactName, ParticipantID).Replace("  ", " ").Trim());
                }
                if (BelmeTroParticipants != null && BelmeTroParticipants.Count() > 0)
                {
                    foreach (var it in BelmeTroParticipants.Where(x => !string.IsNullOrWhiteSpace(x.CompanyName) || !string.IsNullOrWhiteSpace(x.ContactName) || !string.IsNullOrWhiteSpace(x.ReferenceNumber)).ToList())
                    {
                        LIST.Add(String.Join(" ", it.CompanyName, it.ContactName, it.ReferenceNumber).Replace("  ", " ").Trim());
                    }
                }
                return LIST;
            }
        }

        /// <summary>
        /// Shows only the first non-empty value, checking company, then contact, then ID, behind
        /// "Participant: ". Example: no company and contact "Bob" give "Participant: Bob". Returns
        /// an empty string when all three are empty.
        /// </summary>
        public string ParticipantInfo
        {
            get
            {
                if (ParticipantCompanyName.IsEmpty() && ParticipantContactName.IsEmpty() && ParticipantID.IsEmpty())
                    return "";

                if (!ParticipantCompanyName.IsEmpty())
                    return ("Participant: " + ParticipantCompanyName.NullSafeTrim()).NullSafeTrim();

                if (!ParticipantContactName.IsEmpty())
                    return ("Participant: " + ParticipantContactName.NullSafeTrim()).NullSafeTrim();

                return ("Participant: " + ParticipantID.NullSafeTrim()).NullSafeTrim();
            }
        }

        /// <summary>
        /// Joins all three parts with single spaces and trims only the ends. An empty company
        /// therefore leaves two spaces after the label.
        /// </summary>
        public string ParticipantFullInfo
        {
            get
            {
                if (ParticipantCompanyName.IsEmpty() && ParticipantContactName.IsEmpty() && ParticipantID.IsEmpty())
                    return "";

                return ("Participant: " + ParticipantCompanyName.NullSafeTrim() + " " +
                    ParticipantContactName.NullSafeTrim() + " " + ParticipantID).NullSafeTrim();
            }
        }

        /// <summary>
        /// Uses the same first-non-empty rule as ParticipantInfo, with the submitter fields and the
        /// "Submitter: " label.
        /// </summary>
        public string SubmitterInfo
        {
            get
            {
                if (SubmitterCompanyName.IsEmpty() && SubmitterContactName.IsEmpty() && SubmitterID.IsEmpty())
                    return "";

                if (!SubmitterCompanyName.IsEmpty())
                    return ("Submitter: " + SubmitterCompanyName.NullSafeTrim()).NullSafeTrim();

                if (!SubmitterContactName.IsEmpty())
                    return ("Submitter: " + SubmitterContactName.NullSafeTrim()).NullSafeTrim();

                return ("Submitter: " + SubmitterID.NullSafeTrim()).NullSafeTrim();
            }
        }

        /// <summary>
        /// Joins the submitter company, contact and ID after the label. Inner gaps from empty parts
        /// are kept, as in ParticipantFullInfo.
        /// </summary>
        public string SubmitterFullInfo
        {
            get
            {
                if (SubmitterCompanyName.IsEmpty() && SubmitterContactName.IsEmpty() && SubmitterID.IsEmpty())
                    return "";

                return ("Submitter: " + SubmitterCompanyName.NullSafeTrim() + " " +
                    SubmitterContactName.NullSafeTrim() + " " + SubmitterID.NullSafeTrim()).NullSafeTrim();
            }
        }

        /// <summary>
        /// Returns the amount for one program control summed over a whole copy-CFN group, so every
        /// member of the group reports the same total. Example: a parent with 10 and children with
        /// 5 and 3 gives 18 for the parent. The child with 5 gets 5 + 10 (parent) + 3 (sibling) =
        /// 18. A child's parent must be present in Documents.
        /// </summary>
        public decimal FeeAmountByProgramControlString(Document doc, string programControl)
        {

            decimal amount = doc.FeeAmountByProgramControlString(programControl);
            bool hasChildren = Documents.Any(t => t.CopyCfnDocumentId == doc.Id);
            bool isChildDocument = doc.CopyCfnDocumentId > 0;

            if (hasChildren)
            {
                foreach (Document d in Documents.Where(t => t.CopyCfnDocumentId == doc.Id))
                {
                    amount = amount + d.FeeAmountByProgramControlString(programControl);
                }
            }

            if (isChildDocument)
            {
                // The sibling loop below leaves out the document itself, because its own amount
                // was already counted at the start.
                Document parent = Documents.FirstOrDefault(t => t.Id == doc.CopyCfnDocumentId);
                amount = amount + parent.FeeAmountByProgramControlString(programControl);
                foreach (Document d in Documents.Where(t => t.CopyCfnDocumentId == parent.Id && t.Id != doc.Id))
                {
                    amount = amount + d.FeeAmountByProgramControlString(programControl);
                }
            }

            return amount;
        }

        /// <summary>
        /// Returns true as soon as a recordable, recorded document has an image whose trimmed
        /// ImageType is exactly "normal" and whose Endorsed flag is true. A null Endorsed counts as
        /// false.
        /// </summary>
        public bool HasDocumentThatsRecorded()
        {
            foreach (Document doc in Documents)
            {
                if (doc.IsRecordableDoc() && doc.IsRecorded())
                {
                    foreach (DocumentImage docImage in doc.DocumentImages)
                    {
                        if (docImage.ImageType.NullSafeTrim() == "normal")
                        {
                            if (docImage.Endorsed.GetValueOrDefault(false))
                                return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the FilingDate of the first recordable document, in collection order, whose date
        /// is set and is not DateTime.MinValue. Returns null when there is none.
        /// </summary>
        public DateTime? FilingDate
        {
            get
            {
                var doc = Documents.FirstOrDefault(t => t.IsARecordableDoc && (t.FilingDate ?? DateTime.MinValue) != DateTime.MinValue);
                return doc != null ? doc.FilingDate : null;
            }
        }

        /// <summary>
        /// The format uses the current culture's date and time separators and AM/PM designator.
        /// Hour 14 prints as 2 with the PM designator. An unset CreateDate reads as the current
        /// time, so this shows the time of reading. The setter ignores its value.
        /// </summary>
        public String CreateDateFormatted
        {
            get
            {
                return CreateDate.ToString("MM/dd/yyyy h:mm:ss tt");
            }
            set
            {
            }
        }

        /// <summary>
        /// The document count. The setter ignores its value.
        /// </summary>
        public int NumberofDocs
        {
            get
            {
                if (Documents == null)
                    return 0;
                else
                    return Documents.Count;
            }
            set { }
        }

        /// <summary>
        /// StartTime is the reference point for GetCurrentDuration. Process is created so that
        /// IsCurrentProcessComplete and SetDocDuration can read Process.Process right away.
        /// Data-contract deserialization does not run this constructor, so both values then come
        /// from the serialized data.
        /// </summary>
        public Order()
        {
            StartTime = DateTime.Now;
            Process = new ProcessSteps();
        }

        public delegate void OrderHandler(String message);
        /// <summary>
        /// Raised only through RaiseMessage, which does nothing when there are no subscribers.
        /// </summary>
        public event OrderHandler OrderMessage;

        public void RaiseMessage(String message)
        {
            if (OrderMessage != null)
                OrderMessage(message);
        }

        public String ECommerceTimerGetCartFromRepository { get; set; }
        public List<DocumentGA> DocumentGAs { get; set; }
        public String ECommerceTimerGetCartCreateOrder { get; set; }
        public String ECommerceTimerGetCartEnsureAllSearchDocsLoaded { get; set; }        
        public String ECommerceTimerGetCartSetDocType { get; set; }

        private string _BelmeTrosMemoryCrossRefNum;

        // wsMemory Property CrossRefNum
        public string BelmeTrosMemoryCrossRefNum
        {
            get
            {
                return this._BelmeTrosMemoryCrossRefNum;
            }
            set
            {
                this._BelmeTrosMemoryCrossRefNum = value;
            }
        }

        private Nullable<long> _BelmeTrosMemoryid;

        // wsMemory Property id
        public Nullable<long> BelmeTrosMemoryid
        {
            get
            {
                return this._BelmeTrosMemoryid;
            }
            set
            {
                this._BelmeTrosMemoryid = value;
            }
        }

        private string _BelmeTrosMemoryFilingId;

        // wsMemory Property FilingId
        public string BelmeTrosMemoryFilingId
        {
            get
            {
                return this._BelmeTrosMemoryFilingId;
            }
            set
            {
                this._BelmeTrosMemoryFilingId = value;
            }
        }

        private string _suspenseInfo;

        // SuspenseInfo Property SuspenseInfo
        public string SuspenseInfo
        {
            get
            {
                return this._suspenseInfo;
            }
            set
            {
                this._suspenseInfo = value;
            }
        }

        private Nullable<System.DateTime> _belmeTroSubmitDate;

        // BelmeTroSubmitDate Property BelmeTroSubmitDate
        public Nullable<System.DateTime> BelmeTroSubmitDate
        {
            get
            {
                return this._belmeTroSubmitDate;
            }
            set
            {
                // A null assignment is stored as DateTime.MinValue, so once it has been set the
                // getter never returns null.
                this._belmeTroSubmitDate = value.GetValueOrDefault();
            }
        }

        private Nullable<System.DateTime> _belmeTroFilingDateForManageQueues;

        // BelmeTroFilingDateForManageQueues Property BelmeTroFilingDateForManageQueues
        public Nullable<System.DateTime> BelmeTroFilingDateForManageQueues
        {
            get
            {
                return this._belmeTroFilingDateForManageQueues;
            }
            set
            {
                // As with BelmeTroSubmitDate, assigning null stores DateTime.MinValue.
                this._belmeTroFilingDateForManageQueues = value.GetValueOrDefault();
            }
        }

//********************************************************************

        //The child docs need data from the parent that is set in Accounting
        public void UpdateChildDocSequenceNumbers()
        {
            TraceLogging.LogInfo("UpdateChildDocSequenceNumbers");
            // Walks documents in DocumentSequence order, with a null sequence read as 0. Each
            // child copies the record date, user, book, status and page from its parent and gets
            // the parent's CFN plus a letter. Position 1 becomes 'A' (1 + 64 = 65), so the second
            // child of CFN 123 becomes 123B. Each child's parent must be present in Documents.
            foreach (Document doc in Documents.OrderBy(t => t.DocumentSequence.GetValueOrDefault(0)))
            {
                if (doc.IsChildDoc)
                {
                    //wsMemory pulled from CFN - Lookup Doc Cat - Doc Type - clerkFileNumber
                    Document parentDoc = GetParentDoc(doc);

                    doc.RecordDate = parentDoc.RecordDate; 
                    doc.RecordByUserId = parentDoc.RecordByUserId;
                    doc.ClerkFileNumber = parentDoc.ClerkFileNumber + (char)(ChildDocPosition(parentDoc, doc) + 64);                    
                    doc.BookType = parentDoc.BookType;
                    doc.Status = parentDoc.Status;
                    doc.BookNumber = parentDoc.BookNumber;
                    doc.PageNumber = parentDoc.PageNumber;
                    // Called after every field is copied, so listeners see the final book and page
                    // values.
                    doc.BroadCastBookPageChange();
                }
            }
        }

        //Where are we in the child CFN document numbering system
        // EX. CFN 123 has children.  
        // Child 1 = 123A, Child 2 = 123B, etc.
        public int ChildDocPosition(Document parent, Document child)
        {
            // Counts the parent's children in sequence order up to and including the given child.
            // Example: children in sequence 2, 4 and 5, and the child at 4, give 2. If the child
            // is not among them, the result is the total number of children.
            int ret = 0;
            foreach (Document doc in Documents.OrderBy(t => t.DocumentSequence.GetValueOrDefault(0)))
            {
                if (doc.ParentDocId.GetValueOrDefault(0) == parent.Id)
                {
                    ret = ret + 1;
                    if (doc.Id == child.Id)
                        break;
                }
            }
            return ret;
        }

        //Given a child document, find the parent document
        private Document GetParentDoc(Document child)
        {
            // Linear search by Id. Returns null when no document in the order has the child's
            // ParentDocId.
            foreach (Document doc in Documents)
            {
                if (doc.Id == child.ParentDocId.GetValueOrDefault(0))
                    return doc;
            }
            return null;
        }

        //A sent is singly instantiated object that is 
        //communication between Docs and Accounting
        //
        //PaymentFees and all of the financial information for that transaction
        //is contained in the sent obj and sent to accounting for 
        //processing and completion.
        [DataMember]
        public ProcessSteps Process { get; set; }


        //This override ToString() function
        //allows us to use the Object.ToString() function
        //and still get some usefull information.  
        public override string ToString()
        {

            // Returns only the numeric Id, for example "0" for an unsaved order.
            return this.Id.ToString();
        }

        //Notice that this has no AcctNum.
        //The AcctNum is entered by the clerk at the time of
        //payment.  
        public static Order CreateNew()
        {
            // The new order is a recording order. The UpdateLedgers call on an empty order adds no
            // rows but sets LedgerBalance to 0, so LedgerBalanceFormatted shows zero currency
            // instead of an empty string.
            Order order = new Order() { TransactionType = (int)OrderTransactionType.Recording, DoNotPrintAgentMailLabel = false };
            order.UpdateLedgers(true, null);
            return order;
        }

        public List<Document> GetMailBackDocs()
        {
            // Keeps collection order and includes every document with mail-back fields, even when
            // several share the same address.
            List<Document> retList = new List<Document>();
            foreach (var it in Documents)
            {
                if (it.HasMailBackFields())
                {
                    retList.Add(it);
                }
            }
            return retList;
        }

        public bool HasMailBackDocs()
        {
            // Stops at the first document with mail-back fields.
            foreach (var it in Documents)
            {
                if (it.HasMailBackFields())
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasOnlyMailBackDocs()
        {
            // An order with no mail-back documents returns false, even when it has no recordable
            // documents at all.
            if (!HasMailBackDocs())
                return false;

            // Only recordable documents must have mail-back fields. Example: two recordable
            // documents with mail-back and one non-recordable without it give true.
            foreach (Document doc in Documents)
            {
                if (doc.IsRecordableDoc() && !doc.HasMailBackFields())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps the first document for each distinct MailBackInfo, compared trimmed and
        /// lowercased, in collection order. Each document is compared with the list built so far.
        /// </summary>
        public List<Document> GetUniqueMailBackDocs()
        {
            List<Document> retList = new List<Document>();

            bool FoundSameMail;

            foreach (var it in Documents)
            {
                if (it.HasMailBackFields())
                {
                    FoundSameMail = false;
                    foreach (var retit in retList)
                    {
                        if (retit.MailBackInfo().NullSafeTrim().ToLower() == it.MailBackInfo().NullSafeTrim().ToLower())
                        {
                            FoundSameMail = true;
                            break;
                        }
                    }
                    if (!FoundSameMail)
                        retList.Add(it);

                }
            }
            return retList;
        }

        /// <summary>
        /// Collects each positive DeferredOrderId across all fees of all documents once, in
        /// first-seen order. Fees with a null or zero id are skipped. Example: ids 7, 0, 7 and 9
        /// give [7, 9].
        /// </summary>
        public List<Int64> GetDeferredOrdersBeingPaidByThisOrder()
        {
            List<Int64> retList = new List<Int64>();

            bool FoundSameMail;

            foreach (var it in Documents)
            {
                foreach (var df in it.DocumentFees)
                {
                    if (df.DeferredOrderId.GetValueOrDefault(0) > 0)
                    {
                        FoundSameMail = false;
                        foreach (var retit in retList)
                        {
                            if (retit == df.DeferredOrderId.GetValueOrDefault(0))
                            {
                                FoundSameMail = true;
                                break;
                            }
                        }
                        if (!FoundSameMail)
                            retList.Add(df.DeferredOrderId.GetValueOrDefault(0));
                    }
                }
            }
            return retList;
        }

        public bool IsDeferredOrderType()
        {
            try
            {
                // A null TransactionType is read as 0 before the comparison.
                return ((OrderTransactionType)(this.TransactionType ?? 0) == OrderTransactionType.DeferredPayment);
            }
            catch
            {
                return false;
            }
        }

        public bool IsMarriageOrderType()
        {
            try
            {
                // A null TransactionType is read as 0, as in IsDeferredOrderType.
                return ((OrderTransactionType)(this.TransactionType ?? 0) == OrderTransactionType.Marriage);
            }
            catch
            {
                return false;
            }
        }

        public bool HasUnPostedMultiTitleDocs()
        {
            // Returns true when any copy-CFN document is recordable and not yet recorded.
            return Documents.Any(x => x.IsCopyCfnDoc && x.IsRecordableDoc() && !x.IsRecorded());
        }

        //The three are different because running an search is different from
        //running a cash register
        public bool IsPosted()
        {
            // Compares the trimmed, lowercased Status with "posted", so "Posted " also matches.
            return (Status.NullSafeTrim().ToLower() == "posted");
        }
        public bool IsPostedOrSuspended()
        {
            // Suspended means some suspense has not been unsuspended; see IsSuspended.
            return (this.IsPosted() || this.IsSuspended);
        }
        //Used by search
        public bool HasRecordDate()
        {
            RecordProcessDate();
            // Year 1 means no document has a RecordDate, or there are no documents, because both
            // cases give DateTime.MinValue.
            if (RecordProcessDate().Year != 1)
                return true;
            return false;
        }

        public bool IsCurrentProcessComplete()
        {
            // The current process picks the check. Cashier needs posted status, while BelmeTro also
            // accepts suspended. The FTP and service-request queues are complete once any queue
            // entry has a CompleteDate. Electronic and paper requests always count as complete,
            // and any other process counts as incomplete.
            switch (this.Process.Process)
            {
                // The DocPrep, QC, Scan and Return checks need every document to have the matching
                // date. An order with no documents counts as incomplete.
                case ProcessQueue.DocPrep:
                    return IsDocPrepProcessComplete();

                case ProcessQueue.QC:
                    return IsImageQCProcessComplete();

                case ProcessQueue.Scan:
                    return IsScanProcessComplete();

                case ProcessQueue.Return:
                    return IsReturnProcessComplete();

                case ProcessQueue.Cashier:
                    return IsPosted();

                case ProcessQueue.BelmeTro:
                    return IsPostedOrSuspended();

                case ProcessQueue.FTPSubscription:
                case ProcessQueue.ServiceRequest:
                case ProcessQueue.ServiceRequestPosted:
                    // Any single queue entry with a CompleteDate is enough. The other entries are
                    // not checked.
                    return (this.Queues.Any(x => x.CompleteDate.HasValue == true));

                case ProcessQueue.ElectronicRequest:
                case ProcessQueue.PaperRequest:
                    return true;
                default:
                    return false;
            }

        }

        /// <summary>
        /// An empty order returns false. Otherwise every document needs a ScanDate later than
        /// DateTime.MinValue, and a null date fails. The next five checks follow the same rule with
        /// their own date.
        /// </summary>
        public bool IsScanProcessComplete()
        {
            if (this.Documents.Count > 0)
                return (this.Documents.All(x => x.ScanDate.GetValueOrDefault() > DateTime.MinValue));
            return false;
        }

        public bool IsDocPrepProcessComplete()
        {

            if (this.Documents.Count > 0)
                return (this.Documents.All(x => x.PrepByDate.GetValueOrDefault() > DateTime.MinValue));
            return false;
        }

        public bool IsImageQCProcessComplete()
        {
            if (this.Documents.Count > 0)
                return (this.Documents.All(x => x.ImageQCDate.GetValueOrDefault() > DateTime.MinValue));

            return false;
        }

        public bool IsReturnProcessComplete()
        {
            if (this.Documents.Count > 0)
                return (this.Documents.All(x => x.ReturnDate.GetValueOrDefault() > DateTime.MinValue));
            return false;
        }

        public bool IsIndexProcessComplete()
        {
            if (this.Documents.Count > 0)
                return (this.Documents.All(x => x.IndexDate.GetValueOrDefault() > DateTime.MinValue));
            return false;
        }

        public bool IsVerifyProcessComplete()
        {
            if (this.Documents.Count > 0)
                return (this.Documents.All(x => x.VerifyDate.GetValueOrDefault() > DateTime.MinValue));
            return false;
        }

        /// <summary>
        /// Returns the latest RecordDate, with null read as DateTime.MinValue. Returns
        /// DateTime.MinValue when there are no documents. The other process dates below work the
        /// same way.
        /// </summary>
        public DateTime RecordProcessDate()
        {
            if (this.Documents.Count > 0)
                return this.Documents.Max(x => x.RecordDate.GetValueOrDefault());
            return DateTime.MinValue;
        }

        public DateTime DocPrepProcessDate()
        {
            if (this.Documents.Count > 0)
                return this.Documents.Max(x => x.PrepByDate.GetValueOrDefault());
            return DateTime.MinValue;
        }

        public DateTime ScanProcessDate()
        {
            if (this.Documents.Count > 0)
                return this.Documents.Max(x => x.ScanDate.GetValueOrDefault());
            return DateTime.MinValue;
        }

        public DateTime ImageQCProcessDate()
        {
            if (this.Documents.Count > 0)
                return this.Documents.Max(x => x.ImageQCDate.GetValueOrDefault());
            return DateTime.MinValue;
        }

        public DateTime ReturnProcessDate()
        {
            if (this.Documents.Count > 0)
                return this.Documents.Max(x => x.ReturnDate.GetValueOrDefault());
            return DateTime.MinValue;
        }

        /// <summary>
        /// Gives a date only when every recordable document has an IndexDate. Non-recordable
        /// documents do not block it, but their IndexDate still counts in the maximum. Otherwise it
        /// returns DateTime.MinValue.
        /// </summary>
        public DateTime IndexProcessDate()
        {
            if (this.Documents.Count > 0)
                if (this.Documents.All(x => (x.IndexDate.HasValue && x.IsRecordableDoc()) || !x.IsRecordableDoc()))
                    return this.Documents.Max(x => x.IndexDate.GetValueOrDefault());
            return DateTime.MinValue;
        }

        public DateTime VerifyProcessDate()
        {
            // Same gate as IndexProcessDate, applied to VerifyDate.
            if (this.Documents.Count > 0)
                if (this.Documents.All(x => (x.VerifyDate.HasValue && x.IsRecordableDoc()) || !x.IsRecordableDoc()))
                    return this.Documents.Max(x => x.VerifyDate.GetValueOrDefault());
            return DateTime.MinValue;
        }

        /// <summary>
        /// Finds the first document whose RecordDate equals the latest one and returns its user,
        /// with null read as 0. A match always exists, because the maximum is taken over the same
        /// documents. RecordProcessDate is evaluated again for each document the search visits.
        /// </summary>
        public long RecordProcessUserId()
        {
            if (this.Documents.Count > 0)
                return this.Documents.FirstOrDefault(t => t.RecordDate.GetValueOrDefault() == RecordProcessDate()).RecordByUserId.GetValueOrDefault();
            return 0;
        }

        public long DocPrepProcessUserId()
        {
            if (this.Documents.Count > 0)
                return this.Documents.FirstOrDefault(t => t.PrepByDate.GetValueOrDefault() == DocPrepProcessDate()).PrepByUserId.GetValueOrDefault();
            return 0;
        }

        public long ScanProcessUserId()
        {
            if (this.Documents.Count > 0)
                return this.Documents.FirstOrDefault(t => t.ScanDate.GetValueOrDefault() == ScanProcessDate()).ScanByUserId.GetValueOrDefault();
            return 0;
        }

        public long ImageQCProcessUserId()
        {
            if (this.Documents.Count > 0)
                return this.Documents.FirstOrDefault(t => t.ImageQCDate.GetValueOrDefault() == ImageQCProcessDate()).ImageQCByUserId.GetValueOrDefault();
            return 0;
        }

        public long ReturnProcessUserId()
        {
            if (this.Documents.Count > 0)
                return this.Documents.FirstOrDefault(t => t.ReturnDate.GetValueOrDefault() == ReturnProcessDate()).ReturnByUserId.GetValueOrDefault();
            return 0;
        }

        public long IndexProcessUserId()
        {
            // Uses the same gate as IndexProcessDate. When the gate fails, or there are no
            // documents, it returns 0.
            if (this.Documents.Count > 0)
                if (this.Documents.All(x => (x.IndexDate.HasValue && x.IsRecordableDoc()) || !x.IsRecordableDoc()))
                    return this.Documents.FirstOrDefault(t => t.IndexDate.GetValueOrDefault() == IndexProcessDate()).IndexByUserId.GetValueOrDefault();
            return 0;
        }

        public long VerifyProcessUserId()
        {
            if (this.Documents.Count > 0)
                if (this.Documents.All(x => (x.VerifyDate.HasValue && x.IsRecordableDoc()) || !x.IsRecordableDoc()))
                    return this.Documents.FirstOrDefault(t => t.VerifyDate.GetValueOrDefault() == VerifyProcessDate()).VerifyByUserId.GetValueOrDefault();
            return 0;
        }

        public int GetCurrentDuration(Func<Int32?> duration)
        {
            // Adds the earlier stored duration, with null read as 0, to this order's share of the
            // milliseconds since StartTime. The cast comes before the integer division by the
            // document count. Example: 500 stored, 10000 ms elapsed and 3 documents give 500 +
            // 3333 = 3833. Documents must not be empty.
            return duration().GetValueOrDefault() + (int)(DateTime.Now - StartTime).TotalMilliseconds / Documents.Count;
        }

        public void MarkSearchProcessComplete(DateTime now, long userID, string location)
        {
            // Only documents without a RecordDate are processed. Recordable ones get the date and
            // user, and every processed document gets Search duration and location.
            foreach (Document doc in Documents.Where(x => x.RecordDate == null))
            {

                if (doc.IsRecordableDoc())
                {
                    doc.RecordDate = now;
                    doc.RecordByUserId = userID;
                }
                SetDocDuration(doc, location, ProcessQueue.Search);
            }        
        }

        public void MarkDeferredProcessComplete(DateTime now, long userID, string location)
        {
            // Same as the search step, but the time goes to the Deferred duration.
            foreach (Document doc in Documents.Where(x => x.RecordDate == null))
            {

                if (doc.IsRecordableDoc())
                {
                    doc.RecordDate = now;
                    doc.RecordByUserId = userID;
                }

                SetDocDuration(doc, location, ProcessQueue.Deferred);
            }
        }

        public void MarkPassportProcessComplete(DateTime now, long userID, string location)
        {
            // Same as the search step, but the time goes to the Passport duration.
            foreach (Document doc in Documents.Where(x => x.RecordDate == null))
            {
                if (doc.IsRecordableDoc())
                {
                    doc.RecordDate = now;
                    doc.RecordByUserId = userID;
                }

                SetDocDuration(doc, location, ProcessQueue.Passport);
            }
        }

        public void MarkScanProcessComplete(DateTime now, long userID, string location)
        {
            // Documents already scanned are left alone. Each newly scanned document gets status
            // "S" and its Scan duration.
            foreach (Document doc in Documents.Where(x => x.ScanDate == null))
            {
                doc.ScanDate = now;
                doc.ScanByUserId = userID;
                doc.Status = "S";
                SetDocDuration(doc, location, ProcessQueue.Scan);
            }
        }

        public void MarkDocPrepProcessComplete(DateTime now, long userID, string location)
        {
            // Each newly prepared document gets status "P" and its DocPrep duration. Documents
            // with a PrepByDate are left alone.
            foreach (Document doc in this.Documents.Where(x => x.PrepByDate == null))
            {
                doc.PrepByDate = now;
                doc.PrepByUserId = userID;
                doc.Status = "P";
                SetDocDuration(doc, location, ProcessQueue.DocPrep);
            }
        }

        public void MarkQCImageProcessComplete(DateTime now, long userID, string location)
        {
            // Stamps only documents without an ImageQCDate, and adds their QC duration.
            foreach (Document doc in this.Documents.Where(x => x.ImageQCDate == null))
            {
                doc.ImageQCDate = now;
                doc.ImageQCByUserId = userID;
                SetDocDuration(doc, location, ProcessQueue.QC);
            }
        }

        public void MarkReturnProcessComplete(DateTime now, long userID, string location)
        {
            foreach (Document doc in this.Documents.Where(x => x.ReturnDate == null))
            {
                doc.ReturnDate = now;
                doc.ReturnByUserId = userID;
                SetDocDuration(doc, location, ProcessQueue.Return);
                // A recordable document not yet QC'd is also marked QC complete when all its
                // normal images have PageQC set. All returns true for no images, so a recordable
                // document with no normal images is marked QC complete too.
                if (doc.ImageQCDate == null && doc.IsRecordableDoc())
                {
                    if (doc.NormalImages.All(x => x.PageQC == true))
                    {
                        doc.ImageQCDate = now;
                        doc.ImageQCByUserId = userID;
                        SetDocDuration(doc, location, ProcessQueue.QC);
                    }

                }
            }
        }

        public void SetDocDuration(Document doc, String location, ProcessQueue? queue)
        {
            // An explicit queue wins, otherwise the order's current Process is used. Each listed
            // queue adds this order's elapsed-time share to its own duration field and records the
            // location. Queues without a case here, such as ServiceRequest, change nothing.
            switch (queue.HasValue ? queue.Value : this.Process.Process)
            {
                case ProcessQueue.BelmeTro:
                    doc.BelmeTroDuration = GetCurrentDuration(() => doc.BelmeTroDuration);
                    doc.BelmeTroLocation = location;
                    break;
                case ProcessQueue.FullService:
                    doc.FullServiceDuration = GetCurrentDuration(() => doc.FullServiceDuration);
                    doc.FullServiceLocation = location;
                    break;
                case ProcessQueue.Passport:
                    doc.PassportDuration = GetCurrentDuration(() => doc.PassportDuration);
                    doc.PassportLocation = location;
                    break;
                case ProcessQueue.Marriage:
                    doc.MarriageDuration = GetCurrentDuration(() => doc.MarriageDuration);
                    doc.MarriageLocation = location;
                    break;
                case ProcessQueue.Search:
                    doc.SearchDuration = GetCurrentDuration(() => doc.SearchDuration);
                    doc.SearchLocation = location;
                    break;
                case ProcessQueue.Deferred:
                    doc.DeferredDuration = GetCurrentDuration(() => doc.DeferredDuration);
                    doc.DeferredLocation = location;
                    break;
                case ProcessQueue.Scan:
                    doc.ScanDuration = GetCurrentDuration(() => doc.ScanDuration);
                    doc.ScanLocation = location;
                    break;
                case ProcessQueue.Cashier:
                    doc.CashierDuration = GetCurrentDuration(() => doc.CashierDuration);
                    doc.CashierLocation = location;
                    break;
                case ProcessQueue.DocPrep:
                    doc.PrepDuration = GetCurrentDuration(() => doc.PrepDuration);
                    doc.PrepLocation = location;
                    break;
                case ProcessQueue.QC:
                    doc.ImageQCDuration = GetCurrentDuration(() => doc.ImageQCDuration);
                    doc.ImageQCLocation = location;
                    break;
                case ProcessQueue.Return:
                    doc.ReturnDuration = GetCurrentDuration(() => doc.ReturnDuration);
                    doc.ReturnLocation = location;
                    break;

                case ProcessQueue.ElectronicRequest:
                    doc.ElectronicRequestDuration = GetCurrentDuration(() => doc.ElectronicRequestDuration);
                    doc.ElectronicRequestLocation = location;
                    break;
                case ProcessQueue.PaperRequest:
                    doc.PaperRequestDuration = GetCurrentDuration(() => doc.PaperRequestDuration);
                    doc.PaperRequestLocation = location;
                    break;
                default:
                    break;
            }
        }

        public void SetDuration(String location, ProcessQueue? queue, bool save = false)
        {
            // Applies SetDocDuration to every document with the same location and queue.
            foreach (Document doc in Documents)
            {
                SetDocDuration(doc, location, queue);
            }
        }

        public bool IsSuspended
        {
            // Suspended while any suspense has no unsuspending user, where both null and 0 count
            // as none.
            get { return SuspendingSuspense != null; }
        }
        public Suspense SuspendingSuspense
        {
            // Returns the first such open suspense in collection order, or null.
            get { return Suspenses.Where(x => x.UnsuspendByUserId == null || x.UnsuspendByUserId == 0).FirstOrDefault(); }
        }

        public string SuspendingDescription
        {
            get
            {
                // Uses the first suspense whether or not it is still open. An empty collection, or
                // an unsaved first suspense with Id 0, gives an empty string.
                Suspense s = Suspenses.FirstOrDefault();
                if (s == null || s.Id == 0)
                    return "";
                return (s.Reason);
            }
        }

        public void AddFee(DocumentFee fee)
        {
            // The loop returns on its first pass, so the fee goes only to the first document in
            // collection order. With no documents it throws.
            foreach(var doc in Documents)
            {
                doc.DocumentFees.Add(fee);
                return;
            }
            throw new Exception("Can not add Fee, missing Document");
        }

        public void AddFee(Fee fee)    
        {
            // Like the overload above, this only goes to the first document, through
            // Document.AddFee, and throws when there are no documents.
            foreach (var doc in Documents)
            {
                doc.AddFee(fee);
                return;
            }
            throw new Exception("Can not add Fee, missing Document");
        }

        public bool NeedToPayInCompleteOnLineBelmeTro()
        {
            //only if has pre payment suspense
            Suspense prepayment = Suspenses.FirstOrDefault(t => t.Reason.NullSafeTrimToLower() == Suspense.PrePaymentSuspenseText.NullSafeTrimToLower());
            if(prepayment == null)
                return false;

            if(prepayment != null && prepayment.Reason.NullSafeTrimToLower() !=   Suspense.PrePaymentSuspenseText.NullSafeTrimToLower())
                return false;

            //and only prepayment suspense
            if(Suspenses.Count(x => x.UnsuspendByUserId == null || x.UnsuspendByUserId == 0) != 1)
                return false;

            //and not posted
            if(IsPosted())
                return false;


            return true;

        }

        public void DeletePrePaymentSuspense()
        {
            // Removes only the first suspense whose reason matches the prepayment text. Any others
            // are left in place.
            Suspense prepayment = Suspenses.FirstOrDefault(t => t.Reason.NullSafeTrimToLower() == Suspense.PrePaymentSuspenseText.NullSafeTrimToLower());
            if (prepayment == null)
                return;

            if (prepayment != null && prepayment.Reason.NullSafeTrimToLower() != Suspense.PrePaymentSuspenseText.NullSafeTrimToLower())
                return;

            // The Deleted state is set before removal, so the change tracker can record the delete
            // for the next save and not just drop the item.
            prepayment.ChangeTracker.State = ObjectState.Deleted;
            Suspenses.Remove(prepayment);
        }

        public Suspense AddSuspense(Suspense item, long userId)
        {
            // Stamps the current time, the user and this order's Id, which is still 0 for an
            // unsaved order. Adding it to Suspenses then links its Order reference.
            item.SuspendDate = DateTime.Now;
            item.SuspendByUserId = userId;
            item.OrderId = Id;
            Suspenses.Add(item);
            return item;
        }

        public Suspense AddSuspense(long userId)
        {
            // Creation details come from Suspense.CreateNew. Only OrderId is set here before the
            // suspense is added.
            Suspense item = Suspense.CreateNew(userId);
            item.OrderId = Id;
            Suspenses.Add(item);
            return item;
        }

        public Document AddSearchDocument(long searchDocumentId)
        {
            Document doc = AddDocument();
            // The new document is appended through AddDocument, so it gets the next sequence
            // number before being tagged with the search document and the Other category.
            doc.SearchDocumentId = searchDocumentId;
            doc.Category = (int)DocumentCategory.Other;
            return doc;
        }

        public OrderMiscellaneou AddMiscDocument()
        {
            OrderMiscellaneou m = OrderMiscellaneou.CreateNew();
            OrderMiscellaneous.Add(m);
            return m;
        }

        /// <summary>
        /// The sequence is taken before the document is added, so it becomes last. Example: with 3
        /// documents the new one gets 4.
        /// </summary>
        public Document AddDocument()
        {
            var doc = Document.CreateNew();
            doc.DocumentSequence = GetNextDocumentSequenceNumber();
            Documents.Add(doc);
            return doc;
        }

        public Document CopyAndAddDocument(Document doc, int copies, bool bulk, bool addChildren = true)
        {
            Document docret = null;
            // Each copy is added first and then filled from the source. Copies of 0 or less add
            // nothing and return null. Otherwise the last copy is returned.
            for (int i = 1; i <= copies; i++)
            {
                docret = Document.CreateNew();
                Documents.Add(docret);
                Document.CreateACopyOfSource(doc, docret, bulk);
                // The document was already added, so with 3 documents before it the count is 4,
                // GetNextDocumentSequenceNumber gives 5, and the copy gets 4.
                docret.DocumentSequence = GetNextDocumentSequenceNumber() - 1; //we want this after the replicated returns

                //You DO NOT want child docs replicatd for each parent doc if you have more than one parent doc
                //You only want them replicatd once, and so it is the responsibility
                //of the function making themcalling AddAdnCopy function to manage this
                if (addChildren)
                {
                    // Children are looked up from the source document and copied once for every
                    // parent copy made in this call.
                    var childDocList = GetChildMultiTitleDocs(doc);
                    if (childDocList != null)
                    {
                        foreach (var childDoc in childDocList)
                        {
                            //Note that when adding child titles, we don't want to copy any child titles of thse guys
                            //because ther is no grandchild multics, only children multics.
                            //There is no need to do any recursion here
                            CopyAndAddDocument(childDoc, 1, bulk, true);
                        }
                    }
                }
            }
            return docret;
        }

        public List<Document> GetChildMultiTitleDocs(Document doc)
        {

            // Returns null, not an empty list, when the document is unsaved (Id 0) or has no copy
            // children. Callers must check for null.
            if (!Documents.Any(t => t.CopyCfnDocumentId == doc.Id) ||
                doc.Id == 0)
                return null;

            return Documents.OrderBy(t => t.DocumentSequence.GetValueOrDefault()).Where(t => t.CopyCfnDocumentId == doc.Id).ToList();
        }

        public void CopyAndAddOrderMiscellaneou(OrderMiscellaneou item, int copies = 1)
        {
            OrderMiscellaneou m = null;
            // Each copy is created from the source and appended. Copies of 0 or less add nothing.
            for (int i = 1; i <= copies; i++)
            {
                m = OrderMiscellaneou.CreateACopyOfSource(item);
                OrderMiscellaneous.Add(m);
            }
        }

        public void DeleteDocument(Document CurrentDocument)
        {
            // A null document is ignored. Recorded documents, documents with a CFN or book/page,
            // and documents that still have copy children are refused with an exception before
            // anything changes.
            if (CurrentDocument == null)
                return;

            if (CurrentDocument.IsRecorded())
                throw new Exception("Can not delete recorded document");

            if (CurrentDocument.HasCFNOrBookPage())
                throw new Exception("Can not delete a document that has a CFN or Book/Page assigned");

            if (Documents.Any(x => x.IsCopyCfnDoc && x.CopyCfnDocumentId == CurrentDocument.Id))
                throw new Exception("Can not delete replicated document with child documents. Please delete all of the child documents before deleting the replicated document.");

            //Only when the user hits SAVE will this database actually update
            //When we delete from Documents whichever Op is being run must take
            //exra precuation to delete all the children also.
            //This is because only the Document
            //has any knowledge the children exist (all children have the exact
            //same tree design), so if I delete a Document, I cant simply just refuse
            //to save all it's children
            //
            //Also, for a Document in memory that doesn't exists in DB yet (id == 0)
            //we have to remove them manually

            Document d = CurrentDocument;

            // Walks backwards so RemoveAt does not shift items that have not been visited yet.
            // Items of a saved document (Id > 0) are marked deleted for the save, and unsaved ones
            // are simply removed.
            for (int i = d.DocumentImages.Count - 1; i >= 0; i--)
            {
                if (d.Id > 0)
                    ObjectChangeTracker.MarkItemDeleted(d, d.DocumentImages[i], "DocumentImages");
                else
                    d.DocumentImages.RemoveAt(i);
            }
            for (int i = d.DocumentNames.Count - 1; i >= 0; i--)
            {
                if (d.Id > 0)
                    ObjectChangeTracker.MarkItemDeleted(d, d.DocumentNames[i], "DocumentNames");
                else
                    d.DocumentNames.RemoveAt(i);
            }
            for (int i = d.DocumentLegals.Count - 1; i >= 0; i--)
            {
                if (d.Id > 0)
                    ObjectChangeTracker.MarkItemDeleted(d, d.DocumentLegals[i], "DocumentLegals");
                else
                    d.DocumentLegals.RemoveAt(i);
            }
            for (int i = d.DocumentReferences.Count - 1; i >= 0; i--)
            {
                if (d.Id > 0)
                    ObjectChangeTracker.MarkItemDeleted(d, d.DocumentReferences[i], "DocumentReferences");
                else
                    d.DocumentReferences.RemoveAt(i);
            }
            for (int i = d.DocumentFees.Count - 1; i >= 0; i--)
            {
                // Disbursements are handled before their fee. For them the fee's own Id decides
                // between marking deleted and removing.
                for (int j = d.DocumentFees[i].DocumentFeeDisbursements.Count - 1; j >= 0; j--)
                {
                    if (d.DocumentFees[i].Id > 0)
                        ObjectChangeTracker.MarkItemDeleted(d.DocumentFees[i], d.DocumentFees[i].DocumentFeeDisbursements[j], "DocumentFeeDisbursements");
                    else
                        d.DocumentFees[i].DocumentFeeDisbursements.RemoveAt(j);
                }

                if (d.Id > 0)
                    ObjectChangeTracker.MarkItemDeleted(d, d.DocumentFees[i], "DocumentFees");
                else
                    d.DocumentFees.RemoveAt(i);
            }

            // The document itself is handled last, after everything it owns has been marked or
            // removed.
            if (d.Id > 0)
                ObjectChangeTracker.MarkItemDeleted(this, d, "Documents");
            else
                Documents.Remove(d);

            // Closes the gap in numbering. Example: sequences 1, 2, 3 with 2 removed become 1, 2.
            ReSequenceDocuments();
        }

        public int GetNextDocumentSequenceNumber()
        {
            // Count plus one, which equals the next free number only while sequences run 1..n
            // without gaps.
            return Documents.Count() + 1;
        }

        public void ReSequenceDocuments()
        {
            int NewSequenceId = 0;
            // Sorts by the current sequence, with null first, and renumbers from 1. Documents with
            // equal sequences keep their collection order.
            foreach (var it in Documents.OrderBy(t => t.DocumentSequence))
            {
                ++NewSequenceId;
                it.DocumentSequence = NewSequenceId;
            }
        }

        public Document GetDocumentBySequenceNumber(int pos)
        {
            // Returns the first document with that sequence, or null.
            foreach (var it in Documents.OrderBy(t => t.DocumentSequence))
            {
                if (it.DocumentSequence == pos)
                    return it;
            }
            return null;
        }

        public Document GetDocumentByDocId(long id)
        {
            // Linear search by Id. Returns null when no document matches.
            foreach (var it in Documents.OrderBy(t => t.Id))
            {
                if (it.Id == id)
                    return it;
            }
            return null;
        }


        public decimal TotalFees()  //subtotal
        {
            // Sums every DisburseAmount, negative ones included. Example: 10, -3 and 5 give 12.
            decimal retVal = 0;
            foreach (var doc in Documents)
            {
                foreach (var df in doc.DocumentFees)
                {
                    retVal += df.DisburseAmount;
                }
            }
            return retVal;
        }

        public decimal TotalCanDeferFees()
        {
            decimal retVal = 0;
            // Sums OverridenAmount over the disbursements flagged Disburse whose fee definition
            // allows deferral.
            foreach (var doc in Documents)
            {
                foreach (var df in doc.DocumentFees)
                {
                    foreach (var dfd in df.DocumentFeeDisbursements.Where(t => t.Disburse))
                    {
                        if (CanDeferFeeDisbursement(df, dfd))
                            retVal += dfd.OverridenAmount;
                    }
                }
            }
            return retVal;
        }


        private bool CanDeferFeeDisbursement(DocumentFee df, DocumentFeeDisbursement dfd)
        {
            // Looks up the fee definition in FeeCalculation.Fees by FeeId, then its disbursement
            // definition by FeeDisbursementId, with null ids read as 0. It returns false when the
            // list is empty, either definition is missing, or CanDefer is null.
            if (FeeCalculation.Fees == null || FeeCalculation.Fees.Count == 0)
                return false;

            Fee fee = FeeCalculation.Fees.FirstOrDefault(t => t.Id == df.FeeId.GetValueOrDefault());

            if (fee == null || fee.Id != df.FeeId.GetValueOrDefault())
                return false;

            FeeDisbursement fd = fee.FeeDisbursements.FirstOrDefault(t => t.Id == dfd.FeeDisbursementId.GetValueOrDefault());

            if (fd == null || fd.Id != dfd.FeeDisbursementId.GetValueOrDefault())
                return false;

            return (fd.CanDefer ?? false);

        }

        public decimal GetTotalReetRefundAmount()
        {
            // Adds only positive amounts of fees whose ProgramControl, trimmed and lowercased, is
            // "reetrefund".
            decimal retVal = 0;
            foreach (var doc in Documents)
            {
                foreach (var df in doc.DocumentFees)
                {
                    if (df.ProgramControl.NullSafeTrimToLower() == "reetrefund")
                    {
                        if (df.DisburseAmount > 0)
                            retVal += df.DisburseAmount;
                    }
                }
            }
            return retVal;
        }

        public decimal TotalFeesPositiveValuesOnly()
        {
            // Negative amounts are skipped. Example: 10, -3 and 5 give 15, where TotalFees gives
            // 12.
            decimal retVal = 0;
            foreach (var doc in Documents)
            {
                foreach (var df in doc.DocumentFees)
                {
                    if (df.DisburseAmount > 0)
                        retVal += df.DisburseAmount;
                }
            }
            return retVal;
        }

        public OrderTransactionType OrderType
        {
            // A null TransactionType reads as Recording. Setting the value stores its integer form
            // through the tracked TransactionType setter.
            get { return !TransactionType.HasValue ? OrderTransactionType.Recording : (OrderTransactionType)TransactionType.Value; }
            set { TransactionType = (int)value; }
        }

        //This function is used to set whether a document
        //is "This Document" or confidential
        public void MarkSecurityOnAllDocuments(DocumentSecurity security)
        {
            foreach (var doc in Documents)
            {
                // Overwrites the security of every document with the same value, including
                // documents already recorded.
                doc.Security = (int)security;
            }
        }

        [DataMember]
        public String CheckImageMessage { get; set; }

        [DataMember]
        public int Retries { get; set; }

        [DataMember]
        public bool DataInGoodState { get; set; }

        //This value is never retrieved from the DB 
        //the DB gives us intervals, and we need this to calculate the differences
        [DataMember]
        public DateTime StartTime { get; set; }

        public bool BulkScanInitiated { get; set; }

        public OrderPostStage OrderStage
        {
            get
            {
                // A null Stage reads as the stage with value 0.
                return (OrderPostStage) (Stage ??  0);
            }
            set
            {
                Stage = (int)value;
            }

        }

        public bool BulkScanMode
        {
            get
            {
                // Counts as having scans when any document has at least one image.
                var scansDef = Documents != null && Documents.Count() > 0
                && Documents.Any(x => x.DocumentImages.Count() > 0);
                // True when the bulk scan flag is set. It is also true when OrderSource contains
                // "BULK" in any letter case and no document has images yet. Example: source "bulk
                // upload" with no images gives true, and the first image turns it false unless
                // BulkScanInitiated is set.
                return BulkScanInitiated || (OrderSource.NullSafeTrimToUpper().Contains("BULK") && !scansDef);
            }
        }
    }
}

/*
 * Stores one general-ledger row for a document as a self-tracking entity. Each scalar setter
 * ignores an unchanged value; otherwise it publishes the old and new value through the base
 * class's PublishChanged, records the old value in ChangeTracker, stores the new value and calls
 * OnPropertyChanged, which marks the entity Modified and Dirty unless it is Added or Deleted.
 * Document, Agent and ProductType route through Fixup methods that keep each related entity's
 * DocumentGLs collection and the matching foreign key in step. The tracker is created lazily, and
 * it clears these references when its new state is Deleted. Two serialization callbacks switch the
 * fixups off while the object is being deserialized.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using System;
using System.Linq;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;
 

namespace Landmark.Domain.MainModule.Entities
{
    [ExcludeFromCodeCoverage]
    [DataContract(IsReference = true)]
    [KnownType(typeof(Document))]
    [KnownType(typeof(Agent))]
    [KnownType(typeof(ProductType))]
    public partial class DocumentGL : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentGL
    {
        #region Primitive Properties
    
        /// <summary>
        /// Primary key. Unlike the other scalars, no original value is recorded for it. Once
        /// tracking is enabled and the state is anything other than Added, a change throws
        /// InvalidOperationException, so the key can only be set on new or untracked objects.
        /// </summary>
        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                // An equal value returns at once, so assigning the current Id again never throws,
                // publishes or changes state, even on a tracked Unchanged entity.
                if (_id != value)
                {
                    // PublishChanged runs before the key check below. It has therefore already
                    // been called when the set then throws, and the field keeps its old value.
                    PublishChanged("Id", _id, value);
                    // Example: a row loaded with Id 10, tracking enabled and state Unchanged;
                    // setting Id to 11 throws here. The same set while the state is Added passes.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    // The field is written only after the check passes. OnPropertyChanged then
                    // moves the tracker to Modified unless the state is Added or Deleted.
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        /// <summary>
        /// A plain non-nullable scalar. Every long, string, decimal, bool and DateTime property in
        /// this class uses this same compare, publish, record, assign and notify sequence.
        /// </summary>
        [DataMember]
        public long EstimatePartyId
        {
            get { return _estimatePartyId; }
            set
            {
                if (_estimatePartyId != value)
                {
                    // Listeners of the published change get both values. For a change from 3 to 8
                    // they receive 3 as the old value and 8 as the new one.
                    PublishChanged("EstimatePartyId", _estimatePartyId, value);
                    // The old value is recorded before the field is overwritten, because after the
                    // assignment it would be lost. For a first change from 0 to 5,
                    // RecordOriginalValue receives 0.
                    ChangeTracker.RecordOriginalValue("EstimatePartyId", _estimatePartyId);
                    _estimatePartyId = value;
                    // Notification comes after the assignment, so handlers reading EstimatePartyId
                    // through the getter already see the new value.
                    OnPropertyChanged("EstimatePartyId");
                }
            }
        }
        private long _estimatePartyId;
    
        /// <summary>
        /// Same scalar pattern. Nothing in this setter checks that the number refers to an existing
        /// row; it is stored as given.
        /// </summary>
        [DataMember]
        public long DocumentTaxId
        {
            get { return _documentTaxId; }
            set
            {
                if (_documentTaxId != value)
                {
                    PublishChanged("DocumentTaxId", _documentTaxId, value);
                    ChangeTracker.RecordOriginalValue("DocumentTaxId", _documentTaxId);
                    _documentTaxId = value;
                    OnPropertyChanged("DocumentTaxId");
                }
            }
        }
        private long _documentTaxId;
    
        /// <summary>
        /// Foreign key for Document. FixupDocument writes Document.Id here when a Document is
        /// attached and resets it to 0 when the reference is cleared. Setting this key directly
        /// does not touch the Document reference, so the two can differ until the reference is
        /// assigned again.
        /// </summary>
        [DataMember]
        public long DocumentId
        {
            get { return _documentId; }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    ChangeTracker.RecordOriginalValue("DocumentId", _documentId);
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        private long _documentId;
    
        /// <summary>
        /// For strings, != compares contents, not references. Assigning an equal string built
        /// elsewhere is ignored, while switching between null and an empty string counts as a
        /// change and is recorded.
        /// </summary>
        [DataMember]
        public string AvailableFeeType
        {
            get { return _availableFeeType; }
            set
            {
                if (_availableFeeType != value)
                {
                    PublishChanged("AvailableFeeType", _availableFeeType, value);
                    ChangeTracker.RecordOriginalValue("AvailableFeeType", _availableFeeType);
                    _availableFeeType = value;
                    OnPropertyChanged("AvailableFeeType");
                }
            }
        }
        private string _availableFeeType;
    
        /// <summary>
        /// Same string rules as AvailableFeeType: a change is judged by contents, and null and
        /// empty are different values.
        /// </summary>
        [DataMember]
        public string FeeDescription
        {
            get { return _feeDescription; }
            set
            {
                if (_feeDescription != value)
                {
                    PublishChanged("FeeDescription", _feeDescription, value);
                    ChangeTracker.RecordOriginalValue("FeeDescription", _feeDescription);
                    _feeDescription = value;
                    OnPropertyChanged("FeeDescription");
                }
            }
        }
        private string _feeDescription;
    
        /// <summary>
        /// Another string scalar. The old text, which may be null, is recorded before it is
        /// replaced.
        /// </summary>
        [DataMember]
        public string OriginalFeeType
        {
            get { return _originalFeeType; }
            set
            {
                if (_originalFeeType != value)
                {
                    PublishChanged("OriginalFeeType", _originalFeeType, value);
                    ChangeTracker.RecordOriginalValue("OriginalFeeType", _originalFeeType);
                    _originalFeeType = value;
                    OnPropertyChanged("OriginalFeeType");
                }
            }
        }
        private string _originalFeeType;
    
        /// <summary>
        /// decimal equality ignores trailing zeros, so setting 1.50 over 1.5 counts as no change
        /// and raises nothing. Scale differences are therefore not tracked.
        /// </summary>
        [DataMember]
        public decimal Rate
        {
            get { return _rate; }
            set
            {
                if (_rate != value)
                {
                    PublishChanged("Rate", _rate, value);
                    ChangeTracker.RecordOriginalValue("Rate", _rate);
                    _rate = value;
                    OnPropertyChanged("Rate");
                }
            }
        }
        private decimal _rate;
    
        /// <summary>
        /// Same decimal rule as Rate: values that differ only in trailing zeros are treated as
        /// equal.
        /// </summary>
        [DataMember]
        public decimal FeeTaxRate
        {
            get { return _feeTaxRate; }
            set
            {
                if (_feeTaxRate != value)
                {
                    PublishChanged("FeeTaxRate", _feeTaxRate, value);
                    ChangeTracker.RecordOriginalValue("FeeTaxRate", _feeTaxRate);
                    _feeTaxRate = value;
                    OnPropertyChanged("FeeTaxRate");
                }
            }
        }
        private decimal _feeTaxRate;
    
        /// <summary>
        /// DateTime equality compares ticks only, not Kind. A value that differs from the stored
        /// one only in Kind is treated as unchanged and is not recorded.
        /// </summary>
        [DataMember]
        public System.DateTime DocumentDate
        {
            get { return _documentDate; }
            set
            {
                if (_documentDate != value)
                {
                    PublishChanged("DocumentDate", _documentDate, value);
                    ChangeTracker.RecordOriginalValue("DocumentDate", _documentDate);
                    _documentDate = value;
                    OnPropertyChanged("DocumentDate");
                }
            }
        }
        private System.DateTime _documentDate;
    
        /// <summary>
        /// String scalar with the usual content comparison.
        /// </summary>
        [DataMember]
        public string PartyType
        {
            get { return _partyType; }
            set
            {
                if (_partyType != value)
                {
                    PublishChanged("PartyType", _partyType, value);
                    ChangeTracker.RecordOriginalValue("PartyType", _partyType);
                    _partyType = value;
                    OnPropertyChanged("PartyType");
                }
            }
        }
        private string _partyType;
    
        /// <summary>
        /// Non-nullable long, so a cleared party is represented by 0 rather than null.
        /// </summary>
        [DataMember]
        public long PartyId
        {
            get { return _partyId; }
            set
            {
                if (_partyId != value)
                {
                    PublishChanged("PartyId", _partyId, value);
                    ChangeTracker.RecordOriginalValue("PartyId", _partyId);
                    _partyId = value;
                    OnPropertyChanged("PartyId");
                }
            }
        }
        private long _partyId;
    
        /// <summary>
        /// Same long pattern as PartyId. Its value is independent of PartyId; no setter here copies
        /// one into the other.
        /// </summary>
        [DataMember]
        public long ProcessingPartyId
        {
            get { return _processingPartyId; }
            set
            {
                if (_processingPartyId != value)
                {
                    PublishChanged("ProcessingPartyId", _processingPartyId, value);
                    ChangeTracker.RecordOriginalValue("ProcessingPartyId", _processingPartyId);
                    _processingPartyId = value;
                    OnPropertyChanged("ProcessingPartyId");
                }
            }
        }
        private long _processingPartyId;
    
        /// <summary>
        /// Nullable amount. Setters of this shape decide equality on both value and presence, and
        /// when the old value was null they record a substitute original chosen from the underlying
        /// type.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Amount
        {
            get { return _amount; }
            set
            {
                // Local copies hold both sides for the comparison on the next line.
                System.Nullable<decimal> _amount1 = _amount;
                System.Nullable<decimal> _amount2 = value;
                // The non-short-circuit & always evaluates both parts. The values are equal only
                // when both are null or both hold the same number. Example: old null, new 0:
                // GetValueOrDefault gives 0 and 0, but HasValue differs, so the set goes ahead.
                if (!(_amount1.GetValueOrDefault() == _amount2.GetValueOrDefault() & _amount1.HasValue == _amount2.HasValue))
                {
                    // The published old value keeps its null. Only the recorded original below is
                    // substituted.
                    PublishChanged("Amount", _amount, value);
                    // Comparing Nullable<decimal> with string is always false, so this branch is
                    // chosen by HasValue alone: a non-null old value is recorded as it stands.
                    if (_amount.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("Amount", _amount);
                    else
                    {
                        // With a null old value, the underlying type here is decimal, so of the
                        // chain below only the decimal case matches. It records 0 as the original
                        // instead of null.
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<decimal>)) ?? typeof(Nullable<decimal>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("Amount", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("Amount", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("Amount", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("Amount", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("Amount", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("Amount", new decimal());
                    }
                    // Assigned after recording, so the tracker holds the value from before this
                    // set.
                    _amount = value;
                    OnPropertyChanged("Amount");
                }
            }
        }
        private Nullable<decimal> _amount;
    
        /// <summary>
        /// Non-nullable decimal, unlike Amount and GrandAmount. It cannot be cleared, only set to
        /// 0.
        /// </summary>
        [DataMember]
        public decimal TaxAmount
        {
            get { return _taxAmount; }
            set
            {
                if (_taxAmount != value)
                {
                    PublishChanged("TaxAmount", _taxAmount, value);
                    ChangeTracker.RecordOriginalValue("TaxAmount", _taxAmount);
                    _taxAmount = value;
                    OnPropertyChanged("TaxAmount");
                }
            }
        }
        private decimal _taxAmount;
    
        /// <summary>
        /// Same nullable pattern as Amount. A null prior value is recorded as decimal 0, and a
        /// change from null to 0 still counts as a change.
        /// </summary>
        [DataMember]
        public Nullable<decimal> GrandAmount
        {
            get { return _grandAmount; }
            set
            {
                System.Nullable<decimal> _grandAmount1 = _grandAmount;
                System.Nullable<decimal> _grandAmount2 = value;
                // Equal only when presence and value both match. For example, 12.5 to 12.50 is no
                // change, while null to 12.5 is a change.
                if (!(_grandAmount1.GetValueOrDefault() == _grandAmount2.GetValueOrDefault() & _grandAmount1.HasValue == _grandAmount2.HasValue))
                {
                    PublishChanged("GrandAmount", _grandAmount, value);
                    // A non-null previous GrandAmount is recorded unchanged.
                    if (_grandAmount.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("GrandAmount", _grandAmount);
                    else
                    {
                        // The underlying type is decimal, so the decimal case below supplies 0 as
                        // the recorded original.
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<decimal>)) ?? typeof(Nullable<decimal>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("GrandAmount", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("GrandAmount", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("GrandAmount", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("GrandAmount", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("GrandAmount", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("GrandAmount", new decimal());
                    }
                    _grandAmount = value;
                    OnPropertyChanged("GrandAmount");
                }
            }
        }
        private Nullable<decimal> _grandAmount;
    
        /// <summary>
        /// Nullable decimal with the same comparison and null substitution as Amount.
        /// </summary>
        [DataMember]
        public Nullable<decimal> TransferAmount
        {
            get { return _transferAmount; }
            set
            {
                System.Nullable<decimal> _transferAmount1 = _transferAmount;
                System.Nullable<decimal> _transferAmount2 = value;
                if (!(_transferAmount1.GetValueOrDefault() == _transferAmount2.GetValueOrDefault() & _transferAmount1.HasValue == _transferAmount2.HasValue))
                {
                    PublishChanged("TransferAmount", _transferAmount, value);
                    // The string test is always false for this type, so recording depends on
                    // whether the old transfer amount had a value.
                    if (_transferAmount.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("TransferAmount", _transferAmount);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<decimal>)) ?? typeof(Nullable<decimal>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("TransferAmount", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("TransferAmount", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("TransferAmount", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("TransferAmount", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("TransferAmount", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("TransferAmount", new decimal());
                    }
                    _transferAmount = value;
                    OnPropertyChanged("TransferAmount");
                }
            }
        }
        private Nullable<decimal> _transferAmount;
    
        /// <summary>
        /// Bool flag. Toggling it records the old flag and marks the entity Modified unless it is
        /// Added or Deleted.
        /// </summary>
        [DataMember]
        public bool HasSplitFees
        {
            get { return _hasSplitFees; }
            set
            {
                if (_hasSplitFees != value)
                {
                    PublishChanged("HasSplitFees", _hasSplitFees, value);
                    ChangeTracker.RecordOriginalValue("HasSplitFees", _hasSplitFees);
                    _hasSplitFees = value;
                    OnPropertyChanged("HasSplitFees");
                }
            }
        }
        private bool _hasSplitFees;
    
        /// <summary>
        /// String scalar. The field name differs in case from the property but holds the same
        /// value.
        /// </summary>
        [DataMember]
        public string GLDescription
        {
            get { return _gLDescription; }
            set
            {
                if (_gLDescription != value)
                {
                    PublishChanged("GLDescription", _gLDescription, value);
                    ChangeTracker.RecordOriginalValue("GLDescription", _gLDescription);
                    _gLDescription = value;
                    OnPropertyChanged("GLDescription");
                }
            }
        }
        private string _gLDescription;
    
        /// <summary>
        /// Non-nullable long key value with the plain scalar pattern.
        /// </summary>
        [DataMember]
        public long DocumentCategoryTypeId
        {
            get { return _documentCategoryTypeId; }
            set
            {
                if (_documentCategoryTypeId != value)
                {
                    PublishChanged("DocumentCategoryTypeId", _documentCategoryTypeId, value);
                    ChangeTracker.RecordOriginalValue("DocumentCategoryTypeId", _documentCategoryTypeId);
                    _documentCategoryTypeId = value;
                    OnPropertyChanged("DocumentCategoryTypeId");
                }
            }
        }
        private long _documentCategoryTypeId;
    
        /// <summary>
        /// Bool flag with the plain pattern.
        /// </summary>
        [DataMember]
        public bool CashNonCash
        {
            get { return _cashNonCash; }
            set
            {
                if (_cashNonCash != value)
                {
                    PublishChanged("CashNonCash", _cashNonCash, value);
                    ChangeTracker.RecordOriginalValue("CashNonCash", _cashNonCash);
                    _cashNonCash = value;
                    OnPropertyChanged("CashNonCash");
                }
            }
        }
        private bool _cashNonCash;
    
        /// <summary>
        /// Bool flag with the plain pattern. Its value is independent of CashNonCash; neither
        /// setter reads the other.
        /// </summary>
        [DataMember]
        public bool CashNoRefund
        {
            get { return _cashNoRefund; }
            set
            {
                if (_cashNoRefund != value)
                {
                    PublishChanged("CashNoRefund", _cashNoRefund, value);
                    ChangeTracker.RecordOriginalValue("CashNoRefund", _cashNoRefund);
                    _cashNoRefund = value;
                    OnPropertyChanged("CashNoRefund");
                }
            }
        }
        private bool _cashNoRefund;
    
        /// <summary>
        /// Bool flag with the plain pattern.
        /// </summary>
        [DataMember]
        public bool LegalAffirmation
        {
            get { return _legalAffirmation; }
            set
            {
                if (_legalAffirmation != value)
                {
                    PublishChanged("LegalAffirmation", _legalAffirmation, value);
                    ChangeTracker.RecordOriginalValue("LegalAffirmation", _legalAffirmation);
                    _legalAffirmation = value;
                    OnPropertyChanged("LegalAffirmation");
                }
            }
        }
        private bool _legalAffirmation;
    
        /// <summary>
        /// Bool flag with the plain pattern.
        /// </summary>
        [DataMember]
        public bool LegalAdminFee
        {
            get { return _legalAdminFee; }
            set
            {
                if (_legalAdminFee != value)
                {
                    PublishChanged("LegalAdminFee", _legalAdminFee, value);
                    ChangeTracker.RecordOriginalValue("LegalAdminFee", _legalAdminFee);
                    _legalAdminFee = value;
                    OnPropertyChanged("LegalAdminFee");
                }
            }
        }
        private bool _legalAdminFee;
    
        /// <summary>
        /// Backed by the field _documentFeeId1. The name published and recorded is still
        /// "DocumentFeeId", so tracker lookups use the property name.
        /// </summary>
        [DataMember]
        public long DocumentFeeId
        {
            get { return _documentFeeId1; }
            set
            {
                if (_documentFeeId1 != value)
                {
                    PublishChanged("DocumentFeeId", _documentFeeId1, value);
                    ChangeTracker.RecordOriginalValue("DocumentFeeId", _documentFeeId1);
                    _documentFeeId1 = value;
                    OnPropertyChanged("DocumentFeeId");
                }
            }
        }
        private long _documentFeeId1;
    
        /// <summary>
        /// Foreign key for Agent. FixupAgent copies Agent.AgentId into it when an Agent is attached
        /// and the values differ, and sets it to null when the Agent is cleared. Setting it
        /// directly leaves the Agent reference untouched.
        /// </summary>
        [DataMember]
        public Nullable<long> AgentId
        {
            get { return _agentId; }
            set
            {
                System.Nullable<long> _agentId1 = _agentId;
                System.Nullable<long> _agentId2 = value;
                // Nullable long comparison: null and 0 differ, so clearing the key after it held 0
                // is still recorded and notified.
                if (!(_agentId1.GetValueOrDefault() == _agentId2.GetValueOrDefault() & _agentId1.HasValue == _agentId2.HasValue))
                {
                    PublishChanged("AgentId", _agentId, value);
                    // A non-null old AgentId is recorded as is.
                    if (_agentId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("AgentId", _agentId);
                    else
                    {
                        // For Nullable<long>, the underlying type is long, so a null previous
                        // value is recorded as 0L.
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("AgentId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("AgentId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("AgentId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("AgentId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("AgentId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("AgentId", new decimal());
                    }
                    _agentId = value;
                    OnPropertyChanged("AgentId");
                }
            }
        }
        private Nullable<long> _agentId;
    
        /// <summary>
        /// Nullable long with the same pattern as AgentId. It is separate from the Agent reference;
        /// no fixup writes it.
        /// </summary>
        [DataMember]
        public Nullable<long> GLAgentId
        {
            get { return _gLAgentId; }
            set
            {
                System.Nullable<long> _gLAgentId1 = _gLAgentId;
                System.Nullable<long> _gLAgentId2 = value;
                if (!(_gLAgentId1.GetValueOrDefault() == _gLAgentId2.GetValueOrDefault() & _gLAgentId1.HasValue == _gLAgentId2.HasValue))
                {
                    PublishChanged("GLAgentId", _gLAgentId, value);
                    if (_gLAgentId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("GLAgentId", _gLAgentId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("GLAgentId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("GLAgentId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("GLAgentId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("GLAgentId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("GLAgentId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("GLAgentId", new decimal());
                    }
                    _gLAgentId = value;
                    OnPropertyChanged("GLAgentId");
                }
            }
        }
        private Nullable<long> _gLAgentId;
    
        /// <summary>
        /// Nullable long key value with the usual pattern.
        /// </summary>
        [DataMember]
        public Nullable<long> ClosingTypeId
        {
            get { return _closingTypeId; }
            set
            {
                System.Nullable<long> _closingTypeId1 = _closingTypeId;
                System.Nullable<long> _closingTypeId2 = value;
                if (!(_closingTypeId1.GetValueOrDefault() == _closingTypeId2.GetValueOrDefault() & _closingTypeId1.HasValue == _closingTypeId2.HasValue))
                {
                    PublishChanged("ClosingTypeId", _closingTypeId, value);
                    // This test reads the local copy _closingTypeId1, which holds the same value
                    // as the field at this point, so it behaves like the other setters.
                    if (_closingTypeId1.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ClosingTypeId", _closingTypeId);
                    else
                    {
                        // A null previous ClosingTypeId is recorded as 0L.
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ClosingTypeId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ClosingTypeId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ClosingTypeId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ClosingTypeId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ClosingTypeId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ClosingTypeId", new decimal());
                    }
                    _closingTypeId = value;
                    OnPropertyChanged("ClosingTypeId");
                }
            }
        }
        private Nullable<long> _closingTypeId;
    
        /// <summary>
        /// Non-nullable long with the plain pattern.
        /// </summary>
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        /// <summary>
        /// DateTime scalar. Changes are judged by ticks, so a value differing only in Kind is
        /// ignored.
        /// </summary>
        [DataMember]
        public System.DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
    
        /// <summary>
        /// Nullable long. A null previous value is recorded as 0L.
        /// </summary>
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                System.Nullable<long> _modifyByUserId1 = _modifyByUserId;
                System.Nullable<long> _modifyByUserId2 = value;
                if (!(_modifyByUserId1.GetValueOrDefault() == _modifyByUserId2.GetValueOrDefault() & _modifyByUserId1.HasValue == _modifyByUserId2.HasValue))
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", new decimal());
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        /// <summary>
        /// Nullable DateTime. When the old value is null, the substitute original is
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                System.Nullable<System.DateTime> _modifyDate1 = _modifyDate;
                System.Nullable<System.DateTime> _modifyDate2 = value;
                // Short-circuit form of the same test: equal when both are null, or when both have
                // values with the same ticks. Example: null to a date is a change, and the same
                // date twice is not.
                if (!(_modifyDate1.HasValue == _modifyDate2.HasValue && (!_modifyDate1.HasValue || _modifyDate1.GetValueOrDefault() == _modifyDate2.GetValueOrDefault())))
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue || typeof(Nullable<System.DateTime>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                    {
                        // The underlying type is DateTime, so only the first case below applies
                        // and a null previous date is recorded as DateTime.MinValue.
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<System.DateTime>)) ?? typeof(Nullable<System.DateTime>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ModifyDate", new decimal());
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        /// <summary>
        /// Nullable long with the usual pattern. A null previous value is recorded as 0L.
        /// </summary>
        [DataMember]
        public Nullable<long> GLToUserId
        {
            get { return _gLToUserId; }
            set
            {
                System.Nullable<long> _gLToUserId1 = _gLToUserId;
                System.Nullable<long> _gLToUserId2 = value;
                if (!(_gLToUserId1.GetValueOrDefault() == _gLToUserId2.GetValueOrDefault() & _gLToUserId1.HasValue == _gLToUserId2.HasValue))
                {
                    PublishChanged("GLToUserId", _gLToUserId, value);
                    if (_gLToUserId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("GLToUserId", _gLToUserId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("GLToUserId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("GLToUserId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("GLToUserId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("GLToUserId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("GLToUserId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("GLToUserId", new decimal());
                    }
                    _gLToUserId = value;
                    OnPropertyChanged("GLToUserId");
                }
            }
        }
        private Nullable<long> _gLToUserId;
    
        /// <summary>
        /// Bool flag with the plain pattern.
        /// </summary>
        [DataMember]
        public bool DisburseOnClosing
        {
            get { return _disburseOnClosing; }
            set
            {
                if (_disburseOnClosing != value)
                {
                    PublishChanged("DisburseOnClosing", _disburseOnClosing, value);
                    ChangeTracker.RecordOriginalValue("DisburseOnClosing", _disburseOnClosing);
                    _disburseOnClosing = value;
                    OnPropertyChanged("DisburseOnClosing");
                }
            }
        }
        private bool _disburseOnClosing;
    
        /// <summary>
        /// Bool flag with the plain pattern.
        /// </summary>
        [DataMember]
        public bool ToBeRedisbursed
        {
            get { return _toBeRedisbursed; }
            set
            {
                if (_toBeRedisbursed != value)
                {
                    PublishChanged("ToBeRedisbursed", _toBeRedisbursed, value);
                    ChangeTracker.RecordOriginalValue("ToBeRedisbursed", _toBeRedisbursed);
                    _toBeRedisbursed = value;
                    OnPropertyChanged("ToBeRedisbursed");
                }
            }
        }
        private bool _toBeRedisbursed;
    
        /// <summary>
        /// Nullable bool, so three states are kept: null, false and true.
        /// </summary>
        [DataMember]
        public Nullable<bool> ReverseEntry
        {
            get { return _reverseEntry; }
            set
            {
                System.Nullable<bool> _reverseEntry1 = _reverseEntry;
                System.Nullable<bool> _reverseEntry2 = value;
                // Example: old null, new false. Both give false from GetValueOrDefault, but
                // HasValue differs, so the set proceeds.
                if (!(_reverseEntry1.GetValueOrDefault() == _reverseEntry2.GetValueOrDefault() & _reverseEntry1.HasValue == _reverseEntry2.HasValue))
                {
                    PublishChanged("ReverseEntry", _reverseEntry, value);
                    if (_reverseEntry.HasValue || typeof(Nullable<bool>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReverseEntry", _reverseEntry);
                    else
                    {
                        // The underlying type is bool, so a null previous value is recorded as
                        // false. In the example above, the recorded original equals the new value.
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<bool>)) ?? typeof(Nullable<bool>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", new decimal());
                    }
                    _reverseEntry = value;
                    OnPropertyChanged("ReverseEntry");
                }
            }
        }
        private Nullable<bool> _reverseEntry;
    
        /// <summary>
        /// Foreign key for ProductType. FixupProductType sets it to ProductType.Id when they differ
        /// and to null when the reference is cleared. Direct assignment does not change the
        /// reference.
        /// </summary>
        [DataMember]
        public Nullable<long> ProductTypeId
        {
            get { return _productTypeId; }
            set
            {
                System.Nullable<long> _productTypeId1 = _productTypeId;
                System.Nullable<long> _productTypeId2 = value;
                if (!(_productTypeId1.GetValueOrDefault() == _productTypeId2.GetValueOrDefault() & _productTypeId1.HasValue == _productTypeId2.HasValue))
                {
                    PublishChanged("ProductTypeId", _productTypeId, value);
                    if (_productTypeId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ProductTypeId", _productTypeId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ProductTypeId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ProductTypeId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ProductTypeId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ProductTypeId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ProductTypeId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ProductTypeId", new decimal());
                    }
                    _productTypeId = value;
                    OnPropertyChanged("ProductTypeId");
                }
            }
        }
        private Nullable<long> _productTypeId;
    
        /// <summary>
        /// Nullable long with the usual pattern. A null previous value is recorded as 0L.
        /// </summary>
        [DataMember]
        public Nullable<long> DocumentFeeDisbursementId
        {
            get { return _documentFeeDisbursementId; }
            set
            {
                System.Nullable<long> _documentFeeDisbursementId1 = _documentFeeDisbursementId;
                System.Nullable<long> _documentFeeDisbursementId2 = value;
                if (!(_documentFeeDisbursementId1.GetValueOrDefault() == _documentFeeDisbursementId2.GetValueOrDefault() & _documentFeeDisbursementId1.HasValue == _documentFeeDisbursementId2.HasValue))
                {
                    PublishChanged("DocumentFeeDisbursementId", _documentFeeDisbursementId, value);
                    if (_documentFeeDisbursementId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", _documentFeeDisbursementId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", new decimal());
                    }
                    _documentFeeDisbursementId = value;
                    OnPropertyChanged("DocumentFeeDisbursementId");
                }
            }
        }
        private Nullable<long> _documentFeeDisbursementId;
    
        /// <summary>
        /// Nullable long with the usual pattern and the same null substitution.
        /// </summary>
        [DataMember]
        public Nullable<long> ClosingDisbursementId
        {
            get { return _closingDisbursementId; }
            set
            {
                System.Nullable<long> _closingDisbursementId1 = _closingDisbursementId;
                System.Nullable<long> _closingDisbursementId2 = value;
                if (!(_closingDisbursementId1.GetValueOrDefault() == _closingDisbursementId2.GetValueOrDefault() & _closingDisbursementId1.HasValue == _closingDisbursementId2.HasValue))
                {
                    PublishChanged("ClosingDisbursementId", _closingDisbursementId, value);
                    if (_closingDisbursementId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ClosingDisbursementId", _closingDisbursementId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ClosingDisbursementId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ClosingDisbursementId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ClosingDisbursementId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ClosingDisbursementId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ClosingDisbursementId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ClosingDisbursementId", new decimal());
                    }
                    _closingDisbursementId = value;
                    OnPropertyChanged("ClosingDisbursementId");
                }
            }
        }
        private Nullable<long> _closingDisbursementId;
    
        /// <summary>
        /// Nullable long. It is stored and tracked independently of DocumentSettlementTypeId.
        /// </summary>
        [DataMember]
        public Nullable<long> SettlementTypeId
        {
            get { return _settlementTypeId; }
            set
            {
                System.Nullable<long> _settlementTypeId1 = _settlementTypeId;
                System.Nullable<long> _settlementTypeId2 = value;
                if (!(_settlementTypeId1.GetValueOrDefault() == _settlementTypeId2.GetValueOrDefault() & _settlementTypeId1.HasValue == _settlementTypeId2.HasValue))
                {
                    PublishChanged("SettlementTypeId", _settlementTypeId, value);
                    if (_settlementTypeId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("SettlementTypeId", _settlementTypeId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("SettlementTypeId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("SettlementTypeId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("SettlementTypeId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("SettlementTypeId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("SettlementTypeId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("SettlementTypeId", new decimal());
                    }
                    _settlementTypeId = value;
                    OnPropertyChanged("SettlementTypeId");
                }
            }
        }
        private Nullable<long> _settlementTypeId;
    
        /// <summary>
        /// Nullable long with the usual pattern. A null previous value is recorded as 0L.
        /// </summary>
        [DataMember]
        public Nullable<long> DocumentSettlementTypeId
        {
            get { return _documentSettlementTypeId; }
            set
            {
                System.Nullable<long> _documentSettlementTypeId1 = _documentSettlementTypeId;
                System.Nullable<long> _documentSettlementTypeId2 = value;
                if (!(_documentSettlementTypeId1.GetValueOrDefault() == _documentSettlementTypeId2.GetValueOrDefault() & _documentSettlementTypeId1.HasValue == _documentSettlementTypeId2.HasValue))
                {
                    PublishChanged("DocumentSettlementTypeId", _documentSettlementTypeId, value);
                    if (_documentSettlementTypeId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("DocumentSettlementTypeId", _documentSettlementTypeId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("DocumentSettlementTypeId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("DocumentSettlementTypeId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("DocumentSettlementTypeId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("DocumentSettlementTypeId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("DocumentSettlementTypeId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("DocumentSettlementTypeId", new decimal());
                    }
                    _documentSettlementTypeId = value;
                    OnPropertyChanged("DocumentSettlementTypeId");
                }
            }
        }
        private Nullable<long> _documentSettlementTypeId;
    
        /// <summary>
        /// Nullable long with the usual pattern. No fixup in this class writes it.
        /// </summary>
        [DataMember]
        public Nullable<long> OrderId
        {
            get { return _orderId; }
            set
            {
                System.Nullable<long> _orderId1 = _orderId;
                System.Nullable<long> _orderId2 = value;
                if (!(_orderId1.GetValueOrDefault() == _orderId2.GetValueOrDefault() & _orderId1.HasValue == _orderId2.HasValue))
                {
                    PublishChanged("OrderId", _orderId, value);
                    if (_orderId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("OrderId", _orderId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("OrderId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("OrderId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("OrderId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("OrderId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("OrderId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("OrderId", new decimal());
                    }
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        private Nullable<long> _orderId;
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Reference to the related Document. Reference equality decides whether anything happens,
        /// so assigning a different instance with the same Id still runs the fixup.
        /// </summary>
        [DataMember]
        public Document Document
        {
            get { return _document; }
            set
            {
                if (!ReferenceEquals(_document, value))
                {
                    // The old reference is kept so the fixup can detach this row from it.
                    var previousValue = _document;
                    // The field is stored before the fixup runs. FixupDocument reads the new
                    // reference through the Document getter, while previousValue still names the
                    // old one.
                    _document = value;
                    FixupDocument(previousValue);
                    // This raises PropertyChanged only. Unlike scalar changes, it does not itself
                    // move the tracker to Modified or set Dirty, although the DocumentId update
                    // inside the fixup may.
                    OnNavigationPropertyChanged("Document");
                }
            }
        }
        private Document _document;
    
        /// <summary>
        /// Reference to the related Agent. Assigning it runs FixupAgent, which updates
        /// Agent.DocumentGLs and AgentId.
        /// </summary>
        [DataMember]
        public Agent Agent
        {
            get { return _agent; }
            set
            {
                if (!ReferenceEquals(_agent, value))
                {
                    // The old Agent is captured so that FixupAgent can remove this row from its
                    // DocumentGLs.
                    var previousValue = _agent;
                    _agent = value;
                    FixupAgent(previousValue);
                    OnNavigationPropertyChanged("Agent");
                }
            }
        }
        private Agent _agent;
    
        /// <summary>
        /// Reference to the related ProductType. Assigning it runs FixupProductType, which updates
        /// ProductType.DocumentGLs and ProductTypeId.
        /// </summary>
        [DataMember]
        public ProductType ProductType
        {
            get { return _productType; }
            set
            {
                if (!ReferenceEquals(_productType, value))
                {
                    var previousValue = _productType;
                    _productType = value;
                    FixupProductType(previousValue);
                    OnNavigationPropertyChanged("ProductType");
                }
            }
        }
        private ProductType _productType;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Example: setting Rate on an Unchanged entity makes it Modified and Dirty. On an Added
        /// entity the state stays Added and Dirty is not set here. Dirty is only ever set to true
        /// in this method, never back to false.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added     // if the state is added then we don't want to change it due to property changes - it should be added only when we save
                && ChangeTracker.State != ObjectState.Deleted)         // if the state is deleted then we don't want to change it due to property changes
                ChangeTracker.State = ObjectState.Modified;            // if the state is unchanged then it should be changed to modified

            // The event is raised after the state update, so handlers already see Modified.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));

            // Mark this entity as Dirty
            if (ChangeTracker.State == ObjectState.Modified)
                Dirty = true;
        }

        /// <summary>
        /// Used by reference setters. It leaves the tracker state and Dirty alone.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface event, so subscribers must go through INotifyPropertyChanged.
        /// Handlers go into _propertyChanged, which both raise methods invoke.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Never null when read: the getter creates a tracker on first access. Because every scalar
        /// setter reads it, the first property set creates one.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    // The handler is hooked here and in the setter, so whichever tracker the
                    // entity holds reports state changes to HandleObjectStateChanging.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is unhooked first, so a replaced tracker cannot clear this
                // entity's references later. Assigning null is allowed; the next read then creates
                // a fresh tracker.
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Only a new state of Deleted triggers work. Clearing the references runs each fixup,
        /// which removes this row from the related DocumentGLs, resets DocumentId to 0, and sets
        /// AgentId and ProductTypeId to null.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// This property represents the current state of serialization of this entity.
        /// True if the entity is currently being serialized over the wire otherwise False.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Call this method when this instance is being deserialized.
        /// To do this (in the code-generated partial class) implement the partial 
        /// method OnDeserializingMethod (without the "Method" suffix in the implementation name)
        /// and mark the new method with the attribute [OnDeserializing]
        /// </summary>
        /// <example>
        /// [OnDeserializing]
        /// public void OnDeserializingMethod(StreamingContext context)
        /// {
        ///     OnDeserializing(context);
        /// }
        /// </example>
        /// <param name="context"></param>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // While this flag is true, all three Fixup methods return at once, so references set
            // during deserialization do not touch collections, keys or originals.
            IsDeserializing = true;
        }

        /// <summary>
        /// Call this method when this instance has been deserialized.
        /// To do this (in the code-generated partial class) implement the partial 
        /// method OnDeserializedMethod (without the "Method" suffix in the implementation name)
        /// and mark the new method with the attribute [OnDeserialized]
        /// </summary>
        /// <example>
        /// [OnDeserialized]
        /// public void OnDeserializedMethod(StreamingContext context)
        /// {
        ///     OnDeserialized(context);
        /// }
        /// </example>
        /// <param name="context"></param>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // The order matters: the flag is cleared first, then tracking is enabled. This happens
            // on every deserialization, so afterwards the Id can only change while the state is
            // Added.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each null goes through its property setter, so the fixups run and detach this row from
        /// the related entities.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Document = null;
            Agent = null;
            ProductType = null;
        }
    
        /// <summary>
        /// Keeps both sides of the Document link consistent: removes this row from the old
        /// Document's DocumentGLs, adds it to the new one, and copies the key. When tracking is on,
        /// it also records or cancels the original reference.
        /// </summary>
        private void FixupDocument(Document previousValue, bool skipKeys = false)
        {
            // Returning here skips all syncing and recording while deserializing.
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains guard means Remove runs only when the old Document still lists this
            // row.
            if (previousValue != null && previousValue.DocumentGLs.Contains(this))
            {
                previousValue.DocumentGLs.Remove(this);
            }
    
            if (Document != null)
            {
                // The Contains check keeps the row from being added twice when
                // Document.DocumentGLs already holds it.
                if (!Document.DocumentGLs.Contains(this))
                {
                    Document.DocumentGLs.Add(this);
                }
                // Assigned without a prior comparison, but the DocumentId setter ignores an equal
                // value. Example: Document.Id 42 with DocumentId 42 leaves the state alone, while
                // DocumentId 7 becomes 42 and the entity turns Modified unless it is Added or
                // Deleted.
                DocumentId = Document.Id;
            }
            else if (!skipKeys)
            {
                // The property setters call this method with skipKeys false, so clearing Document
                // resets the non-nullable key to 0.
                DocumentId = default(long);
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the recorded original matches the current Document, the change has been
                // reverted. The entry is then dropped instead of recording the previous reference.
                if (ChangeTracker.OriginalValues.ContainsKey("Document")
                    && ChangeTracker.OriginalValues["Document"] == Document)
                {
                    ChangeTracker.OriginalValues.Remove("Document");
                }
                else
                {
                    // Otherwise the previous reference is handed to the tracker as the original
                    // for "Document".
                    ChangeTracker.RecordOriginalValue("Document", previousValue);
                }
                // A newly attached Document whose tracking is off has StartTracking called on it,
                // so the two ends are tracked together.
                if (Document != null && !Document.ChangeTracker.ChangeTrackingEnabled)
                    Document.StartTracking();
            }
        }
    
        /// <summary>
        /// Same steps as FixupDocument for the Agent link, except that the key is written only when
        /// it differs and is cleared to null.
        /// </summary>
        private void FixupAgent(Agent previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.DocumentGLs.Contains(this))
            {
                previousValue.DocumentGLs.Remove(this);
            }
    
            if (Agent != null)
            {
                if (!Agent.DocumentGLs.Contains(this))
                {
                    Agent.DocumentGLs.Add(this);
                }
                // Compared first, so an equal key causes no publish, no recorded original and no
                // state change.
                if (AgentId != Agent.AgentId)
                {
                    AgentId = Agent.AgentId;
                }
            }
            else if (!skipKeys)
            {
                // AgentId is nullable, so detaching sets null rather than 0.
                AgentId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Reverting Agent to its recorded original removes the "Agent" entry instead of
                // recording again.
                if (ChangeTracker.OriginalValues.ContainsKey("Agent")
                    && ChangeTracker.OriginalValues["Agent"] == Agent)
                {
                    ChangeTracker.OriginalValues.Remove("Agent");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Agent", previousValue);
                }
                // Starts tracking on the newly attached Agent when its tracker is not yet enabled.
                if (Agent != null && !Agent.ChangeTracker.ChangeTrackingEnabled)
                    Agent.StartTracking();
            }
        }
    
        /// <summary>
        /// Same steps for the ProductType link, with ProductTypeId matched to ProductType.Id and
        /// cleared to null on detach.
        /// </summary>
        private void FixupProductType(ProductType previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.DocumentGLs.Contains(this))
            {
                previousValue.DocumentGLs.Remove(this);
            }
    
            if (ProductType != null)
            {
                if (!ProductType.DocumentGLs.Contains(this))
                {
                    ProductType.DocumentGLs.Add(this);
                }
                // Assigned only on a mismatch. Example: ProductType.Id 9 with ProductTypeId null
                // gives a lifted != of true, so the key becomes 9.
                if (ProductTypeId != ProductType.Id)
                {
                    ProductTypeId = ProductType.Id;
                }
            }
            else if (!skipKeys)
            {
                // Clearing ProductType sets the nullable key to null, which the ProductTypeId
                // setter records as 0L when the old value was null.
                ProductTypeId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // A revert to the recorded original reference drops the "ProductType" entry.
                if (ChangeTracker.OriginalValues.ContainsKey("ProductType")
                    && ChangeTracker.OriginalValues["ProductType"] == ProductType)
                {
                    ChangeTracker.OriginalValues.Remove("ProductType");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ProductType", previousValue);
                }
                // Starts tracking on a newly attached ProductType whose tracking is off.
                if (ProductType != null && !ProductType.ChangeTracker.ChangeTrackingEnabled)
                    ProductType.StartTracking();
            }
        }

        #endregion
    }
}

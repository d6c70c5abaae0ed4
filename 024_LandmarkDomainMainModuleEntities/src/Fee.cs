using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using FENRIZA.Domain.Core.Entities;
using ExpressMath;
using System.Text;

namespace Landmark.Domain.MainModule.Entities
{
	[DataContract(IsReference = true)]
	[KnownType(typeof(FeeDisbursement))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class Fee : Publisher, IFeeHeader, INotifyPropertyChanged, IObjectWithChangeTracker, IPublisher, IFee
	{
        #region Private Fields
        private bool _selected;
        private StringBuilder _calcLogBuilder;
        private long _id;
        private string _code;
        private string _description;
        private string _feeBasedOn;
        private int _roundToNearest;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private string _calcLog;
        private decimal _totalAmount;
        private decimal _disburseAmount;
        private decimal _receiptAmount;
        private string _programControl;
        private bool? _agentWaive;
        private bool? _rbelmeTroWaive;
        private long? _feeSequenceId;
        private bool? _mandatory;
        private bool? _active;
        private string _reportCategory;
        private TrackableCollection<FeeDisbursement> _feeDisbursements;
        private ObjectChangeTracker _changeTracker;
        #endregion

        public bool IsFlatFee
        {
            get
            {
                if (FeeDisbursements.Count(t => t.AddToTotal == false && t.Disburse == false) > 0) return false;
                else if (FeeDisbursements.Count(t => t.AddToTotal == true) != 1) return false;
                return FeeDisbursements.Count(t => t.Disburse == true) > 0;
            }
        }

        public bool IsTotalLine(FeeDisbursement fd)
        {
            if (fd.VariableName.NullSafeTrimToLower() == "total") return true;
            if (FeeDisbursements.Count() == 1) return true;
            return false;
        }

        /// <summary>
        /// Puts an amount (an overpayment, say) on the fee's first line; an overridden amount is kept
        /// when the fee is worked out.
        /// </summary>
        public void ChangeFee(decimal amount, bool overriden)
        {
            var line = FeeDisbursements.FirstOrDefault();
            if (line == null)
                return;
            line.BaseValue = amount;
            if (overriden)
            {
                line.Overriden = true;
                line.OverridenAmount = amount;
            }
        }

        public string Name { get; set; }

        public string Type { get; set; }

        public long? DeleteByUserId { get; set; }

        public DateTime? DeleteDate { get; set; }

        public bool Deleted { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        public override string ToString()
        {
            return $"Fee({Id}) : {Description}  {TotalAmount.ToString("c")}";
        }

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
                }
                OnNavigationPropertyChanged("Selected");
            }
        }

        public decimal FeeMultipler
        {
            get;
            set;
        }

        public string DisplayValue
        {
            get { return Description; }
        }

        public static Fee CreateNew()
        {
            return new Fee
            {
                CalcLog = "",
                Code = "",
                Description = "",
                DisburseAmount = 0,
                FeeBasedOn = "",
                ReceiptAmount = 0,
                RoundToNearest = 0,
                TotalAmount = 0,
                ProgramControl = "",
                FeeSequenceId = 0,
                AgentWaive = false,
                RbelmeTroWaive = false,
                Mandatory = false,
                Active = true,
            };
        }

        #region IFeeHeader
        public IEnumerable<IFeeDetail> FeeDetailLines => FeeDisbursements.ToList();

        public System.Text.StringBuilder CalcLogBuilder
        {
            get
            {
                if (_calcLogBuilder == null)
                    _calcLogBuilder = new System.Text.StringBuilder();
                return _calcLogBuilder;
            }
            set { _calcLogBuilder = value; }
        }
        #endregion IFeeHeader

        public Fee CopyWithoutIDs()
        {
            var newFee = Copy();
            newFee.Id = 0;
            foreach (var fd in newFee.FeeDisbursements)
            {
                fd.Id = 0;
                fd.FeeId = 0;
            }
            return newFee;
        }

        public Fee Copy()
        {
            return FeeDTO.GetDomainEntityFromDTO(FeeDTO.GetDTOFromDomainEntity(this));
        }

        public Fee()
        {
        }

        #region Primitive Properties

        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    PublishChanged("Id", _id, value);
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    PublishChanged("Code", _code, value);
                    ChangeTracker.RecordOriginalValue("Code", _code);
                    _code = value;
                    OnPropertyChanged("Code");
                }
            }
        }

        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    ChangeTracker.RecordOriginalValue("Description", _description);
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        [DataMember]
        public string FeeBasedOn
        {
            get { return _feeBasedOn; }
            set
            {
                if (_feeBasedOn != value)
                {
                    PublishChanged("FeeBasedOn", _feeBasedOn, value);
                    ChangeTracker.RecordOriginalValue("FeeBasedOn", _feeBasedOn);
                    _feeBasedOn = value;
                    OnPropertyChanged("FeeBasedOn");
                }
            }
        }

        [DataMember]
        public int RoundToNearest
        {
            get { return _roundToNearest; }
            set
            {
                if (_roundToNearest != value)
                {
                    PublishChanged("RoundToNearest", _roundToNearest, value);
                    ChangeTracker.RecordOriginalValue("RoundToNearest", _roundToNearest);
                    _roundToNearest = value;
                    OnPropertyChanged("RoundToNearest");
                }
            }
        }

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

        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate == DateTime.MinValue ? DateTime.Now : _createDate; }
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

        [DataMember]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId.HasValue)
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    else
                        RecordOriginalNullValue("ModifyByUserId", TypeExtensions.GetDeclaredType<long?>(_modifyByUserId));
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }

        [DataMember]
        public DateTime? ModifyDate
        {
            get { return _modifyDate.HasValue ? _modifyDate : DateTime.Now; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue)
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                        RecordOriginalNullValue("ModifyDate", TypeExtensions.GetDeclaredType<DateTime?>(_modifyDate));
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

        [DataMember]
        public string CalcLog
        {
            get { return _calcLog; }
            set
            {
                if (_calcLog != value)
                {
                    PublishChanged("CalcLog", _calcLog, value);
                    ChangeTracker.RecordOriginalValue("CalcLog", _calcLog);
                    _calcLog = value;
                    OnPropertyChanged("CalcLog");
                }
            }
        }

        [DataMember]
        public decimal TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                if (_totalAmount != value)
                {
                    PublishChanged("TotalAmount", _totalAmount, value);
                    ChangeTracker.RecordOriginalValue("TotalAmount", _totalAmount);
                    _totalAmount = value;
                    OnPropertyChanged("TotalAmount");
                }
            }
        }

        [DataMember]
        public decimal DisburseAmount
        {
            get { return _disburseAmount; }
            set
            {
                if (_disburseAmount != value)
                {
                    PublishChanged("DisburseAmount", _disburseAmount, value);
                    ChangeTracker.RecordOriginalValue("DisburseAmount", _disburseAmount);
                    _disburseAmount = value;
                    OnPropertyChanged("DisburseAmount");
                }
            }
        }

        [DataMember]
        public decimal ReceiptAmount
        {
            get { return _receiptAmount; }
            set
            {
                if (_receiptAmount != value)
                {
                    PublishChanged("ReceiptAmount", _receiptAmount, value);
                    ChangeTracker.RecordOriginalValue("ReceiptAmount", _receiptAmount);
                    _receiptAmount = value;
                    OnPropertyChanged("ReceiptAmount");
                }
            }
        }

        [DataMember]
        public string ProgramControl
        {
            get { return _programControl; }
            set
            {
                if (_programControl != value)
                {
                    PublishChanged("ProgramControl", _programControl, value);
                    ChangeTracker.RecordOriginalValue("ProgramControl", _programControl);
                    _programControl = value;
                    OnPropertyChanged("ProgramControl");
                }
            }
        }

        [DataMember]
        public bool? AgentWaive
        {
            get { return _agentWaive; }
            set
            {
                if (_agentWaive != value)
                {
                    PublishChanged("AgentWaive", _agentWaive, value);
                    if (_agentWaive.HasValue)
                        ChangeTracker.RecordOriginalValue("AgentWaive", _agentWaive);
                    else
                        RecordOriginalNullValue("AgentWaive", TypeExtensions.GetDeclaredType<bool?>(_agentWaive));
                    _agentWaive = value;
                    OnPropertyChanged("AgentWaive");
                }
            }
        }

        [DataMember]
        public bool? RbelmeTroWaive
        {
            get { return _rbelmeTroWaive; }
            set
            {
                if (_rbelmeTroWaive != value)
                {
                    PublishChanged("RbelmeTroWaive", _rbelmeTroWaive, value);
                    if (_rbelmeTroWaive.HasValue)
                        ChangeTracker.RecordOriginalValue("RbelmeTroWaive", _rbelmeTroWaive);
                    else
                        RecordOriginalNullValue("RbelmeTroWaive", TypeExtensions.GetDeclaredType<bool?>(_rbelmeTroWaive));
                    _rbelmeTroWaive = value;
                    OnPropertyChanged("RbelmeTroWaive");
                }
            }
        }

        [DataMember]
        public long? FeeSequenceId
        {
            get { return _feeSequenceId; }
            set
            {
                if (_feeSequenceId != value)
                {
                    PublishChanged("FeeSequenceId", _feeSequenceId, value);
                    if (_feeSequenceId.HasValue)
                        ChangeTracker.RecordOriginalValue("FeeSequenceId", _feeSequenceId);
                    else
                        RecordOriginalNullValue("FeeSequenceId", TypeExtensions.GetDeclaredType<long?>(_feeSequenceId));
                    _feeSequenceId = value;
                    OnPropertyChanged("FeeSequenceId");
                }
            }
        }

        [DataMember]
        public bool? Mandatory
        {
            get { return _mandatory; }
            set
            {
                if (_mandatory != value)
                {
                    PublishChanged("Mandatory", _mandatory, value);
                    if (_mandatory.HasValue)
                        ChangeTracker.RecordOriginalValue("Mandatory", _mandatory);
                    else
                        RecordOriginalNullValue("Mandatory", TypeExtensions.GetDeclaredType<bool?>(_mandatory));
                    _mandatory = value;
                    OnPropertyChanged("Mandatory");
                }
            }
        }

        [DataMember]
        public bool? Active
        {
            get { return _active; }
            set
            {
                if (_active != value)
                {
                    PublishChanged("Active", _active, value);
                    if (_active.HasValue)
                        ChangeTracker.RecordOriginalValue("Active", _active);
                    else
                        RecordOriginalNullValue("Active", TypeExtensions.GetDeclaredType<bool?>(_active));
                    _active = value;
                    OnPropertyChanged("Active");
                }
            }
        }

        [DataMember]
        public string ReportCategory
        {
            get { return _reportCategory; }
            set
            {
                if (_reportCategory != value)
                {
                    PublishChanged("ReportCategory", _reportCategory, value);
                    ChangeTracker.RecordOriginalValue("ReportCategory", _reportCategory);
                    _reportCategory = value;
                    OnPropertyChanged("ReportCategory");
                }
            }
        }

        private void RecordOriginalNullValue(string propertyName, Type declaredType)
        {
            if (declaredType == TypeExtensions.GetNullableDate())
                ChangeTracker.RecordOriginalValue(propertyName, DateTime.MinValue);
            else if (declaredType == TypeExtensions.GetNullableBool())
                ChangeTracker.RecordOriginalValue(propertyName, false);
            else if (declaredType == TypeExtensions.GetNullableInt())
                ChangeTracker.RecordOriginalValue(propertyName, 0);
            else if (declaredType == TypeExtensions.GetNullableLong())
                ChangeTracker.RecordOriginalValue(propertyName, 0L);
            else if (declaredType == TypeExtensions.GetNullableInt16())
                ChangeTracker.RecordOriginalValue(propertyName, (short)0);
            else if (declaredType == TypeExtensions.GetNullableDecimal())
                ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
        }

        #endregion

        #region Navigation Properties

        [DataMember]
        public TrackableCollection<FeeDisbursement> FeeDisbursements
        {
            get
            {
                if (_feeDisbursements == null)
                {
                    _feeDisbursements = new TrackableCollection<FeeDisbursement>();
                    _feeDisbursements.CollectionChanged += FixupFeeDisbursements;
                }
                return _feeDisbursements;
            }
            set
            {
                if (!ReferenceEquals(_feeDisbursements, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_feeDisbursements != null)
                    {
                        _feeDisbursements.CollectionChanged -= FixupFeeDisbursements;
                    }
                    _feeDisbursements = value;
                    if (_feeDisbursements != null)
                    {
                        _feeDisbursements.CollectionChanged += FixupFeeDisbursements;
                    }
                    OnNavigationPropertyChanged("FeeDisbursements");
                }
            }
        }

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified)
            {
                Dirty = true;
            }
        }

        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        private event PropertyChangedEventHandler _propertyChanged;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            FeeDisbursements.Clear();
        }

        #endregion

        #region Association Fixup

        private void FixupFeeDisbursements(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (FeeDisbursement item in e.NewItems)
                {
                    item.Fee = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FeeDisbursements", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (FeeDisbursement item in e.OldItems)
                {
                    if (ReferenceEquals(item.Fee, this))
                    {
                        item.Fee = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FeeDisbursements", item);
                    }
                }
            }
        }

        #endregion
    }
}

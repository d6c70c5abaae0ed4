using System;
using System.ComponentModel;

using ExpressMath;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using FENRIZA.Domain.Core.Entities;
using System.Text;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Fee))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class FeeDisbursement :
        Publisher,
        IFeeDetail,
        IObjectWithChangeTracker,
        INotifyPropertyChanged, IPublisher, IFeeDisbursement
    {
        #region Fields
        private StringBuilder _calculationDetailBuilder;

        #endregion

        public string CompareCheck
        {
            get
            {
                return "" +
                VariableType.ToString() + "\r\n" +
                VariableName.NullSafeTrim() + "\r\n" +
                FormulaFunction.NullSafeTrim() + "\r\n" +
                MinAmount.ToString() + "\r\n" +
                MaxAmount.ToString() + "\r\n" +
                AddToTotal.ToString() + "\r\n" +
                Disburse.ToString() + "\r\n" +
                GLNumberId.GetValueOrDefault().ToString() + "\r\n" +
                Id.ToString() + "\r\n" +
                FeeId.ToString() + "\r\n" +
                BaseValue.ToString() + "\r\n" +
                DateVariable.ToString() + "\r\n" +
                ReportCategory.NullSafeTrim() + "\r\n" +
                ShowToUser.ToString() + "\r\n" +
                DisplayOrder.ToString() + "\r\n" +
                CanDefer.GetValueOrDefault().ToString() + "\r\n" +
                GlreMap.GetValueOrDefault().ToString() + "\r\n" +
                GroupText.NullSafeTrim() + "\r\n" +
                GroupCol.GetValueOrDefault().ToString() + "\r\n" +
                GroupSequence.GetValueOrDefault().ToString() + "\r\n" +
                CreateByUserId.ToString() + "\r\n" +
                ModifyByUserId.GetValueOrDefault().ToString() + "\r\n" +
                _modifyDate.GetValueOrDefault().ToString() + "\r\n" +
                DeleteByUserId.GetValueOrDefault().ToString() + "\r\n" +
                DeleteDate.GetValueOrDefault().ToString() + "\r\n" +
                Deleted.ToString() + "\r\n";
            }
        }


    // These properties are done to be backwards compatible
    public Nullable<int> GlreMap
    {
        get { return GLReMap; }
        set { GLReMap = value; }
    }
    public Nullable<long> GlnumberId
    {
        get { return GLNumberId; }
        set { GLNumberId = value; }
    }
    public Nullable<long> DeleteByUserId { get; set; }
    public Nullable<DateTime> DeleteDate { get; set; }
    public bool Deleted { get; set; }


    public override string  ToString()
    {
        return "FeeDisbursement Fee(" + Id.ToString() + ") : " + VariableName + "  " + OverridenAmount.ToString("c");
    }

    public static FeeDisbursement CreateNew()
    {
        var T = new FeeDisbursement() 
        { AddToTotal = false, BaseValue = 0, CalcBasedOn = "", CalculatedAmount = 0, CalculationDetail = "", 
            DateVariable = new DateTime(1753, 1, 1), Disburse = false, DisplayOrder = 0, EndDate = new DateTime(2100, 1, 1), FormulaFunction = "", 
            MaxAmount = 0, MinAmount = 0, Overriden = false, OverridenAmount = 0, ShowToUser = false, StartDate = new DateTime(2000, 1, 1), VariableName = "", 
            VariableType = 0, CanDefer=false
        };
        
        return T;
    }

    FeeVariableType IFeeDetail.VariableType
    {
      get { return (FeeVariableType)VariableType; }
    }
        public bool CanNotDefer
        {
            get
            {
                return !CanDefer.GetValueOrDefault();
            }
        }

        public FeeDisbursement CopyWithoutIDs()
        {
            FeeDisbursement T = Copy();
            T.Id = 0;
            return T;
        }
        public FeeDisbursement Copy()
        {
            return FeeDisbursementDTO.GetDomainEntityFromDTO(FeeDisbursementDTO.GetDTOFromDomainEntity(this));
        }

    public GLMapEnum GLMapValue
    {
        get 
        {
            if (Enum.IsDefined(typeof(GLMapEnum), GLReMap.GetValueOrDefault()))
            {
                return (GLMapEnum)GLReMap.GetValueOrDefault();
            }
            else
            {
                return GLMapEnum.NONE;
            }
        }
        set
        {
            GLReMap = (int)value;
        }
    }

    /// <summary>
    /// This contains a user's explaination of where a FeeDisbursement was calculated.  There is numerous places that Fee calculation 
    /// gets calculated
    /// </summary>
    public StringBuilder CalculationDetailBuilder
    {
        get 
        {
            if (_calculationDetailBuilder == null)
            {
                _calculationDetailBuilder = new StringBuilder();
            }
            return _calculationDetailBuilder; 
        }
        set { _calculationDetailBuilder = value; }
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
                    PublishChanged("Id", _id, value);                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public Nullable<long> FeeId
        {
            get { return _feeId; }
            set
            {
                if (_feeId != value)
                {
                    PublishChanged("FeeId", _feeId, value);
                    RecordOriginalNullableValue("FeeId", _feeId);
                    if (!IsDeserializing)
                    {
                        if (Fee != null && Fee.Id != value)
                        {
                            Fee = null;
                        }
                    }

                    _feeId = value;
                    OnPropertyChanged("FeeId");
                }
            }
        }
        private Nullable<long> _feeId;
    
        [DataMember]
        public Nullable<long> GLNumberId
        {
            get { return _gLNumberId; }
            set
            {
                if (_gLNumberId != value)
                {
                    PublishChanged("GLNumberId", _gLNumberId, value);                    RecordOriginalNullableValue("GLNumberId", _gLNumberId);

                    _gLNumberId = value;
                    OnPropertyChanged("GLNumberId");
                }
            }
        }
        private Nullable<long> _gLNumberId;
    
        [DataMember]
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                if (_startDate != value)
                {
                    PublishChanged("StartDate", _startDate, value);
                    ChangeTracker.RecordOriginalValue("StartDate", _startDate);
                    _startDate = value;
                    OnPropertyChanged("StartDate");
                }
            }
        }
        private DateTime _startDate;
    
        [DataMember]
        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                if (_endDate != value)
                {
                    PublishChanged("EndDate", _endDate, value);
                    ChangeTracker.RecordOriginalValue("EndDate", _endDate);
                    _endDate = value;
                    OnPropertyChanged("EndDate");
                }
            }
        }
        private DateTime _endDate;
    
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
    
        [DataMember]
        public DateTime CreateDate
        {
            get
            {
                if (_createDate == DateTime.MinValue)
                {
                    return DateTime.Now;
                }
                else
                {
                    return _createDate;
                }
            }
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
        private DateTime _createDate;
    
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);                    RecordOriginalNullableValue("ModifyByUserId", _modifyByUserId);

                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get
            {
                if (_modifyDate == null)
                {
                    return DateTime.Now;
                }
                else
                {
                    return _modifyDate;
                }
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);                    RecordOriginalNullableValue("ModifyDate", _modifyDate);

                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<DateTime> _modifyDate;
    
        [DataMember]
        public string VariableName
        {
            get { return _variableName; }
            set
            {
                if (_variableName != value)
                {
                    PublishChanged("VariableName", _variableName, value);                    ChangeTracker.RecordOriginalValue("VariableName", _variableName);

                    _variableName = value;
                    OnPropertyChanged("VariableName");
                }
            }
        }
        private string _variableName;
    
        [DataMember]
        public decimal BaseValue
        {
            get { return _baseValue; }
            set
            {
                if (_baseValue != value)
                {
                    PublishChanged("BaseValue", _baseValue, value);
                    ChangeTracker.RecordOriginalValue("BaseValue", _baseValue);
                    _baseValue = value;
                    OnPropertyChanged("BaseValue");
                }
            }
        }
        private decimal _baseValue;
    
        [DataMember]
        public DateTime DateVariable
        {
            get { return _dateVariable; }
            set
            {
                if (_dateVariable != value)
                {
                    PublishChanged("DateVariable", _dateVariable, value);
                    ChangeTracker.RecordOriginalValue("DateVariable", _dateVariable);
                    _dateVariable = value;
                    OnPropertyChanged("DateVariable");
                }
            }
        }
        private DateTime _dateVariable;
    
        [DataMember]
        public string FormulaFunction
        {
            get { return _formulaFunction; }
            set
            {
                if (_formulaFunction != value)
                {
                    PublishChanged("FormulaFunction", _formulaFunction, value);                    ChangeTracker.RecordOriginalValue("FormulaFunction", _formulaFunction);

                    _formulaFunction = value;
                    OnPropertyChanged("FormulaFunction");
                }
            }
        }
        private string _formulaFunction;
    
        [DataMember]
        public string CalcBasedOn
        {
            get { return _calcBasedOn; }
            set
            {
                if (_calcBasedOn != value)
                {
                    PublishChanged("CalcBasedOn", _calcBasedOn, value);                    ChangeTracker.RecordOriginalValue("CalcBasedOn", _calcBasedOn);

                    _calcBasedOn = value;
                    OnPropertyChanged("CalcBasedOn");
                }
            }
        }
        private string _calcBasedOn;
    
        [DataMember]
        public int VariableType
        {
            get { return _variableType; }
            set
            {
                if (_variableType != value)
                {
                    PublishChanged("VariableType", _variableType, value);
                    ChangeTracker.RecordOriginalValue("VariableType", _variableType);
                    _variableType = value;
                    OnPropertyChanged("VariableType");
                }
            }
        }
        private int _variableType;
    
        [DataMember]
        public decimal CalculatedAmount
        {
            get { return _calculatedAmount; }
            set
            {
                if (_calculatedAmount != value)
                {
                    PublishChanged("CalculatedAmount", _calculatedAmount, value);
                    ChangeTracker.RecordOriginalValue("CalculatedAmount", _calculatedAmount);
                    _calculatedAmount = value;
                    OnPropertyChanged("CalculatedAmount");
                }
            }
        }
        private decimal _calculatedAmount;
    
        [DataMember]
        public decimal OverridenAmount
        {
            get { return _overridenAmount; }
            set
            {
                if (_overridenAmount != value)
                {
                    PublishChanged("OverridenAmount", _overridenAmount, value);
                    ChangeTracker.RecordOriginalValue("OverridenAmount", _overridenAmount);
                    _overridenAmount = value;
                    OnPropertyChanged("OverridenAmount");
                }
            }
        }
        private decimal _overridenAmount;
    
        [DataMember]
        public bool Overriden
        {
            get { return _overriden; }
            set
            {
                if (_overriden != value)
                {
                    PublishChanged("Overriden", _overriden, value);
                    ChangeTracker.RecordOriginalValue("Overriden", _overriden);
                    _overriden = value;
                    OnPropertyChanged("Overriden");
                }
            }
        }
        private bool _overriden;
    
        [DataMember]
        public decimal MinAmount
        {
            get { return _minAmount; }
            set
            {
                if (_minAmount != value)
                {
                    PublishChanged("MinAmount", _minAmount, value);
                    ChangeTracker.RecordOriginalValue("MinAmount", _minAmount);
                    _minAmount = value;
                    OnPropertyChanged("MinAmount");
                }
            }
        }
        private decimal _minAmount;
    
        [DataMember]
        public decimal MaxAmount
        {
            get { return _maxAmount; }
            set
            {
                if (_maxAmount != value)
                {
                    PublishChanged("MaxAmount", _maxAmount, value);
                    ChangeTracker.RecordOriginalValue("MaxAmount", _maxAmount);
                    _maxAmount = value;
                    OnPropertyChanged("MaxAmount");
                }
            }
        }
        private decimal _maxAmount;
    
        [DataMember]
        public bool AddToTotal
        {
            get { return _addToTotal; }
            set
            {
                if (_addToTotal != value)
                {
                    PublishChanged("AddToTotal", _addToTotal, value);
                    ChangeTracker.RecordOriginalValue("AddToTotal", _addToTotal);
                    _addToTotal = value;
                    OnPropertyChanged("AddToTotal");
                }
            }
        }
        private bool _addToTotal;
    
        [DataMember]
        public bool Disburse
        {
            get { return _disburse; }
            set
            {
                if (_disburse != value)
                {
                    PublishChanged("Disburse", _disburse, value);
                    ChangeTracker.RecordOriginalValue("Disburse", _disburse);
                    _disburse = value;
                    OnPropertyChanged("Disburse");
                }
            }
        }
        private bool _disburse;
    
        [DataMember]
        public bool ShowToUser
        {
            get { return _showToUser; }
            set
            {
                if (_showToUser != value)
                {
                    PublishChanged("ShowToUser", _showToUser, value);
                    ChangeTracker.RecordOriginalValue("ShowToUser", _showToUser);
                    _showToUser = value;
                    OnPropertyChanged("ShowToUser");
                }
            }
        }
        private bool _showToUser;
    
        [DataMember]
        public int DisplayOrder
        {
            get { return _displayOrder; }
            set
            {
                if (_displayOrder != value)
                {
                    PublishChanged("DisplayOrder", _displayOrder, value);
                    ChangeTracker.RecordOriginalValue("DisplayOrder", _displayOrder);
                    _displayOrder = value;
                    OnPropertyChanged("DisplayOrder");
                }
            }
        }
        private int _displayOrder;
    
        [DataMember]
        public string CalculationDetail
        {
            get { return _calculationDetail; }
            set
            {
                if (_calculationDetail != value)
                {
                    PublishChanged("CalculationDetail", _calculationDetail, value);                    ChangeTracker.RecordOriginalValue("CalculationDetail", _calculationDetail);

                    _calculationDetail = value;
                    OnPropertyChanged("CalculationDetail");
                }
            }
        }
        private string _calculationDetail;
    
        [DataMember]
        public string ReportCategory
        {
            get { return _reportCategory; }
            set
            {
                if (_reportCategory != value)
                {
                    PublishChanged("ReportCategory", _reportCategory, value);                    ChangeTracker.RecordOriginalValue("ReportCategory", _reportCategory);

                    _reportCategory = value;
                    OnPropertyChanged("ReportCategory");
                }
            }
        }
        private string _reportCategory;
    
        [DataMember]
        public Nullable<bool> CanDefer
        {
            get { return _canDefer; }
            set
            {
                if (_canDefer != value)
                {
                    PublishChanged("CanDefer", _canDefer, value);                    RecordOriginalNullableValue("CanDefer", _canDefer);

                    _canDefer = value;
                    OnPropertyChanged("CanDefer");
                }
            }
        }
        private Nullable<bool> _canDefer;
    
        [DataMember]
        public Nullable<int> GLReMap
        {
            get { return _gLReMap; }
            set
            {
                if (_gLReMap != value)
                {
                    PublishChanged("GLReMap", _gLReMap, value);                    RecordOriginalNullableValue("GLReMap", _gLReMap);

                    _gLReMap = value;
                    OnPropertyChanged("GLReMap");
                }
            }
        }
        private Nullable<int> _gLReMap;
    
        [DataMember]
        public string GroupText
        {
            get { return _groupText; }
            set
            {
                if (_groupText != value)
                {
                    PublishChanged("GroupText", _groupText, value);                    ChangeTracker.RecordOriginalValue("GroupText", _groupText);

                    _groupText = value;
                    OnPropertyChanged("GroupText");
                }
            }
        }
        private string _groupText;
    
        [DataMember]
        public Nullable<int> GroupCol
        {
            get { return _groupCol; }
            set
            {
                if (_groupCol != value)
                {
                    PublishChanged("GroupCol", _groupCol, value);                    RecordOriginalNullableValue("GroupCol", _groupCol);

                    _groupCol = value;
                    OnPropertyChanged("GroupCol");
                }
            }
        }
        private Nullable<int> _groupCol;
    
        [DataMember]
        public Nullable<int> GroupSequence
        {
            get { return _groupSequence; }
            set
            {
                if (_groupSequence != value)
                {
                    PublishChanged("GroupSequence", _groupSequence, value);                    RecordOriginalNullableValue("GroupSequence", _groupSequence);

                    _groupSequence = value;
                    OnPropertyChanged("GroupSequence");
                }
            }
        }
        private Nullable<int> _groupSequence;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public Fee Fee
        {
            get { return _fee; }
            set
            {
                if (!ReferenceEquals(_fee, value))
                {
                    var previousValue = _fee;
                    _fee = value;
                    FixupFee(previousValue);
                    OnNavigationPropertyChanged("Fee");
                }
            }
        }
        private Fee _fee;

        #endregion
        #region Change Tracking
    
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if(ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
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
        
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region INotifyPropertyChanged Members
        
        private event PropertyChangedEventHandler _propertyChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }

        #endregion
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // This is the one time that we need 
                // to create a new ChangeTrackingService 
                // because we are just starting to set up 
                // the properties that tell us how to create a new one.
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
        private ObjectChangeTracker _changeTracker;
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // A missing original value is recorded as the default of its declared type.
        private void RecordOriginalNullableValue<T>(string propertyName, Nullable<T> originalValue) where T : struct
        {
            if (originalValue.HasValue)
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }
            Type declaredType = TypeExtensions.GetDeclaredType<Nullable<T>>(originalValue);
            if (declaredType == TypeExtensions.GetNullableDate())
            {
                ChangeTracker.RecordOriginalValue(propertyName, DateTime.MinValue);
            }
            else if (declaredType == TypeExtensions.GetNullableBool())
            {
                ChangeTracker.RecordOriginalValue(propertyName, false);
            }
            else if (declaredType == TypeExtensions.GetNullableInt())
            {
                ChangeTracker.RecordOriginalValue(propertyName, 0);
            }
            else if (declaredType == TypeExtensions.GetNullableLong())
            {
                ChangeTracker.RecordOriginalValue(propertyName, 0L);
            }
            else if (declaredType == TypeExtensions.GetNullableInt16())
            {
                ChangeTracker.RecordOriginalValue(propertyName, (short)0);
            }
            else if (declaredType == TypeExtensions.GetNullableDecimal())
            {
                ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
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
            Fee = null;
        }

        #endregion
        #region Association Fixup
    
        private void FixupFee(Fee previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.FeeDisbursements.Contains(this))
            {
                previousValue.FeeDisbursements.Remove(this);
            }
    
            if (Fee != null)
            {
                if (!Fee.FeeDisbursements.Contains(this))
                {
                    Fee.FeeDisbursements.Add(this);
                }
                if (FeeId != Fee.Id)
                {
                    FeeId = Fee.Id;
                }
            }
            else if (!skipKeys)
            {
                FeeId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Fee")
                    && (ChangeTracker.OriginalValues["Fee"] == Fee))
                {
                    ChangeTracker.OriginalValues.Remove("Fee");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Fee", previousValue);
                }
                if (Fee != null && !Fee.ChangeTracker.ChangeTrackingEnabled)
                {
                    Fee.StartTracking();
                }
            }
        }

        #endregion
    }
}

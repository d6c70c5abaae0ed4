namespace Landmark.Domain.MainModule.Entities
{
    using ExpressMath;
    using FENRIZA.Domain.Core.Entities;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    
    
    [ExcludeFromCodeCoverage()]
    [DataContract(IsReference=true)]
    [KnownType(typeof(DocumentFee))]
    [KnownType(typeof(GLNumber))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public class DocumentFeeDisbursement : Publisher, IFeeDetail, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentFeeDisbursement
    {
        #region Private Fields

        private StringBuilder _calculationDetailBuilder;
        private FeeDisbursement _tempFeeDisb;
        private long _id;
        private long? _documentFeeId;
        private long? _feeDisbursementId;
        private long? _gLNumberId;
        private decimal _totalDisbursement;
        private decimal _amountPaid;
        private decimal _amountOutstanding;
        private long _createByUserId;
        private System.DateTime _createDate;
        private long? _modifyByUserId;
        private System.Nullable<System.DateTime> _modifyDate;
        private string _variableName;
        private decimal _baseValue;
        private System.DateTime _dateVariable;
        private string _formulaFunction;
        private string _calcBasedOn;
        private int _variableType;
        private decimal _calculatedAmount;
        private decimal _overridenAmount;
        private bool _overriden;
        private decimal _minAmount;
        private decimal _maxAmount;
        private bool _addToTotal;
        private bool _disburse;
        private bool _showToUser;
        private int _displayOrder;
        private string _calculationDetail;
        private decimal? _amountPaidCR;
        private decimal? _amountOutstandingCR;
        private DocumentFee _documentFee;
        private GLNumber _gLNumber;

        #endregion

        #region To String override
        public override string ToString()
        {
            return "DocumentFeeDisbursement Fee(" + this.Id.ToString() + ") : " + this.VariableName + "  " + this.OverridenAmount.ToString("c") + " date=" + this.DateVariable.ToString("MM/dd/yyyy");
        }
        #endregion

        #region Factory Method

        /// <summary> 
        /// Create a new DocumentFeeDisbursement object. 
        /// </summary>
        public static DocumentFeeDisbursement CreateNew()
        {
            DocumentFeeDisbursement documentFeeDisbursement = new DocumentFeeDisbursement();
            documentFeeDisbursement.GLNumberId = 0;
            documentFeeDisbursement.AddToTotal = false;
            documentFeeDisbursement.AmountOutstanding = decimal.Zero;
            documentFeeDisbursement.AmountPaid = decimal.Zero;
            documentFeeDisbursement.BaseValue = decimal.Zero;
            documentFeeDisbursement.CalcBasedOn = "";
            documentFeeDisbursement.CalculatedAmount = decimal.Zero;
            documentFeeDisbursement.CalculationDetail = "";
            documentFeeDisbursement.DateVariable = new System.DateTime(1753,1,1);
            documentFeeDisbursement.Disburse = false;
            documentFeeDisbursement.DisplayOrder = 0;
            documentFeeDisbursement.FormulaFunction = "";
            documentFeeDisbursement.MaxAmount = decimal.Zero;
            documentFeeDisbursement.MinAmount = decimal.Zero;
            documentFeeDisbursement.Overriden = false;
            documentFeeDisbursement.OverridenAmount = decimal.Zero;
            documentFeeDisbursement.ShowToUser = false;
            documentFeeDisbursement.TotalDisbursement = decimal.Zero;
            documentFeeDisbursement.VariableName = "";
            documentFeeDisbursement.VariableType = 0;
            decimal tempAmountPaidCR;
            tempAmountPaidCR = default(decimal);
            documentFeeDisbursement.AmountPaidCR = tempAmountPaidCR;
            decimal tempAmountOutstandingCR;
            tempAmountOutstandingCR = default(decimal);
            documentFeeDisbursement.AmountOutstandingCR = tempAmountOutstandingCR;
            return documentFeeDisbursement;
        }

        public decimal AmountLeftToDisburseToCheckRequest(bool positiveValuesOnly = true)
        {
            if (!Disburse || (OverridenAmount <= decimal.Zero && positiveValuesOnly)) return decimal.Zero;
            return OverridenAmount - AmountPaidCR.GetValueOrDefault();
        }

        public bool IsGLCheck
        {
            get { return VariableName.NullSafeTrimToLower().StartsWith("glcheck") && this.MaxAmount > decimal.Zero; }
        }

        public DateTime GLCheckRootDate { get; set; }

        public DateTime GlCheckStartDate
        {
            get {
                var currDate = new DateTime(GLCheckRootDate.Year,DateVariable.Month,Math.Min(DateVariable.Day, DateTime.DaysInMonth(GLCheckRootDate.Year, DateVariable.Month)));
                if (currDate > GLCheckRootDate && currDate >= DateTime.MinValue.AddYears(1))
                    currDate = currDate.AddYears(-1);
                return currDate;
            }
        }
        public DateTime GLCheckEndDate { get { return GlCheckStartDate.AddYears(1); } }
        public decimal AmountLeftToDisburse(bool positiveValuesOnly = true)
        {
            if (!Disburse || (OverridenAmount <= decimal.Zero && positiveValuesOnly)) return decimal.Zero;
            return OverridenAmount - AmountPaid;
        }

        FeeVariableType IFeeDetail.VariableType
        {
            get { return (FeeVariableType)VariableType; }
        }

        public StringBuilder CalculationDetailBuilder
        {
            get
            {
                if (_calculationDetailBuilder == null) _calculationDetailBuilder = new StringBuilder();
                return _calculationDetailBuilder;
            }
            set { _calculationDetailBuilder = value;}
        }

        public void SetTempFeeDisb(FeeDisbursement fd) { _tempFeeDisb = fd; }
        
        public FeeDisbursement GetTempFeeDisb() { return _tempFeeDisb; }
        #endregion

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
        public Nullable<long> DocumentFeeId
        {
            get { return _documentFeeId; }
            set
            {
                if (_documentFeeId != value)
                {
                    PublishChanged("DocumentFeeId", _documentFeeId, value);
                    if (_documentFeeId.HasValue || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DocumentFeeId", _documentFeeId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<long?>(_documentFeeId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", 0M);
                    }
                    if (!IsDeserializing)
                    {
                        if (this.DocumentFee != null && this.DocumentFee.Id != value)
                        {
                            this.DocumentFee = null;
                        }
                    }
                    _documentFeeId = value;
                    OnPropertyChanged("DocumentFeeId");
                }
            }
        }
        [DataMember]
        public Nullable<long> FeeDisbursementId
        {
            get { return _feeDisbursementId; }
            set
            {
                if (_feeDisbursementId != value)
                {
                    PublishChanged("FeeDisbursementId", _feeDisbursementId, value);
                    if (_feeDisbursementId.HasValue || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("FeeDisbursementId", _feeDisbursementId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<long?>(_feeDisbursementId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("FeeDisbursementId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("FeeDisbursementId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("FeeDisbursementId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("FeeDisbursementId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("FeeDisbursementId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("FeeDisbursementId", 0M);
                    }
                    _feeDisbursementId = value;
                    OnPropertyChanged("FeeDisbursementId");
                }
            }
        }
        [DataMember]
        public Nullable<long> GLNumberId
        {
            get { return _gLNumberId; }
            set
            {
                if (_gLNumberId != value)
                {
                    PublishChanged("GLNumberId", _gLNumberId, value);
                    if (_gLNumberId.HasValue || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("GLNumberId", _gLNumberId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<long?>(_gLNumberId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("GLNumberId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("GLNumberId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("GLNumberId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("GLNumberId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("GLNumberId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("GLNumberId", 0M);
                    }
                    if (!IsDeserializing)
                    {
                        if (this.GLNumber != null && this.GLNumber.Id != value)
                        {
                            this.GLNumber = null;
                        }
                    }
                    _gLNumberId = value;
                    OnPropertyChanged("GLNumberId");
                }
            }
        }
        [DataMember]
        public decimal TotalDisbursement
        {
            get { return _totalDisbursement; }
            set
            {
                if (_totalDisbursement != value)
                {
                    PublishChanged("TotalDisbursement", _totalDisbursement, value);
                    ChangeTracker.RecordOriginalValue("TotalDisbursement", _totalDisbursement);
                    _totalDisbursement = value;
                    OnPropertyChanged("TotalDisbursement");
                }
            }
        }
        [DataMember]
        public decimal AmountPaid
        {
            get { return _amountPaid; }
            set
            {
                if (_amountPaid != value)
                {
                    PublishChanged("AmountPaid", _amountPaid, value);
                    ChangeTracker.RecordOriginalValue("AmountPaid", _amountPaid);
                    _amountPaid = value;
                    OnPropertyChanged("AmountPaid");
                }
            }
        }
        [DataMember]
        public decimal AmountOutstanding
        {
            get { return _amountOutstanding; }
            set
            {
                if (_amountOutstanding != value)
                {
                    PublishChanged("AmountOutstanding", _amountOutstanding, value);
                    ChangeTracker.RecordOriginalValue("AmountOutstanding", _amountOutstanding);
                    _amountOutstanding = value;
                    OnPropertyChanged("AmountOutstanding");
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
            get
            {
                return (_createDate == DateTime.MinValue ? DateTime.Now : _createDate);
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
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId.HasValue || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<long?>(_modifyByUserId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0M);
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get
            {
                return (_modifyDate == null ? DateTime.Now : _modifyDate);
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<System.Nullable<System.DateTime>>(_modifyDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0M);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        [DataMember]
        public string VariableName
        {
            get { return _variableName; }
            set
            {
                if (_variableName != value)
                {
                    PublishChanged("VariableName", _variableName, value);
                    if (_variableName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("VariableName", _variableName);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_variableName);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("VariableName", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("VariableName", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("VariableName", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("VariableName", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("VariableName", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("VariableName", 0M);
                    }
                    _variableName = value;
                    OnPropertyChanged("VariableName");
                }
            }
        }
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
        [DataMember]
        public System.DateTime DateVariable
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
        [DataMember]
        public string FormulaFunction
        {
            get { return _formulaFunction; }
            set
            {
                if (_formulaFunction != value)
                {
                    PublishChanged("FormulaFunction", _formulaFunction, value);
                    if (_formulaFunction != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("FormulaFunction", _formulaFunction);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_formulaFunction);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("FormulaFunction", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("FormulaFunction", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("FormulaFunction", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("FormulaFunction", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("FormulaFunction", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("FormulaFunction", 0M);
                    }
                    _formulaFunction = value;
                    OnPropertyChanged("FormulaFunction");
                }
            }
        }
        [DataMember]
        public string CalcBasedOn
        {
            get { return _calcBasedOn; }
            set
            {
                if (_calcBasedOn != value)
                {
                    PublishChanged("CalcBasedOn", _calcBasedOn, value);
                    if (_calcBasedOn != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("CalcBasedOn", _calcBasedOn);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_calcBasedOn);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("CalcBasedOn", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("CalcBasedOn", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("CalcBasedOn", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("CalcBasedOn", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("CalcBasedOn", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("CalcBasedOn", 0M);
                    }
                    _calcBasedOn = value;
                    OnPropertyChanged("CalcBasedOn");
                }
            }
        }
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
        [DataMember]
        public string CalculationDetail
        {
            get { return _calculationDetail; }
            set
            {
                if (_calculationDetail != value)
                {
                    PublishChanged("CalculationDetail", _calculationDetail, value);
                    if (_calculationDetail != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("CalculationDetail", _calculationDetail);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_calculationDetail);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("CalculationDetail", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("CalculationDetail", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("CalculationDetail", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("CalculationDetail", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("CalculationDetail", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("CalculationDetail", 0M);
                    }
                    _calculationDetail = value;
                    OnPropertyChanged("CalculationDetail");
                }
            }
        }
        [DataMember]
        public decimal? AmountPaidCR
        {
            get { return _amountPaidCR; }
            set
            {
                if (_amountPaidCR != value)
                {
                    PublishChanged("AmountPaidCR", _amountPaidCR, value);
                    if (_amountPaidCR.HasValue || typeof(decimal?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("AmountPaidCR", _amountPaidCR);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<decimal?>(_amountPaidCR);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("AmountPaidCR", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("AmountPaidCR", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("AmountPaidCR", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("AmountPaidCR", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("AmountPaidCR", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("AmountPaidCR", 0M);
                    }
                    _amountPaidCR = value;
                    OnPropertyChanged("AmountPaidCR");
                }
            }
        }
        [DataMember]
        public decimal? AmountOutstandingCR
        {
            get { return _amountOutstandingCR; }
            set
            {
                if (_amountOutstandingCR != value)
                {
                    PublishChanged("AmountOutstandingCR", _amountOutstandingCR, value);
                    if (_amountOutstandingCR.HasValue || typeof(decimal?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("AmountOutstandingCR", _amountOutstandingCR);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<decimal?>(_amountOutstandingCR);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("AmountOutstandingCR", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("AmountOutstandingCR", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("AmountOutstandingCR", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("AmountOutstandingCR", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("AmountOutstandingCR", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("AmountOutstandingCR", 0M);
                    }
                    _amountOutstandingCR = value;
                    OnPropertyChanged("AmountOutstandingCR");
                }
            }
        }

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public DocumentFee DocumentFee
        {
            get { return _documentFee; }
            set
            {
                if (!ReferenceEquals(_documentFee, value))
                {
                    var previousValue = _documentFee;
                    _documentFee = value;
                    FixupDocumentFee(previousValue);
                    OnNavigationPropertyChanged("DocumentFee");
                }
            }
        }
        [DataMember]
        public GLNumber GLNumber
        {
            get { return _gLNumber; }
            set
            {
                if (!ReferenceEquals(_gLNumber, value))
                {
                    var previousValue = _gLNumber;
                    _gLNumber = value;
                    FixupGLNumber(previousValue);
                    OnNavigationPropertyChanged("GLNumber");
                }
            }
        }

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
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
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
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
        private ObjectChangeTracker _changeTracker;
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
            this.DocumentFee = null;
            this.GLNumber = null;
        }

        #endregion

        #region Association Fixup
    
        private void FixupDocumentFee(DocumentFee previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.DocumentFeeDisbursements.Contains(this))
            {
                previousValue.DocumentFeeDisbursements.Remove(this);
            }
    
            if (DocumentFee != null)
            {
                if (!DocumentFee.DocumentFeeDisbursements.Contains(this))
                {
                    DocumentFee.DocumentFeeDisbursements.Add(this);
                }
                DocumentFeeId = DocumentFee.Id;
            }
            else if(!skipKeys)
            {
                DocumentFeeId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocumentFee")
                    && (ChangeTracker.OriginalValues["DocumentFee"] == DocumentFee))
                {
                    ChangeTracker.OriginalValues.Remove("DocumentFee");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DocumentFee", previousValue);
                }
                if (DocumentFee != null && !DocumentFee.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocumentFee.StartTracking();
                }
            }
        }
    
        private void FixupGLNumber(GLNumber previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.DocumentFeeDisbursements.Contains(this))
            {
                previousValue.DocumentFeeDisbursements.Remove(this);
            }
    
            if (GLNumber != null)
            {
                if (!GLNumber.DocumentFeeDisbursements.Contains(this))
                {
                    GLNumber.DocumentFeeDisbursements.Add(this);
                }
                GLNumberId = GLNumber.Id;
            }
            else if(!skipKeys)
            {
                GLNumberId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("GLNumber")
                    && (ChangeTracker.OriginalValues["GLNumber"] == GLNumber))
                {
                    ChangeTracker.OriginalValues.Remove("GLNumber");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("GLNumber", previousValue);
                }
                if (GLNumber != null && !GLNumber.ChangeTracker.ChangeTrackingEnabled)
                {
                    GLNumber.StartTracking();
                }
            }
        }

        #endregion

    }
}

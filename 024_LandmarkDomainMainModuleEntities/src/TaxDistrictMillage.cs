using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;


namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(TaxDistrict))]
	[GeneratedCode("STE-EF", ".NET 4.0")]
	[ExcludeFromCodeCoverage]

	public class TaxDistrictMillage : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, ITaxDistrictMillage
    {
        public override string ToString()
        {
            return Year.ToString() + "  " + EntityName + "  ID=" + Id.ToString();
        }

        public static TaxDistrictMillage CreateNew()
        {
            return new TaxDistrictMillage();
        }

        public TaxDistrictMillage CopyWithoutIDs()
        {
            TaxDistrictMillage copy = Copy();
            copy.Id = 0L;
            return copy;
        }

        public TaxDistrictMillage Copy()
        {
            return TaxDistrictMillageDTO.GetDomainEntityFromDTO(TaxDistrictMillageDTO.GetDTOFromDomainEntity(this));
        }

        public TaxDistrictMillage()
        {
        }

        #region Primitive Properties

        [DataMember]
        public long Id
        {
            get
            {
               return _id;
            }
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
        private long _id;

        [DataMember]
        public long TaxDistrictId
        {
            get { return _taxDistrictId; }
            set
            {
                if (_taxDistrictId != value)
                {
                    PublishChanged("TaxDistrictId", _taxDistrictId, value);
                    if (_taxDistrictId != value)
                    {
                        ChangeTracker.RecordOriginalValue("TaxDistrictId", _taxDistrictId);
                    }
                    if (!IsDeserializing)
                    {
                        if (TaxDistrict != null && TaxDistrict.Id != value)
                        {
                            TaxDistrict = null;
                        }
                    }
                    _taxDistrictId = value;
                    OnPropertyChanged("TaxDistrictId");
                }
            }
        }
        private long _taxDistrictId;

        [DataMember]
        public Nullable<int> Year
        {
            get { return _year; }
            set
            {
                if (_year != value)
                {
                    PublishChanged("Year", _year, value);
                    if (_year.HasValue || typeof(Nullable<int>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("Year", _year);
                    else
                    {
                        var y = _year.GetDeclaredType();
                        if (y == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Year", DateTime.MinValue);
                        else if (y == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Year", false);
                        else if (y == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Year", 0);
                        else if (y == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Year", 0L);
                        else if (y == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Year", new Int16());
                        else if (y == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Year", 0m);
                    }
                    _year = value;
                    OnPropertyChanged("Year");
                }
            }
        }
        private Nullable<int> _year;

        [DataMember]
        public string EntityName
        {
            get { return _entityName; }
            set
            {
                if (_entityName != value)
                {
                    PublishChanged("EntityName", _entityName, value);
                    if (_entityName != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("EntityName", _entityName);
                    else
                    {
                        var y = _entityName.GetDeclaredType();
                        if (y == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("EntityName", DateTime.MinValue);
                        else if (y == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("EntityName", false);
                        else if (y == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("EntityName", 0);
                        else if (y == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("EntityName", 0L);
                        else if (y == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("EntityName", new Int16());
                        else if (y == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("EntityName", 0m);
                    }
                    _entityName = value;
                    OnPropertyChanged("EntityName");
                }
            }
        }
        private string _entityName;

        [DataMember]
        public Nullable<decimal> MilllageAmount
        {
            get { return _milllageAmount; }
            set
            {
                if (_milllageAmount != value)
                {
                    PublishChanged("MilllageAmount", _milllageAmount, value);
                    if (_milllageAmount.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("MilllageAmount", _milllageAmount);
                    else
                    {
                        var y = _milllageAmount.GetDeclaredType();
                        if (y == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("MilllageAmount", DateTime.MinValue);
                        else if (y == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("MilllageAmount", false);
                        else if (y == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("MilllageAmount", 0);
                        else if (y == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("MilllageAmount", 0L);
                        else if (y == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("MilllageAmount", new Int16());
                        else if (y == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("MilllageAmount", 0m);
                    }
                    _milllageAmount = value;
                    OnPropertyChanged("MilllageAmount");
                }
            }
        }
        private Nullable<decimal> _milllageAmount;

        [DataMember]
        public Nullable<decimal> CommissionPercent
        {
            get { return _commissionPercent; }
            set
            {
                if (_commissionPercent != value)
                {
                    PublishChanged("CommissionPercent", _commissionPercent, value);
                    if (_commissionPercent.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("CommissionPercent", _commissionPercent);
                    else
                    {
                        var y = _commissionPercent.GetDeclaredType();
                        if (y == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("CommissionPercent", DateTime.MinValue);
                        else if (y == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("CommissionPercent", false);
                        else if (y == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("CommissionPercent", 0);
                        else if (y == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("CommissionPercent", 0L);
                        else if (y == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("CommissionPercent", new Int16());
                        else if (y == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("CommissionPercent", 0m);
                    }
                    _commissionPercent = value;
                    OnPropertyChanged("CommissionPercent");
                }
            }
        }
        private Nullable<decimal> _commissionPercent;

        [DataMember]
        public string PayeeName
        {
            get { return _payeeName; }
            set
            {
                if (_payeeName != value)
                {
                    PublishChanged("PayeeName", _payeeName, value);
                    if (_payeeName != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("PayeeName", _payeeName);
                    else
                    {
                        var y = _payeeName.GetDeclaredType();
                        if (y == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("PayeeName", DateTime.MinValue);
                        else if (y == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("PayeeName", false);
                        else if (y == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("PayeeName", 0);
                        else if (y == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("PayeeName", 0L);
                        else if (y == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("PayeeName", new Int16());
                        else if (y == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("PayeeName", 0m);
                    }
                    _payeeName = value;
                    OnPropertyChanged("PayeeName");
                }
            }
        }
        private string _payeeName;

        [DataMember]
        public Nullable<decimal> Factor
        {
            get { return _factor; }
            set
            {
                if (_factor != value)
                {
                    PublishChanged("Factor", _factor, value);
                    if (_factor.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("Factor", _factor);
                    else
                    {
                        var y = _factor.GetDeclaredType();
                        if (y == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Factor", DateTime.MinValue);
                        else if (y == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Factor", false);
                        else if (y == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Factor", 0);
                        else if (y == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Factor", 0L);
                        else if (y == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Factor", new Int16());
                        else if (y == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Factor", 0m);
                    }
                    _factor = value;
                    OnPropertyChanged("Factor");
                }
            }
        }
        private Nullable<decimal> _factor;

        [DataMember]
        public Nullable<decimal> ReportCalc
        {
            get { return _reportCalc; }
            set
            {
                if (_reportCalc != value)
                {
                    PublishChanged("ReportCalc", _reportCalc, value);
                    if (_reportCalc.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReportCalc", _reportCalc);
                    else
                    {
                        var y = _reportCalc.GetDeclaredType();
                        if (y == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ReportCalc", DateTime.MinValue);
                        else if (y == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ReportCalc", false);
                        else if (y == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ReportCalc", 0);
                        else if (y == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ReportCalc", 0L);
                        else if (y == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ReportCalc", new Int16());
                        else if (y == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ReportCalc", 0m);
                    }
                    _reportCalc = value;
                    OnPropertyChanged("ReportCalc");
                }
            }
        }
        private Nullable<decimal> _reportCalc;

        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    if (_createByUserId != value)
                    {
                        ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    }
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;

        [DataMember]
        public System.DateTime CreateDate
        {
            get { return _createDate == DateTime.MinValue ? DateTime.Now : _createDate; }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    if (_createDate != value)
                    {
                        ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    }
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;

        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    else
                    {
                        var y = _modifyByUserId.GetDeclaredType();
                        if (y == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (y == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (y == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (y == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        else if (y == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", new Int16());
                        else if (y == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0m);
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;

        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get { return _modifyDate.HasValue ? _modifyDate : new Nullable<DateTime>(DateTime.Now); }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue || typeof(Nullable<System.DateTime>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                    {
                        var y = _modifyDate.GetDeclaredType();
                        if (y == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (y == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (y == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (y == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (y == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", new Int16());
                        else if (y == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0m);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;

        #endregion
        #region Navigation Properties
        [DataMember]
        public TaxDistrict TaxDistrict
        {
            get { return _taxDistrict; }
            set
            {
                if (!ReferenceEquals(_taxDistrict, value))
                {
                    var previousValue = _taxDistrict;
                    _taxDistrict = value;
                    FixupTaxDistrict(previousValue);
                    OnNavigationPropertyChanged("TaxDistrict");
                }
            }
        }
        private TaxDistrict _taxDistrict;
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
            TaxDistrict = null;
        }

        #endregion
        #region Association Fixup

        private void FixupTaxDistrict(TaxDistrict previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.TaxDistrictMillages.Contains(this))
            {
                previousValue.TaxDistrictMillages.Remove(this);
            }
            if (TaxDistrict != null)
            {
                if (!TaxDistrict.TaxDistrictMillages.Contains(this))
                {
                    TaxDistrict.TaxDistrictMillages.Add(this);
                }
                TaxDistrictId = TaxDistrict.Id;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TaxDistrict")
                    && (ChangeTracker.OriginalValues["TaxDistrict"] == TaxDistrict))
                {
                    ChangeTracker.OriginalValues.Remove("TaxDistrict");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TaxDistrict", previousValue);
                }
                if (TaxDistrict != null && !TaxDistrict.ChangeTracker.ChangeTrackingEnabled)
                {
                    TaxDistrict.StartTracking();
                }
            }
        }

        #endregion
    }
}

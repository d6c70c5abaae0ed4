using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class Jurisdiction 
        : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IJurisdiction
    {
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
        private long _id;
    
        [DataMember]
        public System.String Code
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
        private System.String _code;
    
        [DataMember]
        public System.String Description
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
        private System.String _description;
    
        [DataMember]
        public Nullable<long> CIP1FundAccountId
        {
            get { return _cIP1FundAccountId; }
            set
            {
                if (_cIP1FundAccountId != value)
                {
                    PublishChanged("CIP1FundAccountId", _cIP1FundAccountId, value);
                    RecordOriginalNullableValue("CIP1FundAccountId", _cIP1FundAccountId);
                    _cIP1FundAccountId = value;
                    OnPropertyChanged("CIP1FundAccountId");
                }
            }
        }
        private Nullable<long> _cIP1FundAccountId;
    
        [DataMember]
        public Nullable<long> CIP1InterestAccountId
        {
            get { return _cIP1InterestAccountId; }
            set
            {
                if (_cIP1InterestAccountId != value)
                {
                    PublishChanged("CIP1InterestAccountId", _cIP1InterestAccountId, value);
                    RecordOriginalNullableValue("CIP1InterestAccountId", _cIP1InterestAccountId);
                    _cIP1InterestAccountId = value;
                    OnPropertyChanged("CIP1InterestAccountId");
                }
            }
        }
        private Nullable<long> _cIP1InterestAccountId;
    
        [DataMember]
        public Nullable<long> CIP1PenaltyAccountId
        {
            get { return _cIP1PenaltyAccountId; }
            set
            {
                if (_cIP1PenaltyAccountId != value)
                {
                    PublishChanged("CIP1PenaltyAccountId", _cIP1PenaltyAccountId, value);
                    RecordOriginalNullableValue("CIP1PenaltyAccountId", _cIP1PenaltyAccountId);
                    _cIP1PenaltyAccountId = value;
                    OnPropertyChanged("CIP1PenaltyAccountId");
                }
            }
        }
        private Nullable<long> _cIP1PenaltyAccountId;
    
        [DataMember]
        public Nullable<long> CIP2FundAccountId
        {
            get { return _cIP2FundAccountId; }
            set
            {
                if (_cIP2FundAccountId != value)
                {
                    PublishChanged("CIP2FundAccountId", _cIP2FundAccountId, value);
                    RecordOriginalNullableValue("CIP2FundAccountId", _cIP2FundAccountId);
                    _cIP2FundAccountId = value;
                    OnPropertyChanged("CIP2FundAccountId");
                }
            }
        }
        private Nullable<long> _cIP2FundAccountId;
    
        [DataMember]
        public Nullable<long> CIP2InterestAccountId
        {
            get { return _cIP2InterestAccountId; }
            set
            {
                if (_cIP2InterestAccountId != value)
                {
                    PublishChanged("CIP2InterestAccountId", _cIP2InterestAccountId, value);
                    RecordOriginalNullableValue("CIP2InterestAccountId", _cIP2InterestAccountId);
                    _cIP2InterestAccountId = value;
                    OnPropertyChanged("CIP2InterestAccountId");
                }
            }
        }
        private Nullable<long> _cIP2InterestAccountId;
    
        [DataMember]
        public Nullable<long> CIP2PenaltyAccountId
        {
            get { return _cIP2PenaltyAccountId; }
            set
            {
                if (_cIP2PenaltyAccountId != value)
                {
                    PublishChanged("CIP2PenaltyAccountId", _cIP2PenaltyAccountId, value);
                    RecordOriginalNullableValue("CIP2PenaltyAccountId", _cIP2PenaltyAccountId);
                    _cIP2PenaltyAccountId = value;
                    OnPropertyChanged("CIP2PenaltyAccountId");
                }
            }
        }
        private Nullable<long> _cIP2PenaltyAccountId;
    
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
        public System.DateTime CreateDate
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
                    RecordOriginalNullableValue("ModifyByUserId", _modifyByUserId);
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get { return _modifyDate == null ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    RecordOriginalNullableValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public System.String LocationCode
        {
            get { return _locationCode; }
            set
            {
                if (_locationCode != value)
                {
                    PublishChanged("LocationCode", _locationCode, value);
                    ChangeTracker.RecordOriginalValue("LocationCode", _locationCode);
                    _locationCode = value;
                    OnPropertyChanged("LocationCode");
                }
            }
        }
        private System.String _locationCode;
    
        [DataMember]
        public System.String County
        {
            get { return _county; }
            set
            {
                if (_county != value)
                {
                    PublishChanged("County", _county, value);
                    ChangeTracker.RecordOriginalValue("County", _county);
                    _county = value;
                    OnPropertyChanged("County");
                }
            }
        }
        private System.String _county;

        private void RecordOriginalNullableValue<T>(string propertyName, T originalValue)
        {
            if (originalValue != null || typeof(T) == typeof(string))
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }

            var declaredType = TypeExtensions.GetDeclaredType<T>(originalValue);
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

        #endregion

        #region ToString
    
        public override string ToString()
        {
            return "Jurisdiction " + Id;
        }
        #endregion 

        #region Derived Methods

        public static Jurisdiction CreateNew()
        {
            return new Jurisdiction();
        }

        public Jurisdiction CopyWithoutIDs()
        {
            var newEntity = Copy();
            newEntity.Id = 0;

            return newEntity;
        }

        public Jurisdiction Copy()
        {
            var dto = JurisdictionDTO.GetDTOFromDomainEntity(this);

            return JurisdictionDTO.GetDomainEntityFromDTO(dto);
        }

        public string CodeDescription()
        {
            return $"{Code.NullSafeTrim()}-{(Description).NullSafeTrim()}";
        }
        #endregion

        #region Entity Dirty

        private event PropertyChangedEventHandler _propertyChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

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

        #endregion

        #region ChangeTracking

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
        }

        #endregion
    }
}

using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class JurisdictionRate : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IJurisdictionRate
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
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public long? JurisdictionID
        {
            get { return _jurisdictionID; }
            set
            {
                if (_jurisdictionID != value)
                {
                    PublishChanged("JurisdictionID", _jurisdictionID, value);
                    RecordOriginalPropertyValue("JurisdictionID", _jurisdictionID);
                    _jurisdictionID = value;
                    OnPropertyChanged("JurisdictionID");
                }
            }
        }
        private long? _jurisdictionID;
    
        [DataMember]
        public DateTime? StartEffectiveDate
        {
            get { return _startEffectiveDate; }
            set
            {
                if (_startEffectiveDate != value)
                {
                    PublishChanged("StartEffectiveDate", _startEffectiveDate, value);
                    RecordOriginalPropertyValue("StartEffectiveDate", _startEffectiveDate);
                    _startEffectiveDate = value;
                    OnPropertyChanged("StartEffectiveDate");
                }
            }
        }
        private DateTime? _startEffectiveDate;
    
        [DataMember]
        public DateTime? EndEffectiveDate
        {
            get { return _endEffectiveDate; }
            set
            {
                if (_endEffectiveDate != value)
                {
                    PublishChanged("EndEffectiveDate", _endEffectiveDate, value);
                    RecordOriginalPropertyValue("EndEffectiveDate", _endEffectiveDate);
                    _endEffectiveDate = value;
                    OnPropertyChanged("EndEffectiveDate");
                }
            }
        }
        private DateTime? _endEffectiveDate;
    
        [DataMember]
        public decimal? RateValue1
        {
            get { return _rateValue1; }
            set
            {
                if (_rateValue1 != value)
                {
                    PublishChanged("RateValue1", _rateValue1, value);
                    RecordOriginalPropertyValue("RateValue1", _rateValue1);
                    _rateValue1 = value;
                    OnPropertyChanged("RateValue1");
                }
            }
        }
        private decimal? _rateValue1;
    
        [DataMember]
        public decimal? RateValue2
        {
            get { return _rateValue2; }
            set
            {
                if (_rateValue2 != value)
                {
                    PublishChanged("RateValue2", _rateValue2, value);
                    RecordOriginalPropertyValue("RateValue2", _rateValue2);
                    _rateValue2 = value;
                    OnPropertyChanged("RateValue2");
                }
            }
        }
        private decimal? _rateValue2;
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    RecordOriginalPropertyValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    RecordOriginalPropertyValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private DateTime _createDate;
    
        [DataMember]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    RecordOriginalPropertyValue("ModifyByUserId", _modifyByUserId);
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private long? _modifyByUserId;
    
        [DataMember]
        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    RecordOriginalPropertyValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private DateTime? _modifyDate;

        #endregion
        #region Navigation Properties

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

        // Records the original value; a null nullable value is recorded as the default of its underlying type
        private void RecordOriginalPropertyValue<T>(string propertyName, T originalValue)
        {
            if (originalValue != null || typeof(T) == typeof(string))
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }

            Type declaredType = TypeExtensions.GetDeclaredType(originalValue);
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
        }

        #endregion
        #region Association Fixup

        #endregion
    }
}

using System;
using System.ComponentModel;

using FENRIZA.Domain.Core.Entities;
using System.Diagnostics.CodeAnalysis;

namespace Landmark.Domain.MainModule.Entities
{
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    
    public class SubscriptionHistory : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, ISubscriptionHistory
    {
        public static SubscriptionHistory CreateNew(long masterAccountId, long? unUsedBank, DateTime? PaidToDate)
        {
            var history = new SubscriptionHistory
            {
                MasterUserId = masterAccountId,
                PriorSubscriptionBank = Convert.ToInt32(unUsedBank),
                PriorPaidToDate = PaidToDate
            };
            return history;
        }


        public SubscriptionHistory()
        {
        }
    
    

        #region Primitive Properties
    
        [System.Runtime.Serialization.DataMemberAttribute()]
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
    
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> MasterUserId
        {
            get { return _masterUserId; }
            set
            {
                if (_masterUserId != value)
                {
                    PublishChanged("MasterUserId", _masterUserId, value);
                    if (_masterUserId != null || typeof(System.Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("MasterUserId", _masterUserId);
                    }
                    else
                    {
                        Type dataTimeType = (_masterUserId).GetDeclaredType();
                        if (dataTimeType == TypeExtensions.GetNullableDate())
	                    {
                            ChangeTracker.RecordOriginalValue("MasterUserId", DateTime.MinValue);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableBool())
	                    {
                            ChangeTracker.RecordOriginalValue("MasterUserId", false);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableInt())
	                    {
                            ChangeTracker.RecordOriginalValue("MasterUserId", 0);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableLong())
	                    {
                            ChangeTracker.RecordOriginalValue("MasterUserId", 0L);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("MasterUserId", (short)0);
                        }
                        else if (dataTimeType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("MasterUserId", decimal.Zero);
                        }
                    }
                    _masterUserId = value;
                    OnPropertyChanged("MasterUserId");
                }
            }
        }
        private Nullable<long> _masterUserId;
    
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PriorPaidToDate
        {
            get { return _priorPaidToDate; }
            set
            {
                if (_priorPaidToDate != value)
                {
                    PublishChanged("PriorPaidToDate", _priorPaidToDate, value);
                    if (_priorPaidToDate != null || typeof(System.Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("PriorPaidToDate", _priorPaidToDate);
                    }
                    else
                    {
                        Type dataTimeType = (_priorPaidToDate).GetDeclaredType();
                        if (dataTimeType == TypeExtensions.GetNullableDate())
	                    {
                            ChangeTracker.RecordOriginalValue("PriorPaidToDate", DateTime.MinValue);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableBool())
	                    {
                            ChangeTracker.RecordOriginalValue("PriorPaidToDate", false);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableInt())
	                    {
                            ChangeTracker.RecordOriginalValue("PriorPaidToDate", 0);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableLong())
	                    {
                            ChangeTracker.RecordOriginalValue("PriorPaidToDate", 0L);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PriorPaidToDate", (short)0);
                        }
                        else if (dataTimeType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PriorPaidToDate", decimal.Zero);
                        }
                    }
                    _priorPaidToDate = value;
                    OnPropertyChanged("PriorPaidToDate");
                }
            }
        }
        private Nullable<DateTime> _priorPaidToDate;
    
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PriorSubscriptionBank
        {
            get { return _priorSubscriptionBank; }
            set
            {
                if (_priorSubscriptionBank != value)
                {
                    PublishChanged("PriorSubscriptionBank", _priorSubscriptionBank, value);
                    if (_priorSubscriptionBank != null || typeof(System.Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("PriorSubscriptionBank", _priorSubscriptionBank);
                    }
                    else
                    {
                        Type dataTimeType = (_priorSubscriptionBank).GetDeclaredType();
                        if (dataTimeType == TypeExtensions.GetNullableDate())
	                    {
                            ChangeTracker.RecordOriginalValue("PriorSubscriptionBank", DateTime.MinValue);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableBool())
	                    {
                            ChangeTracker.RecordOriginalValue("PriorSubscriptionBank", false);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableInt())
	                    {
                            ChangeTracker.RecordOriginalValue("PriorSubscriptionBank", 0);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableLong())
	                    {
                            ChangeTracker.RecordOriginalValue("PriorSubscriptionBank", 0L);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PriorSubscriptionBank", (short)0);
                        }
                        else if (dataTimeType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PriorSubscriptionBank", decimal.Zero);
                        }
                    }
                    _priorSubscriptionBank = value;
                    OnPropertyChanged("PriorSubscriptionBank");
                }
            }
        }
        private Nullable<int> _priorSubscriptionBank;
    
        [System.Runtime.Serialization.DataMemberAttribute()]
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
    
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate
        {
            get { return (_createDate == DateTime.MinValue) ? DateTime.Now : _createDate; }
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
    
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId != null || typeof(System.Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type dataTimeType = (_modifyByUserId).GetDeclaredType();
                        if (dataTimeType == TypeExtensions.GetNullableDate())
	                    {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableBool())
	                    {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableInt())
	                    {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableLong())
	                    {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (dataTimeType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ModifyDate
        {
            get { return (_modifyDate == null) ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null || typeof(System.Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type dataTimeType = (_modifyDate).GetDeclaredType();
                        if (dataTimeType == TypeExtensions.GetNullableDate())
	                    {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableBool())
	                    {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableInt())
	                    {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableLong())
	                    {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
	                    }
                        else if (dataTimeType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (dataTimeType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<DateTime> _modifyDate;

        #endregion


        #region Change Tracking
    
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


        [System.Runtime.Serialization.DataMemberAttribute()]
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
        private ObjectChangeTracker _changeTracker;
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    #endregion
        #region ComplexType Change Tracking
    
        protected bool IsDeserializing { get; private set; }
    
        [System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializingMethod(System.Runtime.Serialization.StreamingContext context) 
        {
            this.IsDeserializing = true;
        }
    
        [System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            this.IsDeserializing = false;
            this.ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        #endregion
    
        #region Navigation Properties

        protected virtual void ClearNavigationProperties()
        {
        }
        #endregion
    }
}

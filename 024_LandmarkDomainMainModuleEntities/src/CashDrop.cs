using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Closeout))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class CashDrop : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ICashDrop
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
        public Nullable<long> CashierUserId
        {
            get { return _cashierUserId; }
            set
            {
                if (_cashierUserId != value)
                {
                    PublishChanged("CashierUserId", _cashierUserId, value);
                    RecordOriginalPropertyValue("CashierUserId", _cashierUserId);
                    _cashierUserId = value;
                    OnPropertyChanged("CashierUserId");
                }
            }
        }
        private Nullable<long> _cashierUserId;
    
        [DataMember]
        public Nullable<DateTime> CloseoutDate
        {
            get { return _closeoutDate; }
            set
            {
                if (_closeoutDate != value)
                {
                    PublishChanged("CloseoutDate", _closeoutDate, value);
                    RecordOriginalPropertyValue("CloseoutDate", _closeoutDate);
                    _closeoutDate = value;
                    OnPropertyChanged("CloseoutDate");
                }
            }
        }
        private Nullable<DateTime> _closeoutDate;
    
        [DataMember]
        public Nullable<int> CloseoutSequence
        {
            get { return _closeoutSequence; }
            set
            {
                if (_closeoutSequence != value)
                {
                    PublishChanged("CloseoutSequence", _closeoutSequence, value);
                    RecordOriginalPropertyValue("CloseoutSequence", _closeoutSequence);
                    _closeoutSequence = value;
                    OnPropertyChanged("CloseoutSequence");
                }
            }
        }
        private Nullable<int> _closeoutSequence;
    
        [DataMember]
        public Nullable<decimal> TotalCash
        {
            get { return _totalCash; }
            set
            {
                if (_totalCash != value)
                {
                    PublishChanged("TotalCash", _totalCash, value);
                    RecordOriginalPropertyValue("TotalCash", _totalCash);
                    _totalCash = value;
                    OnPropertyChanged("TotalCash");
                }
            }
        }
        private Nullable<decimal> _totalCash;
    
        [DataMember]
        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    PublishChanged("Location", _location, value);
                    RecordOriginalPropertyValue("Location", _location);
                    _location = value;
                    OnPropertyChanged("Location");
                }
            }
        }
        private string _location;
    
        [DataMember]
        public Nullable<DateTime> AlertTime
        {
            get { return _alertTime; }
            set
            {
                if (_alertTime != value)
                {
                    PublishChanged("AlertTime", _alertTime, value);
                    RecordOriginalPropertyValue("AlertTime", _alertTime);
                    _alertTime = value;
                    OnPropertyChanged("AlertTime");
                }
            }
        }
        private Nullable<DateTime> _alertTime;
    
        [DataMember]
        public Nullable<DateTime> RespondTime
        {
            get { return _respondTime; }
            set
            {
                if (_respondTime != value)
                {
                    PublishChanged("RespondTime", _respondTime, value);
                    RecordOriginalPropertyValue("RespondTime", _respondTime);
                    _respondTime = value;
                    OnPropertyChanged("RespondTime");
                }
            }
        }
        private Nullable<DateTime> _respondTime;
    
        [DataMember]
        public Nullable<int> Cent_1
        {
            get { return _cent_1; }
            set
            {
                if (_cent_1 != value)
                {
                    PublishChanged("Cent_1", _cent_1, value);
                    RecordOriginalPropertyValue("Cent_1", _cent_1);
                    _cent_1 = value;
                    OnPropertyChanged("Cent_1");
                }
            }
        }
        private Nullable<int> _cent_1;
    
        [DataMember]
        public Nullable<int> Cent_5
        {
            get { return _cent_5; }
            set
            {
                if (_cent_5 != value)
                {
                    PublishChanged("Cent_5", _cent_5, value);
                    RecordOriginalPropertyValue("Cent_5", _cent_5);
                    _cent_5 = value;
                    OnPropertyChanged("Cent_5");
                }
            }
        }
        private Nullable<int> _cent_5;
    
        [DataMember]
        public Nullable<int> Cent_10
        {
            get { return _cent_10; }
            set
            {
                if (_cent_10 != value)
                {
                    PublishChanged("Cent_10", _cent_10, value);
                    RecordOriginalPropertyValue("Cent_10", _cent_10);
                    _cent_10 = value;
                    OnPropertyChanged("Cent_10");
                }
            }
        }
        private Nullable<int> _cent_10;
    
        [DataMember]
        public Nullable<int> Cent_25
        {
            get { return _cent_25; }
            set
            {
                if (_cent_25 != value)
                {
                    PublishChanged("Cent_25", _cent_25, value);
                    RecordOriginalPropertyValue("Cent_25", _cent_25);
                    _cent_25 = value;
                    OnPropertyChanged("Cent_25");
                }
            }
        }
        private Nullable<int> _cent_25;
    
        [DataMember]
        public Nullable<int> Cent_50
        {
            get { return _cent_50; }
            set
            {
                if (_cent_50 != value)
                {
                    PublishChanged("Cent_50", _cent_50, value);
                    RecordOriginalPropertyValue("Cent_50", _cent_50);
                    _cent_50 = value;
                    OnPropertyChanged("Cent_50");
                }
            }
        }
        private Nullable<int> _cent_50;
    
        [DataMember]
        public Nullable<int> Cent_100
        {
            get { return _cent_100; }
            set
            {
                if (_cent_100 != value)
                {
                    PublishChanged("Cent_100", _cent_100, value);
                    RecordOriginalPropertyValue("Cent_100", _cent_100);
                    _cent_100 = value;
                    OnPropertyChanged("Cent_100");
                }
            }
        }
        private Nullable<int> _cent_100;
    
        [DataMember]
        public Nullable<int> Dollar_1
        {
            get { return _dollar_1; }
            set
            {
                if (_dollar_1 != value)
                {
                    PublishChanged("Dollar_1", _dollar_1, value);
                    RecordOriginalPropertyValue("Dollar_1", _dollar_1);
                    _dollar_1 = value;
                    OnPropertyChanged("Dollar_1");
                }
            }
        }
        private Nullable<int> _dollar_1;
    
        [DataMember]
        public Nullable<int> Dollar_2
        {
            get { return _dollar_2; }
            set
            {
                if (_dollar_2 != value)
                {
                    PublishChanged("Dollar_2", _dollar_2, value);
                    RecordOriginalPropertyValue("Dollar_2", _dollar_2);
                    _dollar_2 = value;
                    OnPropertyChanged("Dollar_2");
                }
            }
        }
        private Nullable<int> _dollar_2;
    
        [DataMember]
        public Nullable<int> Dollar_5
        {
            get { return _dollar_5; }
            set
            {
                if (_dollar_5 != value)
                {
                    PublishChanged("Dollar_5", _dollar_5, value);
                    RecordOriginalPropertyValue("Dollar_5", _dollar_5);
                    _dollar_5 = value;
                    OnPropertyChanged("Dollar_5");
                }
            }
        }
        private Nullable<int> _dollar_5;
    
        [DataMember]
        public Nullable<int> Dollar_10
        {
            get { return _dollar_10; }
            set
            {
                if (_dollar_10 != value)
                {
                    PublishChanged("Dollar_10", _dollar_10, value);
                    RecordOriginalPropertyValue("Dollar_10", _dollar_10);
                    _dollar_10 = value;
                    OnPropertyChanged("Dollar_10");
                }
            }
        }
        private Nullable<int> _dollar_10;
    
        [DataMember]
        public Nullable<int> Dollar_20
        {
            get { return _dollar_20; }
            set
            {
                if (_dollar_20 != value)
                {
                    PublishChanged("Dollar_20", _dollar_20, value);
                    RecordOriginalPropertyValue("Dollar_20", _dollar_20);
                    _dollar_20 = value;
                    OnPropertyChanged("Dollar_20");
                }
            }
        }
        private Nullable<int> _dollar_20;
    
        [DataMember]
        public Nullable<int> Dollar_50
        {
            get { return _dollar_50; }
            set
            {
                if (_dollar_50 != value)
                {
                    PublishChanged("Dollar_50", _dollar_50, value);
                    RecordOriginalPropertyValue("Dollar_50", _dollar_50);
                    _dollar_50 = value;
                    OnPropertyChanged("Dollar_50");
                }
            }
        }
        private Nullable<int> _dollar_50;
    
        [DataMember]
        public Nullable<int> Dollar_100
        {
            get { return _dollar_100; }
            set
            {
                if (_dollar_100 != value)
                {
                    PublishChanged("Dollar_100", _dollar_100, value);
                    RecordOriginalPropertyValue("Dollar_100", _dollar_100);
                    _dollar_100 = value;
                    OnPropertyChanged("Dollar_100");
                }
            }
        }
        private Nullable<int> _dollar_100;
    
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
        public Nullable<long> ModifyByUserId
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
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<DateTime> ModifyDate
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
        private Nullable<DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<long> CloseOutId
        {
            get { return _closeOutId; }
            set
            {
                if (_closeOutId != value)
                {
                    PublishChanged("CloseOutId", _closeOutId, value);
                    RecordOriginalPropertyValue("CloseOutId", _closeOutId);
                    _closeOutId = value;
                    OnPropertyChanged("CloseOutId");
                }
            }
        }
        private Nullable<long> _closeOutId;
    
        [DataMember]
        public Nullable<long> SupervisorOverrideUserId
        {
            get { return _supervisorOverrideUserId; }
            set
            {
                if (_supervisorOverrideUserId != value)
                {
                    PublishChanged("SupervisorOverrideUserId", _supervisorOverrideUserId, value);
                    RecordOriginalPropertyValue("SupervisorOverrideUserId", _supervisorOverrideUserId);
                    _supervisorOverrideUserId = value;
                    OnPropertyChanged("SupervisorOverrideUserId");
                }
            }
        }
        private Nullable<long> _supervisorOverrideUserId;
    
        [DataMember]
        public Nullable<DateTime> SupervisorOverrideDate
        {
            get { return _supervisorOverrideDate; }
            set
            {
                if (_supervisorOverrideDate != value)
                {
                    PublishChanged("SupervisorOverrideDate", _supervisorOverrideDate, value);
                    RecordOriginalPropertyValue("SupervisorOverrideDate", _supervisorOverrideDate);
                    _supervisorOverrideDate = value;
                    OnPropertyChanged("SupervisorOverrideDate");
                }
            }
        }
        private Nullable<DateTime> _supervisorOverrideDate;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public Closeout Closeout
        {
            get { return _closeout; }
            set
            {
                if (!ReferenceEquals(_closeout, value))
                {
                    var previousValue = _closeout;
                    _closeout = value;
                    FixupCloseout(previousValue);
                    OnNavigationPropertyChanged("Closeout");
                }
            }
        }
        private Closeout _closeout;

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
            Closeout = null;
        }

        #endregion
        #region Association Fixup
    
        private void FixupCloseout(Closeout previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.CashDrops.Contains(this))
            {
                previousValue.CashDrops.Remove(this);
            }

            if (Closeout != null)
            {
                if (!Closeout.CashDrops.Contains(this))
                {
                    Closeout.CashDrops.Add(this);
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Closeout")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Closeout"], Closeout))
                {
                    ChangeTracker.OriginalValues.Remove("Closeout");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Closeout", previousValue);
                }
                if (Closeout != null && !Closeout.ChangeTracker.ChangeTrackingEnabled)
                {
                    Closeout.StartTracking();
                }
            }
        }

        #endregion
    }
}

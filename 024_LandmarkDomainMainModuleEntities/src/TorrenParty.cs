namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;

    [DataContract(IsReference = true)]
    [KnownType(typeof(Torren))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class TorrenParty: Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ITorrenParty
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
        public Nullable<long> TorrenId
        {
            get { return _torrenId; }
            set
            {
                if (_torrenId != value)
                {
                    PublishChanged("TorrenId", _torrenId, value);
                    if (_torrenId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("TorrenId", _torrenId);
                    }
                    else
                    {
                        RecordOriginalDefaultValue("TorrenId", TypeExtensions.GetDeclaredType(_torrenId));
                    }
                    if (!IsDeserializing)
                    {
                        if (Torren != null && Torren.Id != value)
                        {
                            Torren = null;
                        }
                    }
                    _torrenId = value;
                    OnPropertyChanged("TorrenId");
                }
            }
        }
        private Nullable<long> _torrenId;
    
        [DataMember]
        public Nullable<int> Sequence
        {
            get { return _sequence; }
            set
            {
                if (_sequence != value)
                {
                    PublishChanged("Sequence", _sequence, value);
                    if (_sequence.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("Sequence", _sequence);
                    }
                    else
                    {
                        RecordOriginalDefaultValue("Sequence", TypeExtensions.GetDeclaredType(_sequence));
                    }
                    _sequence = value;
                    OnPropertyChanged("Sequence");
                }
            }
        }
        private Nullable<int> _sequence;
    
        [DataMember]
        public string FullName
        {
            get { return _fullName; }
            set
            {
                if (_fullName != value)
                {
                    PublishChanged("FullName", _fullName, value);
                    ChangeTracker.RecordOriginalValue("FullName", _fullName);
                    _fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }
        private string _fullName;
    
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
                if (_createDate == DateTime.MinValue) { return DateTime.Now; } else { return _createDate; }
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
                    if (_modifyByUserId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        RecordOriginalDefaultValue("ModifyByUserId", TypeExtensions.GetDeclaredType(_modifyByUserId));
                    }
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
                if (_modifyDate == null) { return DateTime.Now; } else { return _modifyDate; }
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        RecordOriginalDefaultValue("ModifyDate", TypeExtensions.GetDeclaredType(_modifyDate));
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private System.Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public string Address1
        {
            get { return _address1; }
            set
            {
                if (_address1 != value)
                {
                    PublishChanged("Address1", _address1, value);
                    ChangeTracker.RecordOriginalValue("Address1", _address1);
                    _address1 = value;
                    OnPropertyChanged("Address1");
                }
            }
        }
        private string _address1;
    
        [DataMember]
        public string Address2
        {
            get { return _address2; }
            set
            {
                if (_address2 != value)
                {
                    PublishChanged("Address2", _address2, value);
                    ChangeTracker.RecordOriginalValue("Address2", _address2);
                    _address2 = value;
                    OnPropertyChanged("Address2");
                }
            }
        }
        private string _address2;
    
        [DataMember]
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    PublishChanged("City", _city, value);
                    ChangeTracker.RecordOriginalValue("City", _city);
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }
        private string _city;
    
        [DataMember]
        public string State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    PublishChanged("State", _state, value);
                    ChangeTracker.RecordOriginalValue("State", _state);
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }
        private string _state;
    
        [DataMember]
        public string County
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
        private string _county;
    
        [DataMember]
        public string Zip
        {
            get { return _zip; }
            set
            {
                if (_zip != value)
                {
                    PublishChanged("Zip", _zip, value);
                    ChangeTracker.RecordOriginalValue("Zip", _zip);
                    _zip = value;
                    OnPropertyChanged("Zip");
                }
            }
        }
        private string _zip;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public Torren Torren
        {
            get { return _torren; }
            set
            {
                if (!ReferenceEquals(_torren, value))
                {
                    var previousValue = _torren;
                    _torren = value;
                    FixupTorren(previousValue);
                    OnNavigationPropertyChanged("Torren");
                }
            }
        }
        private Torren _torren;

        #endregion

        #region ChangeTracking

        #region ObjectState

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
        private ObjectChangeTracker _changeTracker;

        private void RecordOriginalDefaultValue(string propertyName, Type declaredType)
        {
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

        #region INotifyPropertyChanged Members

        private event PropertyChangedEventHandler _propertyChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            if(ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if(_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified)
            {
                this.Dirty = true;
            }
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if(_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Extension Methods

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
            Torren = null;
        }

        #endregion

        #endregion

        #region Association Fixup
    
        private void FixupTorren(Torren previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.TorrenParties.Contains(this))
            {
                previousValue.TorrenParties.Remove(this);
            }
    
            if (Torren != null)
            {
                if (!Torren.TorrenParties.Contains(this))
                {
                    Torren.TorrenParties.Add(this);
                }
                TorrenId = Torren.Id;
            }
            else if (!skipKeys)
            {
                TorrenId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Torren")
                    && (ChangeTracker.OriginalValues["Torren"] == Torren))
                {
                    ChangeTracker.OriginalValues.Remove("Torren");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Torren", previousValue);
                }
                if (Torren != null && !Torren.ChangeTracker.ChangeTrackingEnabled)
                {
                    Torren.StartTracking();
                }
            }
        }
    

        #endregion
    
        #region FK - Torren

        public static TorrenParty CreateNew()
        {
            TorrenParty newTorrenParty = new TorrenParty();
            return newTorrenParty;
        }

        #endregion

        public override string ToString()
        {
            return  "TorrenParty" + this.Id.ToString();
        }
    }
}

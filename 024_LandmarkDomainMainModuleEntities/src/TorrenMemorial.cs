namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;
    using FENRIZA.Domain.Core.Entities;
    [DataContract(IsReference = true)]
    [KnownType(typeof(Torren))]
    
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class TorrenMemorial : Publisher , IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ITorrenMemorial
    {
        public static TorrenMemorial CreateNew()
        {
            return new TorrenMemorial { Satisfied = false ,RegistrationDate = DateTime.Now};
        }
        public override string ToString()
        {
            return "TorrenMemorial" +  Id.ToString();
        }

        public TorrenMemorial()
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
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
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
                    TrackOriginalValue("TorrenId", _torrenId);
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
                    TrackOriginalValue("Sequence", _sequence);
                    _sequence = value;
                    OnPropertyChanged("Sequence");
                }
            }
        }
        private Nullable<int> _sequence;

        [DataMember]
        public string ClerkFileNumber
        {
            get { return _clerkFileNumber ; }
            set 
            {
                if (_clerkFileNumber != value)
                {
                    PublishChanged("ClerkFileNumber", _clerkFileNumber, value);
                    TrackOriginalValue("ClerkFileNumber", _clerkFileNumber);
                    _clerkFileNumber = value;
                    OnPropertyChanged("ClerkFileNumber");
                }
            }
        }
        private string _clerkFileNumber;

        [DataMember]
        public string DocTypeCode
        {
            get { return _docTypeCode ; }
            set 
            {
                if (_docTypeCode != value)
                {
                    PublishChanged("DocTypeCode", _docTypeCode, value);
                    TrackOriginalValue("DocTypeCode", _docTypeCode);
                    _docTypeCode = value;
                    OnPropertyChanged("DocTypeCode");
                }
            }
        }
        private string _docTypeCode;

        [DataMember]
        public string InFavorOf
        {
            get { return _inFavorOf ; }
            set 
            {
                if (_inFavorOf != value)
                {
                    PublishChanged("InFavorOf", _inFavorOf, value);
                    TrackOriginalValue("InFavorOf", _inFavorOf);
                    _inFavorOf = value;
                    OnPropertyChanged("InFavorOf");
                }
            }
        }
        private string _inFavorOf;

        [DataMember]
        public string Terms
        {
            get { return _terms ; }
            set 
            {
                if (_terms != value)
                {
                    PublishChanged("Terms", _terms, value);
                    TrackOriginalValue("Terms", _terms);
                    _terms = value;
                    OnPropertyChanged("Terms");
                }
            }
        }
        private string _terms;

        [DataMember]
        public Nullable<DateTime> InstrumentDate
        {
            get { return _instrumentDate; }
            set
            {
                if (_instrumentDate != value)
                {
                    PublishChanged("InstrumentDate", _instrumentDate, value);
                    TrackOriginalValue("InstrumentDate", _instrumentDate);
                    _instrumentDate = value;
                    OnPropertyChanged("InstrumentDate");
                }
            }
        }
        private Nullable<DateTime> _instrumentDate;

        [DataMember]
        public Nullable<DateTime> RegistrationDate
        {
            get { return _registrationDate; }
            set
            {
                if (_registrationDate != value)
                {
                    PublishChanged("RegistrationDate", _registrationDate, value);
                    TrackOriginalValue("RegistrationDate", _registrationDate);
                    _registrationDate = value;
                    OnPropertyChanged("RegistrationDate");
                }
            }
        }
        private Nullable<DateTime> _registrationDate;

        [DataMember]
        public Nullable<bool> Satisfied
        {
            get { return _satisfied; }
            set
            {
                if (_satisfied != value)
                {
                    PublishChanged("Satisfied", _satisfied, value);
                    TrackOriginalValue("Satisfied", _satisfied);
                    _satisfied = value;
                    OnPropertyChanged("Satisfied");
                }
            }
        }
        private Nullable<bool> _satisfied;

        [DataMember]
        public Nullable<DateTime> SatisfiedDate
        {
            get { return _satisfiedDate; }
            set
            {
                if (_satisfiedDate != value)
                {
                    PublishChanged("SatisfiedDate", _satisfiedDate, value);
                    TrackOriginalValue("SatisfiedDate", _satisfiedDate);
                    _satisfiedDate = value;
                    OnPropertyChanged("SatisfiedDate");
                }
            }
        }
        private Nullable<DateTime> _satisfiedDate;

        #endregion

        #region Denormalized Properties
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
                    TrackOriginalValue("ModifyByUserId", _modifyByUserId);
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;

        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get { return _modifyDate != null ? _modifyDate : DateTime.Now; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    TrackOriginalValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<DateTime> _modifyDate;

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
        #pragma warning disable 0067
        #region INotifyPropertyChanged Members

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        private event PropertyChangedEventHandler _propertyChanged;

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

        #endregion
        #pragma warning restore 0067
        #region ObjectWithChangeTracker Members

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

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        private void TrackOriginalValue<T>(string propertyName, T originalValue)
        {
            if (originalValue != null || typeof(T) == typeof(string))
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }
            Type declaredType = TypeExtensions.GetDeclaredType<T>(originalValue);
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
        #region Association Fixup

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

        private void FixupTorren(Torren previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (previousValue != null && previousValue.TorrenMemorials.Contains(this))
            {
                previousValue.TorrenMemorials.Remove(this);
            }
            
            if (Torren != null)
            {
                if (!Torren.TorrenMemorials.Contains(this))
                {
                    Torren.TorrenMemorials.Add(this);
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

        #endregion
        
        #region Bulk Load to eliminate multiple queries

        public string LoadedCFN { get; set; }

        #endregion
    }
}

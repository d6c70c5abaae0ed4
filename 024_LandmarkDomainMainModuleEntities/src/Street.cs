using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0"), System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class Street: Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher,IStreet
    {
         #region Copy
		public Street CopyWithoutIDs()
		{
			var returnVal = Copy();
			returnVal.Id = 0; 
			return returnVal;
		}

		public Street Copy()
		{
            return StreetDTO.GetDomainEntityFromDTO(StreetDTO.GetDTOFromDomainEntity(this));
		}

        public override string ToString()
        {
            return this.Street1 + "  " + Subdivision + "  ID=" + this.Id;
        }

        public static new Street CreateNew()
        {
            return new Street();
        }

		#endregion
		#region Constructors
		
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
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public Nullable<int> TaxDistrictCode
        {
            get { return _taxDistrictCode; }
            set
            {
                if (_taxDistrictCode != value)
                {
    	            PublishChanged("TaxDistrictCode", _taxDistrictCode, value);
                    if (_taxDistrictCode.HasValue)
                        ChangeTracker.RecordOriginalValue("TaxDistrictCode", _taxDistrictCode);
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<int>>(_taxDistrictCode);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("TaxDistrictCode", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("TaxDistrictCode", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("TaxDistrictCode", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("TaxDistrictCode", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("TaxDistrictCode", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("TaxDistrictCode", decimal.Zero);
                    }
                    _taxDistrictCode = value;
                    OnPropertyChanged("TaxDistrictCode");
                }
            }
        }
        private Nullable<int> _taxDistrictCode;
    
        [DataMember]
        public string Street1
        {
            get { return _street1; }
            set
            {
                if (_street1 != value)
                {
    	            PublishChanged("Street1", _street1, value);
                    ChangeTracker.RecordOriginalValue("Street1", _street1);
                    _street1 = value;
                    OnPropertyChanged("Street1");
                }
            }
        }
        private string _street1;
    
        [DataMember]
        public string Subdivision
        {
            get { return _subdivision; }
            set
            {
                if (_subdivision != value)
                {
    	            PublishChanged("Subdivision", _subdivision, value);
                    ChangeTracker.RecordOriginalValue("Subdivision", _subdivision);
                    _subdivision = value;
                    OnPropertyChanged("Subdivision");
                }
            }
        }
        private string _subdivision;
    
        [DataMember]
        public string Map
        {
            get { return _map; }
            set
            {
                if (_map != value)
                {
    	            PublishChanged("Map", _map, value);
                    ChangeTracker.RecordOriginalValue("Map", _map);
                    _map = value;
                    OnPropertyChanged("Map");
                }
            }
        }
        private string _map;
    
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
                    if (_modifyByUserId.HasValue)
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<long>>(_modifyByUserId);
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
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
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
            get { return !_modifyDate.HasValue ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
    	            PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue)
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(_modifyDate);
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
                            ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    

        #endregion

        #region Public Methods

        #endregion
    
        #region Methods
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
                //this is to make it easy for service to determine is they need to update this object
                this.Dirty = true;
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

        #endregion
    
        #region ChangeTracking
        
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

        private ObjectChangeTracker _changeTracker;
        
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
                ClearNavigationProperties();
        }

        protected bool IsDeserializing {get;private set;}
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

        /// <summary>
        /// Clear all navigation properties
        /// </summary>
        protected virtual void ClearNavigationProperties() { }
        #endregion

    }
}

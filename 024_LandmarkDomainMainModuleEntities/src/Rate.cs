using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
	[DataContract(IsReference = true)]
	[GeneratedCode("STE-EF", ".NET 4.0")]
	[ExcludeFromCodeCoverage]
	public class Rate : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IRate
	{

	    public override string ToString()
	    {
	        return "Rate " + Id.ToString();
	    }

	    public static Rate CreateNew()
	    {
	        return new Rate();
	    }

	    public Rate CopyWithoutIDs()
	    {
	        var item = Copy();

            item.Id = 0;

	        return item;

	    }

		public  Rate Copy()
		{
            RateDTO ratedto = RateDTO.GetDTOFromDomainEntity(this);

            Rate newrate = RateDTO.GetDomainEntityFromDTO(ratedto);
	        return newrate;
		}

		public Rate()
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
		public string RateType
		{
			get
			{
				return _rateType;
			}
			set
			{
					if (_rateType != value)
					{
					    PublishChanged("RateType", _rateType, value);
					    if(_rateType != null || typeof(string) == typeof(string))
					    {
					        ChangeTracker.RecordOriginalValue("RateType", _rateType);
					    }
					    else
					    {

					        var propType = TypeExtensions.GetDeclaredType(_rateType);
                            if (propType == TypeExtensions.GetNullableDate())
					        {
                                ChangeTracker.RecordOriginalValue("RateType", DateTime.MinValue);
					        }
                            else if (propType == TypeExtensions.GetNullableBool())
					        {
					            ChangeTracker.RecordOriginalValue("RateType", false);
					        }
                            else if (propType == TypeExtensions.GetNullableInt())
					        {
					            ChangeTracker.RecordOriginalValue("RateType", 0);
					        }
                            else if (propType == TypeExtensions.GetNullableLong())
					        {
					            ChangeTracker.RecordOriginalValue("RateType", 0L);
					        }
                            else if (propType == TypeExtensions.GetNullableInt16())
					        {
					            ChangeTracker.RecordOriginalValue("RateType", (Int16)0);
					        }
                            else if (propType == TypeExtensions.GetNullableDecimal())
					        {
					            ChangeTracker.RecordOriginalValue("RateType", decimal.Zero);
					        }
					    }
						_rateType = value;
						OnPropertyChanged("RateType");
					}
			}
		}
		private string _rateType;
	
		[DataMember]
		public string RateKey
		{
			get
			{
				return _rateKey;
			}
			set
			{
					if (_rateKey != value)
					{
                        PublishChanged("RateKey", _rateKey, value);
					    if(_rateKey != null || typeof(string) == typeof(string))
					    {
					        ChangeTracker.RecordOriginalValue("RateKey", _rateKey);
					    }
					    else
					    {

					        var propType = TypeExtensions.GetDeclaredType(_rateKey);
                            if (propType == TypeExtensions.GetNullableDate())
					        {
                                ChangeTracker.RecordOriginalValue("RateKey", DateTime.MinValue);
					        }
                            else if (propType == TypeExtensions.GetNullableBool())
					        {
					            ChangeTracker.RecordOriginalValue("RateKey", false);
					        }
                            else if (propType == TypeExtensions.GetNullableInt())
					        {
					            ChangeTracker.RecordOriginalValue("RateKey", 0);
					        }
                            else if (propType == TypeExtensions.GetNullableLong())
					        {
					            ChangeTracker.RecordOriginalValue("RateKey", 0L);
					        }
                            else if (propType == TypeExtensions.GetNullableInt16())
					        {
					            ChangeTracker.RecordOriginalValue("RateKey", (Int16)0);
					        }
                            else if (propType == TypeExtensions.GetNullableDecimal())
					        {
					            ChangeTracker.RecordOriginalValue("RateKey", decimal.Zero);
					        }
					    }
						_rateKey = value;
						OnPropertyChanged("RateKey");
					}
			}
		}
		private string _rateKey;
	
		[DataMember]
		public DateTime? StartEffectiveDate
		{
			get
			{
				return _startEffectiveDate;
			}
			set
			{
					if (_startEffectiveDate != value)
					{
                        PublishChanged("StartEffectiveDate", _startEffectiveDate, value);
					    if(_startEffectiveDate.HasValue || typeof(DateTime?) == typeof(string))
					    {
					        ChangeTracker.RecordOriginalValue("StartEffectiveDate", _startEffectiveDate);
					    }
					    else
					    {

					        var propType = TypeExtensions.GetDeclaredType(_startEffectiveDate);
                            if (propType == TypeExtensions.GetNullableDate())
					        {
                                ChangeTracker.RecordOriginalValue("StartEffectiveDate", DateTime.MinValue);
					        }
                            else if (propType == TypeExtensions.GetNullableBool())
					        {
					            ChangeTracker.RecordOriginalValue("StartEffectiveDate", false);
					        }
                            else if (propType == TypeExtensions.GetNullableInt())
					        {
					            ChangeTracker.RecordOriginalValue("StartEffectiveDate", 0);
					        }
                            else if (propType == TypeExtensions.GetNullableLong())
					        {
					            ChangeTracker.RecordOriginalValue("StartEffectiveDate", 0L);
					        }
                            else if (propType == TypeExtensions.GetNullableInt16())
					        {
					            ChangeTracker.RecordOriginalValue("StartEffectiveDate", (Int16)0);
					        }
                            else if (propType == TypeExtensions.GetNullableDecimal())
					        {
					            ChangeTracker.RecordOriginalValue("StartEffectiveDate", decimal.Zero);
					        }
					    }
						_startEffectiveDate = value;
						OnPropertyChanged("StartEffectiveDate");
					}
			}
		}
		private DateTime? _startEffectiveDate;
	
		[DataMember]
		public DateTime? EndEffectiveDate
		{
			get
			{
				return _endEffectiveDate;
			}
			set
			{
					if (_endEffectiveDate != value)
					{
                        PublishChanged("EndEffectiveDate", _endEffectiveDate, value);
					    if(_endEffectiveDate.HasValue || typeof(DateTime?) == typeof(string))
					    {
					        ChangeTracker.RecordOriginalValue("EndEffectiveDate", _endEffectiveDate);
					    }
					    else
					    {

					        var propType = TypeExtensions.GetDeclaredType(_endEffectiveDate);
                            if (propType == TypeExtensions.GetNullableDate())
					        {
                                ChangeTracker.RecordOriginalValue("EndEffectiveDate", DateTime.MinValue);
					        }
                            else if (propType == TypeExtensions.GetNullableBool())
					        {
					            ChangeTracker.RecordOriginalValue("EndEffectiveDate", false);
					        }
                            else if (propType == TypeExtensions.GetNullableInt())
					        {
					            ChangeTracker.RecordOriginalValue("EndEffectiveDate", 0);
					        }
                            else if (propType == TypeExtensions.GetNullableLong())
					        {
					            ChangeTracker.RecordOriginalValue("EndEffectiveDate", 0L);
					        }
                            else if (propType == TypeExtensions.GetNullableInt16())
					        {
					            ChangeTracker.RecordOriginalValue("EndEffectiveDate", (Int16)0);
					        }
                            else if (propType == TypeExtensions.GetNullableDecimal())
					        {
					            ChangeTracker.RecordOriginalValue("EndEffectiveDate", decimal.Zero);
					        }
					    }
						_endEffectiveDate = value;
						OnPropertyChanged("EndEffectiveDate");
					}
			}
		}
		private DateTime? _endEffectiveDate;
	
		[DataMember]
		public decimal? RateValue
		{
			get
			{
				return _rateValue;
			}
			set
			{
					if (_rateValue != value)
					{
					    PublishChanged("RateValue", _rateValue, value);
					    if(_rateValue.HasValue || typeof(decimal?) == typeof(string))
					    {
					        ChangeTracker.RecordOriginalValue("RateValue", _rateValue);
					    }
					    else
					    {

					        var propType = TypeExtensions.GetDeclaredType(_rateValue);
                            if (propType == TypeExtensions.GetNullableDate())
					        {
                                ChangeTracker.RecordOriginalValue("RateValue", DateTime.MinValue);
					        }
                            else if (propType == TypeExtensions.GetNullableBool())
					        {
					            ChangeTracker.RecordOriginalValue("RateValue", false);
					        }
                            else if (propType == TypeExtensions.GetNullableInt())
					        {
					            ChangeTracker.RecordOriginalValue("RateValue", 0);
					        }
                            else if (propType == TypeExtensions.GetNullableLong())
					        {
					            ChangeTracker.RecordOriginalValue("RateValue", 0L);
					        }
                            else if (propType == TypeExtensions.GetNullableInt16())
					        {
					            ChangeTracker.RecordOriginalValue("RateValue", (Int16)0);
					        }
                            else if (propType == TypeExtensions.GetNullableDecimal())
					        {
					            ChangeTracker.RecordOriginalValue("RateValue", decimal.Zero);
					        }
					    }
						_rateValue = value;
						OnPropertyChanged("RateValue");
					}
			}
		}
		private decimal? _rateValue;
	
		[DataMember]
		public long CreateByUserId
		{
			get
			{
				return _createByUserId;
			}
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
				return _createDate == default(DateTime) ? DateTime.Now : _createDate;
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
		public long? ModifyByUserId
		{
			get
			{
				return _modifyByUserId;
			}
			set
			{
					if (_modifyByUserId != value)
					{
					    PublishChanged("ModifyByUserId", _modifyByUserId, value);
					    if(_modifyByUserId.HasValue || typeof(long?) == typeof(string))
					    {
					        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
					    }
					    else
					    {

					        var propType = TypeExtensions.GetDeclaredType(_modifyByUserId);
                            if (propType == TypeExtensions.GetNullableDate())
					        {
                                ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
					        }
                            else if (propType == TypeExtensions.GetNullableBool())
					        {
					            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
					        }
                            else if (propType == TypeExtensions.GetNullableInt())
					        {
					            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
					        }
                            else if (propType == TypeExtensions.GetNullableLong())
					        {
					            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
					        }
                            else if (propType == TypeExtensions.GetNullableInt16())
					        {
					            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0);
					        }
                            else if (propType == TypeExtensions.GetNullableDecimal())
					        {
					            ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
					        }
					    }
						_modifyByUserId = value;
						OnPropertyChanged("ModifyByUserId");
					}
			}
		}
		private long? _modifyByUserId;
	
		[DataMember]
		public DateTime? ModifyDate
		{
			get
			{
                return _modifyDate == null ? DateTime.Now : _modifyDate;
			}
			set
			{
					if (_modifyDate != value)
					{
                        PublishChanged("ModifyDate", _modifyDate, value);
					    if(_modifyDate.HasValue || typeof(DateTime?) == typeof(string))
					    {
					        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
					    }
					    else
					    {

					        var propType = TypeExtensions.GetDeclaredType(_modifyDate);
                            if (propType == TypeExtensions.GetNullableDate())
					        {
                                ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
					        }
                            else if (propType == TypeExtensions.GetNullableBool())
					        {
					            ChangeTracker.RecordOriginalValue("ModifyDate", false);
					        }
                            else if (propType == TypeExtensions.GetNullableInt())
					        {
					            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
					        }
                            else if (propType == TypeExtensions.GetNullableLong())
					        {
					            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
					        }
                            else if (propType == TypeExtensions.GetNullableInt16())
					        {
					            ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0);
					        }
                            else if (propType == TypeExtensions.GetNullableDecimal())
					        {
					            ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
					        }
					    }
						_modifyDate = value;
						OnPropertyChanged("ModifyDate");
					}
			}
		}
		private DateTime? _modifyDate;
		
		protected virtual void OnPropertyChanged(String propertyName)
		{
			if (this.ChangeTracker.State != ObjectState.Added &&
                this.ChangeTracker.State != ObjectState.Deleted)
			{
				this.ChangeTracker.State = ObjectState.Modified;
			}
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
			if (this.ChangeTracker.State == ObjectState.Modified)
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
		private event PropertyChangedEventHandler _propertyChanged;

		#endregion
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
        
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Returns true if this object is in the process of being deserialized, false otherwise.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        
        /// <summary>
        /// Called when this object is deserializing.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        
        /// <summary>
        /// Called when this object has been deserialized.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        /// <summary>
        /// Clears all navigation properties, setting their values to null and
        /// removing self-references from the entities that they reference.  This
        /// method has no effect on properties that have been exposed as object
        /// context entity query methods.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
        #endregion
	}
}

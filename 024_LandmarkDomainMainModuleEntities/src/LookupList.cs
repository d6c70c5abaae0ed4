using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities {
    [DataContract(IsReference = true)]
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class LookupList : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ILookupList {
        private long _id;
        private string _listName;
        private string _listValue;
        private long _createByUserId;
        private DateTime _createDate;
        private Nullable<long> _modifyByUserId;
        private Nullable<DateTime> _modifyDate;
        private string _description;
        private string _stringValue;
        private Nullable<int> _integerValue;
        private Nullable<DateTime> _dateValue;
        private Nullable<int> _displayOrder;
        private Nullable<bool> _active;
        private string _tooltip;

        public static LookupList CreateNew()
        {
            return new LookupList { Active = true };
        }

        public override string ToString()
        {
            return ListName + " - " + ListValue;
        }

        public LookupList CopyWithoutIDs()
        {
            var copy = Copy();
            copy.Id = 0;
            return copy;
        }

        public LookupList Copy()
        {
            return LookupListDTO.GetDomainEntityFromDTO(LookupListDTO.GetDTOFromDomainEntity(this));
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
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
    
        [DataMember]
        public string ListName
        {
            get { return _listName; }
            set
            {
                if (_listName != value)
                {
                    PublishChanged("ListName", _listName, value);
                    if (!string.IsNullOrEmpty(_listName) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ListName", _listName); 
                    }
                    else  
                    {
                        var type = _listName.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ListName", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ListName", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ListName", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ListName", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ListName", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ListName", (decimal)0);
                    } 
                    _listName = value;
                    OnPropertyChanged("ListName");
                }
            }
        }
    
        [DataMember]
        public string ListValue
        {
            get { return _listValue; }
            set
            {
                if (_listValue != value)
                {
                    PublishChanged("ListValue", _listValue, value);
                    if (!string.IsNullOrEmpty(_listValue) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ListValue", _listValue); 
                    }
                    else  
                    {
                        var type = _listValue.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ListValue", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ListValue", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ListValue", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ListValue", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ListValue", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ListValue", (decimal)0);
                    } 
                    _listValue = value;
                    OnPropertyChanged("ListValue");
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
    
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId != default(Nullable<long>) || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId); 
                    }
                    else  
                    {
                        var type = _modifyByUserId.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (decimal)0);
                    } 
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
    
        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get { return _modifyDate ?? DateTime.Now; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != default(Nullable<DateTime>) || typeof(Nullable<DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate); 
                    }
                    else  
                    {
                        var type = _modifyDate.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (decimal)0);
                    } 
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
    
        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    if (!string.IsNullOrEmpty(_description) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Description", _description); 
                    }
                    else  
                    {
                        var type = _description.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Description", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Description", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Description", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Description", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Description", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Description", (decimal)0);
                    } 
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
    
        [DataMember]
        public string StringValue
        {
            get { return _stringValue; }
            set
            {
                if (_stringValue != value)
                {
                    PublishChanged("StringValue", _stringValue, value);
                    if (!string.IsNullOrEmpty(_stringValue) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("StringValue", _stringValue); 
                    }
                    else  
                    {
                        var type = _stringValue.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("StringValue", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("StringValue", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("StringValue", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("StringValue", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("StringValue", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("StringValue", (decimal)0);
                    } 
                    _stringValue = value;
                    OnPropertyChanged("StringValue");
                }
            }
        }
    
        [DataMember]
        public Nullable<int> IntegerValue
        {
            get { return _integerValue; }
            set
            {
                if (_integerValue != value)
                {
                    PublishChanged("IntegerValue", _integerValue, value);
                    if (_integerValue != default(Nullable<int>) || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("IntegerValue", _integerValue); 
                    }
                    else  
                    {
                        var type = _integerValue.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("IntegerValue", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("IntegerValue", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("IntegerValue", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("IntegerValue", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("IntegerValue", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("IntegerValue", (decimal)0);
                    } 
                    _integerValue = value;
                    OnPropertyChanged("IntegerValue");
                }
            }
        }
    
        [DataMember]
        public Nullable<DateTime> DateValue
        {
            get { return _dateValue; }
            set
            {
                if (_dateValue != value)
                {
                    PublishChanged("DateValue", _dateValue, value);
                    if (_dateValue != default(Nullable<DateTime>) || typeof(Nullable<DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DateValue", _dateValue); 
                    }
                    else  
                    {
                        var type = _dateValue.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("DateValue", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("DateValue", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("DateValue", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("DateValue", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("DateValue", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("DateValue", (decimal)0);
                    } 
                    _dateValue = value;
                    OnPropertyChanged("DateValue");
                }
            }
        }
    
        [DataMember]
        public Nullable<int> DisplayOrder
        {
            get { return _displayOrder; }
            set
            {
                if (_displayOrder != value)
                {
                    PublishChanged("DisplayOrder", _displayOrder, value);
                    if (_displayOrder != default(Nullable<int>) || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DisplayOrder", _displayOrder); 
                    }
                    else  
                    {
                        var type = _displayOrder.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("DisplayOrder", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("DisplayOrder", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("DisplayOrder", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("DisplayOrder", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("DisplayOrder", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("DisplayOrder", (decimal)0);
                    } 
                    _displayOrder = value;
                    OnPropertyChanged("DisplayOrder");
                }
            }
        }
    
        [DataMember]
        public Nullable<bool> Active
        {
            get { return _active; }
            set
            {
                if (_active != value)
                {
                    PublishChanged("Active", _active, value);
                    if (_active != default(Nullable<bool>) || typeof(Nullable<bool>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Active", _active); 
                    }
                    else  
                    {
                        var type = _active.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Active", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Active", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Active", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Active", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Active", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Active", (decimal)0);
                    } 
                    _active = value;
                    OnPropertyChanged("Active");
                }
            }
        }
    
        [DataMember]
        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                if (_tooltip != value)
                {
                    PublishChanged("Tooltip", _tooltip, value);
                    if (!string.IsNullOrEmpty(_tooltip) || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Tooltip", _tooltip); 
                    }
                    else  
                    {
                        var type = _tooltip.GetDeclaredType(); 
                        if (type == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Tooltip", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("Tooltip", false);
                        else if (type == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("Tooltip", 0);
                        else if (type == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("Tooltip", (long)0); 
                        else if (type == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("Tooltip", (short)0);
                        else if (type == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("Tooltip", (decimal)0);
                    } 
                    _tooltip = value;
                    OnPropertyChanged("Tooltip");
                }
            }
        }

        #endregion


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
                Dirty = true;
        }

        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members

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
            if(e.NewState == ObjectState.Deleted)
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

        protected virtual void ClearNavigationProperties() {
        }

        #endregion
    }
}

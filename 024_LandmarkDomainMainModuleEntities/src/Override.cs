using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverageAttribute]
    public class Override : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged , IPublisher, IOverride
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
                  
                    PublishChanged("Id",_id,value);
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
        public string OverrideType
        {
            get { return _overrideType; }
            set
            {
                if (_overrideType != value)
                {
                  
                    PublishChanged("OverrideType",_overrideType,value);
                    ChangeTracker.RecordOriginalValue("OverrideType", _overrideType == null && default(string) != null ? TypeExtensions.GetDeclaredType<string>(_overrideType) == TypeExtensions.GetNullableDate() ? (Object)DateTime.MinValue : TypeExtensions.GetDeclaredType<string>(_overrideType) == TypeExtensions.GetNullableBool() ? (Object)false : TypeExtensions.GetDeclaredType<string>(_overrideType) == TypeExtensions.GetNullableInt() ? (Object)0 : TypeExtensions.GetDeclaredType<string>(_overrideType) == TypeExtensions.GetNullableLong() ? (Object)(Int64)0 : TypeExtensions.GetDeclaredType<string>(_overrideType) == TypeExtensions.GetNullableInt16() ? (Object)(Int16)0 : TypeExtensions.GetDeclaredType<string>(_overrideType) == TypeExtensions.GetNullableDecimal() ? (Object)(decimal)0 : (Object)_overrideType : (Object)_overrideType);
                    _overrideType = value;
                    OnPropertyChanged("OverrideType");
                }
            }
        }
        private string _overrideType;
    
        [DataMember]
        public string OverrideReason
        {
            get { return _overrideReason; }
            set
            {
                if (_overrideReason != value)
                {
                  
                    PublishChanged("OverrideReason",_overrideReason,value);
                    ChangeTracker.RecordOriginalValue("OverrideReason", _overrideReason == null && default(string) != null ? TypeExtensions.GetDeclaredType<string>(_overrideReason) == TypeExtensions.GetNullableDate() ? (Object)DateTime.MinValue : TypeExtensions.GetDeclaredType<string>(_overrideReason) == TypeExtensions.GetNullableBool() ? (Object)false : TypeExtensions.GetDeclaredType<string>(_overrideReason) == TypeExtensions.GetNullableInt() ? (Object)0 : TypeExtensions.GetDeclaredType<string>(_overrideReason) == TypeExtensions.GetNullableLong() ? (Object)(Int64)0 : TypeExtensions.GetDeclaredType<string>(_overrideReason) == TypeExtensions.GetNullableInt16() ? (Object)(Int16)0 : TypeExtensions.GetDeclaredType<string>(_overrideReason) == TypeExtensions.GetNullableDecimal() ? (Object)(decimal)0 : (Object)_overrideReason : (Object)_overrideReason);
                    _overrideReason = value;
                    OnPropertyChanged("OverrideReason");
                }
            }
        }
        private string _overrideReason;
    
        [DataMember]
        public Nullable<long> OverrideByUserId
        {
            get { return _overrideByUserId; }
            set
            {
                if (_overrideByUserId != value)
                {
                  
                    PublishChanged("OverrideByUserId",_overrideByUserId,value);
                    if (_overrideByUserId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("OverrideByUserId", _overrideByUserId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<long?>(_overrideByUserId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("OverrideByUserId", (Object)DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("OverrideByUserId", (Object)false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("OverrideByUserId", (Object)0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("OverrideByUserId", (Object)(Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("OverrideByUserId", (Object)(Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("OverrideByUserId", (Object)(decimal)0);
                    }
                    _overrideByUserId = value;
                    OnPropertyChanged("OverrideByUserId");
                }
            }
        }
        private Nullable<long> _overrideByUserId;
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                  
                    PublishChanged("CreateByUserId",_createByUserId,value);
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
            get { return  _createDate != DateTime.MinValue? _createDate:DateTime.Now; }
            set
            {
                if (_createDate != value)
                {
                  
                    PublishChanged("CreateDate",_createDate,value);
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
                  
                    PublishChanged("ModifyByUserId",_modifyByUserId,value);
                    if (_modifyByUserId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<long?>(_modifyByUserId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Object)DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Object)false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Object)0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Object)(Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Object)(Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Object)(decimal)0);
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
            get { return  _modifyDate != null ? _modifyDate : DateTime.Now; ; }
            set
            {
                if (_modifyDate != value)
                {
                  
                    PublishChanged("ModifyDate",_modifyDate,value);
                    if (_modifyDate.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<System.DateTime?>(_modifyDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Object)DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Object)false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Object)0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Object)(Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Object)(Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Object)(decimal)0);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<long> OrderId
        {
            get { return _orderId; }
            set
            {
                if (_orderId != value)
                {
                  
                    PublishChanged("OrderId",_orderId,value);
                    if (_orderId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("OrderId", _orderId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<long?>(_orderId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("OrderId", (Object)DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("OrderId", (Object)false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("OrderId", (Object)0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("OrderId", (Object)(Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("OrderId", (Object)(Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("OrderId", (Object)(decimal)0);
                    }
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        private Nullable<long> _orderId;
        #endregion





        public Override()
        {
        }

        #region INotifyPropertyChanged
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

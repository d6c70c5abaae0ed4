using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    [DataContract(IsReference = true)]
    public class Audit : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, IAudit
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
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Added)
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
        public string TableName
        {
            get { return _tableName; }
            set
            {
                if (_tableName != value)
                {
                    PublishChanged("TableName", _tableName, value);
                    if (_tableName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("TableName", _tableName);
                    }
                    else
                    {
                        Type currentType = TypeExtensions.GetDeclaredType<string>(_tableName);
                        if (currentType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("TableName", DateTime.MinValue); }
                        else if (currentType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("TableName", false); }
                        else if (currentType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("TableName", 0); }
                        else if (currentType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("TableName", 0L); }
                        else if (currentType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("TableName", (short)0); }
                        else if (currentType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("TableName", 0.0m); }
                    }
                    _tableName = value;
                    OnPropertyChanged("TableName");
                }
            }
        }
        private string _tableName;
    
        [DataMember]
        public Nullable<long> TableId
        {
            get { return _tableId; }
            set
            {
                if (_tableId != value)
                {
                    PublishChanged("TableId", _tableId, value);
                    if (_tableId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("TableId", _tableId);
                    }
                    else
                    {
                        Type currentType = TypeExtensions.GetDeclaredType<Nullable<long>>(_tableId);
                        if (currentType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("TableId", DateTime.MinValue); }
                        else if (currentType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("TableId", false); }
                        else if (currentType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("TableId", 0); }
                        else if (currentType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("TableId", 0L); }
                        else if (currentType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("TableId", (short)0); }
                        else if (currentType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("TableId", 0.0m); }
                    }
                    _tableId = value;
                    OnPropertyChanged("TableId");
                }
            }
        }
        private Nullable<long> _tableId;
    
        [DataMember]
        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                if (_fieldName != value)
                {
                    PublishChanged("FieldName", _fieldName, value);
                    if (_fieldName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("FieldName", _fieldName);
                    }
                    else
                    {
                        Type currentType = TypeExtensions.GetDeclaredType<string>(_fieldName);
                        if (currentType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("FieldName", DateTime.MinValue); }
                        else if (currentType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("FieldName", false); }
                        else if (currentType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("FieldName", 0); }
                        else if (currentType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("FieldName", 0L); }
                        else if (currentType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("FieldName", (short)0); }
                        else if (currentType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("FieldName", 0.0m); }
                    }
                    _fieldName = value;
                    OnPropertyChanged("FieldName");
                }
            }
        }
        private string _fieldName;
    
        [DataMember]
        public string Action
        {
            get { return _action; }
            set
            {
                if (_action != value)
                {
                    PublishChanged("Action", _action, value);
                    if (_action != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Action", _action);
                    }
                    else
                    {
                        Type currentType = TypeExtensions.GetDeclaredType<string>(_action);
                        if (currentType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("Action", DateTime.MinValue); }
                        else if (currentType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("Action", false); }
                        else if (currentType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("Action", 0); }
                        else if (currentType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("Action", 0L); }
                        else if (currentType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("Action", (short)0); }
                        else if (currentType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("Action", 0.0m); }
                    }
                    _action = value;
                    OnPropertyChanged("Action");
                }
            }
        }
        private string _action;
    
        [DataMember]
        public string OldValue
        {
            get { return _oldValue; }
            set
            {
                if (_oldValue != value)
                {
                    PublishChanged("OldValue", _oldValue, value);
                    if (_oldValue != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OldValue", _oldValue);
                    }
                    else
                    {
                        Type currentType = TypeExtensions.GetDeclaredType<string>(_oldValue);
                        if (currentType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("OldValue", DateTime.MinValue); }
                        else if (currentType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("OldValue", false); }
                        else if (currentType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("OldValue", 0); }
                        else if (currentType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("OldValue", 0L); }
                        else if (currentType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("OldValue", (short)0); }
                        else if (currentType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("OldValue", 0.0m); }
                    }
                    _oldValue = value;
                    OnPropertyChanged("OldValue");
                }
            }
        }
        private string _oldValue;
    
        [DataMember]
        public string NewValue
        {
            get { return _newValue; }
            set
            {
                if (_newValue != value)
                {
                    PublishChanged("NewValue", _newValue, value);
                    if (_newValue != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NewValue", _newValue);
                    }
                    else
                    {
                        Type currentType = TypeExtensions.GetDeclaredType<string>(_newValue);
                        if (currentType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("NewValue", DateTime.MinValue); }
                        else if (currentType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("NewValue", false); }
                        else if (currentType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("NewValue", 0); }
                        else if (currentType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("NewValue", 0L); }
                        else if (currentType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("NewValue", (short)0); }
                        else if (currentType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("NewValue", 0.0m); }
                    }
                    _newValue = value;
                    OnPropertyChanged("NewValue");
                }
            }
        }
        private string _newValue;
    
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
            get 
            {
                if (_createDate == DateTime.MinValue)
                {
                return System.DateTime.Now;
                }
                    return _createDate;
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
                    if (_modifyByUserId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type currentType = TypeExtensions.GetDeclaredType<Nullable<long>>(_modifyByUserId);
                        if (currentType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue); }
                        else if (currentType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", false); }
                        else if (currentType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", 0); }
                        else if (currentType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L); }
                        else if (currentType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0); }
                        else if (currentType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("ModifyByUserId", 0.0m); }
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
            get
            {
                if (_modifyDate == null)
                {
                    return DateTime.Now;
                }
                    return _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type currentType = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(_modifyDate);
                        if (currentType == TypeExtensions.GetNullableDate()) { ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue); }
                        else if (currentType == TypeExtensions.GetNullableBool()) { ChangeTracker.RecordOriginalValue("ModifyDate", false); }
                        else if (currentType == TypeExtensions.GetNullableInt()) { ChangeTracker.RecordOriginalValue("ModifyDate", 0); }
                        else if (currentType == TypeExtensions.GetNullableLong()) { ChangeTracker.RecordOriginalValue("ModifyDate", 0L); }
                        else if (currentType == TypeExtensions.GetNullableInt16()) { ChangeTracker.RecordOriginalValue("ModifyDate", (short)0); }
                        else if (currentType == TypeExtensions.GetNullableDecimal()) { ChangeTracker.RecordOriginalValue("ModifyDate", 0.0m); }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;

        #endregion


        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Added && ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Deleted)
            {
                ChangeTracker.State = FENRIZA.Domain.Core.Entities.ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == FENRIZA.Domain.Core.Entities.ObjectState.Modified)
            {
                Dirty = true;
            }
        }
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged { add { _propertyChanged += value; } remove { _propertyChanged -= value; } }
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
    
        [DataMember]
        public FENRIZA.Domain.Core.Entities.ObjectChangeTracker ChangeTracker
        {
            get { if (_changeTracker == null) { _changeTracker = new FENRIZA.Domain.Core.Entities.ObjectChangeTracker(); _changeTracker.ObjectStateChanging += HandleObjectStateChanging; } return _changeTracker; }
            set { if (_changeTracker != null) { _changeTracker.ObjectStateChanging -= HandleObjectStateChanging; } _changeTracker = value; if (_changeTracker != null) { _changeTracker.ObjectStateChanging += HandleObjectStateChanging; } }
        }
        private FENRIZA.Domain.Core.Entities.ObjectChangeTracker _changeTracker;
    
        private void HandleObjectStateChanging(object sender, FENRIZA.Domain.Core.Entities.ObjectStateChangingEventArgs e)
        {
            if (e.NewState == FENRIZA.Domain.Core.Entities.ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        #endregion
    
        #region Serialization & Deserialization
		
        protected bool IsDeserializing
        {
            get;
            private set;
        }
    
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
    
        #endregion
    
        protected virtual void ClearNavigationProperties()
        {
        }
    }
}

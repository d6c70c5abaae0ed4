using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class MarriageKioskStateCode : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IMarriageKioskStateCode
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
        public string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    PublishChanged("Code", _code, value);
                    ChangeTracker.RecordOriginalValue("Code", _code);
                    _code = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        private string _code;
    
        [DataMember]
        public string DescEnglish
        {
            get { return _descEnglish; }
            set
            {
                if (_descEnglish != value)
                {
                    PublishChanged("DescEnglish", _descEnglish, value);
                    ChangeTracker.RecordOriginalValue("DescEnglish", _descEnglish);
                    _descEnglish = value;
                    OnPropertyChanged("DescEnglish");
                }
            }
        }
        private string _descEnglish;
    
        [DataMember]
        public string DescSpanish
        {
            get { return _descSpanish; }
            set
            {
                if (_descSpanish != value)
                {
                    PublishChanged("DescSpanish", _descSpanish, value);
                    ChangeTracker.RecordOriginalValue("DescSpanish", _descSpanish);
                    _descSpanish = value;
                    OnPropertyChanged("DescSpanish");
                }
            }
        }
        private string _descSpanish;
    
        [DataMember]
        public string DescChinese
        {
            get { return _descChinese; }
            set
            {
                if (_descChinese != value)
                {
                    PublishChanged("DescChinese", _descChinese, value);
                    ChangeTracker.RecordOriginalValue("DescChinese", _descChinese);
                    _descChinese = value;
                    OnPropertyChanged("DescChinese");
                }
            }
        }
        private string _descChinese;
    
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
                        RecordEmptyOriginalValue("ModifyByUserId", TypeExtensions.GetDeclaredType<Nullable<long>>(_modifyByUserId));
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get { return (!_modifyDate.HasValue) ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue)
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                        RecordEmptyOriginalValue("ModifyDate", TypeExtensions.GetDeclaredType<Nullable<DateTime>>(_modifyDate));
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<DateTime> _modifyDate;

        private void RecordEmptyOriginalValue(string propertyName, Type declaredType)
        {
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

        protected virtual new void OnPropertyChanged(String propertyName)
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

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null) {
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
    }
}

using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class AccountingLink : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IAccountingLink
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
        public string VoucherId
        {
            get { return _voucherId; }
            set
            {
                if (_voucherId != value)
                {
                    PublishChanged("VoucherId", _voucherId, value);
                    RecordOriginalPropertyValue("VoucherId", _voucherId);
                    _voucherId = value;
                    OnPropertyChanged("VoucherId");
                }
            }
        }
        private string _voucherId;
    
        [DataMember]
        public Nullable<long> CheckId
        {
            get { return _checkId; }
            set
            {
                if (_checkId != value)
                {
                    PublishChanged("CheckId", _checkId, value);
                    RecordOriginalPropertyValue("CheckId", _checkId);
                    _checkId = value;
                    OnPropertyChanged("CheckId");
                }
            }
        }
        private Nullable<long> _checkId;
    
        [DataMember]
        public Nullable<decimal> CheckAmount
        {
            get { return _checkAmount; }
            set
            {
                if (_checkAmount != value)
                {
                    PublishChanged("CheckAmount", _checkAmount, value);
                    RecordOriginalPropertyValue("CheckAmount", _checkAmount);
                    _checkAmount = value;
                    OnPropertyChanged("CheckAmount");
                }
            }
        }
        private Nullable<decimal> _checkAmount;
    
        [DataMember]
        public string CheckNumber
        {
            get { return _checkNumber; }
            set
            {
                if (_checkNumber != value)
                {
                    PublishChanged("CheckNumber", _checkNumber, value);
                    RecordOriginalPropertyValue("CheckNumber", _checkNumber);
                    _checkNumber = value;
                    OnPropertyChanged("CheckNumber");
                }
            }
        }
        private string _checkNumber;
    
        [DataMember]
        public Nullable<DateTime> CheckIssueDate
        {
            get { return _checkIssueDate; }
            set
            {
                if (_checkIssueDate != value)
                {
                    PublishChanged("CheckIssueDate", _checkIssueDate, value);
                    RecordOriginalPropertyValue("CheckIssueDate", _checkIssueDate);
                    _checkIssueDate = value;
                    OnPropertyChanged("CheckIssueDate");
                }
            }
        }
        private Nullable<DateTime> _checkIssueDate;
    
        [DataMember]
        public string VoidFlag
        {
            get { return _voidFlag; }
            set
            {
                if (_voidFlag != value)
                {
                    PublishChanged("VoidFlag", _voidFlag, value);
                    RecordOriginalPropertyValue("VoidFlag", _voidFlag);
                    _voidFlag = value;
                    OnPropertyChanged("VoidFlag");
                }
            }
        }
        private string _voidFlag;
    
        [DataMember]
        public Nullable<DateTime> VoidDate
        {
            get { return _voidDate; }
            set
            {
                if (_voidDate != value)
                {
                    PublishChanged("VoidDate", _voidDate, value);
                    RecordOriginalPropertyValue("VoidDate", _voidDate);
                    _voidDate = value;
                    OnPropertyChanged("VoidDate");
                }
            }
        }
        private Nullable<DateTime> _voidDate;
    
        [DataMember]
        public string VoidReason
        {
            get { return _voidReason; }
            set
            {
                if (_voidReason != value)
                {
                    PublishChanged("VoidReason", _voidReason, value);
                    RecordOriginalPropertyValue("VoidReason", _voidReason);
                    _voidReason = value;
                    OnPropertyChanged("VoidReason");
                }
            }
        }
        private string _voidReason;
    
        [DataMember]
        public Nullable<bool> Processed
        {
            get { return _processed; }
            set
            {
                if (_processed != value)
                {
                    PublishChanged("Processed", _processed, value);
                    RecordOriginalPropertyValue("Processed", _processed);
                    _processed = value;
                    OnPropertyChanged("Processed");
                }
            }
        }
        private Nullable<bool> _processed;
    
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
        public Nullable<bool> ProcessError
        {
            get { return _processError; }
            set
            {
                if (_processError != value)
                {
                    PublishChanged("ProcessError", _processError, value);
                    RecordOriginalPropertyValue("ProcessError", _processError);
                    _processError = value;
                    OnPropertyChanged("ProcessError");
                }
            }
        }
        private Nullable<bool> _processError;
    
        [DataMember]
        public string ProcessErrorText
        {
            get { return _processErrorText; }
            set
            {
                if (_processErrorText != value)
                {
                    PublishChanged("ProcessErrorText", _processErrorText, value);
                    RecordOriginalPropertyValue("ProcessErrorText", _processErrorText);
                    _processErrorText = value;
                    OnPropertyChanged("ProcessErrorText");
                }
            }
        }
        private string _processErrorText;

        #endregion
        #region Navigation Properties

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
        }

        #endregion
        #region Association Fixup

        #endregion
    }
}

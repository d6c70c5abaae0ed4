using System;
using System.CodeDom.Compiler;
using FENRIZA.Domain.Core.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;


namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class ProjectAccount : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IProjectAccount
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
                        throw new System.InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public string AccountNumber
        {
            get { return _accountNumber; }
            set
            {
                if (_accountNumber != value)
                {
                    PublishChanged("AccountNumber", _accountNumber, value);
                    if (_accountNumber != null || typeof(string) == typeof(String))
                    {
                        ChangeTracker.RecordOriginalValue("AccountNumber", _accountNumber);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_accountNumber);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", decimal.Zero);
                        }
                    }
                    _accountNumber = value;
                    OnPropertyChanged("AccountNumber");
                }
            }
        }
        private string _accountNumber;
    
        [DataMember]
        public string AccountName
        {
            get { return _accountName; }
            set
            {
                if (_accountName != value)
                {
                    PublishChanged("AccountName", _accountName, value);
                    if (_accountName != null || typeof(string) == typeof(String))
                    {
                        ChangeTracker.RecordOriginalValue("AccountName", _accountName);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_accountName);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AccountName", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AccountName", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AccountName", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AccountName", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AccountName", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AccountName", decimal.Zero);
                        }
                    }
                    _accountName = value;
                    OnPropertyChanged("AccountName");
                }
            }
        }
        private string _accountName;
    
        [DataMember]
        public string Project
        {
            get { return _project; }
            set
            {
                if (_project != value)
                {
                    PublishChanged("Project", _project, value);
                    if (_project != null || typeof(string) == typeof(String))
                    {
                        ChangeTracker.RecordOriginalValue("Project", _project);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_project);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Project", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Project", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Project", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Project", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Project", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Project", decimal.Zero);
                        }
                    }
                    _project = value;
                    OnPropertyChanged("Project");
                }
            }
        }
        private string _project;
    
        [DataMember]
        public string Organization
        {
            get { return _organization; }
            set
            {
                if (_organization != value)
                {
                    PublishChanged("Organization", _organization, value);
                    if (_organization != null || typeof(string) == typeof(String))
                    {
                        ChangeTracker.RecordOriginalValue("Organization", _organization);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_organization);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Organization", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Organization", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Organization", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Organization", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Organization", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Organization", decimal.Zero);
                        }
                    }
                    _organization = value;
                    OnPropertyChanged("Organization");
                }
            }
        }
        private string _organization;
    
        [DataMember]
        public string Expenditure
        {
            get { return _expenditure; }
            set
            {
                if (_expenditure != value)
                {
                    PublishChanged("Expenditure", _expenditure, value);
                    if (_expenditure != null || typeof(string) == typeof(String))
                    {
                        ChangeTracker.RecordOriginalValue("Expenditure", _expenditure);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_expenditure);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Expenditure", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Expenditure", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Expenditure", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Expenditure", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Expenditure", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Expenditure", decimal.Zero);
                        }
                    }
                    _expenditure = value;
                    OnPropertyChanged("Expenditure");
                }
            }
        }
        private string _expenditure;
    
        [DataMember]
        public string Task
        {
            get { return _task; }
            set
            {
                if (_task != value)
                {
                    PublishChanged("Task", _task, value);
                    if (_task != null || typeof(string) == typeof(String))
                    {
                        ChangeTracker.RecordOriginalValue("Task", _task);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_task);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Task", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Task", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Task", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Task", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Task", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Task", decimal.Zero);
                        }
                    }
                    _task = value;
                    OnPropertyChanged("Task");
                }
            }
        }
        private string _task;
    
        [DataMember]
        public string Award
        {
            get { return _award; }
            set
            {
                if (_award != value)
                {
                    PublishChanged("Award", _award, value);
                    if (_award != null || typeof(string) == typeof(String))
                    {
                        ChangeTracker.RecordOriginalValue("Award", _award);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_award);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Award", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Award", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Award", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Award", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Award", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Award", decimal.Zero);
                        }
                    }
                    _award = value;
                    OnPropertyChanged("Award");
                }
            }
        }
        private string _award;
    
        [DataMember]
        public System.DateTime CreateDate
        {
            get {
                if (_createDate == DateTime.MinValue)
                    return DateTime.Now;
                else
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
        public Nullable<System.DateTime> ModifyDate
        {
            get {
                if (_modifyDate == null)
                    return DateTime.Now;
                else
                    return _modifyDate; 
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null && _modifyDate.GetType() != typeof(String))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_modifyDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId != null && _modifyByUserId.GetType() != typeof(String))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_modifyByUserId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new ProjectAccount object.
        /// </summary>
        public static ProjectAccount CreateNew()
        {
            ProjectAccount projectAccount = new ProjectAccount();
        	projectAccount.AccountName = string.Empty;
        	projectAccount.AccountNumber = string.Empty;
        	projectAccount.Project = string.Empty;
        	projectAccount.Organization = string.Empty;
        	projectAccount.Expenditure = string.Empty;
        	projectAccount.Task = string.Empty;
        	projectAccount.Award = string.Empty;
            return projectAccount;
        }
    
        #endregion

        #region Instance Methods

        #region CopyWithoutIDs
        /// <summary>
        /// CopyWithoutIDs returns an object of this ProjectAccount
        /// </summary>
        public ProjectAccount CopyWithoutIDs()
        {
            ProjectAccount projectAccount = this.Copy();
            projectAccount.Id = 0;
            return projectAccount;
        }
        #endregion

        #endregion
        #region Copy
        /// <summary>
        /// Copy returns an equivalent Domain entity
        /// </summary>
        public ProjectAccount Copy()
        {
            ProjectAccount newParent = ProjectAccountDTO.GetDomainEntityFromDTO(ProjectAccountDTO.GetDTOFromDomainEntity(this));

            return newParent;
        }
        #endregion
        #region Navigation Property Change Tracking

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.ChangeTracker.State != ObjectState.Added && this.ChangeTracker.State != ObjectState.Deleted)
            {
                this.ChangeTracker.State = ObjectState.Modified;
            }
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }  
            if (this.ChangeTracker.State == ObjectState.Modified)
            {
                this.Dirty = true; //Sets the IPublisher.Dirty property to true
            }
        }
    
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }  
        }
        #endregion

        #region ObjectWithChangeTracker Members

        private FENRIZA.Domain.Core.Entities.ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public FENRIZA.Domain.Core.Entities.ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new FENRIZA.Domain.Core.Entities.ObjectChangeTracker();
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
    
       private void HandleObjectStateChanging(object sender, FENRIZA.Domain.Core.Entities.ObjectStateChangingEventArgs e)
        {
            if(e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity implements the IObjectWithChangeTracker interface
        
    
       // Shadow property to help track the change tracker when the object
       // is deserializing
       protected bool IsDeserializing { get; private set; }
        
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context) {
            IsDeserializing = true;
        }
        
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context) 
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Clears the navigation properties.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
    #endregion
    
    }
}

namespace Landmark.Domain.MainModule.Entities
{
    #region

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;

    using FENRIZA.Domain.Core.Entities;

    #endregion

    [DataContract(IsReference = true)]
    [KnownType(typeof(DocumentType))]
    [KnownType(typeof(Agent))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class BelmeTroDocumentType : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IBelmeTroDocumentType
    {
        #region Primitive Properties

        [DataMember]
        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                if (this._id != value)
                {
                    this.PublishChanged("Id", this._id, value);

                    if (this.ChangeTracker.ChangeTrackingEnabled && this.ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    
                    this._id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public long? DocumentTypeId
        {
            get
            {
                return this._documentTypeId;
            }
            set
            {
                if (this._documentTypeId != value)
                {
                    this.PublishChanged("DocumentTypeId", this._documentTypeId, value);
                    if (this._documentTypeId.HasValue)
                    {
                        this.ChangeTracker.RecordOriginalValue("DocumentTypeId", this._documentTypeId);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<long?>(this._documentTypeId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            this.ChangeTracker.RecordOriginalValue("DocumentTypeId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            this.ChangeTracker.RecordOriginalValue("DocumentTypeId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            this.ChangeTracker.RecordOriginalValue("DocumentTypeId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            this.ChangeTracker.RecordOriginalValue("DocumentTypeId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            this.ChangeTracker.RecordOriginalValue("DocumentTypeId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            this.ChangeTracker.RecordOriginalValue("DocumentTypeId", decimal.Zero);
                    }

                    if (!this.IsDeserializing)
                    {
                        if (this.DocumentType != null && this.DocumentType.Id != value)
            	        {
                            this.DocumentType = null;
                        }
                    }
                    this._documentTypeId = value;
                    this.OnPropertyChanged("DocumentTypeId");
                }
            }
        }

        private long? _documentTypeId;
        [DataMember]
        public string Code
        {
            get
            {
                return this._code;
            }
            set
            {
                if (this._code != value)
                {
                    this.PublishChanged("Code", this._code, value);
                    this.ChangeTracker.RecordOriginalValue("Code", this._code);
                    this._code = value;
                    this.OnPropertyChanged("Code");
                }
            }
        }
        private string _code;

        [DataMember]
        public long? AgentId
        {
            get
            {
                return this._agentId;
            }
            set
            {
                if (this._agentId != value)
                {
                    this.PublishChanged("AgentId", this._agentId, value);
                    if (this._agentId.HasValue)
                    {
                        this.ChangeTracker.RecordOriginalValue("AgentId", this._agentId);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<long?>(this._agentId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            this.ChangeTracker.RecordOriginalValue("AgentId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            this.ChangeTracker.RecordOriginalValue("AgentId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            this.ChangeTracker.RecordOriginalValue("AgentId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            this.ChangeTracker.RecordOriginalValue("AgentId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            this.ChangeTracker.RecordOriginalValue("AgentId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            this.ChangeTracker.RecordOriginalValue("AgentId", decimal.Zero);
                    }

                    if (!this.IsDeserializing)
                    {
                        if (this.Agent != null && this.Agent.Id != value)
            	        {
                            this.Agent = null;
                        }
                    }
                    this._agentId = value;
                    this.OnPropertyChanged("AgentId");
                }
            }
        }

        private long? _agentId;
        [DataMember]
        public long CreateByUserId
        {
            get
            {
                return this._createByUserId;
            }
            set
            {
                if (this._createByUserId != value)
                {
                    this.PublishChanged("CreateByUserId", this._createByUserId, value);
                    this.ChangeTracker.RecordOriginalValue("CreateByUserId", this._createByUserId);
                    this._createByUserId = value;
                    this.OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;

        [DataMember]
        public DateTime CreateDate
        {
            get
            {
                if (this._createDate == new DateTime())
                    return DateTime.Now;

                return this._createDate;
            }
            set
            {
                if (this._createDate != value)
                {
                    this.PublishChanged("CreateDate", this._createDate, value);
                    this.ChangeTracker.RecordOriginalValue("CreateDate", this._createDate);
                    this._createDate = value;
                    this.OnPropertyChanged("CreateDate");
                }
            }
        }
        private DateTime _createDate;

        [DataMember]
        public long? ModifyByUserId
        {
            get
            {
                return this._modifyByUserId;
            }
            set
            {
                if (this._modifyByUserId != value)
                {
                    this.PublishChanged("ModifyByUserId", this._modifyByUserId, value);
                    if (this._modifyByUserId.HasValue)
                    {
                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", this._modifyByUserId);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<long?>(this._modifyByUserId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
                    }
                    this._modifyByUserId = value;
                    this.OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private long? _modifyByUserId;

        [DataMember]
        public DateTime? ModifyDate
        {
            get
            {
                if (this._modifyDate == null)
                    return DateTime.Now;

                return this._modifyDate;
            }
            set
            {
                if (this._modifyDate != value)
                {
                    this.PublishChanged("ModifyDate", this._modifyDate, value);
                    if (this._modifyDate.HasValue)
                    {
                        this.ChangeTracker.RecordOriginalValue("ModifyDate", this._modifyDate);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<DateTime?>(this._modifyDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
                    }
                    this._modifyDate = value;
                    this.OnPropertyChanged("ModifyDate");
                }
            }
        }
        private DateTime? _modifyDate;

        [DataMember]
        public bool? SinglePagePerDocument
        {
            get
            {
                return this._singlePagePerDocument;
            }
            set
            {
                if (this._singlePagePerDocument != value)
                {
                    this.PublishChanged("SinglePagePerDocument", this._singlePagePerDocument, value);
                    if (this._singlePagePerDocument.HasValue)
                    {
                        this.ChangeTracker.RecordOriginalValue("SinglePagePerDocument", this._singlePagePerDocument);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<bool?>(this._singlePagePerDocument);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            this.ChangeTracker.RecordOriginalValue("SinglePagePerDocument", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            this.ChangeTracker.RecordOriginalValue("SinglePagePerDocument", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            this.ChangeTracker.RecordOriginalValue("SinglePagePerDocument", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            this.ChangeTracker.RecordOriginalValue("SinglePagePerDocument", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            this.ChangeTracker.RecordOriginalValue("SinglePagePerDocument", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            this.ChangeTracker.RecordOriginalValue("SinglePagePerDocument", decimal.Zero);
                    }
                    this._singlePagePerDocument = value;
                    this.OnPropertyChanged("SinglePagePerDocument");
                }
            }
        }
        private bool? _singlePagePerDocument;

        #endregion
        #region Navigation Properties

        [DataMember]
        public DocumentType DocumentType
        {
            get
            {
                return this._documentType;
            }
            set
            {
                if (!ReferenceEquals(this._documentType, value))
                {
                    var previousValue = this._documentType;
                    this._documentType = value;
                    this.FixupDocumentType(previousValue);
                    this.OnNavigationPropertyChanged("DocumentType");
                }
            }
        }
        private DocumentType _documentType;

        [DataMember]
        public Agent Agent
        {
            get
            {
                return this._agent;
            }
            set
            {
                if (!ReferenceEquals(this._agent, value))
                {
                    var previousValue = this._agent;
                    this._agent = value;
                    this.FixupAgent(previousValue);
                    this.OnNavigationPropertyChanged("Agent");
                }
            }
        }
        private Agent _agent;

        #endregion

        #region ChangeTracking
        
        protected virtual void OnPropertyChanged(String propertyName)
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
                this.Dirty = true;
            }
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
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
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (this._changeTracker == null)
                {
                    this._changeTracker = new ObjectChangeTracker();
                    this._changeTracker.ObjectStateChanging += this.HandleObjectStateChanging;
                }
                return this._changeTracker;
            }
            set
            {
                if(this._changeTracker != null)
                {
                    this._changeTracker.ObjectStateChanging -= this.HandleObjectStateChanging;
                }
                this._changeTracker = value;
                if (this._changeTracker != null)
                {
                    this._changeTracker.ObjectStateChanging += this.HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            
            if (e.NewState == ObjectState.Deleted)
            {
                this.ClearNavigationProperties();
            }
        }
        #endregion
        #region ChangeTracking Methods
        
        protected bool IsDeserializing { get; private set; }
        
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            this.IsDeserializing = true;
        }
        
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            this.IsDeserializing = false;
            this.ChangeTracker.ChangeTrackingEnabled = true;
        }
        
        protected virtual void ClearNavigationProperties()
        {
            this.DocumentType = null;
            this.Agent = null;
        }

        #endregion

        public static BelmeTroDocumentType CreateNew()
        {
            return new BelmeTroDocumentType()
            {
                DocumentTypeId = 0,
                Code = string.Empty,
                AgentId = 0,
            };
        }
        #region Copy
        public BelmeTroDocumentType CopyWithoutIDs()
        {
            var newObject = this.Copy();
            newObject.Id = 0;
            return newObject;
        }
        public BelmeTroDocumentType Copy()
        {
            return BelmeTroDocumentTypeDTO.GetDomainEntityFromDTO(BelmeTroDocumentTypeDTO.GetDTOFromDomainEntity(this));
        }
        #endregion
        #region Dependent Entity Fixup


        private void FixupDocumentType(DocumentType previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing) { return; }

            if (previousValue != null && previousValue.BelmeTroDocumentTypes.Contains(this))
            {
                previousValue.BelmeTroDocumentTypes.Remove(this);
            }
 
            if (this.DocumentType != null)
            {
                if (!this.DocumentType.BelmeTroDocumentTypes.Contains(this))
                {
                    this.DocumentType.BelmeTroDocumentTypes.Add(this);
                }
                this.DocumentTypeId = this.DocumentType.Id;
            }
            else if (!skipKeys)
            {
                this.DocumentTypeId = null;
            }        

            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if (this.ChangeTracker.OriginalValues.ContainsKey("DocumentType")
                    && (this.ChangeTracker.OriginalValues["DocumentType"] == this.DocumentType))
                {
                    this.ChangeTracker.OriginalValues.Remove("DocumentType");
                }
                else
                {
                    this.ChangeTracker.RecordOriginalValue("DocumentType", previousValue);
                }
                
                if (this.DocumentType != null && !this.DocumentType.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.DocumentType.StartTracking();
                }
            }
        }        

        private void FixupAgent(Agent previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing) { return; }

            if (previousValue != null && previousValue.BelmeTroDocumentTypes.Contains(this))
            {
                previousValue.BelmeTroDocumentTypes.Remove(this);
            }
 
            if (this.Agent != null)
            {
                if (!this.Agent.BelmeTroDocumentTypes.Contains(this))
                {
                    this.Agent.BelmeTroDocumentTypes.Add(this);
                }
                this.AgentId = this.Agent.Id;
            }
            else if (!skipKeys)
            {
                this.AgentId = null;
            }        

            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if (this.ChangeTracker.OriginalValues.ContainsKey("Agent")
                    && (this.ChangeTracker.OriginalValues["Agent"] == this.Agent))
                {
                    this.ChangeTracker.OriginalValues.Remove("Agent");
                }
                else
                {
                    this.ChangeTracker.RecordOriginalValue("Agent", previousValue);
                }
                
                if (this.Agent != null && !this.Agent.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.Agent.StartTracking();
                }
            }
        }        
        #endregion
    }
}

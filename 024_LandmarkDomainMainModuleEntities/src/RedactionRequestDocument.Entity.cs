using System;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Domain.MainModule.Entities.Document))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Landmark.Domain.MainModule.Entities.RedactionRequest))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    public class RedactionRequestDocument : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, IRedactionRequestDocument
    {
        #region Properties

        #region Primitive Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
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
                    PublishChanged("Id", this._id, value);
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Added)
                    {
                        throw new System.InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RedactionRequestId
        {
            get
            {
                return _redactionRequestId;
            }
            set
            {
                if (_redactionRequestId != value)
                {
                    PublishChanged("RedactionRequestId", this._redactionRequestId, value);
                    if (_redactionRequestId != value)
                    {
                        this.ChangeTracker.RecordOriginalValue("RedactionRequestId", _redactionRequestId);
                        if (!IsDeserializing)
                        {
                            if (RedactionRequest != null && RedactionRequest.Id != value)
                            {
                                RedactionRequest = null;
                            }
                        }
                    }
                    _redactionRequestId = value;
                    OnPropertyChanged("RedactionRequestId");
                }
            }
        }
        private long _redactionRequestId;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DocumentId
        {
            get
            {
                return _documentId;
            }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", this._documentId, value);
                    if (_documentId != value)
                    {
                        this.ChangeTracker.RecordOriginalValue("DocumentId", _documentId);
                        if (!IsDeserializing)
                        {
                            if (Document != null && Document.Id != value)
                            {
                                Document = null;
                            }
                        }
                    }
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        private long _documentId;

        [System.Runtime.Serialization.DataMemberAttribute()]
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
                    PublishChanged("CreateByUserId", this._createByUserId, value);
                    if (_createByUserId != value)
                    {
                        this.ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    }
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate
        {
            get
            {
                if (_createDate == System.DateTime.MinValue)
                {
                    return DateTime.Now;
                }
                return _createDate;
            }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", this._createDate, value);
                    if (_createDate != value)
                    {
                        this.ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    }
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> ModifyByUserId
        {
            get
            {
                return _modifyByUserId;
            }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", this._modifyByUserId, value);
                    if (_modifyByUserId != value)
                    {
                        if ((_modifyByUserId != null) || (typeof(Nullable<long>) == typeof(string)))
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                        }
                        else
                        {
                            var type = TypeExtensions.GetDeclaredType<Nullable<long>>(_modifyByUserId);
                            if (type == TypeExtensions.GetNullableDate())
                            {
                                this.ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                            }
                            else
                            {
                                if (type == TypeExtensions.GetNullableBool())
                                {
                                    this.ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                                }
                                else
                                {
                                    if (type == TypeExtensions.GetNullableInt())
                                    {
                                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                                    }
                                    else
                                    {
                                        if (type == TypeExtensions.GetNullableLong())
                                        {
                                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                                        }
                                        else
                                        {
                                            if (type == TypeExtensions.GetNullableInt16())
                                            {
                                                this.ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                                            }
                                            else
                                            {
                                                if (type == TypeExtensions.GetNullableDecimal())
                                                {
                                                    this.ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;

        [System.Runtime.Serialization.DataMemberAttribute()]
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
                    PublishChanged("ModifyDate", this._modifyDate, value);
                    if (_modifyDate != value)
                    {
                        if ((_modifyDate != null) || (typeof(Nullable<System.DateTime>) == typeof(string)))
                        {
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                        }
                        else
                        {
                            var type = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(_modifyDate);
                            if (type == TypeExtensions.GetNullableDate())
                            {
                                this.ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                            }
                            else
                            {
                                if (type == TypeExtensions.GetNullableBool())
                                {
                                    this.ChangeTracker.RecordOriginalValue("ModifyDate", false);
                                }
                                else
                                {
                                    if (type == TypeExtensions.GetNullableInt())
                                    {
                                        this.ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                                    }
                                    else
                                    {
                                        if (type == TypeExtensions.GetNullableLong())
                                        {
                                            this.ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                                        }
                                        else
                                        {
                                            if (type == TypeExtensions.GetNullableInt16())
                                            {
                                                this.ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                                            }
                                            else
                                            {
                                                if (type == TypeExtensions.GetNullableDecimal())
                                                {
                                                    this.ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                if (_fileName != value)
                {
                    PublishChanged("FileName", this._fileName, value);
                    if (_fileName != value)
                    {
                        if ((_fileName != null) || (typeof(string) == typeof(string)))
                        {
                            this.ChangeTracker.RecordOriginalValue("FileName", _fileName);
                        }
                        else
                        {
                            var type = TypeExtensions.GetDeclaredType<string>(_fileName);
                            if (type == TypeExtensions.GetNullableDate())
                            {
                                this.ChangeTracker.RecordOriginalValue("FileName", DateTime.MinValue);
                            }
                            else
                            {
                                if (type == TypeExtensions.GetNullableBool())
                                {
                                    this.ChangeTracker.RecordOriginalValue("FileName", false);
                                }
                                else
                                {
                                    if (type == TypeExtensions.GetNullableInt())
                                    {
                                        this.ChangeTracker.RecordOriginalValue("FileName", 0);
                                    }
                                    else
                                    {
                                        if (type == TypeExtensions.GetNullableLong())
                                        {
                                            this.ChangeTracker.RecordOriginalValue("FileName", 0L);
                                        }
                                        else
                                        {
                                            if (type == TypeExtensions.GetNullableInt16())
                                            {
                                                this.ChangeTracker.RecordOriginalValue("FileName", (short)0);
                                            }
                                            else
                                            {
                                                if (type == TypeExtensions.GetNullableDecimal())
                                                {
                                                    this.ChangeTracker.RecordOriginalValue("FileName", decimal.Zero);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }
        private string _fileName;

        #endregion

        #region Navigation Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Landmark.Domain.MainModule.Entities.Document Document
        {
            get
            {
                return _document;
            }
            set
            {
                if (!ReferenceEquals(_document, value))
                {
                    var previousValue = _document;
                    _document = value;
                    FixupDocument(previousValue);
                    OnNavigationPropertyChanged("Document");
                }
            }
        }
        private Document _document;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Landmark.Domain.MainModule.Entities.RedactionRequest RedactionRequest
        {
            get
            {
                return _redactionRequest;
            }
            set
            {
                if (!ReferenceEquals(_redactionRequest, value))
                {
                    var previousValue = _redactionRequest;
                    _redactionRequest = value;
                    FixupRedactionRequest(previousValue);
                    OnNavigationPropertyChanged("RedactionRequest");
                }
            }
        }
        private RedactionRequest _redactionRequest;

        #endregion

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

        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        [System.Runtime.Serialization.DataMemberAttribute()]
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
            if (e.NewState == FENRIZA.Domain.Core.Entities.ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        private FENRIZA.Domain.Core.Entities.ObjectChangeTracker _changeTracker;
        
    	#region Association Fixup
    
        protected bool IsDeserializing { get; private set; }
    
        [System.Runtime.Serialization.OnDeserializingAttribute()]
        public void OnDeserializingMethod(System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [System.Runtime.Serialization.OnDeserializedAttribute()]
        public void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            Document = null;
            RedactionRequest = null;
        }
    
        private void FixupDocument(Document previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (Document != null)
            {
                DocumentId = Document.Id;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Document")
                    && (ChangeTracker.OriginalValues["Document"] == Document))
                {
                    ChangeTracker.OriginalValues.Remove("Document");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Document", previousValue);
                }
                if (Document != null && !Document.ChangeTracker.ChangeTrackingEnabled)
                {
                    Document.StartTracking();
                }
            }
        }
    
        private void FixupRedactionRequest(RedactionRequest previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.RedactionRequestDocuments.Contains(this))
            {
                previousValue.RedactionRequestDocuments.Remove(this);
            }
    
            if (RedactionRequest != null)
            {
                if (!RedactionRequest.RedactionRequestDocuments.Contains(this))
                {
                    RedactionRequest.RedactionRequestDocuments.Add(this);
                }
                RedactionRequestId = RedactionRequest.Id;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("RedactionRequest")
                    && (ChangeTracker.OriginalValues["RedactionRequest"] == RedactionRequest))
                {
                    ChangeTracker.OriginalValues.Remove("RedactionRequest");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("RedactionRequest", previousValue);
                }
                if (RedactionRequest != null && !RedactionRequest.ChangeTracker.ChangeTrackingEnabled)
                {
                    RedactionRequest.StartTracking();
                }
            }
        }

    	#endregion

        #endregion

    }
}

using FENRIZA.Domain.Core.Entities;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Security.AccessControl;
using System.CodeDom.Compiler;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// No Metadata documentation available.
    /// </summary>
	[DataContract(IsReference = true)]
    [KnownType(typeof(DocumentLegalLookup))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]    
    public class DocumentLegalLookupNote : Publisher, global::FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, global::System.ComponentModel.INotifyPropertyChanged, IPublisher, IDocumentLegalLookupNote
    {

        #region Primitive Properties
    
    	/// <summary>
    	/// No Metadata Documentation available.
    	/// </summary>
        [DataMember]
        public long  Id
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
        private long _id;
    
    	/// <summary>
    	/// No Metadata Documentation available.
    	/// </summary>
        [DataMember]
        public Nullable<long>  DocumentLegalLookupId
        {
            get { return _documentLegalLookupId; }
            set
            {
                if (_documentLegalLookupId != value)
                {
                    PublishChanged("DocumentLegalLookupId", _documentLegalLookupId, value);
					
    				if (_documentLegalLookupId.HasValue || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", _documentLegalLookupId);
                    }
                    else
                    {
                            var declaredType = _documentLegalLookupId.GetDeclaredType();

                            if (declaredType == TypeExtensions.GetNullableDate())
                                ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", DateTime.MinValue);
                            else if (declaredType == TypeExtensions.GetNullableBool())
                                ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", false);
                            else if (declaredType == TypeExtensions.GetNullableInt())
                                ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", 0);
                            else if (declaredType == TypeExtensions.GetNullableLong())
                                ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", 0L);
                            else if (declaredType == TypeExtensions.GetNullableInt16())
                                ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", (Int16)0);
                            else if (declaredType == TypeExtensions.GetNullableDecimal())
                                ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", 0M);
                    }
                    if (!IsDeserializing)
                    {
                        if (this.DocumentLegalLookup != null && this.DocumentLegalLookup.Id != value)
                        {
                            this.DocumentLegalLookup = null;
                        }
                    }
                    _documentLegalLookupId = value;
                    OnPropertyChanged("DocumentLegalLookupId");
                }
            }
        }
        private Nullable<long> _documentLegalLookupId;
    
    	/// <summary>
    	/// No Metadata Documentation available.
    	/// </summary>
        [DataMember]
        public Nullable<int>  Sequence
        {
            get { return _sequence; }
            set
            {
                if (_sequence != value)
                {
                    PublishChanged("Sequence", _sequence, value);
					
    				if (_sequence.HasValue || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Sequence", _sequence);
                    }
                    else
                    {
                            var declaredType = _sequence.GetDeclaredType();

                            if (declaredType == TypeExtensions.GetNullableDate())
                                ChangeTracker.RecordOriginalValue("Sequence", DateTime.MinValue);
                            else if (declaredType == TypeExtensions.GetNullableBool())
                                ChangeTracker.RecordOriginalValue("Sequence", false);
                            else if (declaredType == TypeExtensions.GetNullableInt())
                                ChangeTracker.RecordOriginalValue("Sequence", 0);
                            else if (declaredType == TypeExtensions.GetNullableLong())
                                ChangeTracker.RecordOriginalValue("Sequence", 0L);
                            else if (declaredType == TypeExtensions.GetNullableInt16())
                                ChangeTracker.RecordOriginalValue("Sequence", (Int16)0);
                            else if (declaredType == TypeExtensions.GetNullableDecimal())
                                ChangeTracker.RecordOriginalValue("Sequence", 0M);
                    }
                    _sequence = value;
                    OnPropertyChanged("Sequence");
                }
            }
        }
        private Nullable<int> _sequence;
    
    	/// <summary>
    	/// No Metadata Documentation available.
    	/// </summary>
        [DataMember]
        public string  NoteType
        {
            get { return _noteType; }
            set
            {
                if (_noteType != value)
                {
                    PublishChanged("NoteType", _noteType, value);
					
    				if (_noteType != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NoteType", _noteType);
                    }
                    else
                    {
                            var declaredType = _noteType.GetDeclaredType();

                            if (declaredType == TypeExtensions.GetNullableDate())
                                ChangeTracker.RecordOriginalValue("NoteType", DateTime.MinValue);
                            else if (declaredType == TypeExtensions.GetNullableBool())
                                ChangeTracker.RecordOriginalValue("NoteType", false);
                            else if (declaredType == TypeExtensions.GetNullableInt())
                                ChangeTracker.RecordOriginalValue("NoteType", 0);
                            else if (declaredType == TypeExtensions.GetNullableLong())
                                ChangeTracker.RecordOriginalValue("NoteType", 0L);
                            else if (declaredType == TypeExtensions.GetNullableInt16())
                                ChangeTracker.RecordOriginalValue("NoteType", (Int16)0);
                            else if (declaredType == TypeExtensions.GetNullableDecimal())
                                ChangeTracker.RecordOriginalValue("NoteType", 0M);
                    }
                    _noteType = value;
                    OnPropertyChanged("NoteType");
                }
            }
        }
        private string _noteType;
    
    	/// <summary>
    	/// No Metadata Documentation available.
    	/// </summary>
        [DataMember]
        public string  Notes
        {
            get { return _notes; }
            set
            {
                if (_notes != value)
                {
                    PublishChanged("Notes", _notes, value);
					
    				if (_notes != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Notes", _notes);
                    }
                    else
                    {
                            var declaredType = _notes.GetDeclaredType();

                            if (declaredType == TypeExtensions.GetNullableDate())
                                ChangeTracker.RecordOriginalValue("Notes", DateTime.MinValue);
                            else if (declaredType == TypeExtensions.GetNullableBool())
                                ChangeTracker.RecordOriginalValue("Notes", false);
                            else if (declaredType == TypeExtensions.GetNullableInt())
                                ChangeTracker.RecordOriginalValue("Notes", 0);
                            else if (declaredType == TypeExtensions.GetNullableLong())
                                ChangeTracker.RecordOriginalValue("Notes", 0L);
                            else if (declaredType == TypeExtensions.GetNullableInt16())
                                ChangeTracker.RecordOriginalValue("Notes", (Int16)0);
                            else if (declaredType == TypeExtensions.GetNullableDecimal())
                                ChangeTracker.RecordOriginalValue("Notes", 0M);
                    }
                    _notes = value;
                    OnPropertyChanged("Notes");
                }
            }
        }
        private string _notes;
    
    	/// <summary>
    	/// No Metadata Documentation available.
    	/// </summary>
        [DataMember]
        public long  CreateByUserId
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
    
    	/// <summary>
    	/// No Metadata Documentation available.
    	/// </summary>
        [DataMember]
        public DateTime  CreateDate
        {
            get { return _createDate != DateTime.MinValue ? _createDate : DateTime.Now ; }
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
    
    	/// <summary>
    	/// No Metadata Documentation available.
    	/// </summary>
        [DataMember]
        public Nullable<long>  ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
					
    				if (_modifyByUserId.HasValue || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                            var declaredType = _modifyByUserId.GetDeclaredType();

                            if (declaredType == TypeExtensions.GetNullableDate())
                                ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                            else if (declaredType == TypeExtensions.GetNullableBool())
                                ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                            else if (declaredType == TypeExtensions.GetNullableInt())
                                ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                            else if (declaredType == TypeExtensions.GetNullableLong())
                                ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                            else if (declaredType == TypeExtensions.GetNullableInt16())
                                ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0);
                            else if (declaredType == TypeExtensions.GetNullableDecimal())
                                ChangeTracker.RecordOriginalValue("ModifyByUserId", 0M);
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get { return _modifyDate.HasValue ? _modifyDate : DateTime.Now; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);

                    if (_modifyDate.HasValue || typeof(Nullable<DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var declaredType = _modifyDate.GetDeclaredType();

                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0M);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<DateTime> _modifyDate;

        #endregion
    	#region Navigation Properties
    	
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public DocumentLegalLookup DocumentLegalLookup
        {
            get { return _documentLegalLookup; }
            set
            {
                if (!ReferenceEquals(_documentLegalLookup, value))
                {
                    var previousValue = _documentLegalLookup;
                    _documentLegalLookup = value;
                    FixupDocumentLegalLookup(previousValue);
                    OnNavigationPropertyChanged("DocumentLegalLookup");
                }
            }
        }
        private DocumentLegalLookup _documentLegalLookup;
    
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
                if(_changeTracker == null) 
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    		
		/// <summary>
		/// Property which indicates if we are in the midst of deserialization, in which case the framework should avoid certain operations such as fixup.
		/// </summary>
		protected bool IsDeserializing { get; private set; }
		
        /// <summary>
        /// This method is called when deserialization of the object begins and marks the object
        /// as being deserialized so that fixup is skipped until it has been fully materialized.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        
        /// <summary>
        /// This method is called after the object has been completely deserialized and is a great
        /// place to put any code you want to run during deserialization.  At the point that this method 
        /// is called, all of the POCOs in the object graph will be fully materialized.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        
        protected virtual void ClearNavigationProperties()
        {
            this.DocumentLegalLookup = null;
        }

        #endregion
    
    	#region Association Fixup
    	
        private void FixupDocumentLegalLookup(DocumentLegalLookup previousValue, bool skipKeys = false)
        {
    		
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.DocumentLegalLookupNotes.Contains(this))
            {
                previousValue.DocumentLegalLookupNotes.Remove(this);
            }
    
            if (DocumentLegalLookup != null)
            {
                if (!DocumentLegalLookup.DocumentLegalLookupNotes.Contains(this))
                {
                    DocumentLegalLookup.DocumentLegalLookupNotes.Add(this);
                }
                DocumentLegalLookupId = DocumentLegalLookup.Id;
            }
            else if (!skipKeys)
            {
                DocumentLegalLookupId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocumentLegalLookup")
                    && (ChangeTracker.OriginalValues["DocumentLegalLookup"] == DocumentLegalLookup))
                {
                    ChangeTracker.OriginalValues.Remove("DocumentLegalLookup");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DocumentLegalLookup", previousValue);
                }
                if (DocumentLegalLookup != null && !DocumentLegalLookup.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocumentLegalLookup.StartTracking();
                }
            }
        }

        #endregion

    }
}

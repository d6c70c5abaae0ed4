using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [KnownType(typeof(DocumentLegalLookup))]
    [DataContract(IsReference = true)]
    [ExcludeFromCodeCoverage]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public class DocumentLegalLookupDetail : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentLegalLookupDetail
    {
        #region Primitive Properties

        [DataMember]
        public long
             Id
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
        public Nullable<long>
                    DocumentLegalLookupId
        {
            get
            {
                return _documentLegalLookupId;
            }
            set
            {
                if (_documentLegalLookupId != value)
                {
                    PublishChanged("DocumentLegalLookupId", _documentLegalLookupId, value);
                    if (_documentLegalLookupId.HasValue || typeof(Nullable<Int64>) == typeof(string)) ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", _documentLegalLookupId);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _documentLegalLookupId.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupId", 0.0m);
                    }
                    if (!IsDeserializing)
                    {
                        if (DocumentLegalLookup != null && DocumentLegalLookup.Id != value)
                        {
                            DocumentLegalLookup = null;
                        }
                    }
                    _documentLegalLookupId = value;
                    OnPropertyChanged("DocumentLegalLookupId");
                }
            }
        }
        private Nullable<long> _documentLegalLookupId;
    
        [DataMember]
        public Nullable<int>
                    Sequence
        {
            get
            {
                return _sequence;
            }
            set
            {
                if (_sequence != value)
                {
                    PublishChanged("Sequence", _sequence, value);
                    if (_sequence.HasValue || typeof(Nullable<Int32>) == typeof(string)) ChangeTracker.RecordOriginalValue("Sequence", _sequence);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _sequence.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Sequence", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Sequence", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Sequence", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Sequence", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Sequence", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Sequence", 0.0m);
                    }
                    _sequence = value;
                    OnPropertyChanged("Sequence");
                }
            }
        }
        private Nullable<int> _sequence;
    
        [DataMember]
        public string
                    County
        {
            get
            {
                return _county;
            }
            set
            {
                if (_county != value)
                {
                    PublishChanged("County", _county, value);
                    if (_county != null || typeof(string) == typeof(string)) ChangeTracker.RecordOriginalValue("County", _county);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _county.GetDeclaredType<string>();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("County", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("County", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("County", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("County", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("County", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("County", 0.0m);
                    }
                    _county = value;
                    OnPropertyChanged("County");
                }
            }
        }
        private string _county;
    
        [DataMember]
        public string
                    Section
        {
            get
            {
                return _section;
            }
            set
            {
                if (_section != value)
                {
                    PublishChanged("Section", _section, value);
                    if (_section != null || typeof(string) == typeof(string)) ChangeTracker.RecordOriginalValue("Section", _section);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _section.GetDeclaredType<string>();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Section", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Section", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Section", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Section", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Section", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Section", 0.0m);
                    }
                    _section = value;
                    OnPropertyChanged("Section");
                }
            }
        }
        private string _section;
    
        [DataMember]
        public string
                    Township
        {
            get
            {
                return _township;
            }
            set
            {
                if (_township != value)
                {
                    PublishChanged("Township", _township, value);
                    if (_township != null || typeof(string) == typeof(string)) ChangeTracker.RecordOriginalValue("Township", _township);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _township.GetDeclaredType<string>();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Township", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Township", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Township", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Township", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Township", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Township", 0.0m);
                    }
                    _township = value;
                    OnPropertyChanged("Township");
                }
            }
        }
        private string _township;
    
        [DataMember]
        public string
                    Range
        {
            get
            {
                return _range;
            }
            set
            {
                if (_range != value)
                {
                    PublishChanged("Range", _range, value);
                    if (_range != null || typeof(string) == typeof(string)) ChangeTracker.RecordOriginalValue("Range", _range);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _range.GetDeclaredType<string>();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Range", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Range", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Range", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Range", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Range", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Range", 0.0m);
                    }
                    _range = value;
                    OnPropertyChanged("Range");
                }
            }
        }
        private string _range;
    
        [DataMember]
        public string
                    Subdivision
        {
            get
            {
                return _subdivision;
            }
            set
            {
                if (_subdivision != value)
                {
                    PublishChanged("Subdivision", _subdivision, value);
                    if (_subdivision != null || typeof(string) == typeof(string)) ChangeTracker.RecordOriginalValue("Subdivision", _subdivision);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _subdivision.GetDeclaredType<string>();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Subdivision", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Subdivision", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Subdivision", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Subdivision", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Subdivision", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Subdivision", 0.0m);
                    }
                    _subdivision = value;
                    OnPropertyChanged("Subdivision");
                }
            }
        }
        private string _subdivision;
    
        [DataMember]
        public string
                    LegalCode
        {
            get
            {
                return _legalCode;
            }
            set
            {
                if (_legalCode != value)
                {
                    PublishChanged("LegalCode", _legalCode, value);
                    if (_legalCode != null || typeof(string) == typeof(string)) ChangeTracker.RecordOriginalValue("LegalCode", _legalCode);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _legalCode.GetDeclaredType<string>();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("LegalCode", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("LegalCode", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("LegalCode", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("LegalCode", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("LegalCode", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("LegalCode", 0.0m);
                    }
                    _legalCode = value;
                    OnPropertyChanged("LegalCode");
                }
            }
        }
        private string _legalCode;
    
        [DataMember]
        public string
                    LegalGroup
        {
            get
            {
                return _legalGroup;
            }
            set
            {
                if (_legalGroup != value)
                {
                    PublishChanged("LegalGroup", _legalGroup, value);
                    if (_legalGroup != null || typeof(string) == typeof(string)) ChangeTracker.RecordOriginalValue("LegalGroup", _legalGroup);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _legalGroup.GetDeclaredType<string>();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("LegalGroup", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("LegalGroup", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("LegalGroup", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("LegalGroup", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("LegalGroup", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("LegalGroup", 0.0m);
                    }
                    _legalGroup = value;
                    OnPropertyChanged("LegalGroup");
                }
            }
        }
        private string _legalGroup;
    
        [DataMember]
        public string
                    Block
        {
            get
            {
                return _block;
            }
            set
            {
                if (_block != value)
                {
                    PublishChanged("Block", _block, value);
                    if (_block != null || typeof(string) == typeof(string)) ChangeTracker.RecordOriginalValue("Block", _block);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _block.GetDeclaredType<string>();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Block", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Block", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Block", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Block", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Block", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Block", 0.0m);
                    }
                    _block = value;
                    OnPropertyChanged("Block");
                }
            }
        }
        private string _block;
    
        [DataMember]
        public string
                    FromLot
        {
            get
            {
                return _fromLot;
            }
            set
            {
                if (_fromLot != value)
                {
                    PublishChanged("FromLot", _fromLot, value);
                    if (_fromLot != null || typeof(string) == typeof(string)) ChangeTracker.RecordOriginalValue("FromLot", _fromLot);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _fromLot.GetDeclaredType<string>();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("FromLot", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("FromLot", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("FromLot", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("FromLot", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("FromLot", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("FromLot", 0.0m);
                    }
                    _fromLot = value;
                    OnPropertyChanged("FromLot");
                }
            }
        }
        private string _fromLot;
    
        [DataMember]
        public string
                    ToLot
        {
            get
            {
                return _toLot;
            }
            set
            {
                if (_toLot != value)
                {
                    PublishChanged("ToLot", _toLot, value);
                    if (_toLot != null || typeof(string) == typeof(string)) ChangeTracker.RecordOriginalValue("ToLot", _toLot);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _toLot.GetDeclaredType<string>();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ToLot", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ToLot", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ToLot", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ToLot", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ToLot", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ToLot", 0.0m);
                    }
                    _toLot = value;
                    OnPropertyChanged("ToLot");
                }
            }
        }
        private string _toLot;
    
        [DataMember]
        public long
                    CreateByUserId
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
        public DateTime
                    CreateDate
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
        private DateTime _createDate;
    
        [DataMember]
        public Nullable<long>
                    ModifyByUserId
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
                    if (_modifyByUserId.HasValue || typeof(Nullable<Int64>) == typeof(string)) ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _modifyByUserId.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ModifyByUserId", 0.0m);
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<System.DateTime>
                    ModifyDate
        {
            get
            {
                return _modifyDate.HasValue ? _modifyDate : DateTime.Now;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue || typeof(Nullable<DateTime>) == typeof(string)) ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                    {
                        // Type is a ValueType so we need to determin its default value
                        var type = _modifyDate.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (type == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (type == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (type == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ModifyDate", (Int64)0);
                        else if (type == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0);
                        else if (type == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ModifyDate", 0.0m);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;

        #endregion

        #region Navigation Properties

        [DataMember]
        public DocumentLegalLookup
                    DocumentLegalLookup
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
                Dirty = true;
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region ChangeTracking
    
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
        private PropertyChangedEventHandler _propertyChanged;
        #endregion
        #region IObjectWithChangeTracker Members
    
        [DataMember]
        public ObjectChangeTracker
                    ChangeTracker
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
    
        #endregion
        #region ChangeTrackingMembers
    
        /// <summary>
        /// Handles the object state changing event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FENRIZA.Domain.Core.Entities.ObjectStateChangingEventArgs"/> instance containing the event data.</param>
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

        /// <summary>
        /// Clears the navigation properties.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            DocumentLegalLookup = null;
        }

        #endregion
    
        #endregion

        private void FixupDocumentLegalLookup(DocumentLegalLookup previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.DocumentLegalLookupDetails.Contains(this))
            {
                previousValue.DocumentLegalLookupDetails.Remove(this);
            }
    
            if (DocumentLegalLookup != null)
            {
                if (!DocumentLegalLookup.DocumentLegalLookupDetails.Contains(this))
                {
                    DocumentLegalLookup.DocumentLegalLookupDetails.Add(this);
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
                    && ChangeTracker.OriginalValues["DocumentLegalLookup"] == DocumentLegalLookup)
                {
                    // Restore original values
                    ChangeTracker.OriginalValues.Remove("DocumentLegalLookup");
                }
                else
                {
                    // Save original values
                    ChangeTracker.RecordOriginalValue("DocumentLegalLookup", previousValue);
                }
                if (DocumentLegalLookup != null && !DocumentLegalLookup.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocumentLegalLookup.StartTracking();
                }
            }
        }

    }
}

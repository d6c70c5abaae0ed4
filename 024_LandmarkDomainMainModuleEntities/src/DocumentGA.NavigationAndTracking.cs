/*
 * Holds a DocumentGA's text and date fields, its identifier field and three child collections, and
 * keeps them in step with a per-object change tracker. Each scalar setter skips equal values,
 * publishes the old and new value, records the original value in ChangeTracker, stores the new
 * value and then calls OnPropertyChanged, which moves the state to Modified and marks the object
 * Dirty. The collection properties are created on first read and wired to fixup handlers that set
 * each child's DocumentGA back-reference and record additions and removals while tracking is on.
 * Deserialization suspends the fixups and turns tracking on when it ends, and a change to the
 * Deleted state empties all three collections.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;
    using Newtonsoft.Json;
    using Landmark.Infrastructure.CrossCutting.Utility;

    public partial class DocumentGA : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, IDocumentGA
    {
        #region Primitive Properties
    
        /// <summary>
        /// Because both compared types are string, the first branch is always taken here: the
        /// previous value, null included, is recorded as the original, and the typed-default branch
        /// below is never reached for this property.
        /// </summary>
        [DataMember]
        public string TextField80
        {
            get { return _textField80; }
            set
            {
                // String != compares by value, so assigning equal text returns early with no
                // publish, no original value recorded and no state change.
                if (_textField80 != value)
                {
                    // Runs before the field is overwritten, so the old and new values passed here
                    // are still the two distinct values.
                    PublishChanged("TextField80", _textField80, value);
                    if (_textField80 != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("TextField80", _textField80);
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<string>(_textField80);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("TextField80", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("TextField80", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("TextField80", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("TextField80", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("TextField80", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("TextField80", 0m);
                    }
                    // The field is written before OnPropertyChanged so listeners that read the
                    // property see the new value.
                    _textField80 = value;
                    OnPropertyChanged("TextField80");
                }
            }
        }
    
        [DataMember]
        public Nullable<DateTime> SentToAssessorDate
        {
            get { return _sentToAssessorDate; }
            set
            {
                // Nullable comparison treats null to null as equal, so clearing an already empty
                // date does nothing, while null to a date counts as a change.
                if (_sentToAssessorDate != value)
                {
                    PublishChanged("SentToAssessorDate", _sentToAssessorDate, value);
                    // A non-null previous date is recorded unchanged; when it was null the type
                    // test fails, since Nullable<DateTime> is not string, and the branch below
                    // picks a typed default instead of null.
                    if (_sentToAssessorDate != null || typeof(Nullable<DateTime>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("SentToAssessorDate", _sentToAssessorDate);
                    else
                    {
                        // The declared type is looked up from the generic argument and the null
                        // value; if it equals the nullable date type, DateTime.MinValue is
                        // recorded, and if it matches none of the six listed types no original
                        // value is recorded at all.
                        Type declaredType = TypeExtensions.GetDeclaredType<Nullable<DateTime>>(_sentToAssessorDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("SentToAssessorDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("SentToAssessorDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("SentToAssessorDate", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("SentToAssessorDate", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("SentToAssessorDate", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("SentToAssessorDate", 0m);
                    }
                    _sentToAssessorDate = value;
                    OnPropertyChanged("SentToAssessorDate");
                }
            }
        }
    
        /// <summary>
        /// Follows the same steps as SentToAssessorDate: for example, giving a first release date
        /// to an object whose ReleaseDate was null goes to the typed-default branch rather than
        /// recording null.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> ReleaseDate
        {
            get { return _releaseDate; }
            set
            {
                if (_releaseDate != value)
                {
                    PublishChanged("ReleaseDate", _releaseDate, value);
                    if (_releaseDate != null || typeof(Nullable<DateTime>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReleaseDate", _releaseDate);
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType<Nullable<DateTime>>(_releaseDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ReleaseDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ReleaseDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ReleaseDate", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ReleaseDate", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ReleaseDate", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ReleaseDate", 0m);
                    }
                    _releaseDate = value;
                    OnPropertyChanged("ReleaseDate");
                }
            }
        }
    
        [DataMember]
        public Nullable<long> GADocumentId
        {
            get { return _gADocumentId; }
            set
            {
                if (_gADocumentId != value)
                {
                    PublishChanged("GADocumentId", _gADocumentId, value);
                    if (_gADocumentId != null || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("GADocumentId", _gADocumentId);
                    else
                    {
                        // For a previously null id the checks run in order (date, bool, int, long,
                        // Int16, decimal) and stop at the first match; a match on the nullable
                        // long type records 0L as the original value.
                        Type declaredType = TypeExtensions.GetDeclaredType<Nullable<long>>(_gADocumentId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("GADocumentId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("GADocumentId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("GADocumentId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("GADocumentId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("GADocumentId", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("GADocumentId", 0m);
                    }
                    _gADocumentId = value;
                    OnPropertyChanged("GADocumentId");
                }
            }
        }

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// Reading never returns null: the first read creates an empty collection and subscribes
        /// FixupDocumentLegalGAs, so items added later get their back-reference set and, when
        /// tracking is on, are recorded.
        /// </summary>
        [DataMember]
        public FENRIZA.Domain.Core.Entities.TrackableCollection<DocumentLegalGA> DocumentLegalGAs
        {
            get
            {
                if (_documentLegalGAs == null)
                {
                    _documentLegalGAs = new FENRIZA.Domain.Core.Entities.TrackableCollection<DocumentLegalGA>();
                    _documentLegalGAs.CollectionChanged += FixupDocumentLegalGAs;
                }
                return _documentLegalGAs;
            }
            set
            {
                // Assigning the same instance again does nothing, which avoids unhooking and
                // rehooking the handler.
                if (!ReferenceEquals(_documentLegalGAs, value))
                {
                    // Replacing the whole collection throws once tracking is on; for example,
                    // after OnDeserializedMethod has run, only item-level adds and removes are
                    // accepted, and those are recorded by the fixup handler.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
					// The handler moves from the old collection to the new one, so the old
					// instance no longer fixes up this object; a null value leaves nothing
					// subscribed until the getter creates a fresh collection.
					if (_documentLegalGAs != null)
                    {
                        _documentLegalGAs.CollectionChanged -= FixupDocumentLegalGAs;
                    }
                    _documentLegalGAs = value;
                    if (_documentLegalGAs != null)
                    {
                        _documentLegalGAs.CollectionChanged += FixupDocumentLegalGAs;
                    }
                    OnNavigationPropertyChanged("DocumentLegalGAs");
                }
            }
        }
    
        /// <summary>
        /// Same lazy creation and guarded replacement as DocumentLegalGAs, wired to
        /// FixupDocumentNameGAs.
        /// </summary>
        [DataMember]
        public FENRIZA.Domain.Core.Entities.TrackableCollection<DocumentNameGA> DocumentNameGAs
        {
            get
            {
                if (_documentNameGAs == null)
                {
                    _documentNameGAs = new FENRIZA.Domain.Core.Entities.TrackableCollection<DocumentNameGA>();
                    _documentNameGAs.CollectionChanged += FixupDocumentNameGAs;
                }
                return _documentNameGAs;
            }
            set
            {
                if (!ReferenceEquals(_documentNameGAs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
					if (_documentNameGAs != null)
                    {
                        _documentNameGAs.CollectionChanged -= FixupDocumentNameGAs;
                    }
                    _documentNameGAs = value;
                    if (_documentNameGAs != null)
                    {
                        _documentNameGAs.CollectionChanged += FixupDocumentNameGAs;
                    }
                    OnNavigationPropertyChanged("DocumentNameGAs");
                }
            }
        }
    
        /// <summary>
        /// Same lazy creation and guarded replacement as DocumentLegalGAs, wired to
        /// FixupDocumentReferenceGAs.
        /// </summary>
        [DataMember]
        public FENRIZA.Domain.Core.Entities.TrackableCollection<DocumentReferenceGA> DocumentReferenceGAs
        {
            get
            {
                if (_documentReferenceGAs == null)
                {
                    _documentReferenceGAs = new FENRIZA.Domain.Core.Entities.TrackableCollection<DocumentReferenceGA>();
                    _documentReferenceGAs.CollectionChanged += FixupDocumentReferenceGAs;
                }
                return _documentReferenceGAs;
            }
            set
            {
                if (!ReferenceEquals(_documentReferenceGAs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
					if (_documentReferenceGAs != null)
                    {
                        _documentReferenceGAs.CollectionChanged -= FixupDocumentReferenceGAs;
                    }
                    _documentReferenceGAs = value;
                    if (_documentReferenceGAs != null)
                    {
                        _documentReferenceGAs.CollectionChanged += FixupDocumentReferenceGAs;
                    }
                    OnNavigationPropertyChanged("DocumentReferenceGAs");
                }
            }
        }

        #endregion

        #region ChangeTracking

        /// <summary>
        /// Added and Deleted states are kept as they are, so a new object is not turned into an
        /// update and a deleted one is not revived; any other state becomes Modified before
        /// listeners run.
        /// </summary>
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
            // Checked after the listeners run, so an Added object that changes a field stays Added
            // and is not marked Dirty here.
            if (ChangeTracker.State == ObjectState.Modified)
                this.Dirty = true;
        }

        /// <summary>
        /// Used when a whole collection is replaced; unlike OnPropertyChanged it leaves
        /// ChangeTracker.State and Dirty alone.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface implementation: subscribers reach the private _propertyChanged event
        /// only through an INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Created on first read, so it never returns null; both getter and setter keep
        /// HandleObjectStateChanging subscribed to whichever tracker is current, and a replaced
        /// tracker is unsubscribed so its later state changes no longer clear this object's
        /// collections.
        /// </summary>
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
    
        /// <summary>
        /// Only a new state of Deleted triggers anything; every other state change is ignored.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod; the fixup handlers
        /// return early while it is set.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Called by the serialization runtime before members are read, so collection items filled
        /// in by the serializer skip fixup and are not recorded as additions.
        /// </summary>
        [OnDeserializing()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized()]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Tracking is switched on only after all members are in place, so the restored state
            // is the starting point rather than a series of recorded changes; from here on the
            // collection setters throw.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Reads each collection through its getter, so one that was never used is created empty
        /// and then cleared.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            DocumentLegalGAs.Clear();
            DocumentNameGAs.Clear();
            DocumentReferenceGAs.Clear();
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Keeps the DocumentLegalGA side of the link in step with the collection: added items
        /// point back to this document and removed items lose that pointer.
        /// </summary>
        private void FixupDocumentLegalGAs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentLegalGA item in e.NewItems)
                {
                    // Set for every new item regardless of tracking, so the back-reference is
                    // right even on an untracked object.
                    item.DocumentGA = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // An untracked child added to a tracked parent starts tracking first, so
                        // its own later changes are recorded too.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        // Recorded under the property name so the tracker can later list this item
                        // as added to DocumentLegalGAs.
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentLegalGAs", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentLegalGA item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here; if the item was
                    // already moved to another DocumentGA, that newer link is left alone.
                    if (ReferenceEquals(item.DocumentGA, this))
                    {
                        item.DocumentGA = null;
                    }
                    // Removals are recorded only while tracking is on, matching how additions are
                    // handled.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentLegalGAs", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupDocumentLegalGAs applied to DocumentNameGA items, recorded under
        /// DocumentNameGAs.
        /// </summary>
        private void FixupDocumentNameGAs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentNameGA item in e.NewItems)
                {
                    item.DocumentGA = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentNameGAs", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentNameGA item in e.OldItems)
                {
                    // For example, an item that was moved to document B before this removal event
                    // runs keeps B as its DocumentGA.
                    if (ReferenceEquals(item.DocumentGA, this))
                    {
                        item.DocumentGA = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentNameGAs", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupDocumentLegalGAs applied to DocumentReferenceGA items, recorded under
        /// DocumentReferenceGAs.
        /// </summary>
        private void FixupDocumentReferenceGAs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentReferenceGA item in e.NewItems)
                {
                    item.DocumentGA = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            // Tracking is started before the addition is recorded, so the child is
                            // already tracked when the parent lists it.
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentReferenceGAs", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentReferenceGA item in e.OldItems)
                {
                    // Same guard as the other fixups: a child already re-parented elsewhere keeps
                    // its new DocumentGA.
                    if (ReferenceEquals(item.DocumentGA, this))
                    {
                        item.DocumentGA = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentReferenceGAs", item);
                    }
                }
            }
        }

        #endregion

    }
}

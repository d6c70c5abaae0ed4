/*
 * Adds change-tracked string fields, two child collections and the self-tracking plumbing to the
 * DocumentLegalLookup entity, plus a plain search-criteria class. Each string setter hands the old
 * and new value to PublishChanged, gives the old value to the ChangeTracker, stores the new one
 * and calls OnPropertyChanged, which moves the entity to Modified and sets Dirty. Both child
 * collections are created on first read and wired to fixup handlers that keep each child's
 * back-reference pointing at this entity and, while tracking is on, record additions and removals.
 * Deserialization hooks silence those handlers and switch tracking on once the object graph is
 * rebuilt.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;


namespace Landmark.Domain.MainModule.Entities
{
	public partial class DocumentLegalLookup : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentLegalLookup
	{
        #region Primitive Properties

		/// <summary>
		/// The setter only acts when the value differs by string content. For example, "a" to "a"
		/// does nothing and leaves the tracker state alone, while "a" to "b" passes "a" as the
		/// original. The steps run in a fixed order: PublishChanged and RecordOriginalValue must
		/// both read the field before it is overwritten, and OnPropertyChanged comes last so
		/// listeners see the new value.
		/// </summary>
		[DataMember]
		public string TextField14
		{
			get { return _textField14; }
			set
			{
				if (_textField14 != value)
				{
                    PublishChanged("TextField14", this._textField14, value);
					// If this ran after the assignment, the tracker would receive the new value as
					// the original.
					ChangeTracker.RecordOriginalValue("TextField14", _textField14);
					_textField14 = value;
					OnPropertyChanged("TextField14");
				}
			}
		}

		/// <summary>
		/// This property and those down to TextField25 repeat the TextField14 sequence exactly,
		/// each with its own field name and string key.
		/// </summary>
		[DataMember]
		public string TextField15
		{
			get { return _textField15; }
			set
			{
				if (_textField15 != value)
				{
                    PublishChanged("TextField15", this._textField15, value);
					ChangeTracker.RecordOriginalValue("TextField15", _textField15);
					_textField15 = value;
					OnPropertyChanged("TextField15");
				}
			}
		}

		[DataMember]
		public string TextField16
		{
			get { return _textField16; }
			set
			{
				if (_textField16 != value)
				{
                    PublishChanged("TextField16", this._textField16, value);
					ChangeTracker.RecordOriginalValue("TextField16", _textField16);
					_textField16 = value;
					OnPropertyChanged("TextField16");
				}
			}
		}

		[DataMember]
		public string TextField17
		{
			get { return _textField17; }
			set
			{
				if (_textField17 != value)
				{
                    PublishChanged("TextField17", this._textField17, value);
					ChangeTracker.RecordOriginalValue("TextField17", _textField17);
					_textField17 = value;
					OnPropertyChanged("TextField17");
				}
			}
		}

		[DataMember]
		public string TextField18
		{
			get { return _textField18; }
			set
			{
				if (_textField18 != value)
				{
                    PublishChanged("TextField18", this._textField18, value);
					ChangeTracker.RecordOriginalValue("TextField18", _textField18);
					_textField18 = value;
					OnPropertyChanged("TextField18");
				}
			}
		}

		[DataMember]
		public string TextField19
		{
			get { return _textField19; }
			set
			{
				if (_textField19 != value)
				{
                    PublishChanged("TextField19", this._textField19, value);
					ChangeTracker.RecordOriginalValue("TextField19", _textField19);
					_textField19 = value;
					OnPropertyChanged("TextField19");
				}
			}
		}

		/// <summary>
		/// The string passed to each call must match the property name, because the tracker and
		/// PropertyChanged listeners key on it.
		/// </summary>
		[DataMember]
		public string TextField20
		{
			get { return _textField20; }
			set
			{
				if (_textField20 != value)
				{
                    PublishChanged("TextField20", this._textField20, value);
					ChangeTracker.RecordOriginalValue("TextField20", _textField20);
					_textField20 = value;
					OnPropertyChanged("TextField20");
				}
			}
		}

		[DataMember]
		public string TextField21
		{
			get { return _textField21; }
			set
			{
				if (_textField21 != value)
				{
                    PublishChanged("TextField21", this._textField21, value);
					ChangeTracker.RecordOriginalValue("TextField21", _textField21);
					_textField21 = value;
					OnPropertyChanged("TextField21");
				}
			}
		}

		[DataMember]
		public string TextField22
		{
			get { return _textField22; }
			set
			{
				if (_textField22 != value)
				{
                    PublishChanged("TextField22", this._textField22, value);
					ChangeTracker.RecordOriginalValue("TextField22", _textField22);
					_textField22 = value;
					OnPropertyChanged("TextField22");
				}
			}
		}

		[DataMember]
		public string TextField23
		{
			get { return _textField23; }
			set
			{
				if (_textField23 != value)
				{
                    PublishChanged("TextField23", this._textField23, value);
					ChangeTracker.RecordOriginalValue("TextField23", _textField23);
					_textField23 = value;
					OnPropertyChanged("TextField23");
				}
			}
		}

		[DataMember]
		public string TextField24
		{
			get { return _textField24; }
			set
			{
				if (_textField24 != value)
				{
                    PublishChanged("TextField24", this._textField24, value);
					ChangeTracker.RecordOriginalValue("TextField24", _textField24);
					_textField24 = value;
					OnPropertyChanged("TextField24");
				}
			}
		}

		[DataMember]
		public string TextField25
		{
			get { return _textField25; }
			set
			{
				if (_textField25 != value)
				{
                    PublishChanged("TextField25", this._textField25, value);
					ChangeTracker.RecordOriginalValue("TextField25", _textField25);
					_textField25 = value;
					OnPropertyChanged("TextField25");
				}
			}
		}

		#endregion
		#region Navigation Properties

		/// <summary>
		/// The getter never returns null. A missing collection is created and subscribed to the
		/// fixup handler before it is returned, so the first Add already sets the back-reference.
		/// </summary>
		[DataMember]
		public TrackableCollection<DocumentLegalLookupDetail> DocumentLegalLookupDetails
		{
			get
			{
				if (_documentLegalLookupDetails == null)
				{
					_documentLegalLookupDetails = new TrackableCollection<DocumentLegalLookupDetail>();
					_documentLegalLookupDetails.CollectionChanged += FixupDocumentLegalLookupDetails;
				}
				return _documentLegalLookupDetails;
			}
			set
			{
				if (!ReferenceEquals(_documentLegalLookupDetails, value))
				{
					// A whole collection can only be swapped while tracking is off, such as during
					// setup before StartTracking.
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					}
		
					if (_documentLegalLookupDetails != null)
					{
						// Unsubscribing first stops edits to the replaced collection from still
						// fixing up or recording against this entity.
						_documentLegalLookupDetails.CollectionChanged -= FixupDocumentLegalLookupDetails;
					}
					_documentLegalLookupDetails = value;
					if (_documentLegalLookupDetails != null)
					{
						_documentLegalLookupDetails.CollectionChanged += FixupDocumentLegalLookupDetails;
					}
					// This reports the change without touching the tracker state or Dirty.
					// Assigning null is allowed, and the next read creates a fresh empty
					// collection.
					OnNavigationPropertyChanged("DocumentLegalLookupDetails");
				}
			}
		}
		/// <summary>
		/// Works like DocumentLegalLookupDetails, with the same lazy creation, the same tracking
		/// guard on the setter and its own fixup handler.
		/// </summary>
		[DataMember]
		public TrackableCollection<DocumentLegalLookupNote> DocumentLegalLookupNotes
		{
			get
			{
				if (_documentLegalLookupNotes == null)
				{
					_documentLegalLookupNotes = new TrackableCollection<DocumentLegalLookupNote>();
					_documentLegalLookupNotes.CollectionChanged += FixupDocumentLegalLookupNotes;
				}
				return _documentLegalLookupNotes;
			}
			set
			{
				if (!ReferenceEquals(_documentLegalLookupNotes, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					}
		
					if (_documentLegalLookupNotes != null)
					{
						_documentLegalLookupNotes.CollectionChanged -= FixupDocumentLegalLookupNotes;
					}
					_documentLegalLookupNotes = value;
					if (_documentLegalLookupNotes != null)
					{
						_documentLegalLookupNotes.CollectionChanged += FixupDocumentLegalLookupNotes;
					}
					OnNavigationPropertyChanged("DocumentLegalLookupNotes");
				}
			}
		}

		#endregion
		#region ChangeTracking

		/// <summary>
		/// Unchanged or Modified becomes Modified, while Added and Deleted are kept. Dirty is set
		/// only when the resulting state is Modified, so a change on an Added entity raises
		/// PropertyChanged but does not set Dirty here.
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
			if (ChangeTracker.State == ObjectState.Modified)
			{
				Dirty = true;
			}
		}

		/// <summary>
		/// Navigation changes only notify listeners. Collection changes are recorded by the fixup
		/// handlers instead.
		/// </summary>
		protected virtual void OnNavigationPropertyChanged(String propertyName)
		{
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The event is exposed only through the interface and backed by the private
		/// _propertyChanged delegate, which both notification methods invoke.
		/// </summary>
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

		/// <summary>
		/// The tracker is created on first read, so property setters can always call it. The setter
		/// moves the ObjectStateChanging subscription, so a replaced tracker no longer clears this
		/// entity's collections.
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
		/// Moving to Deleted empties both collections. That runs the fixup handlers, which detach
		/// each child and, while tracking is on, record its removal.
		/// </summary>
		private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
		{
			if (e.NewState == ObjectState.Deleted)
			{
				ClearNavigationProperties();
			}
		}
	    #endregion
		#region Association Fixup

		/// <summary>
		/// While this is true the fixup handlers return at once, so children added during
		/// deserialization get no back-reference set here and nothing is recorded.
		/// </summary>
		protected bool IsDeserializing { get; private set; }

	    [OnDeserializing]
	    public void OnDeserializingMethod(StreamingContext context)
	    {
	        IsDeserializing = true;
	    }

	    [OnDeserialized]
	    public void OnDeserializedMethod(StreamingContext context)
	    {
	        // The flag is cleared before tracking is enabled, so any edit after deserialization
	        // goes through fixup and is recorded.
	        IsDeserializing = false;
	
	        ChangeTracker.ChangeTrackingEnabled = true;
	    }

		/// <summary>
		/// Reading through the properties means a collection that was never created is created
		/// empty and then cleared.
		/// </summary>
		protected virtual void ClearNavigationProperties()
		{
			DocumentLegalLookupDetails.Clear();
			DocumentLegalLookupNotes.Clear();
		}

		/// <summary>
		/// Added children are pointed at this entity. When tracking is on, a child not yet tracking
		/// is started before the addition is recorded, so the recorded item is itself tracked.
		/// </summary>
		private void FixupDocumentLegalLookupDetails(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}
			
			if (e.NewItems != null)
			{
				foreach (DocumentLegalLookupDetail item in e.NewItems)
				{
					item.DocumentLegalLookup = this;
		
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("DocumentLegalLookupDetails", item);
					}
				}
			}
		
			if (e.OldItems != null)
			{
				foreach (DocumentLegalLookupDetail item in e.OldItems)
				{
					// The back-reference is cleared only if it still points here. If a detail was
					// first given to lookup B, removing it from this collection leaves it pointing
					// at B.
					if (ReferenceEquals(item.DocumentLegalLookup, this))
					{
						item.DocumentLegalLookup = null;
					}
		
					// The removal is recorded whether or not the back-reference was cleared.
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("DocumentLegalLookupDetails", item);
					}
				}
			}
		}
		
		/// <summary>
		/// Mirrors FixupDocumentLegalLookupDetails for notes, with the same skip during
		/// deserialization and the same guarded back-reference clearing.
		/// </summary>
		private void FixupDocumentLegalLookupNotes(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}
			
			if (e.NewItems != null)
			{
				foreach (DocumentLegalLookupNote item in e.NewItems)
				{
					// Setting the note's back-reference happens even when tracking is off. Only
					// the recording below depends on the tracking flag.
					item.DocumentLegalLookup = this;
		
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("DocumentLegalLookupNotes", item);
					}
				}
			}
		
			if (e.OldItems != null)
			{
				foreach (DocumentLegalLookupNote item in e.OldItems)
				{
					if (ReferenceEquals(item.DocumentLegalLookup, this))
					{
						item.DocumentLegalLookup = null;
					}
		
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("DocumentLegalLookupNotes", item);
					}
				}
			}
		}


		#endregion
	}

    /// <summary>
    /// A plain property bag with no logic. Unset strings are null, unset flags are false, and
    /// SearchType holds its enum's default.
    /// </summary>
    public class DocumentLegalSearchFilter
    {
        /// <summary>
        /// Each member is independent, and nothing here checks them against SearchType.
        /// </summary>
        public bool AbstractMode { get; set; }
        public DocumentLegalSearchType SearchType { get; set; }
        public string ParcelID { get; set; }
        public string Address1 { get; set; }
        public string Section { get; set; }
        public string Township { get; set; }
        public string Range { get; set; }
        public string Subdivision { get; set; }
        public string Lot { get; set; }
        public string Block { get; set; }
        public string PlatBook { get; set; }
        public string PlatPage { get; set; }
        public bool ActiveOnly { get; set; }
        /// <summary>
        /// Nothing in this class relates SubdivisionLikeSearch to SubdivisionContainsSearch, so
        /// both can be true at once.
        /// </summary>
        public bool SubdivisionLikeSearch { get; set; }
        public bool SubdivisionContainsSearch { get; set; }
    }
}

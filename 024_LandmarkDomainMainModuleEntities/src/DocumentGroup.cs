namespace Landmark.Domain.MainModule.Entities
{
	using System;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.Serialization;
	
	using FENRIZA.Domain.Core.Entities;

	[DataContract(IsReference = true)]
	[KnownType(typeof(Schedule))]
	[System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
	[ExcludeFromCodeCoverage]
	public class DocumentGroup : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentGroup
	{
		public override string ToString()
		{
			return Description;
		}

		public DocumentGroup CopyWithoutIDs()
		{
			DocumentGroup copy = Copy();
			copy.Id = 0L;
			return copy;
		}

		public DocumentGroup Copy()
		{
			return DocumentGroupDTO.GetDomainEntityFromDTO(DocumentGroupDTO.GetDTOFromDomainEntity(this));
		}

		public DocumentGroup()
		{
		}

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
						throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
					}
					_id = value;
					OnPropertyChanged("Id");
				}
			}
		}
		private long _id;
	
		[DataMember]
		public string Description
		{
			get { return _description; }
			set
			{
				if (_description != value)
				{
					PublishChanged("Description", _description, value);
					ChangeTracker.RecordOriginalValue("Description", _description);
					_description = value;
					OnPropertyChanged("Description");
				}
			}
		}
		private string _description;
	
		[DataMember]
		public string DocumentTypeIds
		{
			get { return _documentTypeIds; }
			set
			{
				if (_documentTypeIds != value)
				{
					PublishChanged("DocumentTypeIds", _documentTypeIds, value);
					ChangeTracker.RecordOriginalValue("DocumentTypeIds", _documentTypeIds);
					_documentTypeIds = value;
					OnPropertyChanged("DocumentTypeIds");
				}
			}
		}
		private string _documentTypeIds;
	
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
					return DateTime.Now;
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
					if (_modifyByUserId != null)
					{
						ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
					}
					else
					{
						var type = TypeExtensions.GetDeclaredType<Nullable<long>>(_modifyByUserId);
						if (type == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
						else if (type == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
						else if (type == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
						else if (type == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
						else if (type == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0);
						else if (type == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", 0.00M);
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
					if (_modifyDate != null)
					{
						ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
					}
					else
					{
						var type = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(_modifyDate);
						if (type == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
						else if (type == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("ModifyDate", false);
						else if (type == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("ModifyDate", 0);
						else if (type == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
						else if (type == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0);
						else if (type == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("ModifyDate", 0.00M);
					}
					_modifyDate = value;
					OnPropertyChanged("ModifyDate");
				}
			}
		}
		private Nullable<System.DateTime> _modifyDate;
	
		[DataMember]
		public Nullable<bool> IsQuickSearch
		{
			get { return _isQuickSearch; }
			set
			{
				if (_isQuickSearch != value)
				{
					PublishChanged("IsQuickSearch", _isQuickSearch, value);
					if (_isQuickSearch != null)
					{
						ChangeTracker.RecordOriginalValue("IsQuickSearch", _isQuickSearch);
					}
					else
					{
						var type = TypeExtensions.GetDeclaredType<Nullable<bool>>(_isQuickSearch);
						if (type == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("IsQuickSearch", DateTime.MinValue);
						else if (type == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("IsQuickSearch", false);
						else if (type == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("IsQuickSearch", 0);
						else if (type == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("IsQuickSearch", 0L);
						else if (type == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("IsQuickSearch", (Int16)0);
						else if (type == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("IsQuickSearch", 0.00M);
					}
					_isQuickSearch = value;
					OnPropertyChanged("IsQuickSearch");
				}
			}
		}
		private Nullable<bool> _isQuickSearch;
	
		[DataMember]
		public string QuickSearchText
		{
			get { return _quickSearchText; }
			set
			{
				if (_quickSearchText != value)
				{
					PublishChanged("QuickSearchText", _quickSearchText, value);
					ChangeTracker.RecordOriginalValue("QuickSearchText", _quickSearchText);
					_quickSearchText = value;
					OnPropertyChanged("QuickSearchText");
				}
			}
		}
		private string _quickSearchText;

		#endregion

		#region Navigation Properties

		[DataMember]
		public TrackableCollection<Schedule> Schedules
		{
			get
			{
				if (_schedules == null)
				{
					_schedules = new TrackableCollection<Schedule>();
					_schedules.CollectionChanged += FixupSchedules;
				}
				return _schedules;
			}
			set
			{
				if (!ReferenceEquals(_schedules, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					}

					if (_schedules != null)
					{
						_schedules.CollectionChanged -= FixupSchedules;
					}
					_schedules = value;
					if (_schedules != null)
					{
						_schedules.CollectionChanged += FixupSchedules;
					}
					OnNavigationPropertyChanged("Schedules");
				}
			}
		}
		private TrackableCollection<Schedule> _schedules;

		#endregion

		#region ChangeTracking
	
		#region Change Methods

		/// <summary>
		/// Marks the object as modified unless it is added or deleted, raises the property change
		/// notification and sets the dirty flag for modified objects.
		/// </summary>
		/// <param name="propertyName">
		/// The name of the property that has been changed.
		/// </param>
		protected virtual void OnPropertyChanged (string propertyName)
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
		/// Raises the property change notification for a navigation property.
		/// </summary>
		/// <param name="propertyName">
		/// The name of the property that has been changed.
		/// </param>
		protected virtual void OnNavigationPropertyChanged (string propertyName)
		{
            if (_propertyChanged != null)
            {
                _propertyChanged (this, new PropertyChangedEventArgs (propertyName));
            }
        }

		#endregion
	
		#region Change Tracking 
	
		#region INotifyPropertyChanged Members
	
		/// <summary>
		/// The event that may be subscribed to in order to be notified of changes to the values of properties.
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

		/// <summary>
		/// This backing field is used to maintain the property change events subscriptions.
		/// </summary>
		private event PropertyChangedEventHandler _propertyChanged;

		#endregion

        /// <summary>
        /// This object is used to track changes and state for instances of this type.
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
	
		/// <summary>
		/// This method is called when the value of the State property of the ChangeTracker is changing.
		/// It clears related objects when an object is marked as Deleted.
		/// </summary>
		/// <param name="sender"> The object on which the event occurred. </param>
        /// <param name="e"> The <see cref="ObjectStateChangingEventArgs"/> instance containing the event data. </param>
		private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
		{
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
		}

		#endregion

		#region Entity Validation
	
		/// <summary>
		/// True when the instance is in the process of being deserialized.
		/// </summary>
		protected bool IsDeserializing { get; private set; }

		/// <summary>
		/// This method is called after the instance has been deserialized.
		/// </summary>
		/// <param name="context">StreamingContext object.</param>
		[OnDeserialized]
		public void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
		{
			IsDeserializing = false;
			ChangeTracker.ChangeTrackingEnabled = true;
		}

		/// <summary>
		/// This method is called before the instance has been deserialized.
		/// </summary>
		/// <param name="context">StreamingContext object.</param>
		[OnDeserializing]
		public void OnDeserializingMethod(System.Runtime.Serialization.StreamingContext context)
		{
			IsDeserializing = true;
		}
		#endregion

		#region Fixup

		/// <summary>
		/// Clears the related objects of this instance.
		/// </summary>
		protected virtual void ClearNavigationProperties()
		{
			Schedules.Clear();
		}

		private void FixupSchedules(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}

			if (e.NewItems != null)
			{
				foreach (Schedule item in e.NewItems)
				{
					item.DocumentGroup = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("Schedules", item);
					}
				}
			}

			if (e.OldItems != null)
			{
				foreach (Schedule item in e.OldItems)
				{
					if (ReferenceEquals(item.DocumentGroup, this))
					{
						item.DocumentGroup = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Schedules", item);
					}
				}
			}
		}

		#endregion

		#endregion
	}
}

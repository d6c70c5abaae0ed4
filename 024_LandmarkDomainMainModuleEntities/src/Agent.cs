using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using FENRIZA.Domain.Core.Entities;


namespace Landmark.Domain.MainModule.Entities
{
	[DataContract(IsReference = true)]
	[KnownType(typeof(BelmeTroDocumentType))]
	[KnownType(typeof(Schedule))]
	[KnownType(typeof(AgentContact))]
	[KnownType(typeof(EmailQueue))]
	[GeneratedCode("STE-EF", ".NET 4.0")]
	[ExcludeFromCodeCoverage]
	public class Agent : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IAgent
	{
		#region Primitive Properties
	
		[DataMember]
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
		public string Code
		{
			get
			{
				return _code;
			}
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
		public string AgentName
		{
			get
			{
				return _agentName;
			}
			set
			{
				if (_agentName != value)
				{
	                PublishChanged("AgentName", _agentName, value);
					ChangeTracker.RecordOriginalValue("AgentName", _agentName);
					_agentName = value;
					OnPropertyChanged("AgentName");
				}
			}
		}
		private string _agentName;
	
		[DataMember]
		public string Address1
		{
			get
			{
				return _address1;
			}
			set
			{
				if (_address1 != value)
				{
	                PublishChanged("Address1", _address1, value);
					ChangeTracker.RecordOriginalValue("Address1", _address1);
					_address1 = value;
					OnPropertyChanged("Address1");
				}
			}
		}
		private string _address1;
	
		[DataMember]
		public string Address2
		{
			get
			{
				return _address2;
			}
			set
			{
				if (_address2 != value)
				{
	                PublishChanged("Address2", _address2, value);
					ChangeTracker.RecordOriginalValue("Address2", _address2);
					_address2 = value;
					OnPropertyChanged("Address2");
				}
			}
		}
		private string _address2;
	
		[DataMember]
		public string City
		{
			get
			{
				return _city;
			}
			set
			{
				if (_city != value)
				{
	                PublishChanged("City", _city, value);
					ChangeTracker.RecordOriginalValue("City", _city);
					_city = value;
					OnPropertyChanged("City");
				}
			}
		}
		private string _city;
	
		[DataMember]
		public string State
		{
			get
			{
				return _state;
			}
			set
			{
				if (_state != value)
				{
	                PublishChanged("State", _state, value);
					ChangeTracker.RecordOriginalValue("State", _state);
					_state = value;
					OnPropertyChanged("State");
				}
			}
		}
		private string _state;
	
		[DataMember]
		public string Zip
		{
			get
			{
				return _zip;
			}
			set
			{
				if (_zip != value)
				{
	                PublishChanged("Zip", _zip, value);
					ChangeTracker.RecordOriginalValue("Zip", _zip);
					_zip = value;
					OnPropertyChanged("Zip");
				}
			}
		}
		private string _zip;
	
		[DataMember]
		public decimal? EscrowBalance
		{
			get
			{
				return _escrowBalance;
			}
			set
			{
				if (_escrowBalance != value)
				{
	                PublishChanged("EscrowBalance", _escrowBalance, value);
					RecordOriginalNullableValue("EscrowBalance", _escrowBalance);
					_escrowBalance = value;
					OnPropertyChanged("EscrowBalance");
				}
			}
		}
		private decimal? _escrowBalance;
	
		[DataMember]
		public bool? WaivbelmeTroingFees
		{
			get
			{
				return _waivbelmeTroingFees;
			}
			set
			{
				if (_waivbelmeTroingFees != value)
				{
	                PublishChanged("WaivbelmeTroingFees", _waivbelmeTroingFees, value);
					RecordOriginalNullableValue("WaivbelmeTroingFees", _waivbelmeTroingFees);
					_waivbelmeTroingFees = value;
					OnPropertyChanged("WaivbelmeTroingFees");
				}
			}
		}
		private bool? _waivbelmeTroingFees;
	
		[DataMember]
		public string DefaultSource
		{
			get
			{
				return _defaultSource;
			}
			set
			{
				if (_defaultSource != value)
				{
	                PublishChanged("DefaultSource", _defaultSource, value);
					ChangeTracker.RecordOriginalValue("DefaultSource", _defaultSource);
					_defaultSource = value;
					OnPropertyChanged("DefaultSource");
				}
			}
		}
		private string _defaultSource;
	
		[DataMember]
		public bool? AllowChecks
		{
			get
			{
				return _allowChecks;
			}
			set
			{
				if (_allowChecks != value)
				{
	                PublishChanged("AllowChecks", _allowChecks, value);
					RecordOriginalNullableValue("AllowChecks", _allowChecks);
					_allowChecks = value;
					OnPropertyChanged("AllowChecks");
				}
			}
		}
		private bool? _allowChecks;
	
		[DataMember]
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
			get
			{
				if (_createDate == DateTime.MinValue)
				{
					return DateTime.Now;
				}
				else
				{
					return _createDate;
				}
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
		private DateTime _createDate;
	
		[DataMember]
		public long? ModifyByUserId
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
					RecordOriginalNullableValue("ModifyByUserId", _modifyByUserId);
					_modifyByUserId = value;
					OnPropertyChanged("ModifyByUserId");
				}
			}
		}
		private long? _modifyByUserId;
	
		[DataMember]
		public DateTime? ModifyDate
		{
			get
			{
				return _modifyDate ?? DateTime.Now;
			}
			set
			{
				if (_modifyDate != value)
				{
	                PublishChanged("ModifyDate", _modifyDate, value);
					RecordOriginalNullableValue("ModifyDate", _modifyDate);
					_modifyDate = value;
					OnPropertyChanged("ModifyDate");
				}
			}
		}
		private DateTime? _modifyDate;
	
		[DataMember]
		public bool? AutoRedactBelmeTroImages
		{
			get
			{
				return _autoRedactBelmeTroImages;
			}
			set
			{
				if (_autoRedactBelmeTroImages != value)
				{
	                PublishChanged("AutoRedactBelmeTroImages", _autoRedactBelmeTroImages, value);
					RecordOriginalNullableValue("AutoRedactBelmeTroImages", _autoRedactBelmeTroImages);
					_autoRedactBelmeTroImages = value;
					OnPropertyChanged("AutoRedactBelmeTroImages");
				}
			}
		}
		private bool? _autoRedactBelmeTroImages;
	
		[DataMember]
		public int? BelmeTroPaymentType
		{
			get
			{
				return _belmeTroPaymentType;
			}
			set
			{
				if (_belmeTroPaymentType != value)
				{
	                PublishChanged("BelmeTroPaymentType", _belmeTroPaymentType, value);
					RecordOriginalNullableValue("BelmeTroPaymentType", _belmeTroPaymentType);
					_belmeTroPaymentType = value;
					OnPropertyChanged("BelmeTroPaymentType");
				}
			}
		}
		private int? _belmeTroPaymentType;
	
		[DataMember]
		public string WillCall
		{
			get
			{
				return _willCall;
			}
			set
			{
				if (_willCall != value)
				{
	                PublishChanged("WillCall", _willCall, value);
					ChangeTracker.RecordOriginalValue("WillCall", _willCall);
					_willCall = value;
					OnPropertyChanged("WillCall");
				}
			}
		}
		private string _willCall;
	
		[DataMember]
		public string AttentionTo
		{
			get
			{
				return _attentionTo;
			}
			set
			{
				if (_attentionTo != value)
				{
	                PublishChanged("AttentionTo", _attentionTo, value);
					ChangeTracker.RecordOriginalValue("AttentionTo", _attentionTo);
					_attentionTo = value;
					OnPropertyChanged("AttentionTo");
				}
			}
		}
		private string _attentionTo;
	
		[DataMember]
		public bool? CanEscrowPayment
		{
			get
			{
				return _canEscrowPayment;
			}
			set
			{
				if (_canEscrowPayment != value)
				{
	                PublishChanged("CanEscrowPayment", _canEscrowPayment, value);
					RecordOriginalNullableValue("CanEscrowPayment", _canEscrowPayment);
					_canEscrowPayment = value;
					OnPropertyChanged("CanEscrowPayment");
				}
			}
		}
		private bool? _canEscrowPayment;
	
		[DataMember]
		public decimal? MinAllowedEscrowBalance
		{
			get
			{
				return _minAllowedEscrowBalance;
			}
			set
			{
				if (_minAllowedEscrowBalance != value)
				{
	                PublishChanged("MinAllowedEscrowBalance", _minAllowedEscrowBalance, value);
					RecordOriginalNullableValue("MinAllowedEscrowBalance", _minAllowedEscrowBalance);
					_minAllowedEscrowBalance = value;
					OnPropertyChanged("MinAllowedEscrowBalance");
				}
			}
		}
		private decimal? _minAllowedEscrowBalance;
	
		[DataMember]
		public bool? IsGovernment
		{
			get
			{
				return _isGovernment;
			}
			set
			{
				if (_isGovernment != value)
				{
	                PublishChanged("IsGovernment", _isGovernment, value);
					RecordOriginalNullableValue("IsGovernment", _isGovernment);
					_isGovernment = value;
					OnPropertyChanged("IsGovernment");
				}
			}
		}
		private bool? _isGovernment;
	
		[DataMember]
		public string Phone
		{
			get
			{
				return _phone;
			}
			set
			{
				if (_phone != value)
				{
	                PublishChanged("Phone", _phone, value);
					ChangeTracker.RecordOriginalValue("Phone", _phone);
					_phone = value;
					OnPropertyChanged("Phone");
				}
			}
		}
		private string _phone;
	
		[DataMember]
		public string Fax
		{
			get
			{
				return _fax;
			}
			set
			{
				if (_fax != value)
				{
	                PublishChanged("Fax", _fax, value);
					ChangeTracker.RecordOriginalValue("Fax", _fax);
					_fax = value;
					OnPropertyChanged("Fax");
				}
			}
		}
		private string _fax;
	
		[DataMember]
		public string Email
		{
			get
			{
				return _email;
			}
			set
			{
				if (_email != value)
				{
	                PublishChanged("Email", _email, value);
					ChangeTracker.RecordOriginalValue("Email", _email);
					_email = value;
					OnPropertyChanged("Email");
				}
			}
		}
		private string _email;
	
		[DataMember]
		public bool? Active
		{
			get
			{
				return _active;
			}
			set
			{
				if (_active != value)
				{
	                PublishChanged("Active", _active, value);
					RecordOriginalNullableValue("Active", _active);
					_active = value;
					OnPropertyChanged("Active");
				}
			}
		}
		private bool? _active;
	
		[DataMember]
		public bool? WebUser
		{
			get
			{
				return _webUser;
			}
			set
			{
				if (_webUser != value)
				{
	                PublishChanged("WebUser", _webUser, value);
					RecordOriginalNullableValue("WebUser", _webUser);
					_webUser = value;
					OnPropertyChanged("WebUser");
				}
			}
		}
		private bool? _webUser;
	
		[DataMember]
		public string ACHRoutingNumber
		{
			get
			{
				return _aCHRoutingNumber;
			}
			set
			{
				if (_aCHRoutingNumber != value)
				{
	                PublishChanged("ACHRoutingNumber", _aCHRoutingNumber, value);
					ChangeTracker.RecordOriginalValue("ACHRoutingNumber", _aCHRoutingNumber);
					_aCHRoutingNumber = value;
					OnPropertyChanged("ACHRoutingNumber");
				}
			}
		}
		private string _aCHRoutingNumber;
	
		[DataMember]
		public string ACHAccountNumber
		{
			get
			{
				return _aCHAccountNumber;
			}
			set
			{
				if (_aCHAccountNumber != value)
				{
	                PublishChanged("ACHAccountNumber", _aCHAccountNumber, value);
					ChangeTracker.RecordOriginalValue("ACHAccountNumber", _aCHAccountNumber);
					_aCHAccountNumber = value;
					OnPropertyChanged("ACHAccountNumber");
				}
			}
		}
		private string _aCHAccountNumber;
	
		[DataMember]
		public bool? CanDeferPayment
		{
			get
			{
				return _canDeferPayment;
			}
			set
			{
				if (_canDeferPayment != value)
				{
	                PublishChanged("CanDeferPayment", _canDeferPayment, value);
					RecordOriginalNullableValue("CanDeferPayment", _canDeferPayment);
					_canDeferPayment = value;
					OnPropertyChanged("CanDeferPayment");
				}
			}
		}
		private bool? _canDeferPayment;
	
		[DataMember]
		public bool? AllowBelmeTroSubmission
		{
			get
			{
				return _allowBelmeTroSubmission;
			}
			set
			{
				if (_allowBelmeTroSubmission != value)
				{
	                PublishChanged("AllowBelmeTroSubmission", _allowBelmeTroSubmission, value);
					RecordOriginalNullableValue("AllowBelmeTroSubmission", _allowBelmeTroSubmission);
					_allowBelmeTroSubmission = value;
					OnPropertyChanged("AllowBelmeTroSubmission");
				}
			}
		}
		private bool? _allowBelmeTroSubmission;
	
		[DataMember]
		public string Location
		{
			get
			{
				return _location;
			}
			set
			{
				if (_location != value)
				{
	                PublishChanged("Location", _location, value);
					ChangeTracker.RecordOriginalValue("Location", _location);
					_location = value;
					OnPropertyChanged("Location");
				}
			}
		}
		private string _location;
	
		[DataMember]
		public bool? Exported
		{
			get
			{
				return _exported;
			}
			set
			{
				if (_exported != value)
				{
	                PublishChanged("Exported", _exported, value);
					RecordOriginalNullableValue("Exported", _exported);
					_exported = value;
					OnPropertyChanged("Exported");
				}
			}
		}
		private bool? _exported;
	
		[DataMember]
		public string Department
		{
			get
			{
				return _department;
			}
			set
			{
				if (_department != value)
				{
	                PublishChanged("Department", _department, value);
					ChangeTracker.RecordOriginalValue("Department", _department);
					_department = value;
					OnPropertyChanged("Department");
				}
			}
		}
		private string _department;
	
		[DataMember]
		public bool? AllowACH
		{
			get
			{
				return _allowACH;
			}
			set
			{
				if (_allowACH != value)
				{
	                PublishChanged("AllowACH", _allowACH, value);
					RecordOriginalNullableValue("AllowACH", _allowACH);
					_allowACH = value;
					OnPropertyChanged("AllowACH");
				}
			}
		}
		private bool? _allowACH;
	
		[DataMember]
		public bool? HideImagesFromWeb
		{
			get
			{
				return _hideImagesFromWeb;
			}
			set
			{
				if (_hideImagesFromWeb != value)
				{
	                PublishChanged("HideImagesFromWeb", _hideImagesFromWeb, value);
					RecordOriginalNullableValue("HideImagesFromWeb", _hideImagesFromWeb);
					_hideImagesFromWeb = value;
					OnPropertyChanged("HideImagesFromWeb");
				}
			}
		}
		private bool? _hideImagesFromWeb;
	
		[DataMember]
		public bool? PreventDeleteBelmeTroDoc
		{
			get
			{
				return _preventDeleteBelmeTroDoc;
			}
			set
			{
				if (_preventDeleteBelmeTroDoc != value)
				{
	                PublishChanged("PreventDeleteBelmeTroDoc", _preventDeleteBelmeTroDoc, value);
					RecordOriginalNullableValue("PreventDeleteBelmeTroDoc", _preventDeleteBelmeTroDoc);
					_preventDeleteBelmeTroDoc = value;
					OnPropertyChanged("PreventDeleteBelmeTroDoc");
				}
			}
		}
		private bool? _preventDeleteBelmeTroDoc;

		#endregion

		#region Full object properties

		[DataMember]
		public TrackableCollection<BelmeTroDocumentType> BelmeTroDocumentTypes
		{
			get
			{
				if (_belmeTroDocumentTypes == null)
				{
					_belmeTroDocumentTypes = new TrackableCollection<BelmeTroDocumentType>();
					_belmeTroDocumentTypes.CollectionChanged += FixupBelmeTroDocumentTypes;
				}
				return _belmeTroDocumentTypes;
			}
			set
			{
				if (!ReferenceEquals(_belmeTroDocumentTypes, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					}

					if (_belmeTroDocumentTypes != null)
					{
						_belmeTroDocumentTypes.CollectionChanged -= FixupBelmeTroDocumentTypes;
					}
					_belmeTroDocumentTypes = value;
					if (_belmeTroDocumentTypes != null)
					{
						_belmeTroDocumentTypes.CollectionChanged += FixupBelmeTroDocumentTypes;
					}
					OnNavigationPropertyChanged("BelmeTroDocumentTypes");
				}
			}
		}
		private TrackableCollection<BelmeTroDocumentType> _belmeTroDocumentTypes;
	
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
	
		[DataMember]
		public TrackableCollection<AgentContact> AgentContacts
		{
			get
			{
				if (_agentContacts == null)
				{
					_agentContacts = new TrackableCollection<AgentContact>();
					_agentContacts.CollectionChanged += FixupAgentContacts;
				}
				return _agentContacts;
			}
			set
			{
				if (!ReferenceEquals(_agentContacts, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					}

					if (_agentContacts != null)
					{
						_agentContacts.CollectionChanged -= FixupAgentContacts;
					}
					_agentContacts = value;
					if (_agentContacts != null)
					{
						_agentContacts.CollectionChanged += FixupAgentContacts;
					}
					OnNavigationPropertyChanged("AgentContacts");
				}
			}
		}
		private TrackableCollection<AgentContact> _agentContacts;
	
		[DataMember]
		public TrackableCollection<EmailQueue> EmailQueues
		{
			get
			{
				if (_emailQueues == null)
				{
					_emailQueues = new TrackableCollection<EmailQueue>();
					_emailQueues.CollectionChanged += FixupEmailQueues;
				}
				return _emailQueues;
			}
			set
			{
				if (!ReferenceEquals(_emailQueues, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					}

					if (_emailQueues != null)
					{
						_emailQueues.CollectionChanged -= FixupEmailQueues;
					}
					_emailQueues = value;
					if (_emailQueues != null)
					{
						_emailQueues.CollectionChanged += FixupEmailQueues;
					}
					OnNavigationPropertyChanged("EmailQueues");
				}
			}
		}
		private TrackableCollection<EmailQueue> _emailQueues;

        #endregion

        #region ChangeTracking
	
		protected virtual void OnPropertyChanged(string propertyName)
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
		private ObjectChangeTracker _changeTracker;
	
		private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
		{
			if (e.NewState == ObjectState.Deleted)
			{ 
				ClearNavigationProperties();
			}
		}

		private void RecordOriginalNullableValue<T>(string propertyName, T? originalValue) where T : struct
		{
			if (originalValue.HasValue)
			{
				ChangeTracker.RecordOriginalValue(propertyName, originalValue);
				return;
			}

			Type declaredType = TypeExtensions.GetDeclaredType<T?>(originalValue);
			if (declaredType == TypeExtensions.GetNullableDate())
			{
				ChangeTracker.RecordOriginalValue(propertyName, DateTime.MinValue);
			}
			else if (declaredType == TypeExtensions.GetNullableBool())
			{
				ChangeTracker.RecordOriginalValue(propertyName, false);
			}
			else if (declaredType == TypeExtensions.GetNullableInt())
			{
				ChangeTracker.RecordOriginalValue(propertyName, 0);
			}
			else if (declaredType == TypeExtensions.GetNullableLong())
			{
				ChangeTracker.RecordOriginalValue(propertyName, 0L);
			}
			else if (declaredType == TypeExtensions.GetNullableInt16())
			{
				ChangeTracker.RecordOriginalValue(propertyName, (short)0);
			}
			else if (declaredType == TypeExtensions.GetNullableDecimal())
			{
				ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
			}
		}
	
		protected bool IsDeserializing { get; private set; }
	
		[global::System.Runtime.Serialization.OnDeserializing]
		public void OnDeserializingMethod(StreamingContext context)
		{
			IsDeserializing = true;
		}
	
		[global::System.Runtime.Serialization.OnDeserialized]
		public void OnDeserializedMethod(StreamingContext context)
		{
			IsDeserializing = false;
			ChangeTracker.ChangeTrackingEnabled = true;
		}
	
		protected virtual void ClearNavigationProperties()
		{
			BelmeTroDocumentTypes.Clear();
			Schedules.Clear();
			AgentContacts.Clear();
			EmailQueues.Clear();
		}

        #endregion

    	#region Association Fixup
	
		private void FixupBelmeTroDocumentTypes(object sender, NotifyCollectionChangedEventArgs e)
		{
	        if (IsDeserializing)
	        {
	            return;
	        }
	
			if (e.NewItems != null)
			{
				foreach (BelmeTroDocumentType item in e.NewItems)
				{
					item.Agent = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("BelmeTroDocumentTypes", item);
					}
				}
			}
	
			if (e.OldItems != null)
			{
				foreach (BelmeTroDocumentType item in e.OldItems)
				{
					if (ReferenceEquals(item.Agent, this))
					{
						item.Agent = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("BelmeTroDocumentTypes", item);
					}
				}
			}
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
					item.AgentId = this.Id;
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
					item.AgentId = null;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("Schedules", item);
					}
				}
			}
		}
	
		private void FixupAgentContacts(object sender, NotifyCollectionChangedEventArgs e)
		{
	        if (IsDeserializing)
	        {
	            return;
	        }
	
			if (e.NewItems != null)
			{
				foreach (AgentContact item in e.NewItems)
				{
					item.Agent = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("AgentContacts", item);
					}
				}
			}
	
			if (e.OldItems != null)
			{
				foreach (AgentContact item in e.OldItems)
				{
					if (ReferenceEquals(item.Agent, this))
					{
						item.Agent = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("AgentContacts", item);
					}
				}
			}
		}
	
		private void FixupEmailQueues(object sender, NotifyCollectionChangedEventArgs e)
		{
	        if (IsDeserializing)
	        {
	            return;
	        }
	
			if (e.NewItems != null)
			{
				foreach (EmailQueue item in e.NewItems)
				{
					item.Agent = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("EmailQueues", item);
					}
				}
			}
	
			if (e.OldItems != null)
			{
				foreach (EmailQueue item in e.OldItems)
				{
					if (ReferenceEquals(item.Agent, this))
					{
						item.Agent = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("EmailQueues", item);
					}
				}
			}
		}

        #endregion

        #region ToString

        public override string ToString()
        {
            return AgentName;
        }

        public static Agent CreateNew()
        {
            return new Agent()
            {
                Active = true,
                WaivbelmeTroingFees = false,
                CanEscrowPayment = false,
                CanDeferPayment = false,
                AllowChecks = true,
                AllowACH = true,
                IsGovernment = false,
                WebUser = false,
                AllowBelmeTroSubmission = false,
                BelmeTroPaymentType = 0,
                PreventDeleteBelmeTroDoc = false

            };
        }

        #endregion

        #region Custom
        public string DisplayText
        {
            get
            {
                return string.Format("({0}) {1}", this.Code, this.AgentName);
            }
        }

        public List<AgentContact> Contacts { get; set; }
        public string DisplayAnyText { get; set; }

        public Agent CopyWithoutIDs()
        {
            var mcopy = Copy();
            mcopy.Id = 0;
            return mcopy;
        }

        public Agent Copy()
        {
            return AgentDTO.GetDomainEntityFromDTO(AgentDTO.GetDTOFromDomainEntity(this));
        }

        public bool CanEscrowPayForAmount(decimal amount)
        {
            if (CanEscrowPayment.GetValueOrDefault() && EscrowBalance > amount && (EscrowBalance - amount) >= MinAllowedEscrowBalance.GetValueOrDefault())
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}

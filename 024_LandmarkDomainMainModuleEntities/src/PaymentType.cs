#pragma warning disable 1591

namespace Landmark.Domain.MainModule.Entities;

using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.Specialized;
using FENRIZA.Domain.Core.Entities;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;


[System.Runtime.Serialization.KnownType(typeof(Endorsement))]
[System.Runtime.Serialization.KnownType(typeof(ReceiptPayment))]
[System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
[GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
[ExcludeFromCodeCoverage]
public class PaymentType : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IPaymentType
{
	private long _id;
	private string _code;
	private string _description;
	private string _reportCategory;
	private string _programControl;
	private long? _refundFeeId;
	private long? _overageFeeId;
	private long? _endorsementId;
	private bool? _active;
	private long _createByUserId;
	private DateTime _createDate;
	private long? _modifyByUserId;
	private DateTime? _modifyDate;
	private long? _gLNumberId;
	private string _outsideCCFormula;
	private bool? _aCHHold;
	private string _webHelpMessage;
	private bool? _availableForBelmetroWeb;

	public override string ToString()
	{
		return Code + ' ' + Description;
	}

	public static PaymentType CreateNew()
	{
		return new PaymentType { Code = "", Description = "", ReportCategory = "", ProgramControl = "", RefundFeeId = 0, OverageFeeId = 0, EndorsementId = 0, Active = true, GLNumberId = 0, ACHHold = false };
	}

	public PaymentType CopyWithoutIDs()
	{
		var o = this.Copy();
		o.Id = 0;
		return o;
	}

	public PaymentType Copy()
	{
		return PaymentTypeDTO.GetDomainEntityFromDTO(PaymentTypeDTO.GetDTOFromDomainEntity(this));
	}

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
				PublishChanged( "Id", _id, value);
				
				if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
					throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
				
				_id = value;
				OnPropertyChanged("Id");
			}
		}
	}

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
				PublishChanged( "Code", _code, value);
				if (_code != null || typeof(string) == typeof(string))
					ChangeTracker.RecordOriginalValue("Code", _code);
				else
				{
					Type nullableType = _code.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("Code", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("Code", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("Code", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("Code", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("Code", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("Code", default(decimal));
				}
				_code = value;
				OnPropertyChanged("Code");
			}
		}
	}

	[DataMember]
	public string Description
	{
		get
		{
			return _description;
		}
		set
		{
			if (_description != value)
			{
				PublishChanged( "Description", _description, value);
				if (_description != null || typeof(string) == typeof(string))
					ChangeTracker.RecordOriginalValue("Description", _description);
				else
				{
					Type nullableType = _description.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("Description", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("Description", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("Description", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("Description", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("Description", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("Description", default(decimal));
				}
				_description = value;
				OnPropertyChanged("Description");
			}
		}
	}

	[DataMember]
	public string ReportCategory
	{
		get
		{
			return _reportCategory;
		}
		set
		{
			if (_reportCategory != value)
			{
				PublishChanged( "ReportCategory", _reportCategory, value);
				if (_reportCategory != null || typeof(string) == typeof(string))
					ChangeTracker.RecordOriginalValue("ReportCategory", _reportCategory);
				else
				{
					Type nullableType = _reportCategory.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("ReportCategory", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("ReportCategory", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("ReportCategory", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("ReportCategory", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("ReportCategory", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("ReportCategory", default(decimal));
				}
				_reportCategory = value;
				OnPropertyChanged("ReportCategory");
			}
		}
	}

	[DataMember]
	public string ProgramControl
	{
		get
		{
			return _programControl;
		}
		set
		{
			if (_programControl != value)
			{
				PublishChanged( "ProgramControl", _programControl, value);
				if (_programControl != null || typeof(string) == typeof(string))
					ChangeTracker.RecordOriginalValue("ProgramControl", _programControl);
				else
				{
					Type nullableType = _programControl.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("ProgramControl", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("ProgramControl", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("ProgramControl", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("ProgramControl", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("ProgramControl", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("ProgramControl", default(decimal));
				}
				_programControl = value;
				OnPropertyChanged("ProgramControl");
			}
		}
	}

	[DataMember]
	public long? RefundFeeId
	{
		get
		{
			return _refundFeeId;
		}
		set
		{
			if (_refundFeeId != value)
			{
				PublishChanged( "RefundFeeId", _refundFeeId, value);
				if (_refundFeeId != null || typeof(long?) == typeof(string))
					ChangeTracker.RecordOriginalValue("RefundFeeId", _refundFeeId);
				else
				{
					Type nullableType = _refundFeeId.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("RefundFeeId", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("RefundFeeId", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("RefundFeeId", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("RefundFeeId", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("RefundFeeId", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("RefundFeeId", default(decimal));
				}
				_refundFeeId = value;
				OnPropertyChanged("RefundFeeId");
			}
		}
	}

	[DataMember]
	public long? OverageFeeId
	{
		get
		{
			return _overageFeeId;
		}
		set
		{
			if (_overageFeeId != value)
			{
				PublishChanged( "OverageFeeId", _overageFeeId, value);
				if (_overageFeeId != null || typeof(long?) == typeof(string))
					ChangeTracker.RecordOriginalValue("OverageFeeId", _overageFeeId);
				else
				{
					Type nullableType = _overageFeeId.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("OverageFeeId", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("OverageFeeId", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("OverageFeeId", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("OverageFeeId", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("OverageFeeId", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("OverageFeeId", default(decimal));
				}
				_overageFeeId = value;
				OnPropertyChanged("OverageFeeId");
			}
		}
	}

	[DataMember]
	public long? EndorsementId
	{
		get
		{
			return _endorsementId;
		}
		set
		{
			if (_endorsementId != value)
			{
				PublishChanged( "EndorsementId", _endorsementId, value);
				if (_endorsementId != null || typeof(long?) == typeof(string))
					ChangeTracker.RecordOriginalValue("EndorsementId", _endorsementId);
				else
				{
					Type nullableType = _endorsementId.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("EndorsementId", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("EndorsementId", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("EndorsementId", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("EndorsementId", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("EndorsementId", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("EndorsementId", default(decimal));
				}
				if (!IsDeserializing)
				{
					if (Endorsement != null && Endorsement.Id != value)
					{
						Endorsement = null;
					}
				}
				_endorsementId = value;
				OnPropertyChanged("EndorsementId");
			}
		}
	}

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
				PublishChanged( "Active", _active, value);
				if (_active != null || typeof(bool?) == typeof(string))
					ChangeTracker.RecordOriginalValue("Active", _active);
				else
				{
					Type nullableType = _active.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("Active", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("Active", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("Active", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("Active", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("Active", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("Active", default(decimal));
				}
				_active = value;
				OnPropertyChanged("Active");
			}
		}
	}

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
				PublishChanged( "CreateByUserId", _createByUserId, value);
				ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
				_createByUserId = value;
				OnPropertyChanged("CreateByUserId");
			}
		}
	}

	[DataMember]
	public DateTime CreateDate
	{
		get
		{
			if (_createDate == DateTime.MinValue)	// to show in current TimeZone
				return DateTime.Now;
			else
				return _createDate;
		}
		set
		{
			if (_createDate != value)
			{
				PublishChanged( "CreateDate", _createDate, value);
				ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
				_createDate = value;
				OnPropertyChanged("CreateDate");
			}
		}
	}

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
				PublishChanged( "ModifyByUserId", _modifyByUserId, value);
				if (_modifyByUserId != null || typeof(long?) == typeof(string))
					ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
				else
				{
					Type nullableType = _modifyByUserId.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("ModifyByUserId", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("ModifyByUserId", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("ModifyByUserId", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("ModifyByUserId", default(decimal));
				}
				_modifyByUserId = value;
				OnPropertyChanged("ModifyByUserId");
			}
		}
	}

	[DataMember]
	public DateTime? ModifyDate
	{
		get
		{
			if (_modifyDate == null)	// to show in current TimeZone
				return DateTime.Now;
			else
				return _modifyDate;
		}
		set
		{
			if (_modifyDate != value)
			{
				PublishChanged( "ModifyDate", _modifyDate, value);
				if (_modifyDate != null || typeof(DateTime?) == typeof(string))
					ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
				else
				{
					Type nullableType = _modifyDate.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("ModifyDate", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("ModifyDate", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("ModifyDate", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("ModifyDate", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("ModifyDate", default(decimal));
				}
				_modifyDate = value;
				OnPropertyChanged("ModifyDate");
			}
		}
	}

	[DataMember]
	public long? GLNumberId
	{
		get
		{
			return _gLNumberId;
		}
		set
		{
			if (_gLNumberId != value)
			{
				PublishChanged( "GLNumberId", _gLNumberId, value);
				if (_gLNumberId != null || typeof(long?) == typeof(string))
					ChangeTracker.RecordOriginalValue("GLNumberId", _gLNumberId);
				else
				{
					Type nullableType = _gLNumberId.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("GLNumberId", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("GLNumberId", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("GLNumberId", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("GLNumberId", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("GLNumberId", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("GLNumberId", default(decimal));
				}
				_gLNumberId = value;
				OnPropertyChanged("GLNumberId");
			}
		}
	}

	[DataMember]
	public string OutsideCCFormula
	{
		get
		{
			return _outsideCCFormula;
		}
		set
		{
			if (_outsideCCFormula != value)
			{
				PublishChanged( "OutsideCCFormula", _outsideCCFormula, value);
				if (_outsideCCFormula != null || typeof(string) == typeof(string))
					ChangeTracker.RecordOriginalValue("OutsideCCFormula", _outsideCCFormula);
				else
				{
					Type nullableType = _outsideCCFormula.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("OutsideCCFormula", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("OutsideCCFormula", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("OutsideCCFormula", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("OutsideCCFormula", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("OutsideCCFormula", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("OutsideCCFormula", default(decimal));
				}
				_outsideCCFormula = value;
				OnPropertyChanged("OutsideCCFormula");
			}
		}
	}

	[DataMember]
	public bool? ACHHold
	{
		get
		{
			return _aCHHold;
		}
		set
		{
			if (_aCHHold != value)
			{
				PublishChanged( "ACHHold", _aCHHold, value);
				if (_aCHHold != null || typeof(bool?) == typeof(string))
					ChangeTracker.RecordOriginalValue("ACHHold", _aCHHold);
				else
				{
					Type nullableType = _aCHHold.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("ACHHold", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("ACHHold", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("ACHHold", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("ACHHold", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("ACHHold", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("ACHHold", default(decimal));
				}
				_aCHHold = value;
				OnPropertyChanged("ACHHold");
			}
		}
	}

	[DataMember]
	public string WebHelpMessage
	{
		get
		{
			return _webHelpMessage;
		}
		set
		{
			if (_webHelpMessage != value)
			{
				PublishChanged( "WebHelpMessage", _webHelpMessage, value);
				if (_webHelpMessage != null || typeof(string) == typeof(string))
					ChangeTracker.RecordOriginalValue("WebHelpMessage", _webHelpMessage);
				else
				{
					Type nullableType = _webHelpMessage.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("WebHelpMessage", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("WebHelpMessage", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("WebHelpMessage", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("WebHelpMessage", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("WebHelpMessage", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("WebHelpMessage", default(decimal));
				}
				_webHelpMessage = value;
				OnPropertyChanged("WebHelpMessage");
			}
		}
	}

	[DataMember]
	public bool? AvailableForBelmetroWeb
	{
		get
		{
			return _availableForBelmetroWeb;
		}
		set
		{
			if (_availableForBelmetroWeb != value)
			{
				PublishChanged( "AvailableForBelmetroWeb", _availableForBelmetroWeb, value);
				if (_availableForBelmetroWeb != null || typeof(bool?) == typeof(string))
					ChangeTracker.RecordOriginalValue("AvailableForBelmetroWeb", _availableForBelmetroWeb);
				else
				{
					Type nullableType = _availableForBelmetroWeb.GetDeclaredType();
					if (nullableType == TypeExtensions.GetNullableDate())
					    ChangeTracker.RecordOriginalValue("AvailableForBelmetroWeb", DateTime.MinValue);
					else if (nullableType == TypeExtensions.GetNullableBool())
					    ChangeTracker.RecordOriginalValue("AvailableForBelmetroWeb", false);
					else if (nullableType == TypeExtensions.GetNullableInt())
					    ChangeTracker.RecordOriginalValue("AvailableForBelmetroWeb", default(int));
					else if (nullableType == TypeExtensions.GetNullableLong())
					    ChangeTracker.RecordOriginalValue("AvailableForBelmetroWeb", default(long));
					else if (nullableType == TypeExtensions.GetNullableInt16())
					    ChangeTracker.RecordOriginalValue("AvailableForBelmetroWeb", default(short));
					else if (nullableType == TypeExtensions.GetNullableDecimal())
					    ChangeTracker.RecordOriginalValue("AvailableForBelmetroWeb", default(decimal));
				}
				_availableForBelmetroWeb = value;
				OnPropertyChanged("AvailableForBelmetroWeb");
			}
		}
	}


	[DataMember]
	public Endorsement Endorsement
	{
		get
		{
			return _endorsement;
		}
		set
		{
			if (!ReferenceEquals(_endorsement, value))
			{
				var previousValue = _endorsement;
				_endorsement = value;
				FixupEndorsement(previousValue);
				OnNavigationPropertyChanged("Endorsement");
			}
		}
	}
	private Endorsement _endorsement;

	[DataMember]
	public TrackableCollection<ReceiptPayment> ReceiptPayments
	{
		get
		{
			if (_receiptPayments == null)
			{
				_receiptPayments = new TrackableCollection<ReceiptPayment>();
				_receiptPayments.CollectionChanged += FixupReceiptPayments;
			}
			return _receiptPayments;
		}
		set
		{
			if (!ReferenceEquals(_receiptPayments, value))
			{
				if (ChangeTracker.ChangeTrackingEnabled)
				{
					throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
				}

				if (_receiptPayments != null)
				{
					_receiptPayments.CollectionChanged -= FixupReceiptPayments;
				}
				_receiptPayments = value;
				if (_receiptPayments != null)
				{
					_receiptPayments.CollectionChanged += FixupReceiptPayments;
				}
				OnNavigationPropertyChanged("ReceiptPayments");
			}
		}
	}
	private TrackableCollection<ReceiptPayment> _receiptPayments;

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

		// Mark as Dirty which means there are unsaved changes.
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

	void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
	{
		if (e.NewState == ObjectState.Deleted)
		{
			ClearNavigationProperties();
		}
	}
	protected bool IsDeserializing { get; private set; }

	[System.Runtime.Serialization.OnDeserializing]
	public void OnDeserializingMethod(StreamingContext context)
	{
		IsDeserializing = true;
	}

	[System.Runtime.Serialization.OnDeserialized]
	public void OnDeserializedMethod(StreamingContext context)
	{
		IsDeserializing = false;
		ChangeTracker.ChangeTrackingEnabled = true;
	}

	protected virtual void ClearNavigationProperties()
	{
		Endorsement = null;
		ReceiptPayments.Clear();
	}

	// Navigation property setters
	private void FixupEndorsement(Endorsement previousValue, bool skipKeys = false)
	{
		if (IsDeserializing)
		{
			return;
		}

		if (previousValue != null && previousValue.PaymentTypes.Contains(this))
		{
			previousValue.PaymentTypes.Remove(this);
		}

		if (Endorsement != null)
		{
			if (!Endorsement.PaymentTypes.Contains(this))
			{
				Endorsement.PaymentTypes.Add(this);
			}
			EndorsementId = Endorsement.Id;
		}
		else if (!skipKeys)
		{
			EndorsementId = null;
		}

		if (ChangeTracker.ChangeTrackingEnabled)
		{
			if (ChangeTracker.OriginalValues.ContainsKey("Endorsement")
				&& ChangeTracker.OriginalValues["Endorsement"] == Endorsement)
			{
				// Restore the original value since we're back to the original value.
				ChangeTracker.OriginalValues.Remove("Endorsement");
			}
			else
			{
				// Record the original value for concurrency check.
				ChangeTracker.RecordOriginalValue("Endorsement", previousValue);
			}

			if (Endorsement != null && !Endorsement.ChangeTracker.ChangeTrackingEnabled)
			{
				Endorsement.StartTracking();
			}
		}
	}
	private void FixupReceiptPayments(object sender, NotifyCollectionChangedEventArgs e)
	{
		if (IsDeserializing)
		{
			return;
		}
		
		if (e.NewItems != null)
		{
			foreach (ReceiptPayment item in e.NewItems)
			{
				item.PaymentType = this;
				
				if (ChangeTracker.ChangeTrackingEnabled)
				{
					if (!item.ChangeTracker.ChangeTrackingEnabled)
					{
						item.StartTracking();
					}
					ChangeTracker.RecordAdditionToCollectionProperties("ReceiptPayments", item);
				}
			}
		}
		
		if (e.OldItems != null)
		{
			foreach (ReceiptPayment item in e.OldItems)
			{
				if (ReferenceEquals(item.PaymentType, this))
				{
					item.PaymentType = null;
				}
				
				if (ChangeTracker.ChangeTrackingEnabled)
				{
					ChangeTracker.RecordRemovalFromCollectionProperties("ReceiptPayments", item);
				}
			}
		}
	}
}

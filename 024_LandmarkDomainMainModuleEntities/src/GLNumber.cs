using System.Runtime.Serialization;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using FENRIZA.Domain.Core.Entities;



namespace Landmark.Domain.MainModule.Entities
{
	[DataContract(IsReference = true)]
	[KnownType(typeof(DocumentFeeDisbursement))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class GLNumber : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IGLNumber
	{

		#region Methods

		public override string ToString()
		{
			return GLNumber1;
		}

		public GLNumber CopyWithoutIDs()
		{
			GLNumber copy = Copy();
			copy.Id = 0L;
			return copy;
		}

		public GLNumber Copy()
		{
			return GLNumberDTO.GetDomainEntityFromDTO(GLNumberDTO.GetDTOFromDomainEntity(this));
		}

		#endregion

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
		public string Code
		{
			get { return _code; }
			set
			{
				if (_code != value)
				{
				    PublishChanged("Code", _code, value);
                    if (!(_code == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("Code", _code);
                    }
                    else
                    {
                        var theType = (_code as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Code", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Code", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Code", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Code", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Code", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Code", 0m);
                        }
                    }
					_code = value;
					OnPropertyChanged("Code");
				}
			}
		}
		private string _code;
	
		[DataMember]
		public string Description
		{
			get { return _description; }
			set
			{
				if (_description != value)
				{
				    PublishChanged("Description", _description, value);
                    if (!(_description == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("Description", _description);
                    }
                    else
                    {
                        var theType = (_description as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Description", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Description", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Description", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Description", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Description", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Description", 0m);
                        }
                    }
					_description = value;
					OnPropertyChanged("Description");
				}
			}
		}
		private string _description;
	
		[DataMember]
		public string GLNumber1
		{
			get { return _gLNumber1; }
			set
			{
				if (_gLNumber1 != value)
				{
				    PublishChanged("GLNumber1", _gLNumber1, value);
                    if (!(_gLNumber1 == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("GLNumber1", _gLNumber1);
                    }
                    else
                    {
                        var theType = (_gLNumber1 as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumber1", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumber1", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumber1", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumber1", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumber1", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("GLNumber1", 0m);
                        }
                    }
					_gLNumber1 = value;
					OnPropertyChanged("GLNumber1");
				}
			}
		}
		private string _gLNumber1;
	
		[DataMember]
		public long? DebitGLId
		{
			get { return _debitGLId; }
			set
			{
				if (_debitGLId != value)
				{
				    PublishChanged("DebitGLId", _debitGLId, value);
                    if (!(_debitGLId == null && typeof(long?) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("DebitGLId", _debitGLId);
                    }
                    else
                    {
                        var theType = _debitGLId.GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DebitGLId", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DebitGLId", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DebitGLId", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DebitGLId", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DebitGLId", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DebitGLId", 0m);
                        }
                    }
					_debitGLId = value;
					OnPropertyChanged("DebitGLId");
				}
			}
		}
		private long? _debitGLId;
	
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
			get { return _createDate == DateTime.MinValue?DateTime.Now:_createDate; }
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
		public long? ModifyByUserId
		{
			get { return _modifyByUserId; }
			set
			{
				if (_modifyByUserId != value)
				{
				    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (!(_modifyByUserId == null && typeof(long?) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var theType = _modifyByUserId.GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0m);
                        }
                    }
					_modifyByUserId = value;
					OnPropertyChanged("ModifyByUserId");
				}
			}
		}
		private long? _modifyByUserId;
	
		[DataMember]
		public System.DateTime? ModifyDate
		{
			get { return _modifyDate == null ? DateTime.Now : _modifyDate; }
			set
			{
				if (_modifyDate != value)
				{
				    PublishChanged("ModifyDate", _modifyDate, value);
                    if (!(_modifyDate == null && typeof(System.DateTime?) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var theType = _modifyDate.GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0m);
                        }
                    }
					_modifyDate = value;
					OnPropertyChanged("ModifyDate");
				}
			}
		}
		private System.DateTime? _modifyDate;
	
		[DataMember]
		public string ReportCategory
		{
			get { return _reportCategory; }
			set
			{
				if (_reportCategory != value)
				{
				    PublishChanged("ReportCategory", _reportCategory, value);
                    if (!(_reportCategory == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("ReportCategory", _reportCategory);
                    }
                    else
                    {
                        var theType = (_reportCategory as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ReportCategory", 0m);
                        }
                    }
					_reportCategory = value;
					OnPropertyChanged("ReportCategory");
				}
			}
		}
		private string _reportCategory;
	
		[DataMember]
		public long? AgentId
		{
			get { return _agentId; }
			set
			{
				if (_agentId != value)
				{
				    PublishChanged("AgentId", _agentId, value);
                    if (!(_agentId == null && typeof(long?) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("AgentId", _agentId);
                    }
                    else
                    {
                        var theType = _agentId.GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AgentId", 0m);
                        }
                    }
					_agentId = value;
					OnPropertyChanged("AgentId");
				}
			}
		}
		private long? _agentId;
	
		[DataMember]
		public string AccountNumber
		{
			get { return _accountNumber; }
			set
			{
				if (_accountNumber != value)
				{
                    PublishChanged("AccountNumber", _accountNumber, value);
                    if (!(_accountNumber == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("AccountNumber", _accountNumber);
                    }
                    else
                    {
                        var theType = (_accountNumber as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("AccountNumber", 0m);
                        }
                    }
					_accountNumber = value;
					OnPropertyChanged("AccountNumber");
				}
			}
		}
		private string _accountNumber;
	
		[DataMember]
		public string FundNumber
		{
			get { return _fundNumber; }
			set
			{
				if (_fundNumber != value)
				{
				    PublishChanged("FundNumber", _fundNumber, value);
                    if (!(_fundNumber == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("FundNumber", _fundNumber);
                    }
                    else
                    {
                        var theType = (_fundNumber as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("FundNumber", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("FundNumber", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("FundNumber", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("FundNumber", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("FundNumber", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("FundNumber", 0m);
                        }
                    }
					_fundNumber = value;
					OnPropertyChanged("FundNumber");
				}
			}
		}
		private string _fundNumber;
	
		[DataMember]
		public string CostCenter
		{
			get { return _costCenter; }
			set
			{
				if (_costCenter != value)
				{
				    PublishChanged("CostCenter", _costCenter, value);
                    if (!(_costCenter == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("CostCenter", _costCenter);
                    }
                    else
                    {
                        var theType = (_costCenter as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CostCenter", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CostCenter", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CostCenter", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CostCenter", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CostCenter", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CostCenter", 0m);
                        }
                    }
					_costCenter = value;
					OnPropertyChanged("CostCenter");
				}
			}
		}
		private string _costCenter;
	
		[DataMember]
		public string Bars
		{
			get { return _bars; }
			set
			{
				if (_bars != value)
				{
				    PublishChanged("Bars", _bars, value);
                    if (!(_bars == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("Bars", _bars);
                    }
                    else
                    {
                        var theType = (_bars as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Bars", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Bars", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Bars", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Bars", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Bars", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Bars", 0m);
                        }
                    }
					_bars = value;
					OnPropertyChanged("Bars");
				}
			}
		}
		private string _bars;
	
		[DataMember]
		public string Location
		{
			get { return _location; }
			set
			{
				if (_location != value)
				{
				    PublishChanged("Location", _location, value);
                    if (!(_location == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("Location", _location);
                    }
                    else
                    {
                        var theType = (_location as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Location", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Location", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Location", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Location", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Location", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Location", 0m);
                        }
                    }
					_location = value;
					OnPropertyChanged("Location");
				}
			}
		}
		private string _location;
	
		[DataMember]
		public string RefNumber1
		{
			get { return _refNumber1; }
			set
			{
				if (_refNumber1 != value)
				{
				    PublishChanged("RefNumber1", _refNumber1, value);
                    if (!(_refNumber1 == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("RefNumber1", _refNumber1);
                    }
                    else
                    {
                        var theType = (_refNumber1 as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber1", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber1", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber1", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber1", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber1", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber1", 0m);
                        }
                    }
					_refNumber1 = value;
					OnPropertyChanged("RefNumber1");
				}
			}
		}
		private string _refNumber1;
	
		[DataMember]
		public string RefNumber2
		{
			get { return _refNumber2; }
			set
			{
				if (_refNumber2 != value)
				{
				    PublishChanged("RefNumber2", _refNumber2, value);
                    if (!(_refNumber2 == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("RefNumber2", _refNumber2);
                    }
                    else
                    {
                        var theType = (_refNumber2 as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber2", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber2", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber2", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber2", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber2", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber2", 0m);
                        }
                    }
					_refNumber2 = value;
					OnPropertyChanged("RefNumber2");
				}
			}
		}
		private string _refNumber2;
	
		[DataMember]
		public string RefNumber3
		{
			get { return _refNumber3; }
			set
			{
				if (_refNumber3 != value)
				{
				    PublishChanged("RefNumber3", _refNumber3, value);
                    if (!(_refNumber3 == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("RefNumber3", _refNumber3);
                    }
                    else
                    {
                        var theType = (_refNumber3 as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber3", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber3", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber3", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber3", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber3", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber3", 0m);
                        }
                    }
					_refNumber3 = value;
					OnPropertyChanged("RefNumber3");
				}
			}
		}
		private string _refNumber3;
	
		[DataMember]
		public string RefNumber4
		{
			get { return _refNumber4; }
			set
			{
				if (_refNumber4 != value)
				{
				    PublishChanged("RefNumber4", _refNumber4, value);
                    if (!(_refNumber4 == null && typeof(string) != typeof(string)))
                    {
                        ChangeTracker.RecordOriginalValue("RefNumber4", _refNumber4);
                    }
                    else
                    {
                        var theType = (_refNumber4 as string).GetDeclaredType();
                    
                        if (theType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber4", DateTime.MinValue);
                        }
                        else if (theType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber4", false);
                        }
                        else if (theType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber4", 0);
                        }
                        else if (theType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber4", 0L);
                        }
                        else if (theType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber4", (short)0);
                        }
                        else if (theType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("RefNumber4", 0m);
                        }
                    }
					_refNumber4 = value;
					OnPropertyChanged("RefNumber4");
				}
			}
		}
		private string _refNumber4;

        #endregion

        #region Associations
	
		[DataMember]
		public TrackableCollection<DocumentFeeDisbursement> DocumentFeeDisbursements
		{
			get
			{
				if (_documentFeeDisbursements == null)
				{
					_documentFeeDisbursements = new TrackableCollection<DocumentFeeDisbursement>();
					_documentFeeDisbursements.CollectionChanged += FixupDocumentFeeDisbursements;
				}
				return _documentFeeDisbursements;
			}
			set
			{
				if (!ReferenceEquals(_documentFeeDisbursements, value))
				{
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
					}
			
					if (_documentFeeDisbursements != null)
					{
						_documentFeeDisbursements.CollectionChanged -= FixupDocumentFeeDisbursements;
					}
					_documentFeeDisbursements = value;
					if (_documentFeeDisbursements != null)
					{
						_documentFeeDisbursements.CollectionChanged += FixupDocumentFeeDisbursements;
					}
					OnNavigationPropertyChanged("DocumentFeeDisbursements");
				}
			}
		}
		private TrackableCollection<DocumentFeeDisbursement> _documentFeeDisbursements;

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
	
		protected virtual void ClearNavigationProperties()
		{
			DocumentFeeDisbursements.Clear();
		}

        #endregion
		
        #region Association Fixup
	
		private void FixupDocumentFeeDisbursements(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (e.NewItems != null)
			{
				foreach (DocumentFeeDisbursement item in e.NewItems)
				{
					item.GLNumber = this;
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						if (!item.ChangeTracker.ChangeTrackingEnabled)
						{
							item.StartTracking();
						}
						ChangeTracker.RecordAdditionToCollectionProperties("DocumentFeeDisbursements", item);
					}
				}
			}
			if (e.OldItems != null)
			{
				foreach (DocumentFeeDisbursement item in e.OldItems)
				{
					if (ReferenceEquals(item.GLNumber, this))
					{
						item.GLNumber = null;
					}
					if (ChangeTracker.ChangeTrackingEnabled)
					{
						ChangeTracker.RecordRemovalFromCollectionProperties("DocumentFeeDisbursements", item);
					}
				}
			}
		}

        #endregion
	}
}

namespace Landmark.Domain.MainModule.Entities
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.CodeDom.Compiler;
	using System.Diagnostics.CodeAnalysis;

	[GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
	[ExcludeFromCodeCoverageAttribute()]
	[DataContract(IsReference = true)]
	public partial class AlphaPageDirectory : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IAlphaPageDirectory
	{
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
					if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != FENRIZA.Domain.Core.Entities.ObjectState.Added)
						throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state."); 
					_id = value;
					OnPropertyChanged("Id"); 
				} 
			}
		}
		private long _id;
	
		[DataMember]
		public string LandOrAddition  
		{ 
			get { return _landOrAddition; } 
			set 
			{ 
				if (_landOrAddition != value) 
				{ 
					PublishChanged("LandOrAddition", _landOrAddition, value);
					if (_landOrAddition != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("LandOrAddition", _landOrAddition);
					}
					else
					{
						var type = _landOrAddition.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("LandOrAddition", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("LandOrAddition", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("LandOrAddition", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("LandOrAddition", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("LandOrAddition", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("LandOrAddition", 0m);
						}
					}
					
					_landOrAddition = value;
					OnPropertyChanged("LandOrAddition"); 
				} 
			}
		}
		private string _landOrAddition;
	
		[DataMember]
		public long? BookTypeId  
		{ 
			get { return _bookTypeId; } 
			set 
			{ 
				if (_bookTypeId != value) 
				{ 
					PublishChanged("BookTypeId", _bookTypeId, value);
					if (_bookTypeId != null || typeof(long?) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("BookTypeId", _bookTypeId);
					}
					else
					{
						var type = _bookTypeId.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("BookTypeId", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("BookTypeId", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("BookTypeId", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("BookTypeId", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("BookTypeId", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("BookTypeId", 0m);
						}
					}
					
					_bookTypeId = value;
					OnPropertyChanged("BookTypeId"); 
				} 
			}
		}
		private long? _bookTypeId;
	
		[DataMember]
		public int? Section  
		{ 
			get { return _section; } 
			set 
			{ 
				if (_section != value) 
				{ 
					PublishChanged("Section", _section, value);
					if (_section != null || typeof(int?) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("Section", _section);
					}
					else
					{
						var type = _section.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("Section", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("Section", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("Section", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("Section", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("Section", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("Section", 0m);
						}
					}
					
					_section = value;
					OnPropertyChanged("Section"); 
				} 
			}
		}
		private int? _section;
	
		[DataMember]
		public int? Town  
		{ 
			get { return _town; } 
			set 
			{ 
				if (_town != value) 
				{ 
					PublishChanged("Town", _town, value);
					if (_town != null || typeof(int?) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("Town", _town);
					}
					else
					{
						var type = _town.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("Town", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("Town", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("Town", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("Town", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("Town", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("Town", 0m);
						}
					}
					
					_town = value;
					OnPropertyChanged("Town"); 
				} 
			}
		}
		private int? _town;
	
		[DataMember]
		public int? Range  
		{ 
			get { return _range; } 
			set 
			{ 
				if (_range != value) 
				{ 
					PublishChanged("Range", _range, value);
					if (_range != null || typeof(int?) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("Range", _range);
					}
					else
					{
						var type = _range.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("Range", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("Range", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("Range", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("Range", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("Range", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("Range", 0m);
						}
					}
					
					_range = value;
					OnPropertyChanged("Range"); 
				} 
			}
		}
		private int? _range;
	
		[DataMember]
		public string Additions  
		{ 
			get { return _additions; } 
			set 
			{ 
				if (_additions != value) 
				{ 
					PublishChanged("Additions", _additions, value);
					if (_additions != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("Additions", _additions);
					}
					else
					{
						var type = _additions.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("Additions", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("Additions", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("Additions", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("Additions", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("Additions", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("Additions", 0m);
						}
					}
					
					_additions = value;
					OnPropertyChanged("Additions"); 
				} 
			}
		}
		private string _additions;
	
		[DataMember]
		public string Book  
		{ 
			get { return _book; } 
			set 
			{ 
				if (_book != value) 
				{ 
					PublishChanged("Book", _book, value);
					if (_book != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("Book", _book);
					}
					else
					{
						var type = _book.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("Book", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("Book", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("Book", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("Book", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("Book", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("Book", 0m);
						}
					}
					
					_book = value;
					OnPropertyChanged("Book"); 
				} 
			}
		}
		private string _book;
	
		[DataMember]
		public string Page  
		{ 
			get { return _page; } 
			set 
			{ 
				if (_page != value) 
				{ 
					PublishChanged("Page", _page, value);
					if (_page != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("Page", _page);
					}
					else
					{
						var type = _page.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("Page", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("Page", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("Page", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("Page", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("Page", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("Page", 0m);
						}
					}
					
					_page = value;
					OnPropertyChanged("Page"); 
				} 
			}
		}
		private string _page;
	
		[DataMember]
		public string AdditionName  
		{ 
			get { return _additionName; } 
			set 
			{ 
				if (_additionName != value) 
				{ 
					PublishChanged("AdditionName", _additionName, value);
					if (_additionName != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("AdditionName", _additionName);
					}
					else
					{
						var type = _additionName.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("AdditionName", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("AdditionName", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("AdditionName", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("AdditionName", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("AdditionName", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("AdditionName", 0m);
						}
					}
					
					_additionName = value;
					OnPropertyChanged("AdditionName"); 
				} 
			}
		}
		private string _additionName;
	
		[DataMember]
		public long CreateByUserId  
		{ 
			get { return _createByUserId; } 
			set 
			{ 
				if (_createByUserId != value) 
				{ 
					PublishChanged("CreateByUserId", _createByUserId, value);
					
					if (_createByUserId != null || typeof(long) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
					}
					else
					{
						var type = _createByUserId.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("CreateByUserId", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("CreateByUserId", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("CreateByUserId", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("CreateByUserId", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("CreateByUserId", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("CreateByUserId", 0m);
						}
					}
					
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
				if (_createDate == DateTime.MinValue) return DateTime.Now;

				return _createDate; 
			}
			set 
			{ 
				if (_createDate != value) 
				{ 
					PublishChanged("CreateDate", _createDate, value);
					
					if (_createDate != null || typeof(System.DateTime) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
					}
					else
					{
						var type = _createDate.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("CreateDate", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("CreateDate", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("CreateDate", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("CreateDate", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("CreateDate", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("CreateDate", 0m);
						}
					}
					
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
					if (_modifyByUserId != null || typeof(long?) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
					}
					else
					{
						var type = _modifyByUserId.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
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
			get
			{ 
				if (_modifyDate == null) return DateTime.Now;

				return _modifyDate; 
			}
			set 
			{ 
				if (_modifyDate != value) 
				{ 
					PublishChanged("ModifyDate", _modifyDate, value);
					if (_modifyDate != null || typeof(System.DateTime?) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
					}
					else
					{
						var type = _modifyDate.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("ModifyDate", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("ModifyDate", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("ModifyDate", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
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
		public long? AdditionSourceId  
		{ 
			get { return _additionSourceId; } 
			set 
			{ 
				if (_additionSourceId != value) 
				{ 
					PublishChanged("AdditionSourceId", _additionSourceId, value);
					if (_additionSourceId != null || typeof(long?) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("AdditionSourceId", _additionSourceId);
					}
					else
					{
						var type = _additionSourceId.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("AdditionSourceId", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("AdditionSourceId", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("AdditionSourceId", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("AdditionSourceId", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("AdditionSourceId", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("AdditionSourceId", 0m);
						}
					}
					
					_additionSourceId = value;
					OnPropertyChanged("AdditionSourceId"); 
				} 
			}
		}
		private long? _additionSourceId;
	
		[DataMember]
		public long? LandSourceId  
		{ 
			get { return _landSourceId; } 
			set 
			{ 
				if (_landSourceId != value) 
				{ 
					PublishChanged("LandSourceId", _landSourceId, value);
					if (_landSourceId != null || typeof(long?) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("LandSourceId", _landSourceId);
					}
					else
					{
						var type = _landSourceId.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("LandSourceId", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("LandSourceId", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("LandSourceId", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("LandSourceId", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("LandSourceId", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("LandSourceId", 0m);
						}
					}
					
					_landSourceId = value;
					OnPropertyChanged("LandSourceId"); 
				} 
			}
		}
		private long? _landSourceId;
	
		[DataMember]
		public string NbIndexType  
		{ 
			get { return _nbIndexType; } 
			set 
			{ 
				if (_nbIndexType != value) 
				{ 
					PublishChanged("NbIndexType", _nbIndexType, value);
					if (_nbIndexType != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("NbIndexType", _nbIndexType);
					}
					else
					{
						var type = _nbIndexType.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("NbIndexType", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("NbIndexType", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("NbIndexType", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("NbIndexType", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("NbIndexType", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("NbIndexType", 0m);
						}
					}
					
					_nbIndexType = value;
					OnPropertyChanged("NbIndexType"); 
				} 
			}
		}
		private string _nbIndexType;
	
		[DataMember]
		public string NbSearchType  
		{ 
			get { return _nbSearchType; } 
			set 
			{ 
				if (_nbSearchType != value) 
				{ 
					PublishChanged("NbSearchType", _nbSearchType, value);
					if (_nbSearchType != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("NbSearchType", _nbSearchType);
					}
					else
					{
						var type = _nbSearchType.GetDeclaredType();
						if (type == TypeExtensions.GetNullableDate())
						{
							ChangeTracker.RecordOriginalValue("NbSearchType", DateTime.MinValue);
						}
						else if (type == TypeExtensions.GetNullableBool())
						{
							ChangeTracker.RecordOriginalValue("NbSearchType", false);
						}
						else if (type == TypeExtensions.GetNullableInt())
						{
							ChangeTracker.RecordOriginalValue("NbSearchType", 0);
						}
						else if (type == TypeExtensions.GetNullableLong())
						{
							ChangeTracker.RecordOriginalValue("NbSearchType", 0L);
						}
						else if (type == TypeExtensions.GetNullableInt16())
						{
							ChangeTracker.RecordOriginalValue("NbSearchType", (Int16) 0);
						}
						else if (type == TypeExtensions.GetNullableDecimal())
						{
							ChangeTracker.RecordOriginalValue("NbSearchType", 0m);
						}
					}
					
					_nbSearchType = value;
					OnPropertyChanged("NbSearchType"); 
				} 
			}
		}
		private string _nbSearchType;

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
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
			
			if (this.ChangeTracker.State == FENRIZA.Domain.Core.Entities.ObjectState.Modified)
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
        private FENRIZA.Domain.Core.Entities.ObjectChangeTracker _changeTracker;

		void HandleObjectStateChanging(object sender, FENRIZA.Domain.Core.Entities.ObjectStateChangingEventArgs e)
		{
            if (e.NewState == FENRIZA.Domain.Core.Entities.ObjectState.Deleted)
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
		}

		#endregion
	}
}

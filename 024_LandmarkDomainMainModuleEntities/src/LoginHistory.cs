using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using FENRIZA.Domain.Core.Entities;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
	[ExcludeFromCodeCoverage()]
	[DataContract(IsReference = true)]
	[GeneratedCode("STE-EF", ".NET 4.0")]
	public class LoginHistory : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ILoginHistory
	{

		#region Fields

		private long _id;
		private string _hostAddress;
		private string _loginSource;
		private long _createByUserId;
		private DateTime _createDate;
		private Nullable<long> _modifyByUserId;
		private Nullable<DateTime> _modifyDate;

		#endregion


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
					this.PublishChanged("Id", _id, value);
					if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
					{
						throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
					}
					_id = value;
					OnPropertyChanged("Id");

				}
			}
		}

		[DataMember]
		public string HostAddress
		{
			get
			{
				return _hostAddress;
			}
			set
			{
				if (_hostAddress != value)
				{
					this.PublishChanged("HostAddress", _hostAddress, value);
					if (_hostAddress != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("HostAddress", _hostAddress);
					}
					else
					{
						var currentType = TypeExtensions.GetDeclaredType(_hostAddress);
						if (currentType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("HostAddress", DateTime.MinValue);
						else if (currentType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("HostAddress", false);
						else if (currentType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("HostAddress", 0);
						else if (currentType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("HostAddress", (long)0);
						else if (currentType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("HostAddress", (short)0);
						else if (currentType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("HostAddress", 0m);
					}
					_hostAddress = value;
					OnPropertyChanged("HostAddress");
				}
			}
		}

		[DataMember]
		public string LoginSource
		{
			get
			{
				return _loginSource;
			}
			set
			{
				if (_loginSource != value)
				{
					this.PublishChanged("LoginSource", _loginSource, value);
					if (_loginSource != null || typeof(string) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("LoginSource", _loginSource);
					}
					else
					{
						var currentType = TypeExtensions.GetDeclaredType(_loginSource);
						if (currentType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("LoginSource", DateTime.MinValue);
						else if (currentType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("LoginSource", false);
						else if (currentType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("LoginSource", 0);
						else if (currentType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("LoginSource", (long)0);
						else if (currentType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("LoginSource", (short)0);
						else if (currentType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("LoginSource", 0m);
					}
					_loginSource = value;
					OnPropertyChanged("LoginSource");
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
					this.PublishChanged("CreateByUserId", _createByUserId, value);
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
					this.PublishChanged("CreateDate", _createDate, value);
					ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
					_createDate = value;
					OnPropertyChanged("CreateDate");
				}
			}
		}

		[DataMember]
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
					this.PublishChanged("ModifyByUserId", _modifyByUserId, value);
					if (_modifyByUserId != null || typeof(Nullable<long>) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
					}
					else
					{
						var currentType = TypeExtensions.GetDeclaredType(_modifyByUserId);
						if (currentType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
						else if (currentType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
						else if (currentType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
						else if (currentType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", (long)0);
						else if (currentType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
						else if (currentType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("ModifyByUserId", 0m);
					}
					_modifyByUserId = value;
					OnPropertyChanged("ModifyByUserId");
				}
			}
		}

		[DataMember]
		public Nullable<DateTime> ModifyDate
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
					this.PublishChanged("ModifyDate", _modifyDate, value);
					if (_modifyDate != null || typeof(Nullable<DateTime>) == typeof(string))
					{
						ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
					}
					else
					{
						var currentType = TypeExtensions.GetDeclaredType(_modifyDate);
						if (currentType == TypeExtensions.GetNullableDate())
							ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
						else if (currentType == TypeExtensions.GetNullableBool())
							ChangeTracker.RecordOriginalValue("ModifyDate", false);
						else if (currentType == TypeExtensions.GetNullableInt())
							ChangeTracker.RecordOriginalValue("ModifyDate", 0);
						else if (currentType == TypeExtensions.GetNullableLong())
							ChangeTracker.RecordOriginalValue("ModifyDate", (long)0);
						else if (currentType == TypeExtensions.GetNullableInt16())
							ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
						else if (currentType == TypeExtensions.GetNullableDecimal())
							ChangeTracker.RecordOriginalValue("ModifyDate", 0m);
					}
					_modifyDate = value;
					OnPropertyChanged("ModifyDate");
				}
			}
		}

		#endregion



		#region Change Tracking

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
				this.Dirty = true;
			}
		}

		protected virtual void OnNavigationPropertyChanged(String propertyName)
		{
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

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
		private event PropertyChangedEventHandler _propertyChanged;
		#endregion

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

		private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
		{
			if (e.NewState == ObjectState.Deleted)
			{
				this.ClearNavigationProperties();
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
			this.ChangeTracker.ChangeTrackingEnabled = true;
		}

		protected virtual void ClearNavigationProperties()
		{
		}

		private ObjectChangeTracker _changeTracker;

		#endregion

	}


	public class LoginHistoryDTO
	{
		#region Constructor(s)
		public LoginHistoryDTO()
		{
		}
		#endregion Constructor(s)

		public long Id { get; set; }
		public string HostAddress { get; set; }
		public string LoginSource { get; set; }
		public long CreateByUserId { get; set; }
		public DateTime CreateDate { get; set; }
		public Nullable<long> ModifyByUserId { get; set; }
		public Nullable<DateTime> ModifyDate { get; set; }

		public static LoginHistoryDTO GetDTOFromDomainEntity(LoginHistory item)
		{
			return new LoginHistoryDTO
			{
				Id = item.Id,
				HostAddress = item.HostAddress,
				LoginSource = item.LoginSource,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate

			};
		}

		public static LoginHistory GetDomainEntityFromDTO(LoginHistoryDTO item)
		{
			return new LoginHistory
			{
				Id = item.Id,
				HostAddress = item.HostAddress,
				LoginSource = item.LoginSource,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate
			};

		}


		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType(), false);
		}

		public void SaveToXML(string file)
		{

			var xml = this.ToXML();
			// Write to temporary file
			string newtempfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(newtempfile, xml);

			if (File.Exists(file))
				File.Delete(file);
			// Move the temporary file to file
			File.Move(newtempfile, file);
			File.Delete(newtempfile);



		}

		public static LoginHistoryDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<LoginHistoryDTO>(xml);
		}

		public static LoginHistoryDTO LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);

			return Serializer.DeserializeResponse<LoginHistoryDTO>(xml);
		}
	}



}

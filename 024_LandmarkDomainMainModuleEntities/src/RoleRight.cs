#region Namespace Directives

using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using FENRIZA.Domain.Core.Entities;
using System.Runtime.Serialization;

#endregion

namespace Landmark.Domain.MainModule.Entities
{
    #region Class RoleRight
	[DataContract(IsReference = true)]
	[KnownType(typeof(Role))]
	[KnownType(typeof(Right))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
	[ExcludeFromCodeCoverage]
	public class RoleRight : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IRoleRight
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
		public long RoleId 
		{ 
			get
			{
				return _roleId;
			}
			set
			{
				if (_roleId != value)
				{
                    PublishChanged("RoleId", _roleId, value);
					ChangeTracker.RecordOriginalValue("RoleId", _roleId);
					if (!IsDeserializing)
					{
						if (this.Role != null && this.Role.Id != value)
						{
							this.Role = null;
						}
					}
					_roleId = value;
					OnPropertyChanged("RoleId");
				}
			}
		}
		private long _roleId;
	
		[DataMember]
		public long RightId 
		{ 
			get
			{
				return _rightId;
			}
			set
			{
				if (_rightId != value)
				{
                    PublishChanged("RightId", _rightId, value);
					ChangeTracker.RecordOriginalValue("RightId", _rightId);
					if (!IsDeserializing)
					{
						if (this.Right != null && this.Right.Id != value)
						{
							this.Right = null;
						}
					}
					_rightId = value;
					OnPropertyChanged("RightId");
				}
			}
		}
		private long _rightId;
	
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
		public DateTime CreateDate {
			get {
				return (_createDate == DateTime.MinValue) ? DateTime.Now : _createDate;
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
	    public System.Nullable<long> ModifyByUserId 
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
					if (_modifyByUserId != null || typeof(System.Nullable<long>) == typeof(string))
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
					        ChangeTracker.RecordOriginalValue("ModifyByUserId", (long)0);
					    }
                        else if (type == TypeExtensions.GetNullableInt16())
					    {
					        ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
					    }
                        else if (type == TypeExtensions.GetNullableDecimal())
					    {
					        ChangeTracker.RecordOriginalValue("ModifyByUserId", (decimal)0);
					    }
					}
					_modifyByUserId = value;
					OnPropertyChanged("ModifyByUserId");
				}
			}
		}
		private System.Nullable<long> _modifyByUserId;
	
		[DataMember]
		public Nullable<System.DateTime> ModifyDate { 
			get {
				return (_modifyDate == null) ? DateTime.Now : _modifyDate;
			}
			set
			{
				if (_modifyDate != value)
				{
                    PublishChanged("ModifyDate", _modifyDate, value);
					if (_modifyDate != null || typeof(System.Nullable<System.DateTime>) == typeof(string))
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
					        ChangeTracker.RecordOriginalValue("ModifyDate", (long)0);
					    }
                        else if (type == TypeExtensions.GetNullableInt16())
					    {
					        ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
					    }
                        else if (type == TypeExtensions.GetNullableDecimal())
					    {
					        ChangeTracker.RecordOriginalValue("ModifyDate", (decimal)0);
					    }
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
		public Role Role
		{
			get { return _role; }
			set
			{
				if (!ReferenceEquals(_role, value))
				{
					var previousValue = _role;
					_role = value;
					FixupRole(previousValue);
					OnNavigationPropertyChanged("Role");
				}
			}
		}
		private Role _role;
	
		[DataMember]
		public Right Right
		{
			get { return _right; }
			set
			{
				if (!ReferenceEquals(_right, value))
				{
					var previousValue = _right;
					_right = value;
					FixupRight(previousValue);
					OnNavigationPropertyChanged("Right");
				}
			}
		}
		private Right _right;
	
		#endregion

        public override string ToString()
        {
            return "RoleRight Id" +" = "+ Id.ToString();
        }

        public RoleRight CopyWithoutIDs()
        {
            RoleRight copy = Copy();
            copy.Id = 0;

            return copy;
        }

        public RoleRight Copy()
        {
            return RoleRightDTO.GetDomainEntityFromDTO(RoleRightDTO.GetDTOFromDomainEntity(this));
        }

        #region ObjectWithChangeTracker Members
		
		[field: NonSerialized]
		private event PropertyChangedEventHandler _propertyChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		protected virtual void OnPropertyChanged(String propertyName)
		{
			if(ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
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

		private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
		{
			if(e.NewState == ObjectState.Deleted)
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
			Role = null;
			Right = null;
		}

		#endregion

		#region Association Fixup
		
		private void FixupRole(Role previousValue)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (previousValue != null && previousValue.RoleRights.Contains(this))
			{
				previousValue.RoleRights.Remove(this);
			}
	
			if (Role != null)
			{
				if (!Role.RoleRights.Contains(this))
				{
					Role.RoleRights.Add(this);
				}
				RoleId = Role.Id;
			}
	
			if (ChangeTracker.ChangeTrackingEnabled)
			{
			    if (ChangeTracker.OriginalValues.ContainsKey("Role") && (ChangeTracker.OriginalValues["Role"] == Role))
				{
					ChangeTracker.OriginalValues.Remove("Role");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Role", previousValue);
				}
				if (Role != null && !Role.ChangeTracker.ChangeTrackingEnabled)
				{
					Role.StartTracking();
				}
			}
		}

		private void FixupRight(Right previousValue)
		{
			if (IsDeserializing)
			{
				return;
			}
	
			if (previousValue != null && previousValue.RoleRights.Contains(this))
			{
				previousValue.RoleRights.Remove(this);
			}
	
			if (Right != null)
			{
				if (!Right.RoleRights.Contains(this))
				{
					Right.RoleRights.Add(this);
				}
				RightId = Right.Id;
			}
	
			if (ChangeTracker.ChangeTrackingEnabled)
			{
			    if (ChangeTracker.OriginalValues.ContainsKey("Right") && (ChangeTracker.OriginalValues["Right"] == Right))
				{
					ChangeTracker.OriginalValues.Remove("Right");
				}
				else
				{
					ChangeTracker.RecordOriginalValue("Right", previousValue);
				}
				if (Right != null && !Right.ChangeTracker.ChangeTrackingEnabled)
				{
					Right.StartTracking();
				}
			}
		}

		#endregion
	}
	#endregion

    public class SearchFilterItem
    {
        public SearchTypeEnum SearchType { get; set; }
    }
}

using System;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using System.ComponentModel;
using FENRIZA.Domain.Core.Entities;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace Landmark.Domain.MainModule.Entities
{
[DataContract(IsReference = true)]
[KnownType(typeof(RoleRight))]
[GeneratedCode("STE-EF", ".NET 4.0"), ExcludeFromCodeCoverage]
public class Right:Publisher, INotifyPropertyChanged, IObjectWithChangeTracker, IPublisher, IRight {
    
    				
    #region Variables and Properties
    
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
                    throw new InvalidOperationException("The property \'Id\' is part of the object\'s key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                }
                _id = value;
                OnPropertyChanged("Id");
            }
        }
    }
    private long _id;
    
    [DataMember]
    public string RightName
    {
        get { return _rightName; }
        set
        {
            if (_rightName != value)
            {
                PublishChanged("RightName", _rightName, value);
                				if (_rightName != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("RightName", _rightName);
                }
                else
                {
                    Type valueInnerType = _rightName.GetDeclaredType<string>();
                    if (valueInnerType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("RightName", DateTime.MinValue);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("RightName", false);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("RightName", 0);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("RightName", 0L);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("RightName", (short)0);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableDecimal())
                    {
						ChangeTracker.RecordOriginalValue("RightName", 0m);
                    }
                }
                _rightName = value;
                OnPropertyChanged("RightName");
            }
        }
    }
    private string _rightName;
    
    [DataMember]
    public string RightDescription
    {
        get { return _rightDescription; }
        set
        {
            if (_rightDescription != value)
            {
                PublishChanged("RightDescription", _rightDescription, value);
                				if (_rightDescription != null || typeof(string) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("RightDescription", _rightDescription);
                }
                else
                {
                    Type valueInnerType = _rightDescription.GetDeclaredType<string>();
                    if (valueInnerType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("RightDescription", DateTime.MinValue);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("RightDescription", false);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("RightDescription", 0);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("RightDescription", 0L);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("RightDescription", (short)0);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableDecimal())
                    {
						ChangeTracker.RecordOriginalValue("RightDescription", 0m);
                    }
                }
                _rightDescription = value;
                OnPropertyChanged("RightDescription");
            }
        }
    }
    private string _rightDescription;
    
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
    public DateTime CreateDate
    {
        get { return _createDate != DateTime.MinValue ? _createDate : DateTime.Now; }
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
                    Type valueInnerType = _modifyByUserId.GetDeclaredType<long?>();
                    if (valueInnerType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableDecimal())
                    {
						ChangeTracker.RecordOriginalValue("ModifyByUserId", 0m);
                    }
                }
                _modifyByUserId = value;
                OnPropertyChanged("ModifyByUserId");
            }
        }
    }
    private Nullable<long> _modifyByUserId;
    
    [DataMember]
    public Nullable<DateTime> ModifyDate
    {
        get { return _modifyDate != null ? _modifyDate : DateTime.Now; }
        set
        {
            if (_modifyDate != value)
            {
                PublishChanged("ModifyDate", _modifyDate, value);
                				if (_modifyDate != null || typeof(Nullable<DateTime>) == typeof(string))
                {
                    ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                }
                else
                {
                    Type valueInnerType = _modifyDate.GetDeclaredType<Nullable<DateTime>>();
                    if (valueInnerType == TypeExtensions.GetNullableDate())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableBool())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", false);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableInt())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableLong())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableInt16())
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                    }
                    else if (valueInnerType == TypeExtensions.GetNullableDecimal())
                    {
						ChangeTracker.RecordOriginalValue("ModifyDate", 0m);
                    }
                }
                _modifyDate = value;
                OnPropertyChanged("ModifyDate");
            }
        }
    }
    private Nullable<DateTime> _modifyDate;

    #endregion
    #region Complex Properties
    
    #endregion
    #region Navigation Properties
    
    [DataMember]
    public TrackableCollection<RoleRight> RoleRights
    {
        get
        {
            if (_roleRights == null)
            {
                _roleRights = new TrackableCollection<RoleRight>();
                _roleRights.CollectionChanged += FixupRoleRights;
            }
            return _roleRights;
        }
        set
        {
            if (!ReferenceEquals(_roleRights, value))
            {if (ChangeTracker.ChangeTrackingEnabled)
            {
                throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
            }
                if (_roleRights != null)
                {
                    _roleRights.CollectionChanged -= FixupRoleRights;
                }
                _roleRights = value;
                if (_roleRights != null)
                {
                    _roleRights.CollectionChanged += FixupRoleRights;
                }
                OnNavigationPropertyChanged("RoleRights");
            }
        }
    }
    private TrackableCollection<RoleRight> _roleRights;

    #endregion

    public override string ToString()
    {
        return RightName;
    }		

	bool _selected;
    public bool Selected
    {
        get { return _selected; }
        set
        {
            _selected = value;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }
    }

	/// <summary>
	/// Returns formatted text to display from the lookup control
	/// </summary>
	/// <value>The display value.</value>
	public string DisplayValue {
		get {
			return this.RightName;
		}
	}

    public Right CopyWithoutIDs()
    {
        Right copy = Copy();
        copy.Id = 0;
        return copy;
    }

    public Right Copy()
    {
        return RightDTO.GetDomainEntityFromDTO(RightDTO.GetDTOFromDomainEntity(this));
    }
    
    #region ChangeTracking

    #region INotifyPropertyChanged Members
    
    public event PropertyChangedEventHandler PropertyChanged;

    event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
    {
        add { _propertyChanged += value; }
        remove { _propertyChanged -= value; }
    }
    private event PropertyChangedEventHandler _propertyChanged;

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
		
		if(ChangeTracker.State == ObjectState.Modified) Dirty = true;
   }

    protected virtual void OnNavigationPropertyChanged(string propertyName)
    {
        if (_propertyChanged != null)
        {
            _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion
    
    #region IObjectWithChangeTracker Members
    
    #region Change Tracking
	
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
    
    void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
    {
        if(e.NewState == ObjectState.Deleted)
        {
            ClearNavigationProperties();
        }
    }

    #endregion
    
    protected bool IsDeserializing {get; private set;}
    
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
        this.RoleRights.Clear();
    }
    #endregion
    #endregion
    #region Associations
    
    private void FixupRoleRights(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (IsDeserializing)
        {
            return;
        }

        if (e.NewItems != null)
        {
            foreach (RoleRight item in e.NewItems)
            {
                item.Right = this;
                				if(ChangeTracker.ChangeTrackingEnabled)
				{
					if(!item.ChangeTracker.ChangeTrackingEnabled)
					{
						item.StartTracking();
					}
					ChangeTracker.RecordAdditionToCollectionProperties("RoleRights", item);
				}
				
            }
        }

        if (e.OldItems != null)
        {
            foreach (RoleRight item in e.OldItems)
            {
                if (ReferenceEquals(item.Right, this))
                {
                    item.Right = null;
                }
                				if(ChangeTracker.ChangeTrackingEnabled)
				{
					ChangeTracker.RecordRemovalFromCollectionProperties("RoleRights", item);
				}
            }
        }
    }

    #endregion
    
	public class FixedRights
	{

		public const string PostReceipt = "postreceipt";
	}
}
}

using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference=true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class Nickname : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, INickname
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
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    PublishChanged("Name", _name, value);
                    if (_name != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Name", _name);
                    }
                    else
                    {
                        var propertyType = TypeExtensions.GetDeclaredType(_name);
                        if(propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Name", DateTime.MinValue);
                        }
                        else if(propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Name", false);
                        }
                        else if(propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Name", default(int));
                        }
                        else if(propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Name", default(long));
                        }
                        else if(propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Name", default(short));
                        }
                        else if(propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Name", default(decimal));
                        }
                    }
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        private string _name;
    
        [DataMember]
        public string Nickname1
        {
            get { return _nickname1; }
            set
            {
                if (_nickname1 != value)
                {
                    PublishChanged("Nickname1", _nickname1, value);
                    if (_nickname1 != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Nickname1", _nickname1);
                    }
                    else
                    {
                        var propertyType = TypeExtensions.GetDeclaredType(_nickname1);
                        if(propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Nickname1", DateTime.MinValue);
                        }
                        else if(propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Nickname1", false);
                        }
                        else if(propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Nickname1", default(int));
                        }
                        else if(propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Nickname1", default(long));
                        }
                        else if(propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Nickname1", default(short));
                        }
                        else if(propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Nickname1", default(decimal));
                        }
                    }
                    _nickname1 = value;
                    OnPropertyChanged("Nickname1");
                }
            }
        }
        private string _nickname1;

        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate == DateTime.MinValue ? DateTime.Now : _createDate; }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    var origval = (DateTime?)(_createDate);
                    ChangeTracker.RecordOriginalValue("CreateDate", origval);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private DateTime _createDate;
    
        [DataMember]
        public DateTime? ModifyDate
        {
            get { return _modifyDate == null ? DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null || typeof(DateTime?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var propertyType = TypeExtensions.GetDeclaredType(_modifyDate);
                        if(propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if(propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if(propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(int));
                        }
                        else if(propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(long));
                        }
                        else if(propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(short));
                        }
                        else if(propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(decimal));
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private DateTime? _modifyDate;

        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    var origval = (long?)(_createByUserId);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", origval);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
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
                        var propertyType = TypeExtensions.GetDeclaredType(_modifyByUserId);
                        if(propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if(propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if(propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(int));
                        }
                        else if(propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(long));
                        }
                        else if(propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(short));
                        }
                        else if(propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(decimal));
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;

        #endregion

        #region Change Tracking
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker { get { if (_changeTracker == null)
                                                         {
                                                             _changeTracker = new ObjectChangeTracker();
                                                             _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                                                         }
                                                         return _changeTracker; } set { if (_changeTracker != null)
                                                                                        {
                                                                                            _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                                                                                        }
                                                                                        _changeTracker = value;
                                                                                        if (_changeTracker != null)
                                                                                        {
                                                                                            _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                                                                                        } } }

        private ObjectChangeTracker _changeTracker;

        #endregion

        #region INotifyPropertyChanged Members
    
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added &&
                ChangeTracker.State != ObjectState.Deleted)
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
    
        protected virtual void OnNavigationPropertyChanged(string propertyName)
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

        #endregion
    
        #region Entity Cleanup

        /// <summary>
        /// Clears collection and reference properties when entity is deleted so entire object graph can be garbage collected
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

        #region Serialization

        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Handle new state value being set on the Change Tracking Object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Fixes the change tracker after the object has been deserialized.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion
    }
}

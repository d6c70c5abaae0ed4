using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;
using System.ComponentModel;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(WorkStation))]
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class WorkStationPrinter : Publisher ,IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IWorkStationPrinter
    {
        private System.Int64 _id;
        private System.Int64 _workStationId;
        private System.String _printerName;
        private System.Boolean _report;
        private System.Boolean _label;
        private System.Boolean _image;
        private System.Int64 _createByUserId;
        private System.DateTime _createDate;
        private Nullable<System.Int64> _modifyByUserId;
        private Nullable<System.DateTime> _modifyDate;
        private WorkStation _workStation;

        public WorkStationPrinter()
        {
        }

    	[DataMember]
    	public System.Int64 Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    PublishChanged("Id", _id, value);
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new System.InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public System.Int64 WorkStationId
        {
            get { return _workStationId; }
            set
            {
                if (_workStationId != value)
                {
                    PublishChanged("WorkStationId", _workStationId, value);

                    var oldValue = _workStationId;
                    ChangeTracker.RecordOriginalValue("WorkStationId", oldValue);
                    if (!IsDeserializing)
                    {
                        if (WorkStation != null && WorkStation.Id != value)
                        {
                            WorkStation = null;
                        }
                    }
                    _workStationId = value;
                    OnPropertyChanged("WorkStationId");
                }
            }
        }

        [DataMember]
        public System.String PrinterName
        {
            get { return _printerName; }
            set
            {
                if (_printerName != value)
                {
                    PublishChanged("PrinterName", _printerName, value);

                    var oldValue = _printerName;
                    if (oldValue is String || typeof(System.String) == typeof(System.String))
                    {
                        ChangeTracker.RecordOriginalValue("PrinterName", oldValue);
                    }
                    else
                    {
                        var type = oldValue.GetDeclaredType();
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PrinterName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PrinterName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PrinterName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PrinterName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PrinterName", (Int16)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PrinterName", (decimal)0);
                        }
                    }

                    _printerName = value;
                    OnPropertyChanged("PrinterName");
                }
            }
        }

        [DataMember]
        public System.Boolean Report
        {
            get { return _report; }
            set
            {
                if (_report != value)
                {
                    PublishChanged("Report", _report, value);

                    var oldValue = _report;
                    ChangeTracker.RecordOriginalValue("Report", oldValue);
                    _report = value;
                    OnPropertyChanged("Report");
                }
            }
        }

        [DataMember]
        public System.Boolean Label
        {
            get { return _label; }
            set
            {
                if (_label != value)
                {
                    PublishChanged("Label", _label, value);

                    var oldValue = _label;
                    ChangeTracker.RecordOriginalValue("Label", oldValue);
                    _label = value;
                    OnPropertyChanged("Label");
                }
            }
        }

        [DataMember]
        public System.Boolean Image
        {
            get { return _image; }
            set
            {
                if (_image != value)
                {
                    PublishChanged("Image", _image, value);

                    var oldValue = _image;
                    ChangeTracker.RecordOriginalValue("Image", oldValue);
                    _image = value;
                    OnPropertyChanged("Image");
                }
            }
        }

        [DataMember]
        public System.Int64 CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);

                    var oldValue = _createByUserId;
                    ChangeTracker.RecordOriginalValue("CreateByUserId", oldValue);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }

[DataMember]
public System.DateTime CreateDate
{
    get { return _createDate == DateTime.MinValue ? DateTime.Now : _createDate; }
    set
    {
        if (_createDate != value)
        {
            PublishChanged("CreateDate", _createDate, value);

            var oldValue = _createDate;
            ChangeTracker.RecordOriginalValue("CreateDate", oldValue);
            _createDate = value;
            OnPropertyChanged("CreateDate");
        }
    }
}
    	[DataMember]
    	public Nullable<System.Int64> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);

                    var oldValue = _modifyByUserId;
                    if (oldValue != null || typeof(Nullable<System.Int64>) == typeof(System.String))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", oldValue);
                    }
                    else
                    {
                        var type = oldValue.GetDeclaredType();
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
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0);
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
    
	    [DataMember]
	    public Nullable<System.DateTime> ModifyDate
	    {
		    get
		    {
				return _modifyDate == null ? DateTime.Now : _modifyDate;

		    }
		    set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);

                    var oldValue = _modifyDate;
                    if (oldValue != null || typeof(Nullable<System.DateTime>) == typeof(System.String))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", oldValue);
                    }
                    else
                    {
                        var type = oldValue.GetDeclaredType();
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
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0);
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


        [DataMember]
        public WorkStation WorkStation
        {
            get { return _workStation; }
            set
            {
                if (!ReferenceEquals(_workStation, value))
                {
                    var previousValue = _workStation;
                    _workStation = value;
                    FixupWorkStation(previousValue);
                    OnNavigationPropertyChanged("WorkStation");
                }
            }
        }

	    protected virtual void OnPropertyChanged(String propertyName)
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
            WorkStation = null;
        }

        private ObjectChangeTracker _changeTracker;

        private void FixupWorkStation(WorkStation previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.WorkStationPrinters.Contains(this))
            {
                previousValue.WorkStationPrinters.Remove(this);
            }

            if (WorkStation != null)
            {
                if (!WorkStation.WorkStationPrinters.Contains(this))
                {
                    WorkStation.WorkStationPrinters.Add(this);
                }
                if (WorkStationId != WorkStation.Id)
                {
                    WorkStationId = WorkStation.Id;
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("WorkStation")
                    && (ChangeTracker.OriginalValues["WorkStation"] == WorkStation))
                {
                    ChangeTracker.OriginalValues.Remove("WorkStation");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("WorkStation", previousValue);
                }
                if (WorkStation != null && !WorkStation.ChangeTracker.ChangeTrackingEnabled)
                {
                    WorkStation.StartTracking();
                }
            }
        }

    }
}

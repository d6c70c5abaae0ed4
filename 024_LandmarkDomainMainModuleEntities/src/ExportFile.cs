using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class ExportFile : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IExportFile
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
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public string ExportFormat
        {
            get { return _exportFormat; }
            set
            {
                if (_exportFormat != value)
                {
                    PublishChanged("ExportFormat", _exportFormat, value);
                    RecordOriginalPropertyValue("ExportFormat", _exportFormat);
                    _exportFormat = value;
                    OnPropertyChanged("ExportFormat");
                }
            }
        }
        private string _exportFormat;
    
        [DataMember]
        public string ExportFormatDesc
        {
            get { return _exportFormatDesc; }
            set
            {
                if (_exportFormatDesc != value)
                {
                    PublishChanged("ExportFormatDesc", _exportFormatDesc, value);
                    RecordOriginalPropertyValue("ExportFormatDesc", _exportFormatDesc);
                    _exportFormatDesc = value;
                    OnPropertyChanged("ExportFormatDesc");
                }
            }
        }
        private string _exportFormatDesc;
    
        [DataMember]
        public string AcceptanceCode
        {
            get { return _acceptanceCode; }
            set
            {
                if (_acceptanceCode != value)
                {
                    PublishChanged("AcceptanceCode", _acceptanceCode, value);
                    RecordOriginalPropertyValue("AcceptanceCode", _acceptanceCode);
                    _acceptanceCode = value;
                    OnPropertyChanged("AcceptanceCode");
                }
            }
        }
        private string _acceptanceCode;
    
        [DataMember]
        public string ExportFileName
        {
            get { return _exportFileName; }
            set
            {
                if (_exportFileName != value)
                {
                    PublishChanged("ExportFileName", _exportFileName, value);
                    RecordOriginalPropertyValue("ExportFileName", _exportFileName);
                    _exportFileName = value;
                    OnPropertyChanged("ExportFileName");
                }
            }
        }
        private string _exportFileName;
    
        [DataMember]
        public bool? ExportPending
        {
            get { return _exportPending; }
            set
            {
                if (_exportPending != value)
                {
                    PublishChanged("ExportPending", _exportPending, value);
                    RecordOriginalPropertyValue("ExportPending", _exportPending);
                    _exportPending = value;
                    OnPropertyChanged("ExportPending");
                }
            }
        }
        private bool? _exportPending;
    
        [DataMember]
        public long? ExportFileNumber
        {
            get { return _exportFileNumber; }
            set
            {
                if (_exportFileNumber != value)
                {
                    PublishChanged("ExportFileNumber", _exportFileNumber, value);
                    RecordOriginalPropertyValue("ExportFileNumber", _exportFileNumber);
                    _exportFileNumber = value;
                    OnPropertyChanged("ExportFileNumber");
                }
            }
        }
        private long? _exportFileNumber;
    
        [DataMember]
        public DateTime? LastExportDate
        {
            get { return _lastExportDate; }
            set
            {
                if (_lastExportDate != value)
                {
                    PublishChanged("LastExportDate", _lastExportDate, value);
                    RecordOriginalPropertyValue("LastExportDate", _lastExportDate);
                    _lastExportDate = value;
                    OnPropertyChanged("LastExportDate");
                }
            }
        }
        private DateTime? _lastExportDate;
    
        [DataMember]
        public DateTime? BackDate
        {
            get { return _backDate; }
            set
            {
                if (_backDate != value)
                {
                    PublishChanged("BackDate", _backDate, value);
                    RecordOriginalPropertyValue("BackDate", _backDate);
                    _backDate = value;
                    OnPropertyChanged("BackDate");
                }
            }
        }
        private DateTime? _backDate;
    
        [DataMember]
        public string BookTypes
        {
            get { return _bookTypes; }
            set
            {
                if (_bookTypes != value)
                {
                    PublishChanged("BookTypes", _bookTypes, value);
                    RecordOriginalPropertyValue("BookTypes", _bookTypes);
                    _bookTypes = value;
                    OnPropertyChanged("BookTypes");
                }
            }
        }
        private string _bookTypes;
    
        [DataMember]
        public string LastExportCFN
        {
            get { return _lastExportCFN; }
            set
            {
                if (_lastExportCFN != value)
                {
                    PublishChanged("LastExportCFN", _lastExportCFN, value);
                    RecordOriginalPropertyValue("LastExportCFN", _lastExportCFN);
                    _lastExportCFN = value;
                    OnPropertyChanged("LastExportCFN");
                }
            }
        }
        private string _lastExportCFN;
    
        [DataMember]
        public string LastReleasedClerkFileNumber
        {
            get { return _lastReleasedClerkFileNumber; }
            set
            {
                if (_lastReleasedClerkFileNumber != value)
                {
                    PublishChanged("LastReleasedClerkFileNumber", _lastReleasedClerkFileNumber, value);
                    RecordOriginalPropertyValue("LastReleasedClerkFileNumber", _lastReleasedClerkFileNumber);
                    _lastReleasedClerkFileNumber = value;
                    OnPropertyChanged("LastReleasedClerkFileNumber");
                }
            }
        }
        private string _lastReleasedClerkFileNumber;
    
        [DataMember]
        public DateTime? ReleasedThroughDate
        {
            get { return _releasedThroughDate; }
            set
            {
                if (_releasedThroughDate != value)
                {
                    PublishChanged("ReleasedThroughDate", _releasedThroughDate, value);
                    RecordOriginalPropertyValue("ReleasedThroughDate", _releasedThroughDate);
                    _releasedThroughDate = value;
                    OnPropertyChanged("ReleasedThroughDate");
                }
            }
        }
        private DateTime? _releasedThroughDate;
    
        [DataMember]
        public string ReleasedThroughCFN
        {
            get { return _releasedThroughCFN; }
            set
            {
                if (_releasedThroughCFN != value)
                {
                    PublishChanged("ReleasedThroughCFN", _releasedThroughCFN, value);
                    RecordOriginalPropertyValue("ReleasedThroughCFN", _releasedThroughCFN);
                    _releasedThroughCFN = value;
                    OnPropertyChanged("ReleasedThroughCFN");
                }
            }
        }
        private string _releasedThroughCFN;
    
        [DataMember]
        public string ReleasedThroughBook
        {
            get { return _releasedThroughBook; }
            set
            {
                if (_releasedThroughBook != value)
                {
                    PublishChanged("ReleasedThroughBook", _releasedThroughBook, value);
                    RecordOriginalPropertyValue("ReleasedThroughBook", _releasedThroughBook);
                    _releasedThroughBook = value;
                    OnPropertyChanged("ReleasedThroughBook");
                }
            }
        }
        private string _releasedThroughBook;
    
        [DataMember]
        public string ReleasedThroughPage
        {
            get { return _releasedThroughPage; }
            set
            {
                if (_releasedThroughPage != value)
                {
                    PublishChanged("ReleasedThroughPage", _releasedThroughPage, value);
                    RecordOriginalPropertyValue("ReleasedThroughPage", _releasedThroughPage);
                    _releasedThroughPage = value;
                    OnPropertyChanged("ReleasedThroughPage");
                }
            }
        }
        private string _releasedThroughPage;
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    RecordOriginalPropertyValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    RecordOriginalPropertyValue("CreateDate", _createDate);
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
                    RecordOriginalPropertyValue("ModifyByUserId", _modifyByUserId);
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private long? _modifyByUserId;
    
        [DataMember]
        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    RecordOriginalPropertyValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private DateTime? _modifyDate;
    
        [DataMember]
        public DateTime? LastExportDatePrev
        {
            get { return _lastExportDatePrev; }
            set
            {
                if (_lastExportDatePrev != value)
                {
                    PublishChanged("LastExportDatePrev", _lastExportDatePrev, value);
                    RecordOriginalPropertyValue("LastExportDatePrev", _lastExportDatePrev);
                    _lastExportDatePrev = value;
                    OnPropertyChanged("LastExportDatePrev");
                }
            }
        }
        private DateTime? _lastExportDatePrev;
    
        [DataMember]
        public string LastExportCFNPrev
        {
            get { return _lastExportCFNPrev; }
            set
            {
                if (_lastExportCFNPrev != value)
                {
                    PublishChanged("LastExportCFNPrev", _lastExportCFNPrev, value);
                    RecordOriginalPropertyValue("LastExportCFNPrev", _lastExportCFNPrev);
                    _lastExportCFNPrev = value;
                    OnPropertyChanged("LastExportCFNPrev");
                }
            }
        }
        private string _lastExportCFNPrev;
    
        [DataMember]
        public bool? NONGaHistoricExport
        {
            get { return _nONGaHistoricExport; }
            set
            {
                if (_nONGaHistoricExport != value)
                {
                    PublishChanged("NONGaHistoricExport", _nONGaHistoricExport, value);
                    RecordOriginalPropertyValue("NONGaHistoricExport", _nONGaHistoricExport);
                    _nONGaHistoricExport = value;
                    OnPropertyChanged("NONGaHistoricExport");
                }
            }
        }
        private bool? _nONGaHistoricExport;
    
        [DataMember]
        public DateTime? HistoricFromDate
        {
            get { return _historicFromDate; }
            set
            {
                if (_historicFromDate != value)
                {
                    PublishChanged("HistoricFromDate", _historicFromDate, value);
                    RecordOriginalPropertyValue("HistoricFromDate", _historicFromDate);
                    _historicFromDate = value;
                    OnPropertyChanged("HistoricFromDate");
                }
            }
        }
        private DateTime? _historicFromDate;
    
        [DataMember]
        public DateTime? HistoricToDate
        {
            get { return _historicToDate; }
            set
            {
                if (_historicToDate != value)
                {
                    PublishChanged("HistoricToDate", _historicToDate, value);
                    RecordOriginalPropertyValue("HistoricToDate", _historicToDate);
                    _historicToDate = value;
                    OnPropertyChanged("HistoricToDate");
                }
            }
        }
        private DateTime? _historicToDate;

        #endregion
        #region Navigation Properties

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

        // Records the original value; a null nullable value is recorded as the default of its underlying type
        private void RecordOriginalPropertyValue<T>(string propertyName, T originalValue)
        {
            if (originalValue != null || typeof(T) == typeof(string))
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }

            Type declaredType = TypeExtensions.GetDeclaredType(originalValue);
            if (declaredType == TypeExtensions.GetNullableDate())
                ChangeTracker.RecordOriginalValue(propertyName, DateTime.MinValue);
            else if (declaredType == TypeExtensions.GetNullableBool())
                ChangeTracker.RecordOriginalValue(propertyName, false);
            else if (declaredType == TypeExtensions.GetNullableInt())
                ChangeTracker.RecordOriginalValue(propertyName, 0);
            else if (declaredType == TypeExtensions.GetNullableLong())
                ChangeTracker.RecordOriginalValue(propertyName, 0L);
            else if (declaredType == TypeExtensions.GetNullableInt16())
                ChangeTracker.RecordOriginalValue(propertyName, (short)0);
            else if (declaredType == TypeExtensions.GetNullableDecimal())
                ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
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
        }

        #endregion
        #region Association Fixup

        #endregion
    }
}

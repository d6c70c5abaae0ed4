using System;
using System.Collections.Specialized;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Document))]
    [KnownType(typeof(Order))]
    [KnownType(typeof(RedactionRequest))]
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class Queue : Publisher, INotifyPropertyChanged, IObjectWithChangeTracker, IPublisher, IQueue
    {
        #region Primitive Properties
        private bool _selected;

        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString() { return Description + " (" + Id + ")"; }

        [DataMember]
        public string Location { get; set; }

        public static Queue CreateNew()
        {
            return new Queue
            {
                DocumentId = 0,
                QueueType = 0,
                Description = "",
                Comment = "",
                OwnerId = 0,
                OwnerName = ""
            };
        }
        [DataMember]
        public QueueItemType QueueItemType
        {
            get
            {
                if (!this.QueueType.HasValue)
                {
                    return QueueItemType.belmetro;
                }
                return (QueueItemType)this.QueueType.Value;      
            }
            set //Don't remove, need for json to obj
            {
            }
        }

        [DataMember]
        public bool OpenFromManageQueues { get; set; }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
                OnNavigationPropertyChanged("Selected");
            }
        }

        public string InMemoryQueueDescription { get; set; }

        public string DisplayValue
        {
            get { return InMemoryQueueDescription; }
        }

        public bool IsIndexing123 => QueueItemType == QueueItemType.IndexingMode1 ||
                                     QueueItemType == QueueItemType.IndexingMode2 ||
                                     QueueItemType == QueueItemType.IndexingMode3;

        #endregion

        #region Constructors
        public Queue()
        {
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
                    PublishChanged("Id", _id , value);
                    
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
        public Nullable<int> QueueType
        {
            get { return _queueType; }
            set
            {
                if (_queueType != value)
                {
                    PublishChanged("QueueType", _queueType, value);
                    if (_queueType != null || typeof(Nullable<int> ) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("QueueType", _queueType);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _queueType.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("QueueType", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("QueueType", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("QueueType", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("QueueType", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("QueueType", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("QueueType", 0m);
                        }
                    }
                    _queueType = value;
                    OnPropertyChanged("QueueType");
                }
            }
        }

        private int? _queueType;
    
        [DataMember]
        public Nullable<long> DocumentId
        {
            get { return _documentId; }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    if (_documentId != null || typeof(Nullable<long> ) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DocumentId", _documentId);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _documentId.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", 0m);
                        }
                    }

                    if (!IsDeserializing && Document != null)
                    {
                        if (Document.Id != value)
                        {
                            Document = null;
                        }
                    }
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }

        private long? _documentId;
    
        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    if (_description != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Description", _description);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _description.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Description", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Description", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Description", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Description", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Description", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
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
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (_comment != value)
                {
                    PublishChanged("Comment", _comment, value);
                    if (_comment != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Comment", _comment);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _comment.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Comment", 0m);
                        }
                    }
                    _comment = value;
                    OnPropertyChanged("Comment");
                }
            }
        }
        private string _comment;
    
        [DataMember]
        public Nullable<long> OwnerId
        {
            get { return _ownerId; }
            set
            {
                if (_ownerId != value)
                {
                    PublishChanged("OwnerId", _ownerId, value);
                    if (_ownerId != null || typeof(Nullable<long> ) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OwnerId", _ownerId);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _ownerId.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerId", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerId", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerId", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerId", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerId", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerId", 0m);
                        }
                    }
                    _ownerId = value;
                    OnPropertyChanged("OwnerId");
                }
            }
        }
        private long? _ownerId;
    
        [DataMember]
        public string OwnerName
        {
            get { return _ownerName; }
            set
            {
                if (_ownerName != value)
                {
                    PublishChanged("OwnerName", _ownerName, value);
                    if (_ownerName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OwnerName", _ownerName);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _ownerName.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerName", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerName", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerName", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerName", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerName", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("OwnerName", 0m);
                        }
                    }
                    _ownerName = value;
                    OnPropertyChanged("OwnerName");
                }
            }
        }
        private string _ownerName;
    
        [DataMember]
        public Nullable<System.DateTime> CompleteDate
        {
            get { return _completeDate; }
            set
            {
                if (_completeDate != value)
                {
                    PublishChanged("CompleteDate", _completeDate, value);
                    if (_completeDate != null || typeof(Nullable<System.DateTime> ) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("CompleteDate", _completeDate);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _completeDate.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CompleteDate", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CompleteDate", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CompleteDate", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CompleteDate", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CompleteDate", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CompleteDate", 0m);
                        }
                    }
                    _completeDate = value;
                    OnPropertyChanged("CompleteDate");
                }
            }
        }
        private System.DateTime? _completeDate;
    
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
            get { return _createDate == DateTime.MinValue ? DateTime.Now : _createDate; }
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
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId != null || typeof(Nullable<long> ) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _modifyByUserId.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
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
        public Nullable<System.DateTime> ModifyDate
        {
            get { return _modifyDate ?? DateTime.Now; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null || typeof(Nullable<System.DateTime> ) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _modifyDate.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0m);
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<bool> Hold
        {
            get { return _hold; }
            set
            {
                if (_hold != value)
                {
                    PublishChanged("Hold", _hold, value);
                    if (_hold != null || typeof(Nullable<bool> ) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Hold", _hold);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _hold.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Hold", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Hold", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Hold", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Hold", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Hold", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Hold", 0m);
                        }
                    }
                    _hold = value;
                    OnPropertyChanged("Hold");
                }
            }
        }

        private bool? _hold;
    
        [DataMember]
        public Nullable<long> HoldId
        {
            get { return _holdId; }
            set
            {
                if (_holdId != value)
                {
                    PublishChanged("HoldId", _holdId, value);
                    if (_holdId != null || typeof(Nullable<long> ) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("HoldId", _holdId);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _holdId.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("HoldId", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("HoldId", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("HoldId", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("HoldId", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("HoldId", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("HoldId", 0m);
                        }
                    }
                    _holdId = value;
                    OnPropertyChanged("HoldId");
                }
            }
        }
        private Nullable<long> _holdId;
    
        [DataMember]
        public Nullable<System.DateTime> HoldDate
        {
            get { return _holdDate; }
            set
            {
                if (_holdDate != value)
                {
                    PublishChanged("HoldDate", _holdDate, value);
                    if (_holdDate != null || typeof(Nullable<System.DateTime> ) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("HoldDate", _holdDate);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _holdDate.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("HoldDate", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("HoldDate", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("HoldDate", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("HoldDate", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("HoldDate", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("HoldDate", 0m);
                        }
                    }
                    _holdDate = value;
                    OnPropertyChanged("HoldDate");
                }
            }
        }
        private Nullable<System.DateTime> _holdDate;
    
        [DataMember]
        public Nullable<long> OrderId
        {
            get { return _orderId; }
            set
            {
                if (_orderId != value)
                {
                    PublishChanged("OrderId", _orderId, value);
                    if (_orderId != null || typeof(Nullable<long> ) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("OrderId", _orderId);
                    }
                    else
                    {
                        // For value types, the original value defaults to an actual value, not null, the first time that the property is changed.
                        var propertyType = _orderId.GetDeclaredType();
                        if (propertyType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", DateTime.MinValue);
                        }
                        else if (propertyType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", false);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", 0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", (long)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", (short)0);
                        }
                        else if (propertyType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId", 0m);
                        }
                    }

                    if (!IsDeserializing && Order != null)
                    {
                        if (Order.Id != value)
                        {
                            Order = null;
                        }
                    }
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        private long? _orderId;
    
        #endregion

        #region Navigation Properties
    
        [DataMember]
        public Document Document
        {
            get { return _document; }
            set
            {
                if (!ReferenceEquals(_document, value))
                {
                    var previousValue = _document;
                    _document = value;
                    FixupDocument(previousValue);
                    OnNavigationPropertyChanged("Document");
                }
            }
        }
        private Document _document;
    
        [DataMember]
        public Order Order
        {
            get { return _order; }
            set
            {
                if (!ReferenceEquals(_order, value))
                {
                    var previousValue = _order;
                    _order = value;
                    FixupOrder(previousValue);
                    OnNavigationPropertyChanged("Order");
                }
            }
        }
        private Order _order;
    
        [DataMember]
        public TrackableCollection<RedactionRequest> RedactionRequests
        {
            get
            {
                if (_redactionRequests == null)
                {
                    _redactionRequests = new TrackableCollection<RedactionRequest>();
                    _redactionRequests.CollectionChanged += FixupRedactionRequests;
                }
                return _redactionRequests;
            }
            set
            {
                if (!ReferenceEquals(_redactionRequests, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_redactionRequests != null)
                    {
                        _redactionRequests.CollectionChanged -= FixupRedactionRequests;
                    }
                    _redactionRequests = value;
                    if (_redactionRequests != null)
                    {
                        _redactionRequests.CollectionChanged += FixupRedactionRequests;
                    }
                    OnNavigationPropertyChanged("RedactionRequests");
                }
            }
        }
        private TrackableCollection<RedactionRequest> _redactionRequests;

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

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged { add { _propertyChanged += value; } remove { _propertyChanged -= value; } }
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
            Document = null;
            Order = null;
            RedactionRequests.Clear();
        }

        #endregion

        #region Association Fixup
    
        private void FixupDocument(Document previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Queues.Contains(this))
            {
                previousValue.Queues.Remove(this);
            }
    
            if (Document != null)
            {
                if (!Document.Queues.Contains(this))
                {
                    Document.Queues.Add(this);
                }
                DocumentId = Document.Id;
            }
            else if (!skipKeys)
            {
                DocumentId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Document")
                    && (ChangeTracker.OriginalValues["Document"] == Document))
                {
                    ChangeTracker.OriginalValues.Remove("Document");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Document", previousValue);
                }
                if (Document != null && !Document.ChangeTracker.ChangeTrackingEnabled)
                {
                    Document.StartTracking();
                }
            }
        }
    
        private void FixupOrder(Order previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Queues.Contains(this))
            {
                previousValue.Queues.Remove(this);
            }
    
            if (Order != null)
            {
                if (!Order.Queues.Contains(this))
                {
                    Order.Queues.Add(this);
                }
                OrderId = Order.Id;
            }
            else if (!skipKeys)
            {
                OrderId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Order")
                    && (ChangeTracker.OriginalValues["Order"] == Order))
                {
                    ChangeTracker.OriginalValues.Remove("Order");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Order", previousValue);
                }
                if (Order != null && !Order.ChangeTracker.ChangeTrackingEnabled)
                {
                    Order.StartTracking();
                }
            }
        }
    
        private void FixupRedactionRequests(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (RedactionRequest item in e.NewItems)
                {
                    item.Queue = this;
                    if (ChangeTracker.ChangeTrackingEnabled) 
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RedactionRequests", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (RedactionRequest item in e.OldItems)
                {
                    if (ReferenceEquals(item.Queue, this))
                    {
                        item.Queue = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RedactionRequests", item);
                    }
                }
            }
        }

        #endregion

    }}

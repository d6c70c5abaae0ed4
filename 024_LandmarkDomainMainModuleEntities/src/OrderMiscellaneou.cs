using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FENRIZA.Domain.Core.Entities;
using System.Linq;



#pragma warning disable 1591

namespace Landmark.Domain.MainModule.Entities {
    [DataContract(IsReference = true)]
    [KnownType(typeof(DocumentType))]
    [KnownType(typeof(Order))]
    [KnownType(typeof(User))]
    [ExcludeFromCodeCoverage]
	[SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Generated code.")]
	[SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1204:StaticElementsMustAppearBeforeInstanceElements", Justification = "Generated code.")]
	[SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Generated code.")]
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
	public class OrderMiscellaneou : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IOrderMiscellaneou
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
        public Nullable<long> OrderId
        {
            get { return _orderId; }
            set
            {
                if (_orderId != value)
                {
                    PublishChanged("OrderId", _orderId, value);
    				if(this._orderId != null || typeof(Nullable<long>) == typeof(string)){
    					ChangeTracker.RecordOriginalValue("OrderId", _orderId);
    				}
    				else {
    					var nullableType = _orderId.GetDeclaredType();
    					if( nullableType == TypeExtensions.GetNullableDate() ){
    						ChangeTracker.RecordOriginalValue("OrderId", DateTime.MinValue);
    					} else if( nullableType == TypeExtensions.GetNullableBool() ){
    						ChangeTracker.RecordOriginalValue("OrderId", false);
    					} else if( nullableType == TypeExtensions.GetNullableInt() ){
    						ChangeTracker.RecordOriginalValue("OrderId", 0);
    					} else if( nullableType == TypeExtensions.GetNullableLong() ){
    						ChangeTracker.RecordOriginalValue("OrderId", (long)0);
    					} else if( nullableType == TypeExtensions.GetNullableInt16() ){
    						ChangeTracker.RecordOriginalValue("OrderId", (short)0);
    					} else if( nullableType == TypeExtensions.GetNullableDecimal() ){
    						ChangeTracker.RecordOriginalValue("OrderId", default(decimal));
    					}
    				}
    				if (!IsDeserializing && Order != null && Order.Id != value)
                    {
                        Order = null;
                    }
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        private Nullable<long> _orderId;
    
        [DataMember]
        public Nullable<long> DocumentTypeId
        {
            get { return _documentTypeId; }
            set
            {
                if (_documentTypeId != value)
                {
                    PublishChanged("DocumentTypeId", _documentTypeId, value);
    				if(this._documentTypeId != null || typeof(Nullable<long>) == typeof(string)){
    					ChangeTracker.RecordOriginalValue("DocumentTypeId", _documentTypeId);
    				}
    				else {
    					var nullableType = _documentTypeId.GetDeclaredType();
    					if( nullableType == TypeExtensions.GetNullableDate() ){
    						ChangeTracker.RecordOriginalValue("DocumentTypeId", DateTime.MinValue);
    					} else if( nullableType == TypeExtensions.GetNullableBool() ){
    						ChangeTracker.RecordOriginalValue("DocumentTypeId", false);
    					} else if( nullableType == TypeExtensions.GetNullableInt() ){
    						ChangeTracker.RecordOriginalValue("DocumentTypeId", 0);
    					} else if( nullableType == TypeExtensions.GetNullableLong() ){
    						ChangeTracker.RecordOriginalValue("DocumentTypeId", (long)0);
    					} else if( nullableType == TypeExtensions.GetNullableInt16() ){
    						ChangeTracker.RecordOriginalValue("DocumentTypeId", (short)0);
    					} else if( nullableType == TypeExtensions.GetNullableDecimal() ){
    						ChangeTracker.RecordOriginalValue("DocumentTypeId", default(decimal));
    					}
    				}
    				if (!IsDeserializing && DocumentType != null && DocumentType.Id != value)
                    {
                        DocumentType = null;
                    }
                    _documentTypeId = value;
                    OnPropertyChanged("DocumentTypeId");
                }
            }
        }
        private Nullable<long> _documentTypeId;
    
        [DataMember]
        public string Comments
        {
            get { return _comments; }
            set
            {
                if (_comments != value)
                {
                    PublishChanged("Comments", _comments, value);
    				if(this._comments != null || typeof(string) == typeof(string)){
    					ChangeTracker.RecordOriginalValue("Comments", _comments);
    				}
    				else {
    					var nullableType = _comments.GetDeclaredType();
    					if( nullableType == TypeExtensions.GetNullableDate() ){
    						ChangeTracker.RecordOriginalValue("Comments", DateTime.MinValue);
    					} else if( nullableType == TypeExtensions.GetNullableBool() ){
    						ChangeTracker.RecordOriginalValue("Comments", false);
    					} else if( nullableType == TypeExtensions.GetNullableInt() ){
    						ChangeTracker.RecordOriginalValue("Comments", 0);
    					} else if( nullableType == TypeExtensions.GetNullableLong() ){
    						ChangeTracker.RecordOriginalValue("Comments", (long)0);
    					} else if( nullableType == TypeExtensions.GetNullableInt16() ){
    						ChangeTracker.RecordOriginalValue("Comments", (short)0);
    					} else if( nullableType == TypeExtensions.GetNullableDecimal() ){
    						ChangeTracker.RecordOriginalValue("Comments", default(decimal));
    					}
    				}
                    _comments = value;
                    OnPropertyChanged("Comments");
                }
            }
        }
        private string _comments;
    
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
    				if (!IsDeserializing && CreateByUser != null && CreateByUser.Id != value)
                    {
                        CreateByUser = null;
                    }
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate == DateTime.MinValue ? DateTime.Now : _createDate; }   //defaults to the current Date
            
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
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
    				if(this._modifyByUserId != null || typeof(Nullable<long>) == typeof(string)){
    					ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
    				}
    				else {
    					var nullableType = _modifyByUserId.GetDeclaredType();
    					if( nullableType == TypeExtensions.GetNullableDate() ){
    						ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
    					} else if( nullableType == TypeExtensions.GetNullableBool() ){
    						ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
    					} else if( nullableType == TypeExtensions.GetNullableInt() ){
    						ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
    					} else if( nullableType == TypeExtensions.GetNullableLong() ){
    						ChangeTracker.RecordOriginalValue("ModifyByUserId", (long)0);
    					} else if( nullableType == TypeExtensions.GetNullableInt16() ){
    						ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
    					} else if( nullableType == TypeExtensions.GetNullableDecimal() ){
    						ChangeTracker.RecordOriginalValue("ModifyByUserId", default(decimal));
    					}
    				}
    				if (!IsDeserializing && ModifyByUser != null && ModifyByUser.Id != value)
                    {
                        ModifyByUser = null;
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
            get { return _modifyDate ?? DateTime.Now; }   //defaults to the current DateTime
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    
    				if(this._modifyDate != null || typeof(Nullable<System.DateTime>) == typeof(string)){
    					ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
    				}
    				else {
    					var nullableType = _modifyDate.GetDeclaredType();
    					if( nullableType == TypeExtensions.GetNullableDate() ){
    						ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
    					} else if( nullableType == TypeExtensions.GetNullableBool() ){
    						ChangeTracker.RecordOriginalValue("ModifyDate", false);
    					} else if( nullableType == TypeExtensions.GetNullableInt() ){
    						ChangeTracker.RecordOriginalValue("ModifyDate", 0);
    					} else if( nullableType == TypeExtensions.GetNullableLong() ){
    						ChangeTracker.RecordOriginalValue("ModifyDate", (long)0);
    					} else if( nullableType == TypeExtensions.GetNullableInt16() ){
    						ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
    					} else if( nullableType == TypeExtensions.GetNullableDecimal() ){
    						ChangeTracker.RecordOriginalValue("ModifyDate", default(decimal));
    					}
    				}
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<decimal> Consideration1
        {
            get { return _consideration1; }
            set
            {
                if (_consideration1 != value)
                {
                    PublishChanged("Consideration1", _consideration1, value);
    				if(this._consideration1 != null || typeof(Nullable<decimal>) == typeof(string)){
    					ChangeTracker.RecordOriginalValue("Consideration1", _consideration1);
    				}
    				else {
    					var nullableType = _consideration1.GetDeclaredType();
    					if( nullableType == TypeExtensions.GetNullableDate() ){
    						ChangeTracker.RecordOriginalValue("Consideration1", DateTime.MinValue);
    					} else if( nullableType == TypeExtensions.GetNullableBool() ){
    						ChangeTracker.RecordOriginalValue("Consideration1", false);
    					} else if( nullableType == TypeExtensions.GetNullableInt() ){
    						ChangeTracker.RecordOriginalValue("Consideration1", 0);
    					} else if( nullableType == TypeExtensions.GetNullableLong() ){
    						ChangeTracker.RecordOriginalValue("Consideration1", (long)0);
    					} else if( nullableType == TypeExtensions.GetNullableInt16() ){
    						ChangeTracker.RecordOriginalValue("Consideration1", (short)0);
    					} else if( nullableType == TypeExtensions.GetNullableDecimal() ){
    						ChangeTracker.RecordOriginalValue("Consideration1", default(decimal));
    					}
    				}
                    _consideration1 = value;
                    OnPropertyChanged("Consideration1");
                }
            }
        }
        private Nullable<decimal> _consideration1;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public DocumentType DocumentType
        {
            get { return _documentType; }
            set
            {
                if(!ReferenceEquals(_documentType, value))
                {
    				var previousValue = _documentType;
                    _documentType = value;
    				FixupDocumentType(previousValue);
                    OnNavigationPropertyChanged("DocumentType");
                }
            }
        }
        private DocumentType _documentType;
    
        [DataMember]
        public Order Order
        {
            get { return _order; }
            set
            {
                if(!ReferenceEquals(_order, value))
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
        public User CreateByUser
        {
            get { return _createByUser; }
            set
            {
                if(!ReferenceEquals(_createByUser, value))
                {
    				var previousValue = _createByUser;
                    _createByUser = value;
    				FixupCreateByUser(previousValue);
                    OnNavigationPropertyChanged("CreateByUser");
                }
            }
        }
        private User _createByUser;
    
        [DataMember]
        public User ModifyByUser
        {
            get { return _modifyByUser; }
            set
            {
                if(!ReferenceEquals(_modifyByUser, value))
                {
    				var previousValue = _modifyByUser;
                    _modifyByUser = value;
    				FixupModifyByUser(previousValue);
                    OnNavigationPropertyChanged("ModifyByUser");
                }
            }
        }
        private User _modifyByUser;

        #endregion
        #region ChangeTracking
        
        
        #region INotifyPropertyChanged Members
        
        public override string ToString() => GetType().FullName + " (Id=" + Id + ")";


        public static OrderMiscellaneou CreateNew()

        {

            OrderMiscellaneou om = new OrderMiscellaneou
            {
                Comments = ""

                };
            return om;

        }



        public static OrderMiscellaneou CreateACopyOfSource(OrderMiscellaneou source)

        {

            OrderMiscellaneou om = CreateNew();

            om.OrderId = source.OrderId;

            om.DocumentTypeId = source.DocumentTypeId;

            om.Consideration1 = source.Consideration1;


            return om;

        }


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

        #region IObjectWithChangeTracker Members

        
        /// <summary>
        /// ObjectChangeTracker is used for tracking the state of this object
        /// </summary>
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

        /// <summary>
        /// Handles the object state changing event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ObjectStateChangingEventArgs"/> instance containing the event data.</param>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="OrderMiscellaneou"/> is deserializing.
        /// </summary>
        /// <value><c>true</c> if deserializing; otherwise, <c>false</c>.</value>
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
    
        /// <summary>
        /// Clears the navigation properties.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            DocumentType = null;
            Order = null;
            CreateByUser = null;
            ModifyByUser = null;
        }
    
        private void FixupDocumentType(DocumentType previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (DocumentType != null)
            {
                DocumentTypeId = DocumentType.Id;
            }
            else if (!skipKeys)
            {
                DocumentTypeId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocumentType")
                    && (ChangeTracker.OriginalValues["DocumentType"] == DocumentType))
                {
                    ChangeTracker.OriginalValues.Remove("DocumentType");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DocumentType", previousValue);
                }
                if (DocumentType != null && !DocumentType.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocumentType.StartTracking();
                }
            }
        }
    
        private void FixupOrder(Order previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.OrderMiscellaneous.Contains(this))
            {
                previousValue.OrderMiscellaneous.Remove(this);
            }
    
            if (Order != null)
            {
                if (!Order.OrderMiscellaneous.Contains(this))
                {
                    Order.OrderMiscellaneous.Add(this);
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
    
        private void FixupCreateByUser(User previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (CreateByUser != null)
            {
                CreateByUserId = CreateByUser.Id;
            
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CreateByUser")
                    && (ChangeTracker.OriginalValues["CreateByUser"] == CreateByUser))
                {
                    ChangeTracker.OriginalValues.Remove("CreateByUser");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CreateByUser", previousValue);
                }
                if (CreateByUser != null && !CreateByUser.ChangeTracker.ChangeTrackingEnabled)
                {
                    CreateByUser.StartTracking();
                }
            }
        }
    
        private void FixupModifyByUser(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (ModifyByUser != null)
            {
                ModifyByUserId = ModifyByUser.Id;
            }
            else if (!skipKeys)
            {
                ModifyByUserId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ModifyByUser")
                    && (ChangeTracker.OriginalValues["ModifyByUser"] == ModifyByUser))
                {
                    ChangeTracker.OriginalValues.Remove("ModifyByUser");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ModifyByUser", previousValue);
                }
                if (ModifyByUser != null && !ModifyByUser.ChangeTracker.ChangeTrackingEnabled)
                {
                    ModifyByUser.StartTracking();
                }
            }
        }

        #endregion




        #endregion
    }
}

namespace Landmark.Domain.MainModule.Entities
{
    public class PaperQueue
    {
        public long OrderId { get; set; }

        public DateTime ImageQCDate { get; set; }

        public DateTime RecordDate { get; set; }

        public DateTime DocPrepDate { get; set; }

        public long ImageQCByUserId { get; set; }

        public long RecordByUserId { get; set; }

        public long DocPrepByUserId { get; set; }

        public string Bin { get; set; }
    }

}

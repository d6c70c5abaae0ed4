using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Landmark.Domain.MainModule.Entities
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Reviewed. Suppression is OK here.")]
    [DataContract(IsReference = true)]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
[ExcludeFromCodeCoverage]
   public class ReceiptOrder : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IReceiptOrder
    {
        #region Primitive Properties
        public override string ToString()
        {
            return "ReceiptOrder (" + Id.ToString() + ") ";
        }
        		    public ReceiptOrder()
		    {
		        			
		    }
        	
		    private long _id;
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
		    private Nullable<long> _receiptId;
		    [DataMember]
		    public Nullable<long> ReceiptId
		    {
		        get { return _receiptId; }
		        set
		        {
		            if (_receiptId != value)
		            {
		                PublishChanged("ReceiptId", _receiptId, value);
		                if(_receiptId == null && typeof(Nullable<long>) != typeof(string))
		                {
		                    Type type = TypeExtensions.GetDeclaredType(_receiptId);
		                    if (type == TypeExtensions.GetNullableDate())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ReceiptId", DateTime.MinValue);
		                        }
		                    else if (type == TypeExtensions.GetNullableBool())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ReceiptId", false);
		                        }
		                    else if (type == TypeExtensions.GetNullableInt())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ReceiptId", 0);
		                        }
		                    else if (type == TypeExtensions.GetNullableLong())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ReceiptId", 0L);
		                        }
		                    else if (type == TypeExtensions.GetNullableInt16())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ReceiptId", (short)0);
		                        }
		                    else if (type == TypeExtensions.GetNullableDecimal())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ReceiptId", decimal.Zero);
		                        }
		                }
		                else
		                    ChangeTracker.RecordOriginalValue("ReceiptId", _receiptId);        
		                _receiptId = value;
		                OnPropertyChanged("ReceiptId");
		            }
		        }
		    }
		    private Nullable<long> _orderId;
		    [DataMember]
		    public Nullable<long> OrderId
		    {
		        get { return _orderId; }
		        set
		        {
		            if (_orderId != value)
		            {
		                PublishChanged("OrderId", _orderId, value);
		                if(_orderId == null && typeof(Nullable<long>) != typeof(string))
		                {
		                    Type type = TypeExtensions.GetDeclaredType(_orderId);
		                    if (type == TypeExtensions.GetNullableDate())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("OrderId", DateTime.MinValue);
		                        }
		                    else if (type == TypeExtensions.GetNullableBool())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("OrderId", false);
		                        }
		                    else if (type == TypeExtensions.GetNullableInt())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("OrderId", 0);
		                        }
		                    else if (type == TypeExtensions.GetNullableLong())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("OrderId", 0L);
		                        }
		                    else if (type == TypeExtensions.GetNullableInt16())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("OrderId", (short)0);
		                        }
		                    else if (type == TypeExtensions.GetNullableDecimal())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("OrderId", decimal.Zero);
		                        }
		                }
		                else
		                    ChangeTracker.RecordOriginalValue("OrderId", _orderId);        
		                _orderId = value;
		                OnPropertyChanged("OrderId");
		            }
		        }
		    }
		    private long _createByUserId;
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
		    private DateTime _createDate;
		    [DataMember]
		    public DateTime CreateDate
		    {
		        get 
                { 
                    
                    if(_createDate == DateTime.MinValue)
                    {    
                        return DateTime.Now;
                    }
                    return _createDate; 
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
		    private Nullable<long> _modifyByUserId;
		    [DataMember]
		    public Nullable<long> ModifyByUserId
		    {
		        get { return _modifyByUserId; }
		        set
		        {
		            if (_modifyByUserId != value)
		            {
		                PublishChanged("ModifyByUserId", _modifyByUserId, value);
		                if(_modifyByUserId == null && typeof(Nullable<long>) != typeof(string))
		                {
		                    Type type = TypeExtensions.GetDeclaredType(_modifyByUserId);
		                    if (type == TypeExtensions.GetNullableDate())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
		                        }
		                    else if (type == TypeExtensions.GetNullableBool())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
		                        }
		                    else if (type == TypeExtensions.GetNullableInt())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
		                        }
		                    else if (type == TypeExtensions.GetNullableLong())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
		                        }
		                    else if (type == TypeExtensions.GetNullableInt16())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
		                        }
		                    else if (type == TypeExtensions.GetNullableDecimal())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
		                        }
		                }
		                else
		                    ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);        
		                _modifyByUserId = value;
		                OnPropertyChanged("ModifyByUserId");
		            }
		        }
		    }
		    private Nullable<System.DateTime> _modifyDate;
		    [DataMember]
		    public Nullable<System.DateTime> ModifyDate
		    {
		        get
                {
                
                    if(_modifyDate.HasValue == false)
                    {
                        return DateTime.Now;
                    }
                    
                    return _modifyDate; 
                }
		        set
		        {
		            if (_modifyDate != value)
		            {
		                PublishChanged("ModifyDate", _modifyDate, value);
		                if(_modifyDate == null && typeof(Nullable<System.DateTime>) != typeof(string))
		                {
		                    Type type = TypeExtensions.GetDeclaredType(_modifyDate);
		                    if (type == TypeExtensions.GetNullableDate())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
		                        }
		                    else if (type == TypeExtensions.GetNullableBool())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyDate", false);
		                        }
		                    else if (type == TypeExtensions.GetNullableInt())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyDate", 0);
		                        }
		                    else if (type == TypeExtensions.GetNullableLong())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
		                        }
		                    else if (type == TypeExtensions.GetNullableInt16())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
		                        }
		                    else if (type == TypeExtensions.GetNullableDecimal())
		                    {
		                        this.ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
		                        }
		                }
		                else
		                    ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);        
		                _modifyDate = value;
		                OnPropertyChanged("ModifyDate");
		            }
		        }
		    }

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
                if(ChangeTracker.State == ObjectState.Modified)
                {
                    this.Dirty = true;
                }
			            
		    }
		    protected virtual void OnNavigationPropertyChanged(String propertyName)
		    {
			            
		        if (this._propertyChanged != null)
		        {
		            this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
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
            /// <summary>
            /// This is the ObjectChangeTracker object which keeps track of all the
            /// relationships between object and its state.
            /// </summary>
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
		    /// <summary>
		    /// This property is checked on property setter to prevent any explicit change when it is in the deserialization process.
		    /// </summary>
		    protected bool IsDeserializing { get; private set; }
            /// <summary>
            /// When this method is called by WCF framework, Entity's state is streamed in
            /// </summary>
            /// <param name="context"></param>
		    [OnDeserializing]
		    public void OnDeserializingMethod(StreamingContext context)
		    {
		        IsDeserializing = true;
		    }
		    /// <summary>
		    /// Turns on the change tracker object when deserialization finishes. This ensures that from now on entity's properties are tracked internally and follows change tracking rules.
		    /// </summary>
		    /// <param name="context"></param>
		    [OnDeserialized]
		    public void OnDeserializedMethod(StreamingContext context)
		    {
		        IsDeserializing = false;
		        ChangeTracker.ChangeTrackingEnabled = true;
		    }
        
            /// <summary>
            /// This method is used to clear all navigation properties. This method is called from
            /// HandleObjectStateChanging method when it sees the newState is Deleted
            /// It is useful to break Entity's relation with other entity for garbage collection
            /// </summary>
		    protected virtual void ClearNavigationProperties()
		    {
			    		    }
					#endregion
        
  	 }
}

using FENRIZA.Domain.Core.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.Security;
namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference=true)]
    [KnownType(typeof(Order))]
    [KnownType(typeof(User))]
    [KnownType(typeof(BelmeTroParticipant))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage()]
    public class BelmeTro: Publisher, IObjectWithChangeTracker, INotifyPropertyChanged,IPublisher,IBelmeTro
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
    			if(_id != value)
    			{
                    PublishChanged("Id",_id,value);
    				if(ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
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
        public Nullable<System.DateTime> SubmitDate
        {
            get
            {
            	return _submitDate;
            }
            set
    		{
    			if(_submitDate != value)
    			{
                    PublishChanged("SubmitDate",_submitDate,value);
                    if(!(_submitDate.HasValue||typeof(Nullable<System.DateTime>) == typeof(string))){
                        Type originaltype = ((Nullable<System.DateTime>)_submitDate).GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("SubmitDate",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("SubmitDate",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("SubmitDate",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("SubmitDate",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("SubmitDate",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SubmitDate",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("SubmitDate",_submitDate);
                    }
	    			_submitDate = value;
                    OnPropertyChanged("SubmitDate");
                }
            }
        }
        private Nullable<System.DateTime> _submitDate;
    
        [DataMember]
        public Nullable<System.DateTime> ReturnDate
        {
            get
            {
            	return _returnDate;
            }
            set
    		{
    			if(_returnDate != value)
    			{
                    PublishChanged("ReturnDate",_returnDate,value);
                    if(!(_returnDate.HasValue||typeof(Nullable<System.DateTime>) == typeof(string))){
                        Type originaltype = ((Nullable<System.DateTime>)_returnDate).GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("ReturnDate",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("ReturnDate",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("ReturnDate",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("ReturnDate",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("ReturnDate",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ReturnDate",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("ReturnDate",_returnDate);
                    }
	    			_returnDate = value;
                    OnPropertyChanged("ReturnDate");
                }
            }
        }
        private Nullable<System.DateTime> _returnDate;
    
        [DataMember]
        public Nullable<long> OrderId
        {
            get
            {
            	return _orderId;
            }
            set
    		{
    			if(_orderId != value)
    			{
                    PublishChanged("OrderId",_orderId,value);
                    if(!(_orderId.HasValue||typeof(Nullable<long>) == typeof(string))){
                        Type originaltype = ((Nullable<long>)_orderId).GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("OrderId",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("OrderId",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("OrderId",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("OrderId",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("OrderId",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("OrderId",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("OrderId",_orderId);
                    }
	    			if (!IsDeserializing)
                    {
                        if (this.Order != null && this.Order.Id != value)
                        {
                            this.Order = null;
                        }
                    }
    				_orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        private Nullable<long> _orderId;
    
        [DataMember]
        public string Status
        {
            get
            {
            	return _status;
            }
            set
    		{
    			if(_status != value)
    			{
                    PublishChanged("Status",_status,value);
                    if(!(_status!=null||typeof(string) == typeof(string))){
                        Type originaltype = _status.GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("Status",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("Status",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("Status",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("Status",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("Status",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Status",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("Status",_status);
                    }
	    			_status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
        private string _status;
    
        [DataMember]
        public string Errors
        {
            get
            {
            	return _errors;
            }
            set
    		{
    			if(_errors != value)
    			{
                    PublishChanged("Errors",_errors,value);
                    if(!(_errors!=null||typeof(string) == typeof(string))){
                        Type originaltype = _errors.GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("Errors",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("Errors",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("Errors",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("Errors",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("Errors",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Errors",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("Errors",_errors);
                    }
	    			_errors = value;
                    OnPropertyChanged("Errors");
                }
            }
        }
        private string _errors;
        public string CrossReferenceValue
        {
            get
            {
                if (this.CrossRefID.GetValueOrDefault(0) != 0 )
                {
                    return this.CrossRefID.GetValueOrDefault(0).ToString();
                }
                return this.CrossRefNum.NullSafeTrim();
            }
        }

        public bool IsGSCCCA
        {
            get
            {
                return  !this.CrossRefNum.IsEmpty() && this.PackageSubmittedS.NullSafeTrim().Contains("LoginAccountIdentifier=\"GSCCCA\"");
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
    			if(_createByUserId != value)
    			{
                    PublishChanged("CreateByUserId",_createByUserId,value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId",_createByUserId);
	    			if (!IsDeserializing)
                    {
                        if (this.User != null && this.User.Id != value)
                        {
                            this.User = null;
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
                if (_createDate == DateTime.MinValue)
                    return System.DateTime.Now;
                else
            	    return _createDate;
            }
            set
    		{
    			if(_createDate != value)
    			{
                    PublishChanged("CreateDate",_createDate,value);
                    ChangeTracker.RecordOriginalValue("CreateDate",_createDate);
	    			_createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
    
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get
            {
            	return _modifyByUserId;
            }
            set
    		{
    			if(_modifyByUserId != value)
    			{
                    PublishChanged("ModifyByUserId",_modifyByUserId,value);
                    if(!(_modifyByUserId.HasValue||typeof(Nullable<long>) == typeof(string))){
                        Type originaltype = ((Nullable<long>)_modifyByUserId).GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("ModifyByUserId",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("ModifyByUserId",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("ModifyByUserId",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("ModifyByUserId",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("ModifyByUserId",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("ModifyByUserId",_modifyByUserId);
                    }
	    			if (!IsDeserializing)
                    {
                        if (this.User1 != null && this.User1.Id != value)
                        {
                            this.User1 = null;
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
            get
            {
                if ( _modifyDate.HasValue == false )
                    return  DateTime.Now;
                else
                    return _modifyDate;
            }
            set
    		{
    			if(_modifyDate != value)
    			{
                    PublishChanged("ModifyDate",_modifyDate,value);
                    if(!(_modifyDate.HasValue||typeof(Nullable<System.DateTime>) == typeof(string))){
                        Type originaltype = ((Nullable<System.DateTime>)_modifyDate).GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("ModifyDate",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("ModifyDate",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("ModifyDate",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("ModifyDate",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("ModifyDate",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("ModifyDate",_modifyDate);
                    }
	    			_modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<long> CrossRefID
        {
            get
            {
            	return _crossRefID;
            }
            set
    		{
    			if(_crossRefID != value)
    			{
                    PublishChanged("CrossRefID",_crossRefID,value);
                    if(!(_crossRefID.HasValue||typeof(Nullable<long>) == typeof(string))){
                        Type originaltype = ((Nullable<long>)_crossRefID).GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("CrossRefID",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("CrossRefID",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("CrossRefID",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("CrossRefID",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("CrossRefID",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CrossRefID",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("CrossRefID",_crossRefID);
                    }
	    			_crossRefID = value;
                    OnPropertyChanged("CrossRefID");
                }
            }
        }
        private Nullable<long> _crossRefID;
    
        [DataMember]
        public string PackageSubmittedS
        {
            get
            {
            	return _packageSubmittedS;
            }
            set
    		{
    			if(_packageSubmittedS != value)
    			{
                    PublishChanged("PackageSubmittedS",_packageSubmittedS,value);
                    if(!(_packageSubmittedS!=null||typeof(string) == typeof(string))){
                        Type originaltype = _packageSubmittedS.GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("PackageSubmittedS",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("PackageSubmittedS",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("PackageSubmittedS",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("PackageSubmittedS",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("PackageSubmittedS",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PackageSubmittedS",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("PackageSubmittedS",_packageSubmittedS);
                    }
	    			_packageSubmittedS = value;
                    OnPropertyChanged("PackageSubmittedS");
                }
            }
        }
        private string _packageSubmittedS;
    
        [DataMember]
        public string PackageReturnedS
        {
            get
            {
            	return _packageReturnedS;
            }
            set
    		{
    			if(_packageReturnedS != value)
    			{
                    PublishChanged("PackageReturnedS",_packageReturnedS,value);
                    if(!(_packageReturnedS!=null||typeof(string) == typeof(string))){
                        Type originaltype = _packageReturnedS.GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("PackageReturnedS",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("PackageReturnedS",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("PackageReturnedS",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("PackageReturnedS",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("PackageReturnedS",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PackageReturnedS",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("PackageReturnedS",_packageReturnedS);
                    }
	    			_packageReturnedS = value;
                    OnPropertyChanged("PackageReturnedS");
                }
            }
        }
        private string _packageReturnedS;
    
        [DataMember]
        public string CrossRefNum
        {
            get
            {
                return _crossRefNum;
            }
            set
            {
                if (_crossRefNum != value)
                {
                    PublishChanged("CrossRefNum", _crossRefNum, value);
                    if (!(_crossRefNum != null || typeof(string) == typeof(string)))
                    {
                        Type originaltype = _crossRefNum.GetDeclaredType();
                        if (originaltype == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CrossRefNum", ((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if (originaltype == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CrossRefNum", ((Nullable<Boolean>)false));
                        }
                        else if (originaltype == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CrossRefNum", ((Nullable<Int32>)0));
                        }
                        else if (originaltype == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CrossRefNum", ((Nullable<Int64>)0));
                        }
                        else if (originaltype == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CrossRefNum", ((Nullable<Int16>)0));
                        }
                        else if (originaltype == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CrossRefNum", ((Nullable<Decimal>)0));
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("CrossRefNum", _crossRefNum);
                    }
                    _crossRefNum = value;
                    OnPropertyChanged("CrossRefNum");
                }
            }
        }
        private string _crossRefNum;
    
        [DataMember]
        public string ServiceHost
        {
            get
            {
            	return _serviceHost;
            }
            set
    		{
    			if(_serviceHost != value)
    			{
                    PublishChanged("ServiceHost",_serviceHost,value);
                    if(!(_serviceHost!=null||typeof(string) == typeof(string))){
                        Type originaltype = _serviceHost.GetDeclaredType();
                        if(originaltype==TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("ServiceHost",((Nullable<System.DateTime>)System.DateTime.MinValue));
                        }
                        else if(originaltype==TypeExtensions.GetNullableBool())
                        {
                           ChangeTracker.RecordOriginalValue("ServiceHost",((Nullable<Boolean>)false));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt())
                        {
                           ChangeTracker.RecordOriginalValue("ServiceHost",((Nullable<Int32>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableLong())
                        {
                           ChangeTracker.RecordOriginalValue("ServiceHost",((Nullable<Int64>)0));                        
                        }else if(originaltype==TypeExtensions.GetNullableInt16())
                        {
                           ChangeTracker.RecordOriginalValue("ServiceHost",((Nullable<Int16>)0));                        
                        }else if(originaltype ==TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ServiceHost",((Nullable<Decimal>)0));                        
                        }
                    }else{
                        ChangeTracker.RecordOriginalValue("ServiceHost",_serviceHost);
                    }
	    			_serviceHost = value;
                    OnPropertyChanged("ServiceHost");
                }
            }
        }
        private string _serviceHost;

        #endregion

        #region Navigation Properties
    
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
        public User User
        {
            get { return _user; }
            set
            {
                if (!ReferenceEquals(_user, value))
                {
                    var previousValue = _user;
                    _user = value;
                    FixupUser(previousValue);
                    OnNavigationPropertyChanged("User");
                }
            }
        }
        private User _user;
    
        [DataMember]
        public User User1
        {
            get { return _user1; }
            set
            {
                if (!ReferenceEquals(_user1, value))
                {
                    var previousValue = _user1;
                    _user1 = value;
                    FixupUser1(previousValue);
                    OnNavigationPropertyChanged("User1");
                }
            }
        }
        private User _user1;
    
        [DataMember]
        public TrackableCollection<BelmeTroParticipant> BelmeTroParticipants
        {
            get
            {
                if (_belmeTroParticipants == null)
                {
                    _belmeTroParticipants = new TrackableCollection<BelmeTroParticipant>();
                    _belmeTroParticipants.CollectionChanged += FixupBelmeTroParticipants;
                }
                return _belmeTroParticipants;
            }
            set
            {
                if (!ReferenceEquals(_belmeTroParticipants, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_belmeTroParticipants != null)
                    {
                        _belmeTroParticipants.CollectionChanged -= FixupBelmeTroParticipants;
                    }
                    _belmeTroParticipants = value;
                    if (_belmeTroParticipants != null)
                    {
                        _belmeTroParticipants.CollectionChanged += FixupBelmeTroParticipants;
                    }
                    OnNavigationPropertyChanged("BelmeTroParticipants");
                }
            }
        }
        private TrackableCollection<BelmeTroParticipant> _belmeTroParticipants;

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if(ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            if(ChangeTracker.State == ObjectState.Modified)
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
            Order = null;
            User = null;
            User1 = null;
            BelmeTroParticipants.Clear();
        }

        #endregion
    
        #region Association Fixup
    
        private void FixupOrder(Order previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.BelmeTros.Contains(this))
            {
                previousValue.BelmeTros.Remove(this);
            }
    
            if (Order != null)
            {
                if (!Order.BelmeTros.Contains(this))
                {
                    Order.BelmeTros.Add(this);
                }
                OrderId = Order.Id;
            }
            else if(!skipKeys)
            {
                OrderId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Order")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Order"], Order))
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
    
        private void FixupUser(User previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.BelmeTros.Contains(this))
            {
                previousValue.BelmeTros.Remove(this);
            }
    
            if (User != null)
            {
                if (!User.BelmeTros.Contains(this))
                {
                    User.BelmeTros.Add(this);
                }
                CreateByUserId = User.Id;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("User")
                    && ReferenceEquals(ChangeTracker.OriginalValues["User"], User))
                {
                    ChangeTracker.OriginalValues.Remove("User");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("User", previousValue);
                }
                if (User != null && !User.ChangeTracker.ChangeTrackingEnabled)
                {
                    User.StartTracking();
                }
            }
        }
    
        private void FixupUser1(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.BelmeTros1.Contains(this))
            {
                previousValue.BelmeTros1.Remove(this);
            }
    
            if (User1 != null)
            {
                if (!User1.BelmeTros1.Contains(this))
                {
                    User1.BelmeTros1.Add(this);
                }
                ModifyByUserId = User1.Id;
            }
            else if(!skipKeys)
            {
                ModifyByUserId = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("User1")
                    && ReferenceEquals(ChangeTracker.OriginalValues["User1"], User1))
                {
                    ChangeTracker.OriginalValues.Remove("User1");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("User1", previousValue);
                }
                if (User1 != null && !User1.ChangeTracker.ChangeTrackingEnabled)
                {
                    User1.StartTracking();
                }
            }
        }
    
        private void FixupBelmeTroParticipants(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (BelmeTroParticipant item in e.NewItems)
                {
                    item.BelmeTro = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("BelmeTroParticipants", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (BelmeTroParticipant item in e.OldItems)
                {
                    if (ReferenceEquals(item.BelmeTro, this))
                    {
                        item.BelmeTro = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("BelmeTroParticipants", item);
                    }
                }
            }
        }

        #endregion

    }
}

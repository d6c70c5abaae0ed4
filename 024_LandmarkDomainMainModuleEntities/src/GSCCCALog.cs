namespace Landmark.Domain.MainModule.Entities {
    using FENRIZA.Domain.Core.Entities;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Landmark.Domain.MainModule.Entities;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The type representing the 'GSCCCALog' entity.
    /// </summary>
    [DataContract(IsReference=true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage()]
    public partial class GSCCCALog : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IGSCCCALog {
        /// <summary>
        /// Gets or sets the Id property.
        /// </summary>
        [DataMember()]
        public long Id {
            get {
                return _id;
            }
            set {
                if ((this._id != value)) {
                    this.PublishChanged("Id", this._id, value);
                    if ((ChangeTracker.ChangeTrackingEnabled && (ChangeTracker.State != ObjectState.Added))) {
                        throw new InvalidOperationException("The property \'Id\' is part of the object\'s key and cannot be changed. Changes to key pr" +
                                "operties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    this._id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
        
        /// <summary>
        /// Gets or sets the BelmeTroId property.
        /// </summary>
        [DataMember()]
        public System.Nullable<long> BelmeTroId {
            get {
                return _belmeTroId;
            }
            set {
                if ((this._belmeTroId != value)) {
                    this.PublishChanged("BelmeTroId", this._belmeTroId, value);
                    if ((this._belmeTroId.HasValue || (typeof(System.Nullable<long>) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("BelmeTroId", this._belmeTroId);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._belmeTroId);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("BelmeTroId", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("BelmeTroId", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("BelmeTroId", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("BelmeTroId", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("BelmeTroId", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("BelmeTroId", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._belmeTroId = value;
                    this.OnPropertyChanged("BelmeTroId");
                }
            }
        }
        private System.Nullable<long> _belmeTroId;
        
        /// <summary>
        /// Gets or sets the OrderId property.
        /// </summary>
        [DataMember()]
        public System.Nullable<long> OrderId {
            get {
                return _orderId;
            }
            set {
                if ((this._orderId != value)) {
                    this.PublishChanged("OrderId", this._orderId, value);
                    if ((this._orderId.HasValue || (typeof(System.Nullable<long>) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("OrderId", this._orderId);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._orderId);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("OrderId", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("OrderId", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("OrderId", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("OrderId", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("OrderId", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("OrderId", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._orderId = value;
                    this.OnPropertyChanged("OrderId");
                }
            }
        }
        private System.Nullable<long> _orderId;
        
        /// <summary>
        /// Gets or sets the APICallDate property.
        /// </summary>
        [DataMember()]
        public System.Nullable<System.DateTime> APICallDate {
            get {
                return _aPICallDate;
            }
            set {
                if ((this._aPICallDate != value)) {
                    this.PublishChanged("APICallDate", this._aPICallDate, value);
                    if ((this._aPICallDate.HasValue || (typeof(System.Nullable<System.DateTime>) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("APICallDate", this._aPICallDate);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._aPICallDate);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("APICallDate", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("APICallDate", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("APICallDate", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("APICallDate", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("APICallDate", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("APICallDate", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._aPICallDate = value;
                    this.OnPropertyChanged("APICallDate");
                }
            }
        }
        private System.Nullable<System.DateTime> _aPICallDate;
        
        /// <summary>
        /// Gets or sets the FilingID property.
        /// </summary>
        [DataMember()]
        public string FilingID {
            get {
                return _filingID;
            }
            set {
                if ((this._filingID != value)) {
                    this.PublishChanged("FilingID", this._filingID, value);
                    if (((this._filingID != null) 
                                || (typeof(string) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("FilingID", this._filingID);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._filingID);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("FilingID", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("FilingID", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("FilingID", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("FilingID", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("FilingID", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("FilingID", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._filingID = value;
                    this.OnPropertyChanged("FilingID");
                }
            }
        }
        private string _filingID;
        
        /// <summary>
        /// Gets or sets the PackageGUID property.
        /// </summary>
        [DataMember()]
        public string PackageGUID {
            get {
                return _packageGUID;
            }
            set {
                if ((this._packageGUID != value)) {
                    this.PublishChanged("PackageGUID", this._packageGUID, value);
                    if (((this._packageGUID != null) 
                                || (typeof(string) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("PackageGUID", this._packageGUID);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._packageGUID);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("PackageGUID", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("PackageGUID", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("PackageGUID", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("PackageGUID", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("PackageGUID", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("PackageGUID", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._packageGUID = value;
                    this.OnPropertyChanged("PackageGUID");
                }
            }
        }
        private string _packageGUID;
        
        /// <summary>
        /// Gets or sets the EndPoint property.
        /// </summary>
        [DataMember()]
        public string EndPoint {
            get {
                return _endPoint;
            }
            set {
                if ((this._endPoint != value)) {
                    this.PublishChanged("EndPoint", this._endPoint, value);
                    if (((this._endPoint != null) 
                                || (typeof(string) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("EndPoint", this._endPoint);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._endPoint);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("EndPoint", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("EndPoint", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("EndPoint", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("EndPoint", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("EndPoint", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("EndPoint", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._endPoint = value;
                    this.OnPropertyChanged("EndPoint");
                }
            }
        }
        private string _endPoint;
        
        /// <summary>
        /// Gets or sets the Parameters property.
        /// </summary>
        [DataMember()]
        public string Parameters {
            get {
                return _parameters;
            }
            set {
                if ((this._parameters != value)) {
                    this.PublishChanged("Parameters", this._parameters, value);
                    if (((this._parameters != null) 
                                || (typeof(string) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("Parameters", this._parameters);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._parameters);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("Parameters", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("Parameters", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("Parameters", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("Parameters", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("Parameters", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("Parameters", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._parameters = value;
                    this.OnPropertyChanged("Parameters");
                }
            }
        }
        private string _parameters;
        
        /// <summary>
        /// Gets or sets the XMLRequest property.
        /// </summary>
        [DataMember()]
        public string XMLRequest {
            get {
                return _xMLRequest;
            }
            set {
                if ((this._xMLRequest != value)) {
                    this.PublishChanged("XMLRequest", this._xMLRequest, value);
                    if (((this._xMLRequest != null) 
                                || (typeof(string) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("XMLRequest", this._xMLRequest);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._xMLRequest);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("XMLRequest", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("XMLRequest", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("XMLRequest", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("XMLRequest", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("XMLRequest", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("XMLRequest", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._xMLRequest = value;
                    this.OnPropertyChanged("XMLRequest");
                }
            }
        }
        private string _xMLRequest;
        
        /// <summary>
        /// Gets or sets the XMLResponse property.
        /// </summary>
        [DataMember()]
        public string XMLResponse {
            get {
                return _xMLResponse;
            }
            set {
                if ((this._xMLResponse != value)) {
                    this.PublishChanged("XMLResponse", this._xMLResponse, value);
                    if (((this._xMLResponse != null) 
                                || (typeof(string) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("XMLResponse", this._xMLResponse);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._xMLResponse);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("XMLResponse", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("XMLResponse", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("XMLResponse", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("XMLResponse", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("XMLResponse", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("XMLResponse", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._xMLResponse = value;
                    this.OnPropertyChanged("XMLResponse");
                }
            }
        }
        private string _xMLResponse;
        
        /// <summary>
        /// Gets or sets the CreateByUserId property.
        /// </summary>
        [DataMember()]
        public long CreateByUserId {
            get {
                return _createByUserId;
            }
            set {
                if ((this._createByUserId != value)) {
                    this.PublishChanged("CreateByUserId", this._createByUserId, value);
                    this.ChangeTracker.RecordOriginalValue("CreateByUserId", this._createByUserId);
                    this._createByUserId = value;
                    this.OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
        
        /// <summary>
        /// Gets or sets the CreateDate property.
        /// </summary>
        [DataMember()]
        public System.DateTime CreateDate {
            get {
                if ((this._createDate == default(System.DateTime))) {
                    return System.DateTime.Now;
                }
                return _createDate;
            }
            set {
                if ((this._createDate != value)) {
                    this.PublishChanged("CreateDate", this._createDate, value);
                    this.ChangeTracker.RecordOriginalValue("CreateDate", this._createDate);
                    this._createDate = value;
                    this.OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
        
        /// <summary>
        /// Gets or sets the ModifyByUserId property.
        /// </summary>
        [DataMember()]
        public System.Nullable<long> ModifyByUserId {
            get {
                return _modifyByUserId;
            }
            set {
                if ((this._modifyByUserId != value)) {
                    this.PublishChanged("ModifyByUserId", this._modifyByUserId, value);
                    if ((this._modifyByUserId.HasValue || (typeof(System.Nullable<long>) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", this._modifyByUserId);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._modifyByUserId);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("ModifyByUserId", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("ModifyByUserId", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("ModifyByUserId", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._modifyByUserId = value;
                    this.OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private System.Nullable<long> _modifyByUserId;
        
        /// <summary>
        /// Gets or sets the ModifyDate property.
        /// </summary>
        [DataMember()]
        public System.Nullable<System.DateTime> ModifyDate {
            get {
                if ((!this._modifyDate.HasValue)) {
                    return System.DateTime.Now;
                }
                return _modifyDate;
            }
            set {
                if ((this._modifyDate != value)) {
                    this.PublishChanged("ModifyDate", this._modifyDate, value);
                    if ((this._modifyDate.HasValue || (typeof(System.Nullable<System.DateTime>) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("ModifyDate", this._modifyDate);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._modifyDate);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("ModifyDate", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("ModifyDate", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("ModifyDate", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("ModifyDate", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("ModifyDate", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._modifyDate = value;
                    this.OnPropertyChanged("ModifyDate");
                }
            }
        }
        private System.Nullable<System.DateTime> _modifyDate;
        
        /// <summary>
        /// Gets or sets the ResponseStatus property.
        /// </summary>
        [DataMember()]
        public string ResponseStatus {
            get {
                return _responseStatus;
            }
            set {
                if ((this._responseStatus != value)) {
                    this.PublishChanged("ResponseStatus", this._responseStatus, value);
                    if (((this._responseStatus != null) 
                                || (typeof(string) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("ResponseStatus", this._responseStatus);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._responseStatus);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("ResponseStatus", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("ResponseStatus", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("ResponseStatus", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("ResponseStatus", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("ResponseStatus", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("ResponseStatus", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._responseStatus = value;
                    this.OnPropertyChanged("ResponseStatus");
                }
            }
        }
        private string _responseStatus;
        
        /// <summary>
        /// Gets or sets the ImageShare property.
        /// </summary>
        [DataMember()]
        public string ImageShare {
            get {
                return _imageShare;
            }
            set {
                if ((this._imageShare != value)) {
                    this.PublishChanged("ImageShare", this._imageShare, value);
                    if (((this._imageShare != null) 
                                || (typeof(string) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("ImageShare", this._imageShare);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._imageShare);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("ImageShare", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("ImageShare", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("ImageShare", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("ImageShare", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("ImageShare", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("ImageShare", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._imageShare = value;
                    this.OnPropertyChanged("ImageShare");
                }
            }
        }
        private string _imageShare;
        
        /// <summary>
        /// Gets or sets the ImagePath property.
        /// </summary>
        [DataMember()]
        public string ImagePath {
            get {
                return _imagePath;
            }
            set {
                if ((this._imagePath != value)) {
                    this.PublishChanged("ImagePath", this._imagePath, value);
                    if (((this._imagePath != null) 
                                || (typeof(string) == typeof(string)))) {
                        this.ChangeTracker.RecordOriginalValue("ImagePath", this._imagePath);
                    }
                    else {
                        System.Type declaredType = TypeExtensions.GetDeclaredType(this._imagePath);
                        if ((declaredType == TypeExtensions.GetNullableDate())) {
                            this.ChangeTracker.RecordOriginalValue("ImagePath", System.DateTime.MinValue);
                        }
                        else {
                            if ((declaredType == TypeExtensions.GetNullableBool())) {
                                this.ChangeTracker.RecordOriginalValue("ImagePath", false);
                            }
                            else {
                                if ((declaredType == TypeExtensions.GetNullableInt())) {
                                    this.ChangeTracker.RecordOriginalValue("ImagePath", 0);
                                }
                                else {
                                    if ((declaredType == TypeExtensions.GetNullableLong())) {
                                        this.ChangeTracker.RecordOriginalValue("ImagePath", ((long)(0L)));
                                    }
                                    else {
                                        if ((declaredType == TypeExtensions.GetNullableInt16())) {
                                            this.ChangeTracker.RecordOriginalValue("ImagePath", ((short)(0)));
                                        }
                                        else {
                                            if ((declaredType == TypeExtensions.GetNullableDecimal())) {
                                                this.ChangeTracker.RecordOriginalValue("ImagePath", 0.0M);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this._imagePath = value;
                    this.OnPropertyChanged("ImagePath");
                }
            }
        }
        private string _imagePath;
        
        /// <summary>
        /// Fires when the value of any property is changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName) {
            if (((ChangeTracker.State != ObjectState.Added) 
                        && (ChangeTracker.State != ObjectState.Deleted))) {
                ChangeTracker.State = ObjectState.Modified;
            }
            if ((_propertyChanged != null)) {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            if ((ChangeTracker.State == ObjectState.Modified)) {
                Dirty = true;
            }
        }
        
        /// <summary>
        /// Fires when the value of any navigation property is changed.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName) {
            if ((this._propertyChanged != null)) {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        private event PropertyChangedEventHandler _propertyChanged;
        
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged {
            add {
                this._propertyChanged = ((PropertyChangedEventHandler)(System.Delegate.Combine(this._propertyChanged, value)));
            }
            remove {
                this._propertyChanged = ((PropertyChangedEventHandler)(System.Delegate.Remove(this._propertyChanged, value)));
            }
        }

        /// <summary>
        /// The ObjectChangeTracker property.
        /// </summary>
        [DataMember()]
        public ObjectChangeTracker ChangeTracker {
            get {
                if ((this._changeTracker == null)) {
                    this._changeTracker = new ObjectChangeTracker();
                    this._changeTracker.ObjectStateChanging += new System.EventHandler<ObjectStateChangingEventArgs>(this.HandleObjectStateChanging);
                }
                return this._changeTracker;
            }
            set {
                if ((this._changeTracker != null)) {
                    this._changeTracker.ObjectStateChanging -= new System.EventHandler<ObjectStateChangingEventArgs>(this.HandleObjectStateChanging);
                }
                this._changeTracker = value;
                if ((this._changeTracker != null)) {
                    this._changeTracker.ObjectStateChanging += new System.EventHandler<ObjectStateChangingEventArgs>(this.HandleObjectStateChanging);
                }
            }
        }
        private ObjectChangeTracker _changeTracker;
        
        /// <summary>
        /// Handles the ObjectStateChanging event of the _changeTracker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ObjectStateChangingEventArgs" /> instance containing the event data.</param>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e) {
            if ((e.NewState == ObjectState.Deleted)) {
                this.ClearNavigationProperties();
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether this instance is deserializing.
        /// </summary>
        /// <value><c>true</c> if this instance is deserializing; otherwise, <c>false</c>.</value>
        protected bool IsDeserializing {
            get; private set;
        }
        
        /// <summary>
        /// Called when [deserializing method].
        /// </summary>
        /// <param name="context">The context.</param>
        [OnDeserializing()]
        public void OnDeserializingMethod(StreamingContext context) {
            IsDeserializing = true;
        }
        
        /// <summary>
        /// Called when [deserialized method].
        /// </summary>
        /// <param name="context">The context.</param>
        [OnDeserialized()]
        public void OnDeserializedMethod(StreamingContext context) {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        
        /// <summary>
        /// This method is called when an object is going from a state of being tracked
        /// to being untracked.
        /// </summary>
        protected virtual void ClearNavigationProperties() {
        }
    }
}

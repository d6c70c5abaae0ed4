namespace SmartWebWebRole.Contracts {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxRoll", Namespace="http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class TaxRoll : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string Escrow_CodeField;

        private string Geo_NumberField;
        
        private string Legal_DescriptionField;
        
        private string Owner_AddrField;
        
        private string Parcel_IdField;
        
        private string Publisher_CodeField;
        
        private string Street_NameField;
        
        private string Street_NoField;
        
        private string Tax_BalanceField;
        
        private string Tax_YearField;
        
        private string Total_PaidField;
        
        private string Total_taxField;
        
        private System.DateTime UpdateDateField;
        
        private string Zip_CodeField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Escrow_Code {
            get {
                return this.Escrow_CodeField;
            }
            set {
                this.Escrow_CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Geo_Number {
            get {
                return this.Geo_NumberField;
            }
            set {
                this.Geo_NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Legal_Description {
            get {
                return this.Legal_DescriptionField;
            }
            set {
                this.Legal_DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Owner_Addr {
            get {
                return this.Owner_AddrField;
            }
            set {
                this.Owner_AddrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Parcel_Id {
            get {
                return this.Parcel_IdField;
            }
            set {
                this.Parcel_IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Publisher_Code {
            get {
                return this.Publisher_CodeField;
            }
            set {
                this.Publisher_CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Street_Name {
            get {
                return this.Street_NameField;
            }
            set {
                this.Street_NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Street_No {
            get {
                return this.Street_NoField;
            }
            set {
                this.Street_NoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tax_Balance {
            get {
                return this.Tax_BalanceField;
            }
            set {
                this.Tax_BalanceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tax_Year {
            get {
                return this.Tax_YearField;
            }
            set {
                this.Tax_YearField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Total_Paid {
            get {
                return this.Total_PaidField;
            }
            set {
                this.Total_PaidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Total_tax {
            get {
                return this.Total_taxField;
            }
            set {
                this.Total_taxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdateDate {
            get {
                return this.UpdateDateField;
            }
            set {
                this.UpdateDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip_Code {
            get {
                return this.Zip_CodeField;
            }
            set {
                this.Zip_CodeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ORBasicInfo", Namespace="http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class ORBasicInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string BookField;
        
        private string ConsiderationAmountField;
        
        private string DocDescriptionField;
        
        private string DocTypeField;
        
        private string LegalDescriptionField;

        private string NameField;
        
        private string PageField;
        
        private string PublisherCodeField;
        
        private System.DateTime RecordDateField;
        
        private string ReferenceNoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Book {
            get {
                return this.BookField;
            }
            set {
                this.BookField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConsiderationAmount {
            get {
                return this.ConsiderationAmountField;
            }
            set {
                this.ConsiderationAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocDescription {
            get {
                return this.DocDescriptionField;
            }
            set {
                this.DocDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocType {
            get {
                return this.DocTypeField;
            }
            set {
                this.DocTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LegalDescription {
            get {
                return this.LegalDescriptionField;
            }
            set {
                this.LegalDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Page {
            get {
                return this.PageField;
            }
            set {
                this.PageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PublisherCode {
            get {
                return this.PublisherCodeField;
            }
            set {
                this.PublisherCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RecordDate {
            get {
                return this.RecordDateField;
            }
            set {
                this.RecordDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenceNo {
            get {
                return this.ReferenceNoField;
            }
            set {
                this.ReferenceNoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ORDetail", Namespace="http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class ORDetail : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string BookField;
        
        private decimal ConsiderationAmountField;
        
        private string DirectionField;
        
        private string DocDescriptionField;
        
        private string DocTypeField;
        
        private int ImagePageCountField;
        
        private string LegalDescriptionField;

        private string NameField;
        
        private string PageField;
        
        private string PublisherCodeField;

        private System.DateTime RecordDateField;
        
        private string ReferenceNoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Book {
            get {
                return this.BookField;
            }
            set {
                this.BookField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ConsiderationAmount {
            get {
                return this.ConsiderationAmountField;
            }
            set {
                this.ConsiderationAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Direction {
            get {
                return this.DirectionField;
            }
            set {
                this.DirectionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocDescription {
            get {
                return this.DocDescriptionField;
            }
            set {
                this.DocDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocType {
            get {
                return this.DocTypeField;
            }
            set {
                this.DocTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ImagePageCount {
            get {
                return this.ImagePageCountField;
            }
            set {
                this.ImagePageCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LegalDescription {
            get {
                return this.LegalDescriptionField;
            }
            set {
                this.LegalDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Page {
            get {
                return this.PageField;
            }
            set {
                this.PageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PublisherCode {
            get {
                return this.PublisherCodeField;
            }
            set {
                this.PublisherCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RecordDate {
            get {
                return this.RecordDateField;
            }
            set {
                this.RecordDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenceNo {
            get {
                return this.ReferenceNoField;
            }
            set {
                this.ReferenceNoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VerifyDocumentDetails", Namespace="http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class VerifyDocumentDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string DocumentTimeStampField;
        
        private string DocumentTypeField;
        
        private string DocumentValidityPeriodField;
        
        private string FileReferenceField;
        
        private string InstrumentNoField;
        
        private string NumberOfPagesField;
        
        private string PublisherCodeField;
        
        private string PublisherLogoField;
        
        private string PublisherNameField;
        
        private string SubscriberCodeField;
        
        private string SubscriberNameField;
        
        private bool isAuthorizedField;
        
        private bool isOriginalAvailableField;
        
        private bool isPublishedDocField;
        
        private bool isValidCodeField;
        
        private bool isWithinValidityPeriodField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentTimeStamp {
            get {
                return this.DocumentTimeStampField;
            }
            set {
                this.DocumentTimeStampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentType {
            get {
                return this.DocumentTypeField;
            }
            set {
                this.DocumentTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentValidityPeriod {
            get {
                return this.DocumentValidityPeriodField;
            }
            set {
                this.DocumentValidityPeriodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileReference {
            get {
                return this.FileReferenceField;
            }
            set {
                this.FileReferenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InstrumentNo {
            get {
                return this.InstrumentNoField;
            }
            set {
                this.InstrumentNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfPages {
            get {
                return this.NumberOfPagesField;
            }
            set {
                this.NumberOfPagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PublisherCode {
            get {
                return this.PublisherCodeField;
            }
            set {
                this.PublisherCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PublisherLogo {
            get {
                return this.PublisherLogoField;
            }
            set {
                this.PublisherLogoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PublisherName {
            get {
                return this.PublisherNameField;
            }
            set {
                this.PublisherNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubscriberCode {
            get {
                return this.SubscriberCodeField;
            }
            set {
                this.SubscriberCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubscriberName {
            get {
                return this.SubscriberNameField;
            }
            set {
                this.SubscriberNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isAuthorized {
            get {
                return this.isAuthorizedField;
            }
            set {
                this.isAuthorizedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isOriginalAvailable {
            get {
                return this.isOriginalAvailableField;
            }
            set {
                this.isOriginalAvailableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isPublishedDoc {
            get {
                return this.isPublishedDocField;
            }
            set {
                this.isPublishedDocField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isValidCode {
            get {
                return this.isValidCodeField;
            }
            set {
                this.isValidCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isWithinValidityPeriod {
            get {
                return this.isWithinValidityPeriodField;
            }
            set {
                this.isWithinValidityPeriodField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GenericRecord", Namespace="http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class GenericRecord : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string Field1Field;
        
        private string Field10Field;
        
        private string Field11Field;
        
        private string Field12Field;
        
        private string Field13Field;
        
        private string Field14Field;
        
        private string Field15Field;
        
        private string Field16Field;
        
        private string Field17Field;
        
        private string Field18Field;
        
        private string Field19Field;
        
        private string Field2Field;
        
        private string Field20Field;
        
        private string Field21Field;
        
        private string Field22Field;
        
        private string Field23Field;
        
        private string Field24Field;
        
        private string Field25Field;
        
        private string Field3Field;
        
        private string Field4Field;
        
        private string Field5Field;
        
        private string Field6Field;
        
        private string Field7Field;
        
        private string Field8Field;
        
        private string Field9Field;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field1 {
            get {
                return this.Field1Field;
            }
            set {
                this.Field1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field10 {
            get {
                return this.Field10Field;
            }
            set {
                this.Field10Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field11 {
            get {
                return this.Field11Field;
            }
            set {
                this.Field11Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field12 {
            get {
                return this.Field12Field;
            }
            set {
                this.Field12Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field13 {
            get {
                return this.Field13Field;
            }
            set {
                this.Field13Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field14 {
            get {
                return this.Field14Field;
            }
            set {
                this.Field14Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field15 {
            get {
                return this.Field15Field;
            }
            set {
                this.Field15Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field16 {
            get {
                return this.Field16Field;
            }
            set {
                this.Field16Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field17 {
            get {
                return this.Field17Field;
            }
            set {
                this.Field17Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field18 {
            get {
                return this.Field18Field;
            }
            set {
                this.Field18Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field19 {
            get {
                return this.Field19Field;
            }
            set {
                this.Field19Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field2 {
            get {
                return this.Field2Field;
            }
            set {
                this.Field2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field20 {
            get {
                return this.Field20Field;
            }
            set {
                this.Field20Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field21 {
            get {
                return this.Field21Field;
            }
            set {
                this.Field21Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field22 {
            get {
                return this.Field22Field;
            }
            set {
                this.Field22Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field23 {
            get {
                return this.Field23Field;
            }
            set {
                this.Field23Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field24 {
            get {
                return this.Field24Field;
            }
            set {
                this.Field24Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field25 {
            get {
                return this.Field25Field;
            }
            set {
                this.Field25Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field3 {
            get {
                return this.Field3Field;
            }
            set {
                this.Field3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field4 {
            get {
                return this.Field4Field;
            }
            set {
                this.Field4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field5 {
            get {
                return this.Field5Field;
            }
            set {
                this.Field5Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field6 {
            get {
                return this.Field6Field;
            }
            set {
                this.Field6Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field7 {
            get {
                return this.Field7Field;
            }
            set {
                this.Field7Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field8 {
            get {
                return this.Field8Field;
            }
            set {
                this.Field8Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field9 {
            get {
                return this.Field9Field;
            }
            set {
                this.Field9Field = value;
            }
        }
    }
}

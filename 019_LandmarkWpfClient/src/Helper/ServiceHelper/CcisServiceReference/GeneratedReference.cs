namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISFinancialSummary", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISFinancialSummary : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private string attorneyLienAssessmentAmountFieldField;
        
        private string chargeSequenceNumberFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private System.DateTime lastPaymentDateFieldField;
        
        private bool lastPaymentDateFieldSpecifiedField;
        
        private string totalAmountDueFieldField;
        
        private string totalAmountPaidFieldField;
        
        private string totalRestitutionDueFieldField;
        
        private string totalRestitutionPaidFieldField;
        
        private string uniformCaseNumberFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApplicationCode applicationSystemIDField {
            get {
                return this.applicationSystemIDFieldField;
            }
            set {
                this.applicationSystemIDFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string attorneyLienAssessmentAmountField {
            get {
                return this.attorneyLienAssessmentAmountFieldField;
            }
            set {
                this.attorneyLienAssessmentAmountFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string chargeSequenceNumberField {
            get {
                return this.chargeSequenceNumberFieldField;
            }
            set {
                this.chargeSequenceNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FLCountyCode countyCodeField {
            get {
                return this.countyCodeFieldField;
            }
            set {
                this.countyCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastPaymentDateField {
            get {
                return this.lastPaymentDateFieldField;
            }
            set {
                this.lastPaymentDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool lastPaymentDateFieldSpecified {
            get {
                return this.lastPaymentDateFieldSpecifiedField;
            }
            set {
                this.lastPaymentDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string totalAmountDueField {
            get {
                return this.totalAmountDueFieldField;
            }
            set {
                this.totalAmountDueFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string totalAmountPaidField {
            get {
                return this.totalAmountPaidFieldField;
            }
            set {
                this.totalAmountPaidFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string totalRestitutionDueField {
            get {
                return this.totalRestitutionDueFieldField;
            }
            set {
                this.totalRestitutionDueFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string totalRestitutionPaidField {
            get {
                return this.totalRestitutionPaidFieldField;
            }
            set {
                this.totalRestitutionPaidFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string uniformCaseNumberField {
            get {
                return this.uniformCaseNumberFieldField;
            }
            set {
                this.uniformCaseNumberFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISFinancialDetailResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISFinancialDetailResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISFinancialSummary> cCISFinancialSummaryDataListFieldField;
        
        private string messageFieldField;
        
        private ResultStatusCode statusFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<CCISFinancialSummary> cCISFinancialSummaryDataListField {
            get {
                return this.cCISFinancialSummaryDataListFieldField;
            }
            set {
                this.cCISFinancialSummaryDataListFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string messageField {
            get {
                return this.messageFieldField;
            }
            set {
                this.messageFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ResultStatusCode statusField {
            get {
                return this.statusFieldField;
            }
            set {
                this.statusFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISJudgeHistoryResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISJudgeHistoryResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISJudgeHistory> cCISJudgeHistoryListFieldField;
        
        private string messageFieldField;
        
        private ResultStatusCode statusFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<CCISJudgeHistory> cCISJudgeHistoryListField {
            get {
                return this.cCISJudgeHistoryListFieldField;
            }
            set {
                this.cCISJudgeHistoryListFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string messageField {
            get {
                return this.messageFieldField;
            }
            set {
                this.messageFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ResultStatusCode statusField {
            get {
                return this.statusFieldField;
            }
            set {
                this.statusFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISJudgeHistory", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISJudgeHistory : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private System.DateTime assignDateFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private string fLBarIDFieldField;
        
        private string judgeNameFieldField;
        
        private JudgeTypeCode judgeTypeFieldField;
        
        private bool judgeTypeFieldSpecifiedField;
        
        private string pINFieldField;
        
        private string uniformCaseNumberFieldField;
        
        private System.DateTime withdrawDateFieldField;
        
        private bool withdrawDateFieldSpecifiedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApplicationCode applicationSystemIDField {
            get {
                return this.applicationSystemIDFieldField;
            }
            set {
                this.applicationSystemIDFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime assignDateField {
            get {
                return this.assignDateFieldField;
            }
            set {
                this.assignDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FLCountyCode countyCodeField {
            get {
                return this.countyCodeFieldField;
            }
            set {
                this.countyCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fLBarIDField {
            get {
                return this.fLBarIDFieldField;
            }
            set {
                this.fLBarIDFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string judgeNameField {
            get {
                return this.judgeNameFieldField;
            }
            set {
                this.judgeNameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public JudgeTypeCode judgeTypeField {
            get {
                return this.judgeTypeFieldField;
            }
            set {
                this.judgeTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool judgeTypeFieldSpecified {
            get {
                return this.judgeTypeFieldSpecifiedField;
            }
            set {
                this.judgeTypeFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string pINField {
            get {
                return this.pINFieldField;
            }
            set {
                this.pINFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string uniformCaseNumberField {
            get {
                return this.uniformCaseNumberFieldField;
            }
            set {
                this.uniformCaseNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime withdrawDateField {
            get {
                return this.withdrawDateFieldField;
            }
            set {
                this.withdrawDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool withdrawDateFieldSpecified {
            get {
                return this.withdrawDateFieldSpecifiedField;
            }
            set {
                this.withdrawDateFieldSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISJudgeMapResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISJudgeMapResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISJudgeMap> cCISJudgeMapListFieldField;
        
        private string messageFieldField;
        
        private ResultStatusCode statusFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<CCISJudgeMap> cCISJudgeMapListField {
            get {
                return this.cCISJudgeMapListFieldField;
            }
            set {
                this.cCISJudgeMapListFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string messageField {
            get {
                return this.messageFieldField;
            }
            set {
                this.messageFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ResultStatusCode statusField {
            get {
                return this.statusFieldField;
            }
            set {
                this.statusFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISJudgeMap", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISJudgeMap : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private string cCISJudgeNameFormatFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private string divisionFieldField;
        
        private string judgeNameIdentifierFieldField;
        
        private JudgeTypeCode judgeTypeFieldField;
        
        private string uniformCaseNumberFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApplicationCode applicationSystemIDField {
            get {
                return this.applicationSystemIDFieldField;
            }
            set {
                this.applicationSystemIDFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string cCISJudgeNameFormatField {
            get {
                return this.cCISJudgeNameFormatFieldField;
            }
            set {
                this.cCISJudgeNameFormatFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FLCountyCode countyCodeField {
            get {
                return this.countyCodeFieldField;
            }
            set {
                this.countyCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string divisionField {
            get {
                return this.divisionFieldField;
            }
            set {
                this.divisionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string judgeNameIdentifierField {
            get {
                return this.judgeNameIdentifierFieldField;
            }
            set {
                this.judgeNameIdentifierFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public JudgeTypeCode judgeTypeField {
            get {
                return this.judgeTypeFieldField;
            }
            set {
                this.judgeTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string uniformCaseNumberField {
            get {
                return this.uniformCaseNumberFieldField;
            }
            set {
                this.uniformCaseNumberFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISOBTSResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISOBTSResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISOBTS> cCISOBTSListFieldField;
        
        private string messageFieldField;
        
        private ResultStatusCode statusFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<CCISOBTS> cCISOBTSListField {
            get {
                return this.cCISOBTSListFieldField;
            }
            set {
                this.cCISOBTSListFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string messageField {
            get {
                return this.messageFieldField;
            }
            set {
                this.messageFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ResultStatusCode statusField {
            get {
                return this.statusFieldField;
            }
            set {
                this.statusFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISOBTS", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISOBTS : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private string chargeSequenceNumberFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private string oBTSNumberFieldField;
        
        private string pINFieldField;
        
        private string sIDFieldField;
        
        private string uniformCaseNumberFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApplicationCode applicationSystemIDField {
            get {
                return this.applicationSystemIDFieldField;
            }
            set {
                this.applicationSystemIDFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string chargeSequenceNumberField {
            get {
                return this.chargeSequenceNumberFieldField;
            }
            set {
                this.chargeSequenceNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FLCountyCode countyCodeField {
            get {
                return this.countyCodeFieldField;
            }
            set {
                this.countyCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string oBTSNumberField {
            get {
                return this.oBTSNumberFieldField;
            }
            set {
                this.oBTSNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string pINField {
            get {
                return this.pINFieldField;
            }
            set {
                this.pINFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string sIDField {
            get {
                return this.sIDFieldField;
            }
            set {
                this.sIDFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string uniformCaseNumberField {
            get {
                return this.uniformCaseNumberFieldField;
            }
            set {
                this.uniformCaseNumberFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISParcelResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISParcelResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISParcel> cCISParcelListFieldField;
        
        private string messageFieldField;
        
        private ResultStatusCode statusFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<CCISParcel> cCISParcelListField {
            get {
                return this.cCISParcelListFieldField;
            }
            set {
                this.cCISParcelListFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string messageField {
            get {
                return this.messageFieldField;
            }
            set {
                this.messageFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ResultStatusCode statusField {
            get {
                return this.statusFieldField;
            }
            set {
                this.statusFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISParcel", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISParcel : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private System.DateTime clerkFileDateFieldField;
        
        private bool clerkFileDateFieldSpecifiedField;
        
        private FLCountyCode countyCodeFieldField;
        
        private System.DateTime dispositionDateFieldField;
        
        private bool dispositionDateFieldSpecifiedField;
        
        private string parcelIDFieldField;
        
        private SRSDispositionCode sRSDispositionTypeFieldField;
        
        private bool sRSDispositionTypeFieldSpecifiedField;
        
        private string uniformCaseNumberFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApplicationCode applicationSystemIDField {
            get {
                return this.applicationSystemIDFieldField;
            }
            set {
                this.applicationSystemIDFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime clerkFileDateField {
            get {
                return this.clerkFileDateFieldField;
            }
            set {
                this.clerkFileDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool clerkFileDateFieldSpecified {
            get {
                return this.clerkFileDateFieldSpecifiedField;
            }
            set {
                this.clerkFileDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FLCountyCode countyCodeField {
            get {
                return this.countyCodeFieldField;
            }
            set {
                this.countyCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime dispositionDateField {
            get {
                return this.dispositionDateFieldField;
            }
            set {
                this.dispositionDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool dispositionDateFieldSpecified {
            get {
                return this.dispositionDateFieldSpecifiedField;
            }
            set {
                this.dispositionDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string parcelIDField {
            get {
                return this.parcelIDFieldField;
            }
            set {
                this.parcelIDFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public SRSDispositionCode sRSDispositionTypeField {
            get {
                return this.sRSDispositionTypeFieldField;
            }
            set {
                this.sRSDispositionTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool sRSDispositionTypeFieldSpecified {
            get {
                return this.sRSDispositionTypeFieldSpecifiedField;
            }
            set {
                this.sRSDispositionTypeFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string uniformCaseNumberField {
            get {
                return this.uniformCaseNumberFieldField;
            }
            set {
                this.uniformCaseNumberFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISPartyResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISPartyResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISParty> cCISPartyListFieldField;
        
        private string messageFieldField;
        
        private ResultStatusCode statusFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<CCISParty> cCISPartyListField {
            get {
                return this.cCISPartyListFieldField;
            }
            set {
                this.cCISPartyListFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string messageField {
            get {
                return this.messageFieldField;
            }
            set {
                this.messageFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ResultStatusCode statusField {
            get {
                return this.statusFieldField;
            }
            set {
                this.statusFieldField = value;
            }
        }
    }
}

#pragma warning disable 1591

namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISCaseProgressDocket", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISCaseProgressDocket : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private string countyInfoFieldField;
        
        private System.DateTime docketActionDateFieldField;
        
        private string docketCodeFieldField;
        
        private string docketIdentifierFieldField;
        
        private DocketPrivacyCode docketSecurityFieldField;
        
        private bool docketSecurityFieldSpecifiedField;
        
        private System.Collections.Generic.List<string> docketTextFieldField;
        
        private string localDocketSequenceNumberFieldField;
        
        private bool nonActivityFlagFieldField;
        
        private string pageCountFieldField;
        
        private System.DateTime systemEntryDateFieldField;
        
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
        public FLCountyCode countyCodeField {
            get {
                return this.countyCodeFieldField;
            }
            set {
                this.countyCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string countyInfoField {
            get {
                return this.countyInfoFieldField;
            }
            set {
                this.countyInfoFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime docketActionDateField {
            get {
                return this.docketActionDateFieldField;
            }
            set {
                this.docketActionDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string docketCodeField {
            get {
                return this.docketCodeFieldField;
            }
            set {
                this.docketCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string docketIdentifierField {
            get {
                return this.docketIdentifierFieldField;
            }
            set {
                this.docketIdentifierFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public DocketPrivacyCode docketSecurityField {
            get {
                return this.docketSecurityFieldField;
            }
            set {
                this.docketSecurityFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool docketSecurityFieldSpecified {
            get {
                return this.docketSecurityFieldSpecifiedField;
            }
            set {
                this.docketSecurityFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<string> docketTextField {
            get {
                return this.docketTextFieldField;
            }
            set {
                this.docketTextFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string localDocketSequenceNumberField {
            get {
                return this.localDocketSequenceNumberFieldField;
            }
            set {
                this.localDocketSequenceNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool nonActivityFlagField {
            get {
                return this.nonActivityFlagFieldField;
            }
            set {
                this.nonActivityFlagFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string pageCountField {
            get {
                return this.pageCountFieldField;
            }
            set {
                this.pageCountFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime systemEntryDateField {
            get {
                return this.systemEntryDateFieldField;
            }
            set {
                this.systemEntryDateFieldField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISCaseProgressDocketVORResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISCaseProgressDocketVORResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISCaseProgressDocketVOR> cCISCaseProgressDocketVORListFieldField;
        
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
        public System.Collections.Generic.List<CCISCaseProgressDocketVOR> cCISCaseProgressDocketVORListField {
            get {
                return this.cCISCaseProgressDocketVORListFieldField;
            }
            set {
                this.cCISCaseProgressDocketVORListFieldField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISCaseProgressDocketVOR", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISCaseProgressDocketVOR : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private bool askEmailFieldField;
        
        private bool askNameFieldField;
        
        private bool askPhoneFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private string countyInfoFieldField;
        
        private System.DateTime docketActionDateFieldField;
        
        private string docketCodeFieldField;
        
        private string docketIdentifierFieldField;
        
        private DocketPrivacyCode docketSecurityFieldField;
        
        private bool docketSecurityFieldSpecifiedField;
        
        private System.Collections.Generic.List<string> docketTextFieldField;
        
        private ImagePrivacyCode imageSecurityFieldField;
        
        private bool imageSecurityFieldSpecifiedField;
        
        private string localDocketSequenceNumberFieldField;
        
        private bool nonActivityFlagFieldField;
        
        private string pageCountFieldField;
        
        private System.DateTime systemEntryDateFieldField;
        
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
        public bool askEmailField {
            get {
                return this.askEmailFieldField;
            }
            set {
                this.askEmailFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool askNameField {
            get {
                return this.askNameFieldField;
            }
            set {
                this.askNameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool askPhoneField {
            get {
                return this.askPhoneFieldField;
            }
            set {
                this.askPhoneFieldField = value;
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
        public string countyInfoField {
            get {
                return this.countyInfoFieldField;
            }
            set {
                this.countyInfoFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime docketActionDateField {
            get {
                return this.docketActionDateFieldField;
            }
            set {
                this.docketActionDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string docketCodeField {
            get {
                return this.docketCodeFieldField;
            }
            set {
                this.docketCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string docketIdentifierField {
            get {
                return this.docketIdentifierFieldField;
            }
            set {
                this.docketIdentifierFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public DocketPrivacyCode docketSecurityField {
            get {
                return this.docketSecurityFieldField;
            }
            set {
                this.docketSecurityFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool docketSecurityFieldSpecified {
            get {
                return this.docketSecurityFieldSpecifiedField;
            }
            set {
                this.docketSecurityFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<string> docketTextField {
            get {
                return this.docketTextFieldField;
            }
            set {
                this.docketTextFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ImagePrivacyCode imageSecurityField {
            get {
                return this.imageSecurityFieldField;
            }
            set {
                this.imageSecurityFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool imageSecurityFieldSpecified {
            get {
                return this.imageSecurityFieldSpecifiedField;
            }
            set {
                this.imageSecurityFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string localDocketSequenceNumberField {
            get {
                return this.localDocketSequenceNumberFieldField;
            }
            set {
                this.localDocketSequenceNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool nonActivityFlagField {
            get {
                return this.nonActivityFlagFieldField;
            }
            set {
                this.nonActivityFlagFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string pageCountField {
            get {
                return this.pageCountFieldField;
            }
            set {
                this.pageCountFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime systemEntryDateField {
            get {
                return this.systemEntryDateFieldField;
            }
            set {
                this.systemEntryDateFieldField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISDocketImageResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISDocketImageResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private string fileExtensionFieldField;
        
        private byte[] imageByteArrayFieldField;
        
        private ImageTypeCode imageTypeFieldField;
        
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
        public string fileExtensionField {
            get {
                return this.fileExtensionFieldField;
            }
            set {
                this.fileExtensionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] imageByteArrayField {
            get {
                return this.imageByteArrayFieldField;
            }
            set {
                this.imageByteArrayFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ImageTypeCode imageTypeField {
            get {
                return this.imageTypeFieldField;
            }
            set {
                this.imageTypeFieldField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISDocketMapResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISDocketMapResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISDocketMap> cCISDocketMapListFieldField;
        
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
        public System.Collections.Generic.List<CCISDocketMap> cCISDocketMapListField {
            get {
                return this.cCISDocketMapListFieldField;
            }
            set {
                this.cCISDocketMapListFieldField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISDocketMap", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISDocketMap : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private string docketCodeIdentifierFieldField;
        
        private CCISStandardDocketCode standardDocketCodeFieldField;
        
        private string standardDocketDescriptionFieldField;
        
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
        public FLCountyCode countyCodeField {
            get {
                return this.countyCodeFieldField;
            }
            set {
                this.countyCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string docketCodeIdentifierField {
            get {
                return this.docketCodeIdentifierFieldField;
            }
            set {
                this.docketCodeIdentifierFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public CCISStandardDocketCode standardDocketCodeField {
            get {
                return this.standardDocketCodeFieldField;
            }
            set {
                this.standardDocketCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string standardDocketDescriptionField {
            get {
                return this.standardDocketDescriptionFieldField;
            }
            set {
                this.standardDocketDescriptionFieldField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISFilingResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISFilingResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISFiling> cCISFilingListFieldField;
        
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
        public System.Collections.Generic.List<CCISFiling> cCISFilingListField {
            get {
                return this.cCISFilingListFieldField;
            }
            set {
                this.cCISFilingListFieldField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISFiling", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISFiling : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool activeFieldField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private bool contestedFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private System.DateTime filingDateFieldField;
        
        private string filingDescriptionFieldField;
        
        private string filingIDFieldField;
        
        private string filingTypeFieldField;
        
        private System.DateTime judgmentDateFieldField;
        
        private bool judgmentDateFieldSpecifiedField;
        
        private SRSCategoryCode sRSCategoryFieldField;
        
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
        public bool activeField {
            get {
                return this.activeFieldField;
            }
            set {
                this.activeFieldField = value;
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
        public bool contestedField {
            get {
                return this.contestedFieldField;
            }
            set {
                this.contestedFieldField = value;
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
        public System.DateTime filingDateField {
            get {
                return this.filingDateFieldField;
            }
            set {
                this.filingDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string filingDescriptionField {
            get {
                return this.filingDescriptionFieldField;
            }
            set {
                this.filingDescriptionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string filingIDField {
            get {
                return this.filingIDFieldField;
            }
            set {
                this.filingIDFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string filingTypeField {
            get {
                return this.filingTypeFieldField;
            }
            set {
                this.filingTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime judgmentDateField {
            get {
                return this.judgmentDateFieldField;
            }
            set {
                this.judgmentDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool judgmentDateFieldSpecified {
            get {
                return this.judgmentDateFieldSpecifiedField;
            }
            set {
                this.judgmentDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public SRSCategoryCode sRSCategoryField {
            get {
                return this.sRSCategoryFieldField;
            }
            set {
                this.sRSCategoryFieldField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISFinancialSummaryResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISFinancialSummaryResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private CCISFinancialSummary cCISFinancialSummaryDataFieldField;
        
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
        public CCISFinancialSummary cCISFinancialSummaryDataField {
            get {
                return this.cCISFinancialSummaryDataFieldField;
            }
            set {
                this.cCISFinancialSummaryDataFieldField = value;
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

#pragma warning restore 1591

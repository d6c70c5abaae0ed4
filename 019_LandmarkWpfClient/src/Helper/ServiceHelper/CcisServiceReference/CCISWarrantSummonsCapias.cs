#pragma warning disable 1591

namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISWarrantSummonsCapias", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.SerializableAttribute()]
    public partial class CCISWarrantSummonsCapias : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string actionOrderedFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ApplicationCode applicationSystemIDFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string chargeSequenceNumberFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FLCountyCode countyCodeFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime executionDateFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool executionDateFieldSpecifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ExecutionStatusCode executionStatusFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool executionStatusFieldSpecifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime issueDateFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string issuingJudgeFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uniformCaseNumberFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string warrantSequenceNumberFieldField;

        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string actionOrderedField {
            get {
                return this.actionOrderedFieldField;
            }
            set {
                this.actionOrderedFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<System.Xml.XmlElement> anyField {
            get {
                return this.anyFieldField;
            }
            set {
                this.anyFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApplicationCode applicationSystemIDField {
            get {
                return this.applicationSystemIDFieldField;
            }
            set {
                this.applicationSystemIDFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string chargeSequenceNumberField {
            get {
                return this.chargeSequenceNumberFieldField;
            }
            set {
                this.chargeSequenceNumberFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FLCountyCode countyCodeField {
            get {
                return this.countyCodeFieldField;
            }
            set {
                this.countyCodeFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime executionDateField {
            get {
                return this.executionDateFieldField;
            }
            set {
                this.executionDateFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool executionDateFieldSpecified {
            get {
                return this.executionDateFieldSpecifiedField;
            }
            set {
                this.executionDateFieldSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ExecutionStatusCode executionStatusField {
            get {
                return this.executionStatusFieldField;
            }
            set {
                this.executionStatusFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool executionStatusFieldSpecified {
            get {
                return this.executionStatusFieldSpecifiedField;
            }
            set {
                this.executionStatusFieldSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime issueDateField {
            get {
                return this.issueDateFieldField;
            }
            set {
                this.issueDateFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string issuingJudgeField {
            get {
                return this.issuingJudgeFieldField;
            }
            set {
                this.issuingJudgeFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string uniformCaseNumberField {
            get {
                return this.uniformCaseNumberFieldField;
            }
            set {
                this.uniformCaseNumberFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string warrantSequenceNumberField {
            get {
                return this.warrantSequenceNumberFieldField;
            }
            set {
                this.warrantSequenceNumberFieldField = value;
            }
        }
    }
}

#pragma warning restore 1591

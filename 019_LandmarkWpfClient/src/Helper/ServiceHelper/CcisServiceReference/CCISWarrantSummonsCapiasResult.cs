#pragma warning disable 1591

namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISWarrantSummonsCapiasResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.SerializableAttribute()]
    public partial class CCISWarrantSummonsCapiasResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<CCISWarrantSummonsCapias> cCISWarrantSummonsCapiasListFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string messageFieldField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ResultStatusCode statusFieldField;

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
        public System.Collections.Generic.List<CCISWarrantSummonsCapias> cCISWarrantSummonsCapiasListField {
            get {
                return this.cCISWarrantSummonsCapiasListFieldField;
            }
            set {
                this.cCISWarrantSummonsCapiasListFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string messageField {
            get {
                return this.messageFieldField;
            }
            set {
                this.messageFieldField = value;
            }
        }
        
        /// <remarks/>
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

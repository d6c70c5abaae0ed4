namespace SmartWebWebRole.Contracts
{
    using System.Runtime.Serialization;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ORCertifiedImages", Namespace="http://schemas.datacontract.org/2004/07/SmartWebWebRole.Contracts")]
    public partial class ORCertifiedImages : object, IExtensibleDataObject
    {
        
        private ExtensionDataObject extensionDataField;
        
        private string DocDescriptionField;
        
        private string ReferenceNoField;
        
        private string UniqueReferenceNoField;
        
        private string UrlField;
        
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocDescription
        {
            get
            {
                return this.DocDescriptionField;
            }
            set
            {
                this.DocDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenceNo
        {
            get
            {
                return this.ReferenceNoField;
            }
            set
            {
                this.ReferenceNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UniqueReferenceNo
        {
            get
            {
                return this.UniqueReferenceNoField;
            }
            set
            {
                this.UniqueReferenceNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Url
        {
            get
            {
                return this.UrlField;
            }
            set
            {
                this.UrlField = value;
            }
        }
    }
}

namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.PA {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp")]
    public class ProjectExpenditure {
        
        private ProjectExpenditureHDR hDRField;
        
        private ProjectExpenditureB1[] b1Field;
        
        private ProjectExpenditureFTR fTRField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ProjectExpenditureHDR HDR {
            get {
                return this.hDRField;
            }
            set {
                this.hDRField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("B1", Order=1)]
        public ProjectExpenditureB1[] B1 {
            get {
                return this.b1Field;
            }
            set {
                this.b1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ProjectExpenditureFTR FTR {
            get {
                return this.fTRField;
            }
            set {
                this.fTRField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp")]
    public class ProjectExpenditureHDR {
        
        private string headerField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp")]
    public class ProjectExpenditureB1 {
        
        private string transaction_SourceField;
        
        private string employee_NumberField;
        
        private string organization_NameField;
        
        private string expenditure_Item_DateField;
        
        private string project_NumberField;
        
        private string task_NumberField;
        
        private string expenditure_TypeField;
        
        private string award_NumberField;
        
        private string non_Labor_ResourceField;
        
        private string non_Labor_Resource_Org_NameField;
        
        private string quantityField;
        
        private string raw_CostField;
        
        private string expenditure_CommentField;
        
        private string orig_Transaction_ReferenceField;
        
        private string transaction_DetailField;
        
        private string attribute1Field;
        
        private string unmatched_Negative_Txn_FlagField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Transaction_Source {
            get {
                return this.transaction_SourceField;
            }
            set {
                this.transaction_SourceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Employee_Number {
            get {
                return this.employee_NumberField;
            }
            set {
                this.employee_NumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Organization_Name {
            get {
                return this.organization_NameField;
            }
            set {
                this.organization_NameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Expenditure_Item_Date {
            get {
                return this.expenditure_Item_DateField;
            }
            set {
                this.expenditure_Item_DateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Project_Number {
            get {
                return this.project_NumberField;
            }
            set {
                this.project_NumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Task_Number {
            get {
                return this.task_NumberField;
            }
            set {
                this.task_NumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Expenditure_Type {
            get {
                return this.expenditure_TypeField;
            }
            set {
                this.expenditure_TypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Award_Number {
            get {
                return this.award_NumberField;
            }
            set {
                this.award_NumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Non_Labor_Resource {
            get {
                return this.non_Labor_ResourceField;
            }
            set {
                this.non_Labor_ResourceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string Non_Labor_Resource_Org_Name {
            get {
                return this.non_Labor_Resource_Org_NameField;
            }
            set {
                this.non_Labor_Resource_Org_NameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string Raw_Cost {
            get {
                return this.raw_CostField;
            }
            set {
                this.raw_CostField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string Expenditure_Comment {
            get {
                return this.expenditure_CommentField;
            }
            set {
                this.expenditure_CommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string Orig_Transaction_Reference {
            get {
                return this.orig_Transaction_ReferenceField;
            }
            set {
                this.orig_Transaction_ReferenceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string Transaction_Detail {
            get {
                return this.transaction_DetailField;
            }
            set {
                this.transaction_DetailField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string Attribute1 {
            get {
                return this.attribute1Field;
            }
            set {
                this.attribute1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string Unmatched_Negative_Txn_Flag {
            get {
                return this.unmatched_Negative_Txn_FlagField;
            }
            set {
                this.unmatched_Negative_Txn_FlagField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp")]
    public class ProjectExpenditureFTR {
        
        private string footerField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Footer {
            get {
                return this.footerField;
            }
            set {
                this.footerField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/pa001ProjExpInbndApp/pa001ProjExpInbndPr/pa001ProjExpInbndBp")]
    public class Handshake {
        
        private string statusField;
        
        private string messageField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class pa001ProjExpInbndBpClient : System.ServiceModel.ClientBase<pa001ProjExpInbndBp>, pa001ProjExpInbndBp {
        
        /// <remarks/>
        public pa001ProjExpInbndBpClient() {
        }
        
        /// <remarks/>
        public pa001ProjExpInbndBpClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public pa001ProjExpInbndBpClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public pa001ProjExpInbndBpClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public pa001ProjExpInbndBpClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

	    /// <remarks/>
	    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	    processResponse pa001ProjExpInbndBp.process(processRequest request) {
		    return base.Channel.process(request);
	    }
        
	    public Handshake process(ProjectExpenditure ProjectExpenditure) {
		    processRequest inValue = new processRequest();
		    inValue.ProjectExpenditure = ProjectExpenditure;
		    processResponse retVal = ((pa001ProjExpInbndBp)(this)).process(inValue);
		    return retVal.Handshake;
	    }
        
	    /// <remarks/>
	    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	    System.Threading.Tasks.Task<processResponse> pa001ProjExpInbndBp.processAsync(processRequest request) {
		    return base.Channel.processAsync(request);
	    }
        
	    public System.Threading.Tasks.Task<processResponse> processAsync(ProjectExpenditure ProjectExpenditure) {
		    processRequest inValue = new processRequest();
		    inValue.ProjectExpenditure = ProjectExpenditure;
		    return ((pa001ProjExpInbndBp)(this)).processAsync(inValue);
	    }
    }
}

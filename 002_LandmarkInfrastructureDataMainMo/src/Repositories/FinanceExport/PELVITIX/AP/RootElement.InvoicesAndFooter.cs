namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AP {
    using System.Xml.Serialization;


    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ap001APInvoicesIntfInb")]
    public partial class RootElementB1 {
        
        private string iNVOICE_NUMField;
        
        private string iNVOICE_TYPE_LOOKUP_CODEField;
        
        private string iNVOICE_DATEField;
        
        private string vENDOR_NUMField;
        
        private string vENDOR_SITE_CODEField;
        
        private string vENDOR_NAMEField;
        
        private string aDDRESS_LINE1Field;
        
        private string aDDRESS_LINE2Field;
        
        private string aDDRESS_LINE3Field;
        
        private string aDDRESS_LINE4Field;
        
        private string cITYField;
        
        private string sTATEField;
        
        private string zIPField;
        
        private string cOUNTYField;
        
        private string pROVINCEField;
        
        private string cOUNTRYField;
        
        private string iNVOICE_AMOUNTField;
        
        private string dESCRIPTIONField;
        
        private string aTTRIBUTE1Field;
        
        private string aTTRIBUTE2Field;
        
        private string aTTRIBUTE3Field;
        
        private string sOURCEField;
        
        private string pAYMENT_METHOD_LOOKUP_CODEField;
        
        private string pAY_GROUP_LOOKUP_CODEField;
        
        private string eXCLUSIVE_PAYMENT_FLAGField;
        
        private string tERMS_DATEField;
        
        private RootElementB1B2[] b2sField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string INVOICE_NUM {
            get {
                return this.iNVOICE_NUMField;
            }
            set {
                this.iNVOICE_NUMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string INVOICE_TYPE_LOOKUP_CODE {
            get {
                return this.iNVOICE_TYPE_LOOKUP_CODEField;
            }
            set {
                this.iNVOICE_TYPE_LOOKUP_CODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string INVOICE_DATE {
            get {
                return this.iNVOICE_DATEField;
            }
            set {
                this.iNVOICE_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string VENDOR_NUM {
            get {
                return this.vENDOR_NUMField;
            }
            set {
                this.vENDOR_NUMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string VENDOR_SITE_CODE {
            get {
                return this.vENDOR_SITE_CODEField;
            }
            set {
                this.vENDOR_SITE_CODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string VENDOR_NAME {
            get {
                return this.vENDOR_NAMEField;
            }
            set {
                this.vENDOR_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ADDRESS_LINE1 {
            get {
                return this.aDDRESS_LINE1Field;
            }
            set {
                this.aDDRESS_LINE1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ADDRESS_LINE2 {
            get {
                return this.aDDRESS_LINE2Field;
            }
            set {
                this.aDDRESS_LINE2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ADDRESS_LINE3 {
            get {
                return this.aDDRESS_LINE3Field;
            }
            set {
                this.aDDRESS_LINE3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string ADDRESS_LINE4 {
            get {
                return this.aDDRESS_LINE4Field;
            }
            set {
                this.aDDRESS_LINE4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string CITY {
            get {
                return this.cITYField;
            }
            set {
                this.cITYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string STATE {
            get {
                return this.sTATEField;
            }
            set {
                this.sTATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string ZIP {
            get {
                return this.zIPField;
            }
            set {
                this.zIPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string COUNTY {
            get {
                return this.cOUNTYField;
            }
            set {
                this.cOUNTYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string PROVINCE {
            get {
                return this.pROVINCEField;
            }
            set {
                this.pROVINCEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string COUNTRY {
            get {
                return this.cOUNTRYField;
            }
            set {
                this.cOUNTRYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string INVOICE_AMOUNT {
            get {
                return this.iNVOICE_AMOUNTField;
            }
            set {
                this.iNVOICE_AMOUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string DESCRIPTION {
            get {
                return this.dESCRIPTIONField;
            }
            set {
                this.dESCRIPTIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string ATTRIBUTE1 {
            get {
                return this.aTTRIBUTE1Field;
            }
            set {
                this.aTTRIBUTE1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string ATTRIBUTE2 {
            get {
                return this.aTTRIBUTE2Field;
            }
            set {
                this.aTTRIBUTE2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string ATTRIBUTE3 {
            get {
                return this.aTTRIBUTE3Field;
            }
            set {
                this.aTTRIBUTE3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string SOURCE {
            get {
                return this.sOURCEField;
            }
            set {
                this.sOURCEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string PAYMENT_METHOD_LOOKUP_CODE {
            get {
                return this.pAYMENT_METHOD_LOOKUP_CODEField;
            }
            set {
                this.pAYMENT_METHOD_LOOKUP_CODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string PAY_GROUP_LOOKUP_CODE {
            get {
                return this.pAY_GROUP_LOOKUP_CODEField;
            }
            set {
                this.pAY_GROUP_LOOKUP_CODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string EXCLUSIVE_PAYMENT_FLAG {
            get {
                return this.eXCLUSIVE_PAYMENT_FLAGField;
            }
            set {
                this.eXCLUSIVE_PAYMENT_FLAGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string TERMS_DATE {
            get {
                return this.tERMS_DATEField;
            }
            set {
                this.tERMS_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=26)]
        [System.Xml.Serialization.XmlArrayItemAttribute("B2", IsNullable=false)]
        public RootElementB1B2[] B2s {
            get {
                return this.b2sField;
            }
            set {
                this.b2sField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ap001APInvoicesIntfInb")]
    public partial class RootElementB1B2 {
        
        private string lINE_NUMBERField;
        
        private string lINE_TYPE_LOOKUP_CODEField;
        
        private string aMOUNTField;
        
        private string fUNDField;
        
        private string pROJECTField;
        
        private string cOST_CENTERField;
        
        private string aCCOUNTField;
        
        private string bARSField;
        
        private string fUTUREField;
        
        private string pROJECT_NUMBERField;
        
        private string tASK_NUMBERField;
        
        private string eXPENDITURE_TYPEField;
        
        private string eXPENDITURE_ITEM_DATEField;
        
        private string eXPENDITURE_ORGANIZATION_NAMEField;
        
        private string aWARD_NUMBERField;
        
        private string tYPE_1099Field;
        
        private string sHIP_TO_LOCATION_CODEField;
        
        private string wORK_ORDER_SIDE_SYSTEM_NAMEField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LINE_NUMBER {
            get {
                return this.lINE_NUMBERField;
            }
            set {
                this.lINE_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string LINE_TYPE_LOOKUP_CODE {
            get {
                return this.lINE_TYPE_LOOKUP_CODEField;
            }
            set {
                this.lINE_TYPE_LOOKUP_CODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string AMOUNT {
            get {
                return this.aMOUNTField;
            }
            set {
                this.aMOUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FUND {
            get {
                return this.fUNDField;
            }
            set {
                this.fUNDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string PROJECT {
            get {
                return this.pROJECTField;
            }
            set {
                this.pROJECTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string COST_CENTER {
            get {
                return this.cOST_CENTERField;
            }
            set {
                this.cOST_CENTERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ACCOUNT {
            get {
                return this.aCCOUNTField;
            }
            set {
                this.aCCOUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string BARS {
            get {
                return this.bARSField;
            }
            set {
                this.bARSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string FUTURE {
            get {
                return this.fUTUREField;
            }
            set {
                this.fUTUREField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string PROJECT_NUMBER {
            get {
                return this.pROJECT_NUMBERField;
            }
            set {
                this.pROJECT_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string TASK_NUMBER {
            get {
                return this.tASK_NUMBERField;
            }
            set {
                this.tASK_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string EXPENDITURE_TYPE {
            get {
                return this.eXPENDITURE_TYPEField;
            }
            set {
                this.eXPENDITURE_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string EXPENDITURE_ITEM_DATE {
            get {
                return this.eXPENDITURE_ITEM_DATEField;
            }
            set {
                this.eXPENDITURE_ITEM_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string EXPENDITURE_ORGANIZATION_NAME {
            get {
                return this.eXPENDITURE_ORGANIZATION_NAMEField;
            }
            set {
                this.eXPENDITURE_ORGANIZATION_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string AWARD_NUMBER {
            get {
                return this.aWARD_NUMBERField;
            }
            set {
                this.aWARD_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string TYPE_1099 {
            get {
                return this.tYPE_1099Field;
            }
            set {
                this.tYPE_1099Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string SHIP_TO_LOCATION_CODE {
            get {
                return this.sHIP_TO_LOCATION_CODEField;
            }
            set {
                this.sHIP_TO_LOCATION_CODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string WORK_ORDER_SIDE_SYSTEM_NAME {
            get {
                return this.wORK_ORDER_SIDE_SYSTEM_NAMEField;
            }
            set {
                this.wORK_ORDER_SIDE_SYSTEM_NAMEField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ap001APInvoicesIntfInb")]
    public partial class RootElementFTR {
        
        private string fOOTERField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FOOTER {
            get {
                return this.fOOTERField;
            }
            set {
                this.fOOTERField = value;
            }
        }
    }
}

namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AR {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ar001CustAndInvoicesInbd")]
    public partial class RootElementRecordsB3 {
        
        private string iNTERFACE_LINE_CONTEXTField;
        
        private string iNTERFACE_LINE_ATTRIBUTE1Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE2Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE3Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE4Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE5Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE6Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE7Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE8Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE9Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE10Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE11Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE12Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE13Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE14Field;
        
        private string iNTERFACE_LINE_ATTRIBUTE15Field;
        
        private string bATCH_SOURCE_NAMEField;
        
        private string lINE_TYPEField;
        
        private string dESCRIPTIONField;
        
        private string aMOUNTField;
        
        private string gL_DATEField;
        
        private string cUST_TRX_TYPE_NAMEField;
        
        private string tERM_NAMEField;
        
        private string tRX_DATEField;
        
        private string rEFERENCE_LINE_CONTEXTField;
        
        private string rEFERENCE_LINE_ATTRIBUTE1Field;
        
        private string oRIG_SYSTEM_BILL_CUSTOMER_REFField;
        
        private string oRIG_SYSTEM_BILL_ADDRESS_REFField;
        
        private string oRIG_SYSTEM_BILL_CONTACT_REFField;
        
        private string oRIG_SYSTEM_SHIP_CUSTOMER_REFField;
        
        private string oRIG_SYSTEM_SHIP_ADDRESS_REFField;
        
        private string oRIG_SYSTEM_SHIP_CONTACT_REFField;
        
        private string qUANTITYField;
        
        private string qUANTITY_ORDEREDField;
        
        private string uNIT_SELLING_PRICEField;
        
        private string uNIT_STANDARD_PRICEField;
        
        private string tAXABLE_FLAGField;
        
        private string tAX_CODEField;
        
        private string fOB_POINTField;
        
        private string mEMO_LINE_NAMEField;
        
        private string uOM_CODEField;
        
        private string hEADER_ATTRIBUTE_CATEGORYField;
        
        private string hEADER_ATTRIBUTE1Field;
        
        private string hEADER_ATTRIBUTE2Field;
        
        private string hEADER_ATTRIBUTE3Field;
        
        private string hEADER_ATTRIBUTE4Field;
        
        private string hEADER_ATTRIBUTE5Field;
        
        private string hEADER_ATTRIBUTE6Field;
        
        private string hEADER_ATTRIBUTE7Field;
        
        private string hEADER_ATTRIBUTE8Field;
        
        private string hEADER_ATTRIBUTE9Field;
        
        private string hEADER_ATTRIBUTE10Field;
        
        private string hISTORICAL_FLAGField;
        
        private string tAXField;
        
        private string tAX_JURISDICTION_CODEField;
        
        private string tAXABLE_AMOUNTField;
        
        private string tAX_EXEMPT_REASON_CODEField;
        
        private string aCCOUNT_CLASSField;
        
        private string aTTRIBUTE_CATEGORYField;
        
        private string aTTRIBUTE1Field;
        
        private string aTTRIBUTE2Field;
        
        private string aTTRIBUTE3Field;
        
        private string aTTRIBUTE4Field;
        
        private string aTTRIBUTE5Field;
        
        private string aTTRIBUTE6Field;
        
        private string aTTRIBUTE7Field;
        
        private string aTTRIBUTE8Field;
        
        private string aTTRIBUTE9Field;
        
        private string aTTRIBUTE10Field;
        
        private string aTTRIBUTE11Field;
        
        private string aTTRIBUTE12Field;
        
        private string aTTRIBUTE13Field;
        
        private string aTTRIBUTE14Field;
        
        private string aTTRIBUTE15Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string INTERFACE_LINE_CONTEXT {
            get {
                return this.iNTERFACE_LINE_CONTEXTField;
            }
            set {
                this.iNTERFACE_LINE_CONTEXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string INTERFACE_LINE_ATTRIBUTE1 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE1Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string INTERFACE_LINE_ATTRIBUTE2 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE2Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string INTERFACE_LINE_ATTRIBUTE3 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE3Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string INTERFACE_LINE_ATTRIBUTE4 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE4Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string INTERFACE_LINE_ATTRIBUTE5 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE5Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string INTERFACE_LINE_ATTRIBUTE6 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE6Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string INTERFACE_LINE_ATTRIBUTE7 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE7Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string INTERFACE_LINE_ATTRIBUTE8 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE8Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string INTERFACE_LINE_ATTRIBUTE9 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE9Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string INTERFACE_LINE_ATTRIBUTE10 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE10Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string INTERFACE_LINE_ATTRIBUTE11 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE11Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string INTERFACE_LINE_ATTRIBUTE12 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE12Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string INTERFACE_LINE_ATTRIBUTE13 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE13Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string INTERFACE_LINE_ATTRIBUTE14 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE14Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string INTERFACE_LINE_ATTRIBUTE15 {
            get {
                return this.iNTERFACE_LINE_ATTRIBUTE15Field;
            }
            set {
                this.iNTERFACE_LINE_ATTRIBUTE15Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string BATCH_SOURCE_NAME {
            get {
                return this.bATCH_SOURCE_NAMEField;
            }
            set {
                this.bATCH_SOURCE_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string LINE_TYPE {
            get {
                return this.lINE_TYPEField;
            }
            set {
                this.lINE_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string DESCRIPTION {
            get {
                return this.dESCRIPTIONField;
            }
            set {
                this.dESCRIPTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string AMOUNT {
            get {
                return this.aMOUNTField;
            }
            set {
                this.aMOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string GL_DATE {
            get {
                return this.gL_DATEField;
            }
            set {
                this.gL_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string CUST_TRX_TYPE_NAME {
            get {
                return this.cUST_TRX_TYPE_NAMEField;
            }
            set {
                this.cUST_TRX_TYPE_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string TERM_NAME {
            get {
                return this.tERM_NAMEField;
            }
            set {
                this.tERM_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string TRX_DATE {
            get {
                return this.tRX_DATEField;
            }
            set {
                this.tRX_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string REFERENCE_LINE_CONTEXT {
            get {
                return this.rEFERENCE_LINE_CONTEXTField;
            }
            set {
                this.rEFERENCE_LINE_CONTEXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string REFERENCE_LINE_ATTRIBUTE1 {
            get {
                return this.rEFERENCE_LINE_ATTRIBUTE1Field;
            }
            set {
                this.rEFERENCE_LINE_ATTRIBUTE1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string ORIG_SYSTEM_BILL_CUSTOMER_REF {
            get {
                return this.oRIG_SYSTEM_BILL_CUSTOMER_REFField;
            }
            set {
                this.oRIG_SYSTEM_BILL_CUSTOMER_REFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string ORIG_SYSTEM_BILL_ADDRESS_REF {
            get {
                return this.oRIG_SYSTEM_BILL_ADDRESS_REFField;
            }
            set {
                this.oRIG_SYSTEM_BILL_ADDRESS_REFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string ORIG_SYSTEM_BILL_CONTACT_REF {
            get {
                return this.oRIG_SYSTEM_BILL_CONTACT_REFField;
            }
            set {
                this.oRIG_SYSTEM_BILL_CONTACT_REFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string ORIG_SYSTEM_SHIP_CUSTOMER_REF {
            get {
                return this.oRIG_SYSTEM_SHIP_CUSTOMER_REFField;
            }
            set {
                this.oRIG_SYSTEM_SHIP_CUSTOMER_REFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string ORIG_SYSTEM_SHIP_ADDRESS_REF {
            get {
                return this.oRIG_SYSTEM_SHIP_ADDRESS_REFField;
            }
            set {
                this.oRIG_SYSTEM_SHIP_ADDRESS_REFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string ORIG_SYSTEM_SHIP_CONTACT_REF {
            get {
                return this.oRIG_SYSTEM_SHIP_CONTACT_REFField;
            }
            set {
                this.oRIG_SYSTEM_SHIP_CONTACT_REFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string QUANTITY {
            get {
                return this.qUANTITYField;
            }
            set {
                this.qUANTITYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string QUANTITY_ORDERED {
            get {
                return this.qUANTITY_ORDEREDField;
            }
            set {
                this.qUANTITY_ORDEREDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public string UNIT_SELLING_PRICE {
            get {
                return this.uNIT_SELLING_PRICEField;
            }
            set {
                this.uNIT_SELLING_PRICEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string UNIT_STANDARD_PRICE {
            get {
                return this.uNIT_STANDARD_PRICEField;
            }
            set {
                this.uNIT_STANDARD_PRICEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string TAXABLE_FLAG {
            get {
                return this.tAXABLE_FLAGField;
            }
            set {
                this.tAXABLE_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string TAX_CODE {
            get {
                return this.tAX_CODEField;
            }
            set {
                this.tAX_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string FOB_POINT {
            get {
                return this.fOB_POINTField;
            }
            set {
                this.fOB_POINTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public string MEMO_LINE_NAME {
            get {
                return this.mEMO_LINE_NAMEField;
            }
            set {
                this.mEMO_LINE_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public string UOM_CODE {
            get {
                return this.uOM_CODEField;
            }
            set {
                this.uOM_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string HEADER_ATTRIBUTE_CATEGORY {
            get {
                return this.hEADER_ATTRIBUTE_CATEGORYField;
            }
            set {
                this.hEADER_ATTRIBUTE_CATEGORYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public string HEADER_ATTRIBUTE1 {
            get {
                return this.hEADER_ATTRIBUTE1Field;
            }
            set {
                this.hEADER_ATTRIBUTE1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public string HEADER_ATTRIBUTE2 {
            get {
                return this.hEADER_ATTRIBUTE2Field;
            }
            set {
                this.hEADER_ATTRIBUTE2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public string HEADER_ATTRIBUTE3 {
            get {
                return this.hEADER_ATTRIBUTE3Field;
            }
            set {
                this.hEADER_ATTRIBUTE3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=45)]
        public string HEADER_ATTRIBUTE4 {
            get {
                return this.hEADER_ATTRIBUTE4Field;
            }
            set {
                this.hEADER_ATTRIBUTE4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=46)]
        public string HEADER_ATTRIBUTE5 {
            get {
                return this.hEADER_ATTRIBUTE5Field;
            }
            set {
                this.hEADER_ATTRIBUTE5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
        public string HEADER_ATTRIBUTE6 {
            get {
                return this.hEADER_ATTRIBUTE6Field;
            }
            set {
                this.hEADER_ATTRIBUTE6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=48)]
        public string HEADER_ATTRIBUTE7 {
            get {
                return this.hEADER_ATTRIBUTE7Field;
            }
            set {
                this.hEADER_ATTRIBUTE7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=49)]
        public string HEADER_ATTRIBUTE8 {
            get {
                return this.hEADER_ATTRIBUTE8Field;
            }
            set {
                this.hEADER_ATTRIBUTE8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=50)]
        public string HEADER_ATTRIBUTE9 {
            get {
                return this.hEADER_ATTRIBUTE9Field;
            }
            set {
                this.hEADER_ATTRIBUTE9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=51)]
        public string HEADER_ATTRIBUTE10 {
            get {
                return this.hEADER_ATTRIBUTE10Field;
            }
            set {
                this.hEADER_ATTRIBUTE10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=52)]
        public string HISTORICAL_FLAG {
            get {
                return this.hISTORICAL_FLAGField;
            }
            set {
                this.hISTORICAL_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=53)]
        public string TAX {
            get {
                return this.tAXField;
            }
            set {
                this.tAXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=54)]
        public string TAX_JURISDICTION_CODE {
            get {
                return this.tAX_JURISDICTION_CODEField;
            }
            set {
                this.tAX_JURISDICTION_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=55)]
        public string TAXABLE_AMOUNT {
            get {
                return this.tAXABLE_AMOUNTField;
            }
            set {
                this.tAXABLE_AMOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=56)]
        public string TAX_EXEMPT_REASON_CODE {
            get {
                return this.tAX_EXEMPT_REASON_CODEField;
            }
            set {
                this.tAX_EXEMPT_REASON_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=57)]
        public string ACCOUNT_CLASS {
            get {
                return this.aCCOUNT_CLASSField;
            }
            set {
                this.aCCOUNT_CLASSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=58)]
        public string ATTRIBUTE_CATEGORY {
            get {
                return this.aTTRIBUTE_CATEGORYField;
            }
            set {
                this.aTTRIBUTE_CATEGORYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=59)]
        public string ATTRIBUTE1 {
            get {
                return this.aTTRIBUTE1Field;
            }
            set {
                this.aTTRIBUTE1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=60)]
        public string ATTRIBUTE2 {
            get {
                return this.aTTRIBUTE2Field;
            }
            set {
                this.aTTRIBUTE2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=61)]
        public string ATTRIBUTE3 {
            get {
                return this.aTTRIBUTE3Field;
            }
            set {
                this.aTTRIBUTE3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=62)]
        public string ATTRIBUTE4 {
            get {
                return this.aTTRIBUTE4Field;
            }
            set {
                this.aTTRIBUTE4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=63)]
        public string ATTRIBUTE5 {
            get {
                return this.aTTRIBUTE5Field;
            }
            set {
                this.aTTRIBUTE5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=64)]
        public string ATTRIBUTE6 {
            get {
                return this.aTTRIBUTE6Field;
            }
            set {
                this.aTTRIBUTE6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=65)]
        public string ATTRIBUTE7 {
            get {
                return this.aTTRIBUTE7Field;
            }
            set {
                this.aTTRIBUTE7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=66)]
        public string ATTRIBUTE8 {
            get {
                return this.aTTRIBUTE8Field;
            }
            set {
                this.aTTRIBUTE8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=67)]
        public string ATTRIBUTE9 {
            get {
                return this.aTTRIBUTE9Field;
            }
            set {
                this.aTTRIBUTE9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=68)]
        public string ATTRIBUTE10 {
            get {
                return this.aTTRIBUTE10Field;
            }
            set {
                this.aTTRIBUTE10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=69)]
        public string ATTRIBUTE11 {
            get {
                return this.aTTRIBUTE11Field;
            }
            set {
                this.aTTRIBUTE11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=70)]
        public string ATTRIBUTE12 {
            get {
                return this.aTTRIBUTE12Field;
            }
            set {
                this.aTTRIBUTE12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=71)]
        public string ATTRIBUTE13 {
            get {
                return this.aTTRIBUTE13Field;
            }
            set {
                this.aTTRIBUTE13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=72)]
        public string ATTRIBUTE14 {
            get {
                return this.aTTRIBUTE14Field;
            }
            set {
                this.aTTRIBUTE14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=73)]
        public string ATTRIBUTE15 {
            get {
                return this.aTTRIBUTE15Field;
            }
            set {
                this.aTTRIBUTE15Field = value;
            }
        }
    }
}

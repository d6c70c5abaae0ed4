namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AR
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ar001CustAndInvoicesInbd")]
    public partial class RootElement
    {

        private RootElementHDR hDRField;

        private RootElementRecords recordsField;

        private RootElementFTR fTRField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RootElementHDR HDR
        {
            get
            {
                return this.hDRField;
            }
            set
            {
                this.hDRField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public RootElementRecords Records
        {
            get
            {
                return this.recordsField;
            }
            set
            {
                this.recordsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public RootElementFTR FTR
        {
            get
            {
                return this.fTRField;
            }
            set
            {
                this.fTRField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://TargetNamespace.com/ar001CustAndInvoicesInbd")]
    public partial class RootElementHDR
    {

        private string hEADERField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string HEADER
        {
            get
            {
                return this.hEADERField;
            }
            set
            {
                this.hEADERField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ar001CustAndInvoicesInbd")]
    public partial class RootElementRecords
    {

        private RootElementRecordsB1[] b1Field;

        private RootElementRecordsB2[] b2Field;

        private RootElementRecordsB3[] b3Field;

        [System.Xml.Serialization.XmlElementAttribute("B1", Order=0)]
        public RootElementRecordsB1[] B1
        {
            get
            {
                return this.b1Field;
            }
            set
            {
                this.b1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("B2", Order=1)]
        public RootElementRecordsB2[] B2
        {
            get
            {
                return this.b2Field;
            }
            set
            {
                this.b2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("B3", Order=2)]
        public RootElementRecordsB3[] B3
        {
            get
            {
                return this.b3Field;
            }
            set
            {
                this.b3Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ar001CustAndInvoicesInbd")]
    public partial class RootElementRecordsB1
    {

        private string oRIG_SYSTEM_CUSTOMER_REFField;

        private string oRIG_SYSTEM_ADDRESS_REFField;

        private string sITE_USE_CODEField;

        private string cUSTOMER_NAMEField;

        private string cUSTOMER_PROFILE_CLASS_NAMEField;

        private string cUSTOMER_STATUSField;

        private string pRIMARY_SITE_USE_FLAGField;

        private string aDDRESS1Field;

        private string aDDRESS2Field;

        private string aDDRESS3Field;

        private string aDDRESS4Field;

        private string cITYField;

        private string sTATEField;

        private string pROVINCEField;

        private string cOUNTYField;

        private string pOSTAL_CODEField;

        private string cOUNTRYField;

        private string pERSON_FLAGField;

        private string pERSON_FIRST_NAMEField;

        private string pERSON_LAST_NAMEField;

        private string bILL_TO_ORIG_ADDRESS_REFField;

        private string cUSTOMER_CLASS_CODEField;

        private string cUSTOMER_CATEGORY_CODEField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ORIG_SYSTEM_CUSTOMER_REF
        {
            get
            {
                return this.oRIG_SYSTEM_CUSTOMER_REFField;
            }
            set
            {
                this.oRIG_SYSTEM_CUSTOMER_REFField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ORIG_SYSTEM_ADDRESS_REF
        {
            get
            {
                return this.oRIG_SYSTEM_ADDRESS_REFField;
            }
            set
            {
                this.oRIG_SYSTEM_ADDRESS_REFField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string SITE_USE_CODE
        {
            get
            {
                return this.sITE_USE_CODEField;
            }
            set
            {
                this.sITE_USE_CODEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string CUSTOMER_NAME
        {
            get
            {
                return this.cUSTOMER_NAMEField;
            }
            set
            {
                this.cUSTOMER_NAMEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CUSTOMER_PROFILE_CLASS_NAME
        {
            get
            {
                return this.cUSTOMER_PROFILE_CLASS_NAMEField;
            }
            set
            {
                this.cUSTOMER_PROFILE_CLASS_NAMEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CUSTOMER_STATUS
        {
            get
            {
                return this.cUSTOMER_STATUSField;
            }
            set
            {
                this.cUSTOMER_STATUSField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string PRIMARY_SITE_USE_FLAG
        {
            get
            {
                return this.pRIMARY_SITE_USE_FLAGField;
            }
            set
            {
                this.pRIMARY_SITE_USE_FLAGField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ADDRESS1
        {
            get
            {
                return this.aDDRESS1Field;
            }
            set
            {
                this.aDDRESS1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ADDRESS2
        {
            get
            {
                return this.aDDRESS2Field;
            }
            set
            {
                this.aDDRESS2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string ADDRESS3
        {
            get
            {
                return this.aDDRESS3Field;
            }
            set
            {
                this.aDDRESS3Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string ADDRESS4
        {
            get
            {
                return this.aDDRESS4Field;
            }
            set
            {
                this.aDDRESS4Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string CITY
        {
            get
            {
                return this.cITYField;
            }
            set
            {
                this.cITYField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string STATE
        {
            get
            {
                return this.sTATEField;
            }
            set
            {
                this.sTATEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string PROVINCE
        {
            get
            {
                return this.pROVINCEField;
            }
            set
            {
                this.pROVINCEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string COUNTY
        {
            get
            {
                return this.cOUNTYField;
            }
            set
            {
                this.cOUNTYField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string POSTAL_CODE
        {
            get
            {
                return this.pOSTAL_CODEField;
            }
            set
            {
                this.pOSTAL_CODEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string COUNTRY
        {
            get
            {
                return this.cOUNTRYField;
            }
            set
            {
                this.cOUNTRYField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string PERSON_FLAG
        {
            get
            {
                return this.pERSON_FLAGField;
            }
            set
            {
                this.pERSON_FLAGField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string PERSON_FIRST_NAME
        {
            get
            {
                return this.pERSON_FIRST_NAMEField;
            }
            set
            {
                this.pERSON_FIRST_NAMEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string PERSON_LAST_NAME
        {
            get
            {
                return this.pERSON_LAST_NAMEField;
            }
            set
            {
                this.pERSON_LAST_NAMEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string BILL_TO_ORIG_ADDRESS_REF
        {
            get
            {
                return this.bILL_TO_ORIG_ADDRESS_REFField;
            }
            set
            {
                this.bILL_TO_ORIG_ADDRESS_REFField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string CUSTOMER_CLASS_CODE
        {
            get
            {
                return this.cUSTOMER_CLASS_CODEField;
            }
            set
            {
                this.cUSTOMER_CLASS_CODEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string CUSTOMER_CATEGORY_CODE
        {
            get
            {
                return this.cUSTOMER_CATEGORY_CODEField;
            }
            set
            {
                this.cUSTOMER_CATEGORY_CODEField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://TargetNamespace.com/ar001CustAndInvoicesInbd")]
    public partial class RootElementRecordsB2
    {

        private string oRIG_SYSTEM_CUSTOMER_REFField;

        private string oRIG_SYSTEM_ADDRESS_REFField;

        private string oRIG_SYSTEM_CONTACT_REFField;

        private string oRIG_SYSTEM_TELEPHONE_REFField;

        private string cONTACT_FIRST_NAMEField;

        private string cONTACT_LAST_NAMEField;

        private string cONTACT_TITLEField;

        private string cONTACT_JOB_TITLEField;

        private string tELEPHONE_AREA_CODEField;

        private string tELEPHONEField;

        private string tELEPHONE_EXTENSIONField;

        private string tELEPHONE_TYPEField;

        private string pHONE_COUNTRY_CODEField;

        private string sEX_CODEField;

        private string sALUTATIONField;

        private string eMAIL_ADDRESSField;

        private string mAIL_STOPField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ORIG_SYSTEM_CUSTOMER_REF
        {
            get
            {
                return this.oRIG_SYSTEM_CUSTOMER_REFField;
            }
            set
            {
                this.oRIG_SYSTEM_CUSTOMER_REFField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ORIG_SYSTEM_ADDRESS_REF
        {
            get
            {
                return this.oRIG_SYSTEM_ADDRESS_REFField;
            }
            set
            {
                this.oRIG_SYSTEM_ADDRESS_REFField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ORIG_SYSTEM_CONTACT_REF
        {
            get
            {
                return this.oRIG_SYSTEM_CONTACT_REFField;
            }
            set
            {
                this.oRIG_SYSTEM_CONTACT_REFField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ORIG_SYSTEM_TELEPHONE_REF
        {
            get
            {
                return this.oRIG_SYSTEM_TELEPHONE_REFField;
            }
            set
            {
                this.oRIG_SYSTEM_TELEPHONE_REFField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CONTACT_FIRST_NAME
        {
            get
            {
                return this.cONTACT_FIRST_NAMEField;
            }
            set
            {
                this.cONTACT_FIRST_NAMEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CONTACT_LAST_NAME
        {
            get
            {
                return this.cONTACT_LAST_NAMEField;
            }
            set
            {
                this.cONTACT_LAST_NAMEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CONTACT_TITLE
        {
            get
            {
                return this.cONTACT_TITLEField;
            }
            set
            {
                this.cONTACT_TITLEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string CONTACT_JOB_TITLE
        {
            get
            {
                return this.cONTACT_JOB_TITLEField;
            }
            set
            {
                this.cONTACT_JOB_TITLEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string TELEPHONE_AREA_CODE
        {
            get
            {
                return this.tELEPHONE_AREA_CODEField;
            }
            set
            {
                this.tELEPHONE_AREA_CODEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string TELEPHONE
        {
            get
            {
                return this.tELEPHONEField;
            }
            set
            {
                this.tELEPHONEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string TELEPHONE_EXTENSION
        {
            get
            {
                return this.tELEPHONE_EXTENSIONField;
            }
            set
            {
                this.tELEPHONE_EXTENSIONField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string TELEPHONE_TYPE
        {
            get
            {
                return this.tELEPHONE_TYPEField;
            }
            set
            {
                this.tELEPHONE_TYPEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string PHONE_COUNTRY_CODE
        {
            get
            {
                return this.pHONE_COUNTRY_CODEField;
            }
            set
            {
                this.pHONE_COUNTRY_CODEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string SEX_CODE
        {
            get
            {
                return this.sEX_CODEField;
            }
            set
            {
                this.sEX_CODEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string SALUTATION
        {
            get
            {
                return this.sALUTATIONField;
            }
            set
            {
                this.sALUTATIONField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string EMAIL_ADDRESS
        {
            get
            {
                return this.eMAIL_ADDRESSField;
            }
            set
            {
                this.eMAIL_ADDRESSField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string MAIL_STOP
        {
            get
            {
                return this.mAIL_STOPField;
            }
            set
            {
                this.mAIL_STOPField = value;
            }
        }
    }
}

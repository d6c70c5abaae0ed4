using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria_2_4_1
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTCONSIDERATION
    {

        private string _AmountField;

        private string DocStampsTaxField;

        private string IntangibleTaxField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Amount
        {
            get { return this._AmountField; }
            set { this._AmountField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DocStampsTax
        {
            get { return this.DocStampsTaxField; }
            set { this.DocStampsTaxField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IntangibleTax
        {
            get { return this.IntangibleTaxField; }
            set { this.IntangibleTaxField = value; }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTMORTGAGE_CONSIDERATION
    {

        private string _IDField;

        private string hELOCInitialAdvanceAmountField;

        private string originalLoanAmountField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "ID")]
        public string _ID
        {
            get { return this._IDField; }
            set { this._IDField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HELOCInitialAdvanceAmount
        {
            get { return this.hELOCInitialAdvanceAmountField; }
            set { this.hELOCInitialAdvanceAmountField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OriginalLoanAmount
        {
            get { return this.originalLoanAmountField; }
            set { this.originalLoanAmountField = value; }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTEMBEDDED_FILE
    {

        private REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTEMBEDDED_FILEDOCUMENT dOCUMENTField;

        private string embeddedFileNameField;

        private string embeddedFileTypeField;

        private string fileDescriptionField;

        private string fileEncodingTypeField;

        private string mIMETypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTEMBEDDED_FILEDOCUMENT DOCUMENT
        {
            get { return this.dOCUMENTField; }
            set { this.dOCUMENTField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EmbeddedFileName
        {
            get { return this.embeddedFileNameField; }
            set { this.embeddedFileNameField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EmbeddedFileType
        {
            get { return this.embeddedFileTypeField; }
            set { this.embeddedFileTypeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileDescription
        {
            get { return this.fileDescriptionField; }
            set { this.fileDescriptionField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileEncodingType
        {
            get { return this.fileEncodingTypeField; }
            set { this.fileEncodingTypeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MIMEType
        {
            get { return this.mIMETypeField; }
            set { this.mIMETypeField = value; }
        }
    }

    /// <remarks/>
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTEMBEDDED_FILEDOCUMENT
    {

        private string documentNonRecordableIndicatorField;

        private string recordableDocumentSequenceIdentifierField;

        private string recordableDocumentTypeField;

        private string recordableDocumentTypeOtherDescriptionField;

        private string _CodeField;

        private string _PageCountField;

        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DocumentNonRecordableIndicator
        {
            get { return this.documentNonRecordableIndicatorField; }
            set { this.documentNonRecordableIndicatorField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Code
        {
            get { return this._CodeField; }
            set { this._CodeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _PageCount
        {
            get { return this._PageCountField; }
            set { this._PageCountField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.PriaRequestv242
{

        // ── Document Root ──────────────────────────────────────────────────────────

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        [XmlRoot(Namespace = "", IsNullable = false, ElementName = "PRIA_DOCUMENT")]
        public class PRIA_DOCUMENT_Type
        {
            private PRIA_GRANTOR_Type[] gRANTORField;
            private PRIA_GRANTEE_Type[] gRANTEEField;
            private PRIA_PROPERTY_Type[] pROPERTYField;
            private PRIA_PARTIES_Type pARTIESField;
            private PRIA_EXECUTION_Type eXECUTIONField;
            private PRIA_MORTGAGE_CONSIDERATION_Type mORTGAGE_CONSIDERATIONField;
            private PRIA_CONSIDERATION_Type[] cONSIDERATIONField;
            private PRIA_RECORDABLE_DOCUMENT_Type[] rECORDABLE_DOCUMENTField;
            private MISMO_SIGNATURE_TYPE[] sIGNATORYField;
            private PRIA_NOTARY_Type[] nOTARYField;
            private PRIA_RECORDING_ENDORSEMENT_Type rECORDING_ENDORSEMENTField;
            private PRIA_KEY_Type[] kEYField;
            private PRIA_EMBEDDED_FILE_Type[] eMBEDDED_FILEField;
            private string _IDField;
            private string _CodeField;
            private string documentNonRecordableIndicatorField;
            private string pRIAVersionIdentifierField;
            private string _UniqueIdentifierField;
            private string recordableDocumentSequenceIdentifierField;
            private string recordableDocumentTypeField;
            private bool recordableDocumentTypeFieldSpecified;
            private string recordableDocumentTypeOtherDescriptionField;
            private string _eCertification;

            [XmlElement("GRANTOR")]
            public PRIA_GRANTOR_Type[] GRANTOR { get { return this.gRANTORField; } set { this.gRANTORField = value; } }
            [XmlElement("GRANTEE")]
            public PRIA_GRANTEE_Type[] GRANTEE { get { return this.gRANTEEField; } set { this.gRANTEEField = value; } }
            [XmlElement("PROPERTY")]
            public PRIA_PROPERTY_Type[] PROPERTY { get { return this.pROPERTYField; } set { this.pROPERTYField = value; } }
            public PRIA_PARTIES_Type PARTIES { get { return this.pARTIESField; } set { this.pARTIESField = value; } }
            public PRIA_EXECUTION_Type EXECUTION { get { return this.eXECUTIONField; } set { this.eXECUTIONField = value; } }
            public PRIA_MORTGAGE_CONSIDERATION_Type MORTGAGE_CONSIDERATION { get { return this.mORTGAGE_CONSIDERATIONField; } set { this.mORTGAGE_CONSIDERATIONField = value; } }
            [XmlElement("CONSIDERATION")]
            public PRIA_CONSIDERATION_Type[] CONSIDERATION { get { return this.cONSIDERATIONField; } set { this.cONSIDERATIONField = value; } }
            [XmlElement("RECORDABLE_DOCUMENT")]
            public PRIA_RECORDABLE_DOCUMENT_Type[] RECORDABLE_DOCUMENT { get { return this.rECORDABLE_DOCUMENTField; } set { this.rECORDABLE_DOCUMENTField = value; } }
            [XmlElement("SIGNATORY")]
            public MISMO_SIGNATURE_TYPE[] SIGNATORY { get { return this.sIGNATORYField; } set { this.sIGNATORYField = value; } }
            [XmlElement("NOTARY")]
            public PRIA_NOTARY_Type[] NOTARY { get { return this.nOTARYField; } set { this.nOTARYField = value; } }
            public PRIA_RECORDING_ENDORSEMENT_Type RECORDING_ENDORSEMENT { get { return this.rECORDING_ENDORSEMENTField; } set { this.rECORDING_ENDORSEMENTField = value; } }
            [XmlElement("KEY")]
            public PRIA_KEY_Type[] KEY { get { return this.kEYField; } set { this.kEYField = value; } }
            [XmlElement("EMBEDDED_FILE")]
            public PRIA_EMBEDDED_FILE_Type[] EMBEDDED_FILE { get { return this.eMBEDDED_FILEField; } set { this.eMBEDDED_FILEField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _Code { get { return this._CodeField; } set { this._CodeField = value; } }
            [XmlAttribute]
            public string DocumentNonRecordableIndicator { get { return this.documentNonRecordableIndicatorField; } set { this.documentNonRecordableIndicatorField = value; } }
            [XmlAttribute]
            public string PRIAVersionIdentifier { get { return this.pRIAVersionIdentifierField; } set { this.pRIAVersionIdentifierField = value; } }
            [XmlAttribute]
            public string _UniqueIdentifier { get { return this._UniqueIdentifierField; } set { this._UniqueIdentifierField = value; } }
            [XmlAttribute]
            public string RecordableDocumentSequenceIdentifier { get { return this.recordableDocumentSequenceIdentifierField; } set { this.recordableDocumentSequenceIdentifierField = value; } }
            [XmlAttribute]
            public string RecordableDocumentType { get { return this.recordableDocumentTypeField; } set { this.recordableDocumentTypeField = value; } }
            [XmlIgnore]
            public bool RecordableDocumentTypeSpecified { get { return this.recordableDocumentTypeFieldSpecified; } set { this.recordableDocumentTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string RecordableDocumentTypeOtherDescription { get { return this.recordableDocumentTypeOtherDescriptionField; } set { this.recordableDocumentTypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string eCertification { get { return this._eCertification; } set { this._eCertification = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_GRANTOR_Type
        {
            private PRIA_GRANTOR_ALIAS_Type[] _ALIASField;
            private string _IDField;
            private string _StreetAddressField;
            private string _StreetAddress2Field;
            private string _CityField;
            private string _StateField;
            private string _PostalCodeField;
            private string _CountyField;
            private string _CountryField;
            private string _FirstNameField;
            private string _MiddleNameField;
            private string _LastNameField;
            private string _NameSuffixField;
            private string _UnparsedNameField;
            private string _CapacityDescriptionField;
            private string maritalStatusTypeField;
            private bool maritalStatusTypeFieldSpecified;
            private string nonPersonEntityIndicatorField;
            private string _SequenceIdentifierField;

            [XmlElement("_ALIAS")]
            public PRIA_GRANTOR_ALIAS_Type[] _ALIAS { get { return this._ALIASField; } set { this._ALIASField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _StreetAddress { get { return this._StreetAddressField; } set { this._StreetAddressField = value; } }
            [XmlAttribute]
            public string _StreetAddress2 { get { return this._StreetAddress2Field; } set { this._StreetAddress2Field = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
            [XmlAttribute]
            public string _PostalCode { get { return this._PostalCodeField; } set { this._PostalCodeField = value; } }
            [XmlAttribute]
            public string _County { get { return this._CountyField; } set { this._CountyField = value; } }
            [XmlAttribute]
            public string _Country { get { return this._CountryField; } set { this._CountryField = value; } }
            [XmlAttribute]
            public string _FirstName { get { return this._FirstNameField; } set { this._FirstNameField = value; } }
            [XmlAttribute]
            public string _MiddleName { get { return this._MiddleNameField; } set { this._MiddleNameField = value; } }
            [XmlAttribute]
            public string _LastName { get { return this._LastNameField; } set { this._LastNameField = value; } }
            [XmlAttribute]
            public string _NameSuffix { get { return this._NameSuffixField; } set { this._NameSuffixField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
            [XmlAttribute]
            public string _CapacityDescription { get { return this._CapacityDescriptionField; } set { this._CapacityDescriptionField = value; } }
            [XmlAttribute]
            public string MaritalStatusType { get { return this.maritalStatusTypeField; } set { this.maritalStatusTypeField = value; } }
            [XmlIgnore]
            public bool MaritalStatusTypeSpecified { get { return this.maritalStatusTypeFieldSpecified; } set { this.maritalStatusTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string NonPersonEntityIndicator { get { return this.nonPersonEntityIndicatorField; } set { this.nonPersonEntityIndicatorField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_GRANTOR_ALIAS_Type
        {
            private string _IDField;
            private string _FirstNameField;
            private string _MiddleNameField;
            private string _LastNameField;
            private string _NameSuffixField;
            private string _UnparsedNameField;
            private string _SequenceIdentifierField;

            private string aliasTypeField;
            private bool aliasTypeFieldSpecified;
            private string aliasTypeOtherDescriptionField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _FirstName { get { return this._FirstNameField; } set { this._FirstNameField = value; } }
            [XmlAttribute]
            public string _MiddleName { get { return this._MiddleNameField; } set { this._MiddleNameField = value; } }
            [XmlAttribute]
            public string _LastName { get { return this._LastNameField; } set { this._LastNameField = value; } }
            [XmlAttribute]
            public string _NameSuffix { get { return this._NameSuffixField; } set { this._NameSuffixField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string AliasType { get { return this.aliasTypeField; } set { this.aliasTypeField = value; } }
            [XmlIgnore]
            public bool AliasTypeSpecified { get { return this.aliasTypeFieldSpecified; } set { this.aliasTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string AliasTypeOtherDescription { get { return this.aliasTypeOtherDescriptionField; } set { this.aliasTypeOtherDescriptionField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_GRANTEE_ALIAS_Type
        {
            private string _IDField;
            private string _FirstNameField;
            private string _MiddleNameField;
            private string _LastNameField;
            private string _NameSuffixField;
            private string _UnparsedNameField;
            private string _SequenceIdentifierField;

            private string aliasTypeField;
            private bool aliasTypeFieldSpecified;
            private string aliasTypeOtherDescriptionField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _FirstName { get { return this._FirstNameField; } set { this._FirstNameField = value; } }
            [XmlAttribute]
            public string _MiddleName { get { return this._MiddleNameField; } set { this._MiddleNameField = value; } }
            [XmlAttribute]
            public string _LastName { get { return this._LastNameField; } set { this._LastNameField = value; } }
            [XmlAttribute]
            public string _NameSuffix { get { return this._NameSuffixField; } set { this._NameSuffixField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string AliasType { get { return this.aliasTypeField; } set { this.aliasTypeField = value; } }
            [XmlIgnore]
            public bool AliasTypeSpecified { get { return this.aliasTypeFieldSpecified; } set { this.aliasTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string AliasTypeOtherDescription { get { return this.aliasTypeOtherDescriptionField; } set { this.aliasTypeOtherDescriptionField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_RECORDING_TRANSACTION_IDENTIFIER_Type
        {
            private string _TypeField;
            private bool _TypeFieldSpecified;
            private string _TypeOtherDescriptionField;
            private string _ValueField;

            [XmlAttribute]
            public string _Type { get { return this._TypeField; } set { this._TypeField = value; } }
            [XmlIgnore]
            public bool _TypeSpecified { get { return this._TypeFieldSpecified; } set { this._TypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _TypeOtherDescription { get { return this._TypeOtherDescriptionField; } set { this._TypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _Value { get { return this._ValueField; } set { this._ValueField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_SERVICE_PAYMENT_Type
        {
            private string _AccountIdentifierField;
            private string _AccountHolderNameField;
            private string _AccountHolderStreetAddressField;
            private string _AccountHolderStreetAddress2Field;
            private string _AccountHolderCityField;
            private string _AccountHolderStateField;
            private string _AccountHolderPostalCodeField;
            private string _AccountHolderTelephoneNumberField;
            private string _AccountExpirationDateField;
            private string _SecondaryAccountIdentifierField;
            private string _MethodTypeField;
            private bool _MethodTypeFieldSpecified;
            private string _MethodTypeOtherDescriptionField;

            [XmlAttribute]
            public string _AccountIdentifier { get { return this._AccountIdentifierField; } set { this._AccountIdentifierField = value; } }
            [XmlAttribute]
            public string _AccountHolderName { get { return this._AccountHolderNameField; } set { this._AccountHolderNameField = value; } }
            [XmlAttribute]
            public string _AccountHolderStreetAddress { get { return this._AccountHolderStreetAddressField; } set { this._AccountHolderStreetAddressField = value; } }
            [XmlAttribute]
            public string _AccountHolderStreetAddress2 { get { return this._AccountHolderStreetAddress2Field; } set { this._AccountHolderStreetAddress2Field = value; } }
            [XmlAttribute]
            public string _AccountHolderCity { get { return this._AccountHolderCityField; } set { this._AccountHolderCityField = value; } }
            [XmlAttribute]
            public string _AccountHolderState { get { return this._AccountHolderStateField; } set { this._AccountHolderStateField = value; } }
            [XmlAttribute]
            public string _AccountHolderPostalCode { get { return this._AccountHolderPostalCodeField; } set { this._AccountHolderPostalCodeField = value; } }
            [XmlAttribute]
            public string _AccountHolderTelephoneNumber { get { return this._AccountHolderTelephoneNumberField; } set { this._AccountHolderTelephoneNumberField = value; } }
            [XmlAttribute]
            public string _AccountExpirationDate { get { return this._AccountExpirationDateField; } set { this._AccountExpirationDateField = value; } }
            [XmlAttribute]
            public string _SecondaryAccountIdentifier { get { return this._SecondaryAccountIdentifierField; } set { this._SecondaryAccountIdentifierField = value; } }
            [XmlAttribute]
            public string _MethodType { get { return this._MethodTypeField; } set { this._MethodTypeField = value; } }
            [XmlIgnore]
            public bool _MethodTypeSpecified { get { return this._MethodTypeFieldSpecified; } set { this._MethodTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _MethodTypeOtherDescription { get { return this._MethodTypeOtherDescriptionField; } set { this._MethodTypeOtherDescriptionField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PAYMENT_Type
        {
            private PRIA_SERVICE_PAYMENT_Type sERVICE_PAYMENTField;
            private string _MethodTypeField;
            private bool _MethodTypeFieldSpecified;
            private string _MethodTypeOtherDescriptionField;
            private string _AmountField;
            private string _RecorderOnAccountIdentifierField;
            private string _RecorderOnAccountMaximumDebitAmountField;
            private string _RecorderOnAccountMinimumBalanceAmountField;
            private string _AccountIdentifierField;
            private string _ReferenceIdentifierField;
            private string _SequenceIdentifierField;

            public PRIA_SERVICE_PAYMENT_Type SERVICE_PAYMENT { get { return this.sERVICE_PAYMENTField; } set { this.sERVICE_PAYMENTField = value; } }
            [XmlAttribute]
            public string _MethodType { get { return this._MethodTypeField; } set { this._MethodTypeField = value; } }
            [XmlIgnore]
            public bool _MethodTypeSpecified { get { return this._MethodTypeFieldSpecified; } set { this._MethodTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _MethodTypeOtherDescription { get { return this._MethodTypeOtherDescriptionField; } set { this._MethodTypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _Amount { get { return this._AmountField; } set { this._AmountField = value; } }
            [XmlAttribute]
            public string _RecorderOnAccountIdentifier { get { return this._RecorderOnAccountIdentifierField; } set { this._RecorderOnAccountIdentifierField = value; } }
            [XmlAttribute]
            public string _RecorderOnAccountMaximumDebitAmount { get { return this._RecorderOnAccountMaximumDebitAmountField; } set { this._RecorderOnAccountMaximumDebitAmountField = value; } }
            [XmlAttribute]
            public string _RecorderOnAccountMinimumBalanceAmount { get { return this._RecorderOnAccountMinimumBalanceAmountField; } set { this._RecorderOnAccountMinimumBalanceAmountField = value; } }
            [XmlAttribute]
            public string _AccountIdentifier { get { return this._AccountIdentifierField; } set { this._AccountIdentifierField = value; } }
            [XmlAttribute]
            public string _ReferenceIdentifier { get { return this._ReferenceIdentifierField; } set { this._ReferenceIdentifierField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PACKAGE_Type
        {
            private PRIA_DOCUMENT_Type[] pRIA_DOCUMENTField;
            private PRIA_PAYMENT_Type[] pAYMENTField;
            private string _IdentifierField;
            private string _SequenceIdentifierField;
            private string _CommentField;

            [XmlElement("PRIA_DOCUMENT")]
            public PRIA_DOCUMENT_Type[] PRIA_DOCUMENT { get { return this.pRIA_DOCUMENTField; } set { this.pRIA_DOCUMENTField = value; } }
            [XmlElement("PAYMENT")]
            public PRIA_PAYMENT_Type[] PAYMENT { get { return this.pAYMENTField; } set { this.pAYMENTField = value; } }
            [XmlAttribute]
            public string _Identifier { get { return this._IdentifierField; } set { this._IdentifierField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _Comment { get { return this._CommentField; } set { this._CommentField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_REQUEST_Type
        {
            private PRIA_KEY_Type[] kEYField;
            private PRIA_PACKAGE_Type[] pACKAGEField;
            private PRIA_RECORDING_TRANSACTION_IDENTIFIER_Type rECORDING_TRANSACTION_IDENTIFIERField;
            private string _RelatedDocumentsIndicatorField;
            private string _TypeField;
            private bool _TypeFieldSpecified;
            private string _TypeOtherDescriptionField;
            private string _SequenceIdentifierField;

            [XmlElement("KEY")]
            public PRIA_KEY_Type[] KEY { get { return this.kEYField; } set { this.kEYField = value; } }
            [XmlElement("PACKAGE")]
            public PRIA_PACKAGE_Type[] PACKAGE { get { return this.pACKAGEField; } set { this.pACKAGEField = value; } }
            public PRIA_RECORDING_TRANSACTION_IDENTIFIER_Type RECORDING_TRANSACTION_IDENTIFIER { get { return this.rECORDING_TRANSACTION_IDENTIFIERField; } set { this.rECORDING_TRANSACTION_IDENTIFIERField = value; } }
            [XmlAttribute]
            public string _RelatedDocumentsIndicator { get { return this._RelatedDocumentsIndicatorField; } set { this._RelatedDocumentsIndicatorField = value; } }
            [XmlAttribute]
            public string _Type { get { return this._TypeField; } set { this._TypeField = value; } }
            [XmlIgnore]
            public bool _TypeSpecified { get { return this._TypeFieldSpecified; } set { this._TypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _TypeOtherDescription { get { return this._TypeOtherDescriptionField; } set { this._TypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_KEY_Type
        {
            private string _NameField;
            private string _ValueField;

            [XmlAttribute]
            public string _Name { get { return this._NameField; } set { this._NameField = value; } }
            [XmlAttribute]
            public string _Value { get { return this._ValueField; } set { this._ValueField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class REQUEST_Type
        {
            private PRIA_KEY_Type[] kEYField;
            private PRIA_REQUEST_Type[] pRIA_REQUESTField;
            private string internalAccountIdentifierField;
            private string requestDateTimeField;

            [XmlElement("KEY")]
            public PRIA_KEY_Type[] KEY { get { return this.kEYField; } set { this.kEYField = value; } }
            [XmlElement("PRIA_REQUEST")]
            public PRIA_REQUEST_Type[] PRIA_REQUEST { get { return this.pRIA_REQUESTField; } set { this.pRIA_REQUESTField = value; } }
            [XmlAttribute]
            public string InternalAccountIdentifier { get { return this.internalAccountIdentifierField; } set { this.internalAccountIdentifierField = value; } }
            [XmlAttribute]
            public string RequestDateTime { get { return this.requestDateTimeField; } set { this.requestDateTimeField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_SUBMITTING_PARTY_Type
        {
            private PRIA_CONTACT_DETAIL_Type[] cONTACT_DETAILField;
            private PRIA_PREFERRED_RESPONSE_Type[] pREFERRED_RESPONSEField;
            private string _NameField;
            private string _StreetAddressField;
            private string _StreetAddress2Field;
            private string _CityField;
            private string _StateField;
            private string _PostalCodeField;
            private string loginAccountIdentifierField;
            private string loginAccountPasswordField;
            private string _IdentifierField;

            [XmlElement("CONTACT_DETAIL")]
            public PRIA_CONTACT_DETAIL_Type[] CONTACT_DETAIL { get { return this.cONTACT_DETAILField; } set { this.cONTACT_DETAILField = value; } }
            [XmlElement("PREFERRED_RESPONSE")]
            public PRIA_PREFERRED_RESPONSE_Type[] PREFERRED_RESPONSE { get { return this.pREFERRED_RESPONSEField; } set { this.pREFERRED_RESPONSEField = value; } }
            [XmlAttribute]
            public string _Name { get { return this._NameField; } set { this._NameField = value; } }
            [XmlAttribute]
            public string _StreetAddress { get { return this._StreetAddressField; } set { this._StreetAddressField = value; } }
            [XmlAttribute]
            public string _StreetAddress2 { get { return this._StreetAddress2Field; } set { this._StreetAddress2Field = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
            [XmlAttribute]
            public string _PostalCode { get { return this._PostalCodeField; } set { this._PostalCodeField = value; } }
            [XmlAttribute]
            public string LoginAccountIdentifier { get { return this.loginAccountIdentifierField; } set { this.loginAccountIdentifierField = value; } }
            [XmlAttribute]
            public string LoginAccountPassword { get { return this.loginAccountPasswordField; } set { this.loginAccountPasswordField = value; } }
            [XmlAttribute]
            public string _Identifier { get { return this._IdentifierField; } set { this._IdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_CONTACT_DETAIL_Type
        {
            private PRIA_CONTACT_POINT_Type[] cONTACT_POINTField;
            private string _IDField;
            private string _NameField;

            [XmlElement("CONTACT_POINT")]
            public PRIA_CONTACT_POINT_Type[] CONTACT_POINT { get { return this.cONTACT_POINTField; } set { this.cONTACT_POINTField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _Name { get { return this._NameField; } set { this._NameField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_CONTACT_POINT_Type
        {
            private string _IDField;
            private string _PreferenceIndicatorField;
            private string _RoleTypeField;
            private bool _RoleTypeFieldSpecified;
            private string _TypeField;
            private bool _TypeFieldSpecified;
            private string _TypeOtherDescriptionField;
            private string _ValueField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _PreferenceIndicator { get { return this._PreferenceIndicatorField; } set { this._PreferenceIndicatorField = value; } }
            [XmlAttribute]
            public string _RoleType { get { return this._RoleTypeField; } set { this._RoleTypeField = value; } }
            [XmlIgnore]
            public bool _RoleTypeSpecified { get { return this._RoleTypeFieldSpecified; } set { this._RoleTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _Type { get { return this._TypeField; } set { this._TypeField = value; } }
            [XmlIgnore]
            public bool _TypeSpecified { get { return this._TypeFieldSpecified; } set { this._TypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _TypeOtherDescription { get { return this._TypeOtherDescriptionField; } set { this._TypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _Value { get { return this._ValueField; } set { this._ValueField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PREFERRED_RESPONSE_Type
        {
            private string _IDField;
            private string _FormatField;
            private bool _FormatFieldSpecified;
            private string _MethodField;
            private bool _MethodFieldSpecified;
            private string _DestinationField;
            private string _FormatOtherDescriptionField;
            private string _MethodOtherField;
            private string _UseEmbeddedFileIndicatorField;
            private string mIMETypeField;
            private string _VersionIdentifierField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _Format { get { return this._FormatField; } set { this._FormatField = value; } }
            [XmlIgnore]
            public bool _FormatSpecified { get { return this._FormatFieldSpecified; } set { this._FormatFieldSpecified = value; } }
            [XmlAttribute]
            public string _Method { get { return this._MethodField; } set { this._MethodField = value; } }
            [XmlIgnore]
            public bool _MethodSpecified { get { return this._MethodFieldSpecified; } set { this._MethodFieldSpecified = value; } }
            [XmlAttribute]
            public string _Destination { get { return this._DestinationField; } set { this._DestinationField = value; } }
            [XmlAttribute]
            public string _FormatOtherDescription { get { return this._FormatOtherDescriptionField; } set { this._FormatOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _MethodOther { get { return this._MethodOtherField; } set { this._MethodOtherField = value; } }
            [XmlAttribute]
            public string _UseEmbeddedFileIndicator { get { return this._UseEmbeddedFileIndicatorField; } set { this._UseEmbeddedFileIndicatorField = value; } }
            [XmlAttribute]
            public string MIMEType { get { return this.mIMETypeField; } set { this.mIMETypeField = value; } }
            [XmlAttribute]
            public string _VersionIdentifier { get { return this._VersionIdentifierField; } set { this._VersionIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_RECEIVING_PARTY_Type
        {
            private PRIA_CONTACT_DETAIL_Type[] cONTACT_DETAILField;
            private string _NameField;
            private string _StreetAddressField;
            private string _StreetAddress2Field;
            private string _CityField;
            private string _StateField;
            private string _PostalCodeField;
            private string _IdentifierField;

            [XmlElement("CONTACT_DETAIL")]
            public PRIA_CONTACT_DETAIL_Type[] CONTACT_DETAIL { get { return this.cONTACT_DETAILField; } set { this.cONTACT_DETAILField = value; } }
            [XmlAttribute]
            public string _Name { get { return this._NameField; } set { this._NameField = value; } }
            [XmlAttribute]
            public string _StreetAddress { get { return this._StreetAddressField; } set { this._StreetAddressField = value; } }
            [XmlAttribute]
            public string _StreetAddress2 { get { return this._StreetAddress2Field; } set { this._StreetAddress2Field = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
            [XmlAttribute]
            public string _PostalCode { get { return this._PostalCodeField; } set { this._PostalCodeField = value; } }
            [XmlAttribute]
            public string _Identifier { get { return this._IdentifierField; } set { this._IdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_REQUESTING_PARTY_Type
        {
            private PRIA_CONTACT_DETAIL_Type[] cONTACT_DETAILField;
            private PRIA_PREFERRED_RESPONSE_Type[] pREFERRED_RESPONSEField;
            private string _NameField;
            private string _StreetAddressField;
            private string _StreetAddress2Field;
            private string _CityField;
            private string _StateField;
            private string _CountryField;
            private string _PostalCodeField;

            [XmlElement("CONTACT_DETAIL")]
            public PRIA_CONTACT_DETAIL_Type[] CONTACT_DETAIL { get { return this.cONTACT_DETAILField; } set { this.cONTACT_DETAILField = value; } }
            [XmlElement("PREFERRED_RESPONSE")]
            public PRIA_PREFERRED_RESPONSE_Type[] PREFERRED_RESPONSE { get { return this.pREFERRED_RESPONSEField; } set { this.pREFERRED_RESPONSEField = value; } }
            [XmlAttribute]
            public string _Name { get { return this._NameField; } set { this._NameField = value; } }
            [XmlAttribute]
            public string _StreetAddress { get { return this._StreetAddressField; } set { this._StreetAddressField = value; } }
            [XmlAttribute]
            public string _StreetAddress2 { get { return this._StreetAddress2Field; } set { this._StreetAddress2Field = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
            [XmlAttribute]
            public string _Country { get { return this._CountryField; } set { this._CountryField = value; } }
            [XmlAttribute]
            public string _PostalCode { get { return this._PostalCodeField; } set { this._PostalCodeField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_EMBEDDED_FILE_Type
        {
            private pria24.DOCUMENT_Type dOCUMENTField;
            private string idField;
            private string embeddedFileTypeField;
            private string embeddedFileVersionField;
            private string embeddedFileNameField;
            private string fileEncodingTypeField;
            private string fileDescriptionField;
            private string mIMETypeField;

            public pria24.DOCUMENT_Type DOCUMENT { get { return this.dOCUMENTField; } set { this.dOCUMENTField = value; } }
            [XmlAttribute]
            public string ID { get { return this.idField; } set { this.idField = value; } }
            [XmlAttribute]
            public string EmbeddedFileType { get { return this.embeddedFileTypeField; } set { this.embeddedFileTypeField = value; } }
            [XmlAttribute]
            public string EmbeddedFileVersion { get { return this.embeddedFileVersionField; } set { this.embeddedFileVersionField = value; } }
            [XmlAttribute]
            public string EmbeddedFileName { get { return this.embeddedFileNameField; } set { this.embeddedFileNameField = value; } }
            [XmlAttribute]
            public string FileEncodingType { get { return this.fileEncodingTypeField; } set { this.fileEncodingTypeField = value; } }
            [XmlAttribute]
            public string FileDescription { get { return this.fileDescriptionField; } set { this.fileDescriptionField = value; } }
            [XmlAttribute]
            public string MIMEType { get { return this.mIMETypeField; } set { this.mIMETypeField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_RECORDING_ENDORSEMENT_EXEMPTIONS_Type
        {
            private string _IDField;
            private string _AmountField;
            private string _DescriptionField;
            private string _SequenceIdentifierField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _Amount { get { return this._AmountField; } set { this._AmountField = value; } }
            [XmlAttribute]
            public string _Description { get { return this._DescriptionField; } set { this._DescriptionField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type
        {
            private string _IDField;
            private string recordingEndorsementFeeAmountField;
            private string recordingEndorsementFeeDescriptionField;
            private string recordingEndorsementFeeSequenceIdentifierField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string RecordingEndorsementFeeAmount { get { return this.recordingEndorsementFeeAmountField; } set { this.recordingEndorsementFeeAmountField = value; } }
            [XmlAttribute]
            public string RecordingEndorsementFeeDescription { get { return this.recordingEndorsementFeeDescriptionField; } set { this.recordingEndorsementFeeDescriptionField = value; } }
            [XmlAttribute]
            public string RecordingEndorsementFeeSequenceIdentifier { get { return this.recordingEndorsementFeeSequenceIdentifierField; } set { this.recordingEndorsementFeeSequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_RECORDING_ENDORSEMENT_FEES_Type
        {
            private PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type[] _RECORDING_FEEField;
            private string _IDField;
            private string _TotalAmountField;

            [XmlElement("_RECORDING_FEE")]
            public PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type[] _RECORDING_FEE { get { return this._RECORDING_FEEField; } set { this._RECORDING_FEEField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _TotalAmount { get { return this._TotalAmountField; } set { this._TotalAmountField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_VOLUME_PAGE_Type
        {
            private string _IDField;
            private string _NumberIdentifierField;
            private string _SequenceIdentifierField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _NumberIdentifier { get { return this._NumberIdentifierField; } set { this._NumberIdentifierField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_RECORDING_ENDORSEMENT_Type
        {
            private PRIA_VOLUME_PAGE_Type[] _VOLUME_PAGEField;
            private PRIA_RECORDING_ENDORSEMENT_FEES_Type _FEESField;
            private PRIA_RECORDING_ENDORSEMENT_EXEMPTIONS_Type[] _EXEMPTIONSField;
            private MISMO_SIGNATURE_TYPE _SIGNATUREField;
            private string _IDField;
            private string _IdentifierField;
            private string _OfficersNameField;
            private string _InstrumentNumberIdentifierField;
            private string _PagesCountField;
            private string _VolumeField;
            private string _VolumeTypeField;
            private bool _VolumeTypeFieldSpecified;
            private string _VolumeTypeOtherDescriptionField;
            private string _RecordedDateTimeField;
            private string _RecordedCountyField;
            private string _RecordedStateField;
            private string _SequenceIdentifierField;

            [XmlElement("_VOLUME_PAGE")]
            public PRIA_VOLUME_PAGE_Type[] _VOLUME_PAGE { get { return this._VOLUME_PAGEField; } set { this._VOLUME_PAGEField = value; } }
            public PRIA_RECORDING_ENDORSEMENT_FEES_Type _FEES { get { return this._FEESField; } set { this._FEESField = value; } }
            [XmlElement("_EXEMPTIONS")]
            public PRIA_RECORDING_ENDORSEMENT_EXEMPTIONS_Type[] _EXEMPTIONS { get { return this._EXEMPTIONSField; } set { this._EXEMPTIONSField = value; } }
            public MISMO_SIGNATURE_TYPE _SIGNATURE { get { return this._SIGNATUREField; } set { this._SIGNATUREField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _Identifier { get { return this._IdentifierField; } set { this._IdentifierField = value; } }
            [XmlAttribute]
            public string _OfficersName { get { return this._OfficersNameField; } set { this._OfficersNameField = value; } }
            [XmlAttribute]
            public string _InstrumentNumberIdentifier { get { return this._InstrumentNumberIdentifierField; } set { this._InstrumentNumberIdentifierField = value; } }
            [XmlAttribute]
            public string _PagesCount { get { return this._PagesCountField; } set { this._PagesCountField = value; } }
            [XmlAttribute]
            public string _Volume { get { return this._VolumeField; } set { this._VolumeField = value; } }
            [XmlAttribute]
            public string _VolumeType { get { return this._VolumeTypeField; } set { this._VolumeTypeField = value; } }
            [XmlIgnore]
            public bool _VolumeTypeSpecified { get { return this._VolumeTypeFieldSpecified; } set { this._VolumeTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _VolumeTypeOtherDescription { get { return this._VolumeTypeOtherDescriptionField; } set { this._VolumeTypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _RecordedDateTime { get { return this._RecordedDateTimeField; } set { this._RecordedDateTimeField = value; } }
            [XmlAttribute]
            public string _RecordedCounty { get { return this._RecordedCountyField; } set { this._RecordedCountyField = value; } }
            [XmlAttribute]
            public string _RecordedState { get { return this._RecordedStateField; } set { this._RecordedStateField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class MISMO_SIGNATURE_TYPE
        {
            private MISMO_ELECTRONIC_SIGNATURE_Type eLECTRONIC_SIGNATUREField;
            private string firstNameField;
            private string middleNameField;
            private string lastNameField;
            private string nameSuffixField;
            private string unparsedNameField;
            private string signingCapacityDescriptionField;
            private string organizationNameField;
            private string organizationPositionDescriptionField;
            private string signatureDateField;
            private string sequenceIdentifierField;
            private System.DateTime signatureTimeStampField;
            private bool signatureTimeStampFieldSpecified;
            private string idField;

            [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public MISMO_ELECTRONIC_SIGNATURE_Type ELECTRONIC_SIGNATURE { get { return this.eLECTRONIC_SIGNATUREField; } set { this.eLECTRONIC_SIGNATUREField = value; } }
            [XmlAttribute]
            public string FirstName { get { return this.firstNameField; } set { this.firstNameField = value; } }
            [XmlAttribute]
            public string MiddleName { get { return this.middleNameField; } set { this.middleNameField = value; } }
            [XmlAttribute]
            public string LastName { get { return this.lastNameField; } set { this.lastNameField = value; } }
            [XmlAttribute]
            public string NameSuffix { get { return this.nameSuffixField; } set { this.nameSuffixField = value; } }
            [XmlAttribute]
            public string UnparsedName { get { return this.unparsedNameField; } set { this.unparsedNameField = value; } }
            [XmlAttribute]
            public string SigningCapacityDescription { get { return this.signingCapacityDescriptionField; } set { this.signingCapacityDescriptionField = value; } }
            [XmlAttribute]
            public string OrganizationName { get { return this.organizationNameField; } set { this.organizationNameField = value; } }
            [XmlAttribute]
            public string OrganizationPositionDescription { get { return this.organizationPositionDescriptionField; } set { this.organizationPositionDescriptionField = value; } }
            [XmlAttribute]
            public string SignatureDate { get { return this.signatureDateField; } set { this.signatureDateField = value; } }
            [XmlAttribute]
            public string SequenceIdentifier { get { return this.sequenceIdentifierField; } set { this.sequenceIdentifierField = value; } }
            [XmlAttribute]
            public System.DateTime SignatureTimeStamp { get { return this.signatureTimeStampField; } set { this.signatureTimeStampField = value; } }
            [XmlIgnore]
            public bool SignatureTimeStampSpecified { get { return this.signatureTimeStampFieldSpecified; } set { this.signatureTimeStampFieldSpecified = value; } }
            [XmlAttribute(DataType = "ID")]
            public string ID { get { return this.idField; } set { this.idField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class MISMO_ELECTRONIC_SIGNATURE_Type
        {
            private object itemField;
            private string electronicSignatureTypeField;
            private bool electronicSignatureTypeFieldSpecified;
            private string electronicSignatureTypeOtherDescriptionField;
            private string idField;

            [XmlElement("EMBEDED_SIGNATURE_FILE", typeof(MISMO_EMBEDDED_FILE_Type), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [XmlElement("EXTERNAL_SIGNATURE_FILE", typeof(MISMO_EXTERNAL_FILE_Type), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [XmlElement("OTHER_SIGNATURE", typeof(MISMO_ELECTRONIC_SIGNATURE_TypeOTHER_SIGNATURE), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [XmlElement("SIGNATURE_TEXT", typeof(SIGNATURE_TEXT_Type), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public object Item { get { return this.itemField; } set { this.itemField = value; } }
            [XmlAttribute]
            public string ElectronicSignatureType { get { return this.electronicSignatureTypeField; } set { this.electronicSignatureTypeField = value; } }
            [XmlIgnore]
            public bool ElectronicSignatureTypeSpecified { get { return this.electronicSignatureTypeFieldSpecified; } set { this.electronicSignatureTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string ElectronicSignatureTypeOtherDescription { get { return this.electronicSignatureTypeOtherDescriptionField; } set { this.electronicSignatureTypeOtherDescriptionField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string ID { get { return this.idField; } set { this.idField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum ElectronicSignatureTypeEnumerated { Text, Digital, EncodedEmbeded, EncodedExternal, Other }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class MISMO_EMBEDDED_FILE_Type
        {
            private MISMO_DOCUMENT_Type dOCUMENTField;
            private string idField;
            private string embeddedFileTypeField;
            private string embeddedFileVersionField;
            private string embeddedFileNameField;
            private string fileEncodingTypeField;
            private string embeddedFileDescriptionField;
            private string mIMETypeField;
            private string pageCountField;
            private string signatureSequenceIdentifierField;

            [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public MISMO_DOCUMENT_Type DOCUMENT { get { return this.dOCUMENTField; } set { this.dOCUMENTField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string ID { get { return this.idField; } set { this.idField = value; } }
            [XmlAttribute]
            public string EmbeddedFileType { get { return this.embeddedFileTypeField; } set { this.embeddedFileTypeField = value; } }
            [XmlAttribute]
            public string EmbeddedFileVersion { get { return this.embeddedFileVersionField; } set { this.embeddedFileVersionField = value; } }
            [XmlAttribute]
            public string EmbeddedFileName { get { return this.embeddedFileNameField; } set { this.embeddedFileNameField = value; } }
            [XmlAttribute]
            public string FileEncodingType { get { return this.fileEncodingTypeField; } set { this.fileEncodingTypeField = value; } }
            [XmlAttribute]
            public string EmbeddedFileDescription { get { return this.embeddedFileDescriptionField; } set { this.embeddedFileDescriptionField = value; } }
            [XmlAttribute]
            public string MIMEType { get { return this.mIMETypeField; } set { this.mIMETypeField = value; } }
            [XmlAttribute]
            public string PageCount { get { return this.pageCountField; } set { this.pageCountField = value; } }
            [XmlAttribute]
            public string SignatureSequenceIdentifier { get { return this.signatureSequenceIdentifierField; } set { this.signatureSequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class MISMO_DOCUMENT_Type
        {
            private System.Xml.XmlNode[] anyField;
            private string idField;

            [XmlText]
            [XmlAnyElement()]
            public System.Xml.XmlNode[] Any { get { return this.anyField; } set { this.anyField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string ID { get { return this.idField; } set { this.idField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class MISMO_EXTERNAL_FILE_Type
        {
            private string idField;
            private string fileEncodingTypeField;
            private string fileDescriptionField;
            private string mIMETypeField;
            private string uRIField;
            private string pageCountField;
            private string signatureSequenceIdentifierField;

            [XmlAttribute(DataType = "ID")]
            public string ID { get { return this.idField; } set { this.idField = value; } }
            [XmlAttribute]
            public string FileEncodingType { get { return this.fileEncodingTypeField; } set { this.fileEncodingTypeField = value; } }
            [XmlAttribute]
            public string FileDescription { get { return this.fileDescriptionField; } set { this.fileDescriptionField = value; } }
            [XmlAttribute]
            public string MIMEType { get { return this.mIMETypeField; } set { this.mIMETypeField = value; } }
            [XmlAttribute(DataType = "anyURI")]
            public string URI { get { return this.uRIField; } set { this.uRIField = value; } }
            [XmlAttribute]
            public string PageCount { get { return this.pageCountField; } set { this.pageCountField = value; } }
            [XmlAttribute]
            public string SignatureSequenceIdentifier { get { return this.signatureSequenceIdentifierField; } set { this.signatureSequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        [XmlType(AnonymousType = true)]
        public class MISMO_ELECTRONIC_SIGNATURE_TypeOTHER_SIGNATURE
        {
            private System.Xml.XmlElement anyField;
            private string idField;

            [XmlAnyElement]
            public System.Xml.XmlElement Any { get { return this.anyField; } set { this.anyField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string ID { get { return this.idField; } set { this.idField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class SIGNATURE_TEXT_Type
        {
            private string idField;

            [XmlAttribute(DataType = "ID")]
            public string ID { get { return this.idField; } set { this.idField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_NOTARY_Type
        {
            private PRIA_NOTARY_CERTIFICATE_Type[] _CERTIFICATEField;
            private MISMO_SIGNATURE_TYPE[] sIGNATORYField;
            private string _IDField;
            private string _CommissionBondNumberIdentifierField;
            private string _CommissionNumberIdentifierField;
            private string _CommissionExpirationDateField;
            private string _CommissionStateField;
            private string _CommissionCountyField;
            private string _CommissionCityField;
            private string _PRIAVersionIdentifierField;
            private string _SequenceIdentifierField;
            private string _TitleDescriptionField;
            private string _UnparsedNameField;

            [XmlElement("_CERTIFICATE")]
            public PRIA_NOTARY_CERTIFICATE_Type[] _CERTIFICATE { get { return this._CERTIFICATEField; } set { this._CERTIFICATEField = value; } }
            [XmlElement("SIGNATORY")]
            public MISMO_SIGNATURE_TYPE[] SIGNATORY { get { return this.sIGNATORYField; } set { this.sIGNATORYField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _CommissionBondNumberIdentifier { get { return this._CommissionBondNumberIdentifierField; } set { this._CommissionBondNumberIdentifierField = value; } }
            [XmlAttribute]
            public string _CommissionNumberIdentifier { get { return this._CommissionNumberIdentifierField; } set { this._CommissionNumberIdentifierField = value; } }
            [XmlAttribute]
            public string _CommissionExpirationDate { get { return this._CommissionExpirationDateField; } set { this._CommissionExpirationDateField = value; } }
            [XmlAttribute]
            public string _CommissionState { get { return this._CommissionStateField; } set { this._CommissionStateField = value; } }
            [XmlAttribute]
            public string _CommissionCounty { get { return this._CommissionCountyField; } set { this._CommissionCountyField = value; } }
            [XmlAttribute]
            public string _CommissionCity { get { return this._CommissionCityField; } set { this._CommissionCityField = value; } }
            [XmlAttribute]
            public string _PRIAVersionIdentifier { get { return this._PRIAVersionIdentifierField; } set { this._PRIAVersionIdentifierField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _TitleDescription { get { return this._TitleDescriptionField; } set { this._TitleDescriptionField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_NOTARY_CERTIFICATE_Type
        {
            private PRIA_NOTARY_CERTIFICATE_SIGNER_IDENTIFICATION_Type[] _SIGNER_IDENTIFICATIONField;
            private string _IDField;
            private string _SequenceIdentifierField;
            private string _SignerFirstNameField;
            private string _SignerMiddleNameField;
            private string _SignerLastNameField;
            private string _SignerNameSuffixField;
            private string _SignerUnparsedNameField;
            private string _SignerCompanyNameField;
            private string _SignerTitleDescriptionField;
            private string _SigningDateField;
            private string _SigningCountyField;
            private string _SigningStateField;

            [XmlElement("_SIGNER_IDENTIFICATION")]
            public PRIA_NOTARY_CERTIFICATE_SIGNER_IDENTIFICATION_Type[] _SIGNER_IDENTIFICATION { get { return this._SIGNER_IDENTIFICATIONField; } set { this._SIGNER_IDENTIFICATIONField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _SignerFirstName { get { return this._SignerFirstNameField; } set { this._SignerFirstNameField = value; } }
            [XmlAttribute]
            public string _SignerMiddleName { get { return this._SignerMiddleNameField; } set { this._SignerMiddleNameField = value; } }
            [XmlAttribute]
            public string _SignerLastName { get { return this._SignerLastNameField; } set { this._SignerLastNameField = value; } }
            [XmlAttribute]
            public string _SignerNameSuffix { get { return this._SignerNameSuffixField; } set { this._SignerNameSuffixField = value; } }
            [XmlAttribute]
            public string _SignerUnparsedName { get { return this._SignerUnparsedNameField; } set { this._SignerUnparsedNameField = value; } }
            [XmlAttribute]
            public string _SignerCompanyName { get { return this._SignerCompanyNameField; } set { this._SignerCompanyNameField = value; } }
            [XmlAttribute]
            public string _SignerTitleDescription { get { return this._SignerTitleDescriptionField; } set { this._SignerTitleDescriptionField = value; } }
            [XmlAttribute]
            public string _SigningDate { get { return this._SigningDateField; } set { this._SigningDateField = value; } }
            [XmlAttribute]
            public string _SigningCounty { get { return this._SigningCountyField; } set { this._SigningCountyField = value; } }
            [XmlAttribute]
            public string _SigningState { get { return this._SigningStateField; } set { this._SigningStateField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_NOTARY_CERTIFICATE_SIGNER_IDENTIFICATION_Type
        {
            private string _IDField;
            private string _DescriptionField;
            private string _SequenceIdentifierField;
            private string _TypeField;
            private bool _TypeFieldSpecified;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _Description { get { return this._DescriptionField; } set { this._DescriptionField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _Type { get { return this._TypeField; } set { this._TypeField = value; } }
            [XmlIgnore]
            public bool _TypeSpecified { get { return this._TypeFieldSpecified; } set { this._TypeFieldSpecified = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_NotaryCertificateSignerIdentificationTypeEnumerated
        {
            ProvidedIdentification,
            PersonallyKnown
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_RECORDABLE_DOCUMENT_Type
        {
            private PRIA_RECORDABLE_DOCUMENT_ASSOCIATED_DOCUMENT_Type[] _ASSOCIATED_DOCUMENTField;
            private string _IDField;

            [XmlElement("_ASSOCIATED_DOCUMENT")]
            public PRIA_RECORDABLE_DOCUMENT_ASSOCIATED_DOCUMENT_Type[] _ASSOCIATED_DOCUMENT { get { return this._ASSOCIATED_DOCUMENTField; } set { this._ASSOCIATED_DOCUMENTField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_RECORDABLE_DOCUMENT_ASSOCIATED_DOCUMENT_Type
        {
            private string _IDField;
            private string _BookNumberField;
            private string _BookTypeField;
            private bool _BookTypeFieldSpecified;
            private string _BookTypeOtherDescriptionField;
            private string _CodeField;
            private string _CountyOfRecordationNameField;
            private string _TitleField;
            private string _InstrumentNumberField;
            private string _NumberField;
            private string _OfficeOfRecordationNameField;
            private string _PageNumberField;
            private string _RecordingDateField;
            private string _RecordingJurisdictionNameField;
            private string _SequenceIdentifierField;
            private string _StateOfRecordationNameField;
            private string _TypeField;
            private bool _TypeFieldSpecified;
            private string _TypeOtherDescriptionField;
            private string _VolumeNumberField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _BookNumber { get { return this._BookNumberField; } set { this._BookNumberField = value; } }
            [XmlAttribute]
            public string _BookType { get { return this._BookTypeField; } set { this._BookTypeField = value; } }
            [XmlIgnore]
            public bool _BookTypeSpecified { get { return this._BookTypeFieldSpecified; } set { this._BookTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _BookTypeOtherDescription { get { return this._BookTypeOtherDescriptionField; } set { this._BookTypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _Code { get { return this._CodeField; } set { this._CodeField = value; } }
            [XmlAttribute]
            public string _CountyOfRecordationName { get { return this._CountyOfRecordationNameField; } set { this._CountyOfRecordationNameField = value; } }
            [XmlAttribute]
            public string _Title { get { return this._TitleField; } set { this._TitleField = value; } }
            [XmlAttribute]
            public string _InstrumentNumber { get { return this._InstrumentNumberField; } set { this._InstrumentNumberField = value; } }
            [XmlAttribute]
            public string _Number { get { return this._NumberField; } set { this._NumberField = value; } }
            [XmlAttribute]
            public string _OfficeOfRecordationName { get { return this._OfficeOfRecordationNameField; } set { this._OfficeOfRecordationNameField = value; } }
            [XmlAttribute]
            public string _PageNumber { get { return this._PageNumberField; } set { this._PageNumberField = value; } }
            [XmlAttribute]
            public string _RecordingDate { get { return this._RecordingDateField; } set { this._RecordingDateField = value; } }
            [XmlAttribute]
            public string _RecordingJurisdictionName { get { return this._RecordingJurisdictionNameField; } set { this._RecordingJurisdictionNameField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _StateOfRecordationName { get { return this._StateOfRecordationNameField; } set { this._StateOfRecordationNameField = value; } }
            [XmlAttribute]
            public string _Type { get { return this._TypeField; } set { this._TypeField = value; } }
            [XmlIgnore]
            public bool _TypeSpecified { get { return this._TypeFieldSpecified; } set { this._TypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _TypeOtherDescription { get { return this._TypeOtherDescriptionField; } set { this._TypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _VolumeNumber { get { return this._VolumeNumberField; } set { this._VolumeNumberField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_CONSIDERATION_Type
        {
            private string _IDField;
            private string _AmountField;
            private string _SequenceIdentifierField;
            private string _TypeField;
            private bool _TypeFieldSpecified;
            private string _TypeOtherDescriptionField;
            private string _DocStampsTax;
            private string _IntangibleTax;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _Amount { get { return this._AmountField; } set { this._AmountField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _Type { get { return this._TypeField; } set { this._TypeField = value; } }
            [XmlIgnore]
            public bool _TypeSpecified { get { return this._TypeFieldSpecified; } set { this._TypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _TypeOtherDescription { get { return this._TypeOtherDescriptionField; } set { this._TypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string DocStampsTax { get { return this._DocStampsTax; } set { this._DocStampsTax = value; } }
            [XmlAttribute]
            public string IntangibleTax { get { return this._IntangibleTax; } set { this._IntangibleTax = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_MORTGAGE_CONSIDERATION_Type
        {
            private string _IDField;
            private string hELOCInitialAdvanceAmountField;
            private string originalLoanAmountField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string HELOCInitialAdvanceAmount { get { return this.hELOCInitialAdvanceAmountField; } set { this.hELOCInitialAdvanceAmountField = value; } }
            [XmlAttribute]
            public string OriginalLoanAmount { get { return this.originalLoanAmountField; } set { this.originalLoanAmountField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_EXECUTION_Type
        {
            private string _IDField;
            private string _DateField;
            private string _CityField;
            private string _CountyField;
            private string _StateField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _Date { get { return this._DateField; } set { this._DateField = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _County { get { return this._CountyField; } set { this._CountyField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_WITNESS_Type
        {
            private string _IDField;
            private string _UnparsedNameField;
            private string _SequenceIdentifierField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_BILL_TO_PARTY_Type
        {
            private PRIA_PREFERRED_RESPONSE_Type[] pREFERRED_RESPONSEField;
            private PRIA_NON_PERSON_ENTITY_DETAIL_Type nON_PERSON_ENTITY_DETAILField;
            private PRIA_CONTACT_DETAIL_Type cONTACT_DETAILField;
            private string _IDField;
            private string _UnparsedNameField;
            private string _StreetAddressField;
            private string _StreetAddress2Field;
            private string _CityField;
            private string _StateField;
            private string _PostalCodeField;
            private string _CountyField;
            private string _CountryField;
            private string _CountryCodeField;
            private string nonPersonEntityIndicatorField;
            private string _SequenceIdentifierField;
            private string _TitleDescriptionField;

            [XmlElement("PREFERRED_RESPONSE")]
            public PRIA_PREFERRED_RESPONSE_Type[] PREFERRED_RESPONSE { get { return this.pREFERRED_RESPONSEField; } set { this.pREFERRED_RESPONSEField = value; } }
            public PRIA_NON_PERSON_ENTITY_DETAIL_Type NON_PERSON_ENTITY_DETAIL { get { return this.nON_PERSON_ENTITY_DETAILField; } set { this.nON_PERSON_ENTITY_DETAILField = value; } }
            public PRIA_CONTACT_DETAIL_Type CONTACT_DETAIL { get { return this.cONTACT_DETAILField; } set { this.cONTACT_DETAILField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
            [XmlAttribute]
            public string _StreetAddress { get { return this._StreetAddressField; } set { this._StreetAddressField = value; } }
            [XmlAttribute]
            public string _StreetAddress2 { get { return this._StreetAddress2Field; } set { this._StreetAddress2Field = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
            [XmlAttribute]
            public string _PostalCode { get { return this._PostalCodeField; } set { this._PostalCodeField = value; } }
            [XmlAttribute]
            public string _County { get { return this._CountyField; } set { this._CountyField = value; } }
            [XmlAttribute]
            public string _Country { get { return this._CountryField; } set { this._CountryField = value; } }
            [XmlAttribute]
            public string _CountryCode { get { return this._CountryCodeField; } set { this._CountryCodeField = value; } }
            [XmlAttribute]
            public string NonPersonEntityIndicator { get { return this.nonPersonEntityIndicatorField; } set { this.nonPersonEntityIndicatorField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _TitleDescription { get { return this._TitleDescriptionField; } set { this._TitleDescriptionField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_NON_PERSON_ENTITY_DETAIL_Type
        {
            private PRIA_AUTHORIZED_REPRESENTATIVE_Type[] aUTHORIZED_REPRESENTATIVEField;
            private string _IDField;
            private string _OrganizationTypeField;
            private bool _OrganizationTypeFieldSpecified;
            private string _OrganizationTypeOtherDescriptionField;
            private string _OrganizedUnderTheLawsOfJurisdictionNameField;
            private string _SuccessorClauseTextDescriptionField;
            private string _TaxIdentificationNumberIdentifierField;

            [XmlElement("AUTHORIZED_REPRESENTATIVE")]
            public PRIA_AUTHORIZED_REPRESENTATIVE_Type[] AUTHORIZED_REPRESENTATIVE { get { return this.aUTHORIZED_REPRESENTATIVEField; } set { this.aUTHORIZED_REPRESENTATIVEField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _OrganizationType { get { return this._OrganizationTypeField; } set { this._OrganizationTypeField = value; } }
            [XmlIgnore]
            public bool _OrganizationTypeSpecified { get { return this._OrganizationTypeFieldSpecified; } set { this._OrganizationTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _OrganizationTypeOtherDescription { get { return this._OrganizationTypeOtherDescriptionField; } set { this._OrganizationTypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _OrganizedUnderTheLawsOfJurisdictionName { get { return this._OrganizedUnderTheLawsOfJurisdictionNameField; } set { this._OrganizedUnderTheLawsOfJurisdictionNameField = value; } }
            [XmlAttribute]
            public string _SuccessorClauseTextDescription { get { return this._SuccessorClauseTextDescriptionField; } set { this._SuccessorClauseTextDescriptionField = value; } }
            [XmlAttribute]
            public string _TaxIdentificationNumberIdentifier { get { return this._TaxIdentificationNumberIdentifierField; } set { this._TaxIdentificationNumberIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_AUTHORIZED_REPRESENTATIVE_Type
        {
            private PRIA_CONTACT_DETAIL_Type cONTACT_DETAILField;
            private string _IDField;
            private string _UnparsedNameField;
            private string _TitleDescriptionField;
            private string authorizedToSignIndicatorField;

            public PRIA_CONTACT_DETAIL_Type CONTACT_DETAIL { get { return this.cONTACT_DETAILField; } set { this.cONTACT_DETAILField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
            [XmlAttribute]
            public string _TitleDescription { get { return this._TitleDescriptionField; } set { this._TitleDescriptionField = value; } }
            [XmlAttribute]
            public string AuthorizedToSignIndicator { get { return this.authorizedToSignIndicatorField; } set { this.authorizedToSignIndicatorField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_TAXABLE_PARTY_Type
        {
            private PRIA_PREFERRED_RESPONSE_Type[] pREFERRED_RESPONSEField;
            private PRIA_NON_PERSON_ENTITY_DETAIL_Type nON_PERSON_ENTITY_DETAILField;
            private PRIA_CONTACT_DETAIL_Type cONTACT_DETAILField;
            private string _IDField;
            private string _UnparsedNameField;
            private string _StreetAddressField;
            private string _StreetAddress2Field;
            private string _CityField;
            private string _StateField;
            private string _PostalCodeField;
            private string _CountyField;
            private string _CountryField;
            private string _CountryCodeField;
            private string nonPersonEntityIndicatorField;
            private string _SequenceIdentifierField;
            private string _TitleDescriptionField;

            [XmlElement("PREFERRED_RESPONSE")]
            public PRIA_PREFERRED_RESPONSE_Type[] PREFERRED_RESPONSE { get { return this.pREFERRED_RESPONSEField; } set { this.pREFERRED_RESPONSEField = value; } }
            public PRIA_NON_PERSON_ENTITY_DETAIL_Type NON_PERSON_ENTITY_DETAIL { get { return this.nON_PERSON_ENTITY_DETAILField; } set { this.nON_PERSON_ENTITY_DETAILField = value; } }
            public PRIA_CONTACT_DETAIL_Type CONTACT_DETAIL { get { return this.cONTACT_DETAILField; } set { this.cONTACT_DETAILField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
            [XmlAttribute]
            public string _StreetAddress { get { return this._StreetAddressField; } set { this._StreetAddressField = value; } }
            [XmlAttribute]
            public string _StreetAddress2 { get { return this._StreetAddress2Field; } set { this._StreetAddress2Field = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
            [XmlAttribute]
            public string _PostalCode { get { return this._PostalCodeField; } set { this._PostalCodeField = value; } }
            [XmlAttribute]
            public string _County { get { return this._CountyField; } set { this._CountyField = value; } }
            [XmlAttribute]
            public string _Country { get { return this._CountryField; } set { this._CountryField = value; } }
            [XmlAttribute]
            public string _CountryCode { get { return this._CountryCodeField; } set { this._CountryCodeField = value; } }
            [XmlAttribute]
            public string NonPersonEntityIndicator { get { return this.nonPersonEntityIndicatorField; } set { this.nonPersonEntityIndicatorField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _TitleDescription { get { return this._TitleDescriptionField; } set { this._TitleDescriptionField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PARTIES_PREPARED_BY_PARTY_Type
        {
            private PRIA_PREFERRED_RESPONSE_Type[] pREFERRED_RESPONSEField;
            private PRIA_NON_PERSON_ENTITY_DETAIL_Type nON_PERSON_ENTITY_DETAILField;
            private PRIA_CONTACT_DETAIL_Type cONTACT_DETAILField;
            private string _IDField;
            private string _UnparsedNameField;
            private string _StreetAddressField;
            private string _StreetAddress2Field;
            private string _CityField;
            private string _StateField;
            private string _PostalCodeField;
            private string _CountyField;
            private string _CountryField;
            private string _CountryCodeField;
            private string nonPersonEntityIndicatorField;
            private string _SequenceIdentifierField;
            private string _TitleDescriptionField;

            [XmlElement("PREFERRED_RESPONSE")]
            public PRIA_PREFERRED_RESPONSE_Type[] PREFERRED_RESPONSE { get { return this.pREFERRED_RESPONSEField; } set { this.pREFERRED_RESPONSEField = value; } }
            public PRIA_NON_PERSON_ENTITY_DETAIL_Type NON_PERSON_ENTITY_DETAIL { get { return this.nON_PERSON_ENTITY_DETAILField; } set { this.nON_PERSON_ENTITY_DETAILField = value; } }
            public PRIA_CONTACT_DETAIL_Type CONTACT_DETAIL { get { return this.cONTACT_DETAILField; } set { this.cONTACT_DETAILField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
            [XmlAttribute]
            public string _StreetAddress { get { return this._StreetAddressField; } set { this._StreetAddressField = value; } }
            [XmlAttribute]
            public string _StreetAddress2 { get { return this._StreetAddress2Field; } set { this._StreetAddress2Field = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
            [XmlAttribute]
            public string _PostalCode { get { return this._PostalCodeField; } set { this._PostalCodeField = value; } }
            [XmlAttribute]
            public string _County { get { return this._CountyField; } set { this._CountyField = value; } }
            [XmlAttribute]
            public string _Country { get { return this._CountryField; } set { this._CountryField = value; } }
            [XmlAttribute]
            public string _CountryCode { get { return this._CountryCodeField; } set { this._CountryCodeField = value; } }
            [XmlAttribute]
            public string NonPersonEntityIndicator { get { return this.nonPersonEntityIndicatorField; } set { this.nonPersonEntityIndicatorField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _TitleDescription { get { return this._TitleDescriptionField; } set { this._TitleDescriptionField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PARTIES_RETURN_TO_PARTY_Type
        {
            private PRIA_PREFERRED_RESPONSE_Type[] pREFERRED_RESPONSEField;
            private PRIA_NON_PERSON_ENTITY_DETAIL_Type nON_PERSON_ENTITY_DETAILField;
            private PRIA_CONTACT_DETAIL_Type cONTACT_DETAILField;
            private string _IDField;
            private string _UnparsedNameField;
            private string _StreetAddressField;
            private string _StreetAddress2Field;
            private string _CityField;
            private string _StateField;
            private string _PostalCodeField;
            private string _CountyField;
            private string _CountryField;
            private string _CountryCodeField;
            private string nonPersonEntityIndicatorField;
            private string _SequenceIdentifierField;
            private string _TelephoneNumberField;
            private string _TitleDescriptionField;

            [XmlElement("PREFERRED_RESPONSE")]
            public PRIA_PREFERRED_RESPONSE_Type[] PREFERRED_RESPONSE { get { return this.pREFERRED_RESPONSEField; } set { this.pREFERRED_RESPONSEField = value; } }
            public PRIA_NON_PERSON_ENTITY_DETAIL_Type NON_PERSON_ENTITY_DETAIL { get { return this.nON_PERSON_ENTITY_DETAILField; } set { this.nON_PERSON_ENTITY_DETAILField = value; } }
            public PRIA_CONTACT_DETAIL_Type CONTACT_DETAIL { get { return this.cONTACT_DETAILField; } set { this.cONTACT_DETAILField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
            [XmlAttribute]
            public string _StreetAddress { get { return this._StreetAddressField; } set { this._StreetAddressField = value; } }
            [XmlAttribute]
            public string _StreetAddress2 { get { return this._StreetAddress2Field; } set { this._StreetAddress2Field = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
            [XmlAttribute]
            public string _PostalCode { get { return this._PostalCodeField; } set { this._PostalCodeField = value; } }
            [XmlAttribute]
            public string _County { get { return this._CountyField; } set { this._CountyField = value; } }
            [XmlAttribute]
            public string _Country { get { return this._CountryField; } set { this._CountryField = value; } }
            [XmlAttribute]
            public string _CountryCode { get { return this._CountryCodeField; } set { this._CountryCodeField = value; } }
            [XmlAttribute]
            public string NonPersonEntityIndicator { get { return this.nonPersonEntityIndicatorField; } set { this.nonPersonEntityIndicatorField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _TelephoneNumber { get { return this._TelephoneNumberField; } set { this._TelephoneNumberField = value; } }
            [XmlAttribute]
            public string _TitleDescription { get { return this._TitleDescriptionField; } set { this._TitleDescriptionField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PARTIES_Type
        {
            private PRIA_PARTIES_RETURN_TO_PARTY_Type[] _RETURN_TO_PARTYField;
            private PRIA_PARTIES_PREPARED_BY_PARTY_Type[] _PREPARED_BY_PARTYField;
            private PRIA_TAXABLE_PARTY_Type[] tAXABLE_PARTYField;
            private PRIA_BILL_TO_PARTY_Type[] bILL_TO_PARTYField;
            private PRIA_WITNESS_Type[] wITNESSField;
            private string _IDField;

            [XmlElement("_RETURN_TO_PARTY")]
            public PRIA_PARTIES_RETURN_TO_PARTY_Type[] _RETURN_TO_PARTY { get { return this._RETURN_TO_PARTYField; } set { this._RETURN_TO_PARTYField = value; } }
            [XmlElement("_PREPARED_BY_PARTY")]
            public PRIA_PARTIES_PREPARED_BY_PARTY_Type[] _PREPARED_BY_PARTY { get { return this._PREPARED_BY_PARTYField; } set { this._PREPARED_BY_PARTYField = value; } }
            [XmlElement("TAXABLE_PARTY")]
            public PRIA_TAXABLE_PARTY_Type[] TAXABLE_PARTY { get { return this.tAXABLE_PARTYField; } set { this.tAXABLE_PARTYField = value; } }
            [XmlElement("BILL_TO_PARTY")]
            public PRIA_BILL_TO_PARTY_Type[] BILL_TO_PARTY { get { return this.bILL_TO_PARTYField; } set { this.bILL_TO_PARTYField = value; } }
            [XmlElement("WITNESS")]
            public PRIA_WITNESS_Type[] WITNESS { get { return this.wITNESSField; } set { this.wITNESSField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_UNPLATTED_LAND_Type
        {
            private string _IDField;
            private string _AbstractNumberIdentifierField;
            private string _BaseIdentifierField;
            private string _LandGrantIdentifierField;
            private string _MeridianIdentifierField;
            private string _MetesAndBoundsRemainingDescriptionField;
            private string _QuarterSectionIdentifierField;
            private string _SequenceIdentifierField;
            private string _DescriptionTypeField;
            private bool _DescriptionTypeFieldSpecified;
            private string _DescriptionTypeOtherDescriptionField;
            private string propertyRangeIdentifierField;
            private string propertySectionIdentifierField;
            private string propertyTownshipIdentifierField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _AbstractNumberIdentifier { get { return this._AbstractNumberIdentifierField; } set { this._AbstractNumberIdentifierField = value; } }
            [XmlAttribute]
            public string _BaseIdentifier { get { return this._BaseIdentifierField; } set { this._BaseIdentifierField = value; } }
            [XmlAttribute]
            public string _LandGrantIdentifier { get { return this._LandGrantIdentifierField; } set { this._LandGrantIdentifierField = value; } }
            [XmlAttribute]
            public string _MeridianIdentifier { get { return this._MeridianIdentifierField; } set { this._MeridianIdentifierField = value; } }
            [XmlAttribute]
            public string _MetesAndBoundsRemainingDescription { get { return this._MetesAndBoundsRemainingDescriptionField; } set { this._MetesAndBoundsRemainingDescriptionField = value; } }
            [XmlAttribute]
            public string _QuarterSectionIdentifier { get { return this._QuarterSectionIdentifierField; } set { this._QuarterSectionIdentifierField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _DescriptionType { get { return this._DescriptionTypeField; } set { this._DescriptionTypeField = value; } }
            [XmlIgnore]
            public bool _DescriptionTypeSpecified { get { return this._DescriptionTypeFieldSpecified; } set { this._DescriptionTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _DescriptionTypeOtherDescription { get { return this._DescriptionTypeOtherDescriptionField; } set { this._DescriptionTypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string PropertyRangeIdentifier { get { return this.propertyRangeIdentifierField; } set { this.propertyRangeIdentifierField = value; } }
            [XmlAttribute]
            public string PropertySectionIdentifier { get { return this.propertySectionIdentifierField; } set { this.propertySectionIdentifierField = value; } }
            [XmlAttribute]
            public string PropertyTownshipIdentifier { get { return this.propertyTownshipIdentifierField; } set { this.propertyTownshipIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_UnplattedLandDescriptionTypeEnumerated
        {
            GovernmentSurvey,
            LandGrant,
            MetesAndBounds,
            NativeAmericanLandIdentifier,
            RancheroIdentifier,
            TownshipIdentifier,
            Other
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PLATTED_LAND_Type
        {
            private string _IDField;
            private string _AdditionalParcelIdentifierField;
            private string _AdditionalParcelDescriptionField;
            private string _AppurtenanceDescriptionField;
            private string _AppurtenanceIdentifierField;
            private string _BuildingIdentifierField;
            private string _PlatCodeIdentifierField;
            private string _PlatInstrumentIdentifierField;
            private string _SequenceIdentifierField;
            private string _TypeField;
            private bool _TypeFieldSpecified;
            private string _TypeOtherDescriptionField;
            private string _UnitNumberIdentifierField;
            private string propertyLotIdentifierField;
            private string propertyBlockIdentifierField;
            private string propertySectionIdentifierField;
            private string propertySubdivisionIdentifierField;
            private string propertyTractIdentifierField;
            private string platNameField;
            private string recordedDocumentBookField;
            private string recordedDocumentPageField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _AdditionalParcelIdentifier { get { return this._AdditionalParcelIdentifierField; } set { this._AdditionalParcelIdentifierField = value; } }
            [XmlAttribute]
            public string _AdditionalParcelDescription { get { return this._AdditionalParcelDescriptionField; } set { this._AdditionalParcelDescriptionField = value; } }
            [XmlAttribute]
            public string _AppurtenanceDescription { get { return this._AppurtenanceDescriptionField; } set { this._AppurtenanceDescriptionField = value; } }
            [XmlAttribute]
            public string _AppurtenanceIdentifier { get { return this._AppurtenanceIdentifierField; } set { this._AppurtenanceIdentifierField = value; } }
            [XmlAttribute]
            public string _BuildingIdentifier { get { return this._BuildingIdentifierField; } set { this._BuildingIdentifierField = value; } }
            [XmlAttribute]
            public string _PlatCodeIdentifier { get { return this._PlatCodeIdentifierField; } set { this._PlatCodeIdentifierField = value; } }
            [XmlAttribute]
            public string _PlatInstrumentIdentifier { get { return this._PlatInstrumentIdentifierField; } set { this._PlatInstrumentIdentifierField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
            [XmlAttribute]
            public string _Type { get { return this._TypeField; } set { this._TypeField = value; } }
            [XmlIgnore]
            public bool _TypeSpecified { get { return this._TypeFieldSpecified; } set { this._TypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _TypeOtherDescription { get { return this._TypeOtherDescriptionField; } set { this._TypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _UnitNumberIdentifier { get { return this._UnitNumberIdentifierField; } set { this._UnitNumberIdentifierField = value; } }
            [XmlAttribute]
            public string PropertyLotIdentifier { get { return this.propertyLotIdentifierField; } set { this.propertyLotIdentifierField = value; } }
            [XmlAttribute]
            public string PropertyBlockIdentifier { get { return this.propertyBlockIdentifierField; } set { this.propertyBlockIdentifierField = value; } }
            [XmlAttribute]
            public string PropertySectionIdentifier { get { return this.propertySectionIdentifierField; } set { this.propertySectionIdentifierField = value; } }
            [XmlAttribute]
            public string PropertySubdivisionIdentifier { get { return this.propertySubdivisionIdentifierField; } set { this.propertySubdivisionIdentifierField = value; } }
            [XmlAttribute]
            public string PropertyTractIdentifier { get { return this.propertyTractIdentifierField; } set { this.propertyTractIdentifierField = value; } }
            [XmlAttribute]
            public string PlatName { get { return this.platNameField; } set { this.platNameField = value; } }
            [XmlAttribute]
            public string RecordedDocumentBook { get { return this.recordedDocumentBookField; } set { this.recordedDocumentBookField = value; } }
            [XmlAttribute]
            public string RecordedDocumentPage { get { return this.recordedDocumentPageField; } set { this.recordedDocumentPageField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_PlattedLandTypeEnumerated
        {
            Subdivision, Condominium, Timeshare, Other
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PARCEL_IDENTIFICATION_Type
        {
            private string _IDField;
            private string _TypeField;
            private bool _TypeFieldSpecified;
            private string _TypeOtherDescriptionField;
            private string _IdentifierField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _Type { get { return this._TypeField; } set { this._TypeField = value; } }
            [XmlIgnore]
            public bool _TypeSpecified { get { return this._TypeFieldSpecified; } set { this._TypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _TypeOtherDescription { get { return this._TypeOtherDescriptionField; } set { this._TypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string _Identifier { get { return this._IdentifierField; } set { this._IdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PROPERTY_LEGAL_DESCRIPTION_Type
        {
            private PRIA_PARCEL_IDENTIFICATION_Type pARCEL_IDENTIFICATIONField;
            private PRIA_PLATTED_LAND_Type pLATTED_LANDField;
            private PRIA_UNPLATTED_LAND_Type uNPLATTED_LANDField;
            private string _IDField;
            private string _TextDescriptionField;
            private string _TypeField;
            private bool _TypeFieldSpecified;
            private string _TypeOtherDescriptionField;

            public PRIA_PARCEL_IDENTIFICATION_Type PARCEL_IDENTIFICATION { get { return this.pARCEL_IDENTIFICATIONField; } set { this.pARCEL_IDENTIFICATIONField = value; } }
            public PRIA_PLATTED_LAND_Type PLATTED_LAND { get { return this.pLATTED_LANDField; } set { this.pLATTED_LANDField = value; } }
            public PRIA_UNPLATTED_LAND_Type UNPLATTED_LAND { get { return this.uNPLATTED_LANDField; } set { this.uNPLATTED_LANDField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _TextDescription { get { return this._TextDescriptionField; } set { this._TextDescriptionField = value; } }
            [XmlAttribute]
            public string _Type { get { return this._TypeField; } set { this._TypeField = value; } }
            [XmlIgnore]
            public bool _TypeSpecified { get { return this._TypeFieldSpecified; } set { this._TypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _TypeOtherDescription { get { return this._TypeOtherDescriptionField; } set { this._TypeOtherDescriptionField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PARSED_STREET_ADDRESS_Type
        {
            private string _IDField;
            private string _StreetNameField;
            private string _DirectionPrefixField;
            private string _DirectionSuffixField;
            private string _StreetSuffixField;
            private string _HouseNumberField;
            private string _BuildingNumberField;
            private string _PostOfficeBoxField;
            private string _MilitaryAPO_FPOField;
            private string _ApartmentOrUnitField;
            private string _RuralRouteField;
            private string plusFourPostalCodeField;
            private string situsCarrierRouteIdentifierField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _StreetName { get { return this._StreetNameField; } set { this._StreetNameField = value; } }
            [XmlAttribute]
            public string _DirectionPrefix { get { return this._DirectionPrefixField; } set { this._DirectionPrefixField = value; } }
            [XmlAttribute]
            public string _DirectionSuffix { get { return this._DirectionSuffixField; } set { this._DirectionSuffixField = value; } }
            [XmlAttribute]
            public string _StreetSuffix { get { return this._StreetSuffixField; } set { this._StreetSuffixField = value; } }
            [XmlAttribute]
            public string _HouseNumber { get { return this._HouseNumberField; } set { this._HouseNumberField = value; } }
            [XmlAttribute]
            public string _BuildingNumber { get { return this._BuildingNumberField; } set { this._BuildingNumberField = value; } }
            [XmlAttribute]
            public string _PostOfficeBox { get { return this._PostOfficeBoxField; } set { this._PostOfficeBoxField = value; } }
            [XmlAttribute]
            public string _MilitaryAPO_FPO { get { return this._MilitaryAPO_FPOField; } set { this._MilitaryAPO_FPOField = value; } }
            [XmlAttribute]
            public string _ApartmentOrUnit { get { return this._ApartmentOrUnitField; } set { this._ApartmentOrUnitField = value; } }
            [XmlAttribute]
            public string _RuralRoute { get { return this._RuralRouteField; } set { this._RuralRouteField = value; } }
            [XmlAttribute]
            public string PlusFourPostalCode { get { return this.plusFourPostalCodeField; } set { this.plusFourPostalCodeField = value; } }
            [XmlAttribute]
            public string SitusCarrierRouteIdentifier { get { return this.situsCarrierRouteIdentifierField; } set { this.situsCarrierRouteIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PROPERTY_IDENTIFICATION_Type
        {
            private string _IDField;
            private string countyFIPSCodeField;
            private string stateFIPSCodeField;
            private string censusTractIdentifierField;
            private string mSAIdentifierField;
            private string municipalityNameField;
            private string schoolDistrictNameField;
            private string longitudeNumberField;
            private string latitudeNumberField;
            private string mapReferenceIdentifierField;
            private string mapReferenceSecondIdentifierField;
            private string assessorsParcelIdentifierField;
            private string assessorsSecondParcelIdentifierField;
            private string assessorsParcelIdentiferSequenceIdentifierField;

            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string CountyFIPSCode { get { return this.countyFIPSCodeField; } set { this.countyFIPSCodeField = value; } }
            [XmlAttribute]
            public string StateFIPSCode { get { return this.stateFIPSCodeField; } set { this.stateFIPSCodeField = value; } }
            [XmlAttribute]
            public string CensusTractIdentifier { get { return this.censusTractIdentifierField; } set { this.censusTractIdentifierField = value; } }
            [XmlAttribute]
            public string MSAIdentifier { get { return this.mSAIdentifierField; } set { this.mSAIdentifierField = value; } }
            [XmlAttribute]
            public string MunicipalityName { get { return this.municipalityNameField; } set { this.municipalityNameField = value; } }
            [XmlAttribute]
            public string SchoolDistrictName { get { return this.schoolDistrictNameField; } set { this.schoolDistrictNameField = value; } }
            [XmlAttribute]
            public string LongitudeNumber { get { return this.longitudeNumberField; } set { this.longitudeNumberField = value; } }
            [XmlAttribute]
            public string LatitudeNumber { get { return this.latitudeNumberField; } set { this.latitudeNumberField = value; } }
            [XmlAttribute]
            public string MapReferenceIdentifier { get { return this.mapReferenceIdentifierField; } set { this.mapReferenceIdentifierField = value; } }
            [XmlAttribute]
            public string MapReferenceSecondIdentifier { get { return this.mapReferenceSecondIdentifierField; } set { this.mapReferenceSecondIdentifierField = value; } }
            [XmlAttribute]
            public string AssessorsParcelIdentifier { get { return this.assessorsParcelIdentifierField; } set { this.assessorsParcelIdentifierField = value; } }
            [XmlAttribute]
            public string AssessorsSecondParcelIdentifier { get { return this.assessorsSecondParcelIdentifierField; } set { this.assessorsSecondParcelIdentifierField = value; } }
            [XmlAttribute]
            public string AssessorsParcelIdentiferSequenceIdentifier { get { return this.assessorsParcelIdentiferSequenceIdentifierField; } set { this.assessorsParcelIdentiferSequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_PROPERTY_Type
        {
            private PRIA_PROPERTY_IDENTIFICATION_Type _IDENTIFICATIONField;
            private PRIA_PARSED_STREET_ADDRESS_Type pARSED_STREET_ADDRESSField;
            private PRIA_PROPERTY_LEGAL_DESCRIPTION_Type[] _LEGAL_DESCRIPTIONField;
            private string _IDField;
            private string mISMOVersionIdField;
            private string _StreetAddressField;
            private string _StreetAddress2Field;
            private string _CityField;
            private string _StateField;
            private string _PostalCodeField;
            private string _CountyField;
            private string _CountryField;
            private string buildingStatusTypeField;
            private bool buildingStatusTypeFieldSpecified;
            private string landUseTypeField;
            private bool landUseTypeFieldSpecified;
            private string landUseTypeOtherDescriptionField;
            private string landUseCommentField;
            private string _CurrentOccupancyTypeField;
            private bool _CurrentOccupancyTypeFieldSpecified;
            private string _CurrentOccupantUnparsedNameField;
            private string _GatedCommunityIndicatorField;
            private string _RightsTypeField;
            private bool _RightsTypeFieldSpecified;
            private string _TaxDelinquentIndicatorField;
            private string _TitleCategoryTypeField;
            private bool _TitleCategoryTypeFieldSpecified;
            private string _TitleCategoryTypeOtherDescriptionField;

            public PRIA_PROPERTY_IDENTIFICATION_Type _IDENTIFICATION { get { return this._IDENTIFICATIONField; } set { this._IDENTIFICATIONField = value; } }
            public PRIA_PARSED_STREET_ADDRESS_Type PARSED_STREET_ADDRESS { get { return this.pARSED_STREET_ADDRESSField; } set { this.pARSED_STREET_ADDRESSField = value; } }
            [XmlElement("_LEGAL_DESCRIPTION")]
            public PRIA_PROPERTY_LEGAL_DESCRIPTION_Type[] _LEGAL_DESCRIPTION { get { return this._LEGAL_DESCRIPTIONField; } set { this._LEGAL_DESCRIPTIONField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string MISMOVersionId { get { return this.mISMOVersionIdField; } set { this.mISMOVersionIdField = value; } }
            [XmlAttribute]
            public string _StreetAddress { get { return this._StreetAddressField; } set { this._StreetAddressField = value; } }
            [XmlAttribute]
            public string _StreetAddress2 { get { return this._StreetAddress2Field; } set { this._StreetAddress2Field = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
            [XmlAttribute]
            public string _PostalCode { get { return this._PostalCodeField; } set { this._PostalCodeField = value; } }
            [XmlAttribute]
            public string _County { get { return this._CountyField; } set { this._CountyField = value; } }
            [XmlAttribute]
            public string _Country { get { return this._CountryField; } set { this._CountryField = value; } }
            [XmlAttribute]
            public string BuildingStatusType { get { return this.buildingStatusTypeField; } set { this.buildingStatusTypeField = value; } }
            [XmlIgnore]
            public bool BuildingStatusTypeSpecified { get { return this.buildingStatusTypeFieldSpecified; } set { this.buildingStatusTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string LandUseType { get { return this.landUseTypeField; } set { this.landUseTypeField = value; } }
            [XmlIgnore]
            public bool LandUseTypeSpecified { get { return this.landUseTypeFieldSpecified; } set { this.landUseTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string LandUseTypeOtherDescription { get { return this.landUseTypeOtherDescriptionField; } set { this.landUseTypeOtherDescriptionField = value; } }
            [XmlAttribute]
            public string LandUseComment { get { return this.landUseCommentField; } set { this.landUseCommentField = value; } }
            [XmlAttribute]
            public string _CurrentOccupancyType { get { return this._CurrentOccupancyTypeField; } set { this._CurrentOccupancyTypeField = value; } }
            [XmlIgnore]
            public bool _CurrentOccupancyTypeSpecified { get { return this._CurrentOccupancyTypeFieldSpecified; } set { this._CurrentOccupancyTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _CurrentOccupantUnparsedName { get { return this._CurrentOccupantUnparsedNameField; } set { this._CurrentOccupantUnparsedNameField = value; } }
            [XmlAttribute]
            public string _GatedCommunityIndicator { get { return this._GatedCommunityIndicatorField; } set { this._GatedCommunityIndicatorField = value; } }
            [XmlAttribute]
            public string _RightsType { get { return this._RightsTypeField; } set { this._RightsTypeField = value; } }
            [XmlIgnore]
            public bool _RightsTypeSpecified { get { return this._RightsTypeFieldSpecified; } set { this._RightsTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _TaxDelinquentIndicator { get { return this._TaxDelinquentIndicatorField; } set { this._TaxDelinquentIndicatorField = value; } }
            [XmlAttribute]
            public string _TitleCategoryType { get { return this._TitleCategoryTypeField; } set { this._TitleCategoryTypeField = value; } }
            [XmlIgnore]
            public bool _TitleCategoryTypeSpecified { get { return this._TitleCategoryTypeFieldSpecified; } set { this._TitleCategoryTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string _TitleCategoryTypeOtherDescription { get { return this._TitleCategoryTypeOtherDescriptionField; } set { this._TitleCategoryTypeOtherDescriptionField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_PropertyLegalDescriptionTypeEnumerated
        {
            LongLegal, MetesAndBounds, Other, ShortLegal
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_ParcelIdentificationTypeEnumerated
        {
            ParcelIdentificationNumber, TaxMapIdentifier, TaxParcelIdentifier,
            AssessorUnformattedIdentifier, TorrensCertificateIdentifier, Other
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_LandUseTypeEnumerated
        {
            Residential, Income, Commercial, Industrial, Vacant, Agricultural,
            PublicAndSemipublic, Recreational, TransportationAndUtility, Other
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_PropertyCurrentOccupancyTypeEnumerated
        {
            Abandoned, AdverseOccupied, OwnerOccupied, RemovedOrDestroyed,
            TennantOccupied, Unknown, Vacant
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_PropertyRightsTypeEnumerated
        {
            CommunityProperty, FeeSimple, JointTenants, Leasehold, Other,
            TenantsInCommon, Unassigned
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_PropertyTitleCategoryTypeEnumerated
        {
            Church, CommercialNonResidential, Condominium, CondominiumOverFourStories,
            Cooperative, Farm, HomeAndBusinessCombined, ManufacturedMobileHome,
            MixedUseResidential, MultifamilyMoreThanFourUnits, Other, SingleFamily,
            Townhouse, TwoToFourUnitProperty, VacantLand
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_BuildingStatusTypeEnumerated
        {
            Complete, Existing, Other, Proposed, SubjectToAlteration,
            SubjectToAlterationImprovementRepairAndRehabilitation,
            SubstantiallyRehabilitated, UnderConstruction, Incomplete
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        public class PRIA_GRANTEE_Type
        {
            private PRIA_GRANTEE_ALIAS_Type[] _ALIASField;
            private string _IDField;
            private string _StreetAddressField;
            private string _StreetAddress2Field;
            private string _CityField;
            private string _StateField;
            private string _PostalCodeField;
            private string _CountyField;
            private string _CountryField;
            private string _FirstNameField;
            private string _MiddleNameField;
            private string _LastNameField;
            private string _NameSuffixField;
            private string _UnparsedNameField;
            private string _CapacityDescriptionField;
            private string maritalStatusTypeField;
            private bool maritalStatusTypeFieldSpecified;
            private string nonPersonEntityIndicatorField;
            private string _SequenceIdentifierField;

            [XmlElement("_ALIAS")]
            public PRIA_GRANTEE_ALIAS_Type[] _ALIAS { get { return this._ALIASField; } set { this._ALIASField = value; } }
            [XmlAttribute(DataType = "ID")]
            public string _ID { get { return this._IDField; } set { this._IDField = value; } }
            [XmlAttribute]
            public string _StreetAddress { get { return this._StreetAddressField; } set { this._StreetAddressField = value; } }
            [XmlAttribute]
            public string _StreetAddress2 { get { return this._StreetAddress2Field; } set { this._StreetAddress2Field = value; } }
            [XmlAttribute]
            public string _City { get { return this._CityField; } set { this._CityField = value; } }
            [XmlAttribute]
            public string _State { get { return this._StateField; } set { this._StateField = value; } }
            [XmlAttribute]
            public string _PostalCode { get { return this._PostalCodeField; } set { this._PostalCodeField = value; } }
            [XmlAttribute]
            public string _County { get { return this._CountyField; } set { this._CountyField = value; } }
            [XmlAttribute]
            public string _Country { get { return this._CountryField; } set { this._CountryField = value; } }
            [XmlAttribute]
            public string _FirstName { get { return this._FirstNameField; } set { this._FirstNameField = value; } }
            [XmlAttribute]
            public string _MiddleName { get { return this._MiddleNameField; } set { this._MiddleNameField = value; } }
            [XmlAttribute]
            public string _LastName { get { return this._LastNameField; } set { this._LastNameField = value; } }
            [XmlAttribute]
            public string _NameSuffix { get { return this._NameSuffixField; } set { this._NameSuffixField = value; } }
            [XmlAttribute]
            public string _UnparsedName { get { return this._UnparsedNameField; } set { this._UnparsedNameField = value; } }
            [XmlAttribute]
            public string _CapacityDescription { get { return this._CapacityDescriptionField; } set { this._CapacityDescriptionField = value; } }
            [XmlAttribute]
            public string MaritalStatusType { get { return this.maritalStatusTypeField; } set { this.maritalStatusTypeField = value; } }
            [XmlIgnore]
            public bool MaritalStatusTypeSpecified { get { return this.maritalStatusTypeFieldSpecified; } set { this.maritalStatusTypeFieldSpecified = value; } }
            [XmlAttribute]
            public string NonPersonEntityIndicator { get { return this.nonPersonEntityIndicatorField; } set { this.nonPersonEntityIndicatorField = value; } }
            [XmlAttribute]
            public string _SequenceIdentifier { get { return this._SequenceIdentifierField; } set { this._SequenceIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_PaymentMethodType_Enumerated
        {
            ACH, OnAccount, CreditCard, DebitCard, Other, Voucher, Wire
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_ServicePaymentMethodTypeEnumerated
        {
            AmericanExpress, DinersClub, Discover, MasterCard, MasterCardDebit,
            Other, Visa, VisaDebit
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        [Serializable]
        [DesignerCategory("code")]
        [DebuggerStepThrough]
        [XmlRoot(Namespace = "", IsNullable = false, ElementName = "REQUEST_GROUP")]
        public class PRIA_REQUEST_GROUP_Type
        {
            private PRIA_REQUESTING_PARTY_Type[] rEQUESTING_PARTYField;
            private PRIA_RECEIVING_PARTY_Type[] rECEIVING_PARTYField;
            private PRIA_SUBMITTING_PARTY_Type[] sUBMITTING_PARTYField;
            private REQUEST_Type[] rEQUESTField;
            private MISMO_SIGNATURE_TYPE eLECTRONIC_SIGNATUREField;
            private string pRIAVersionIdentifierField;

            [XmlElement("REQUESTING_PARTY")]
            public PRIA_REQUESTING_PARTY_Type[] REQUESTING_PARTY { get { return this.rEQUESTING_PARTYField; } set { this.rEQUESTING_PARTYField = value; } }
            [XmlElement("RECEIVING_PARTY")]
            public PRIA_RECEIVING_PARTY_Type[] RECEIVING_PARTY { get { return this.rECEIVING_PARTYField; } set { this.rECEIVING_PARTYField = value; } }
            [XmlElement("SUBMITTING_PARTY")]
            public PRIA_SUBMITTING_PARTY_Type[] SUBMITTING_PARTY { get { return this.sUBMITTING_PARTYField; } set { this.sUBMITTING_PARTYField = value; } }
            [XmlElement("REQUEST")]
            public REQUEST_Type[] REQUEST { get { return this.rEQUESTField; } set { this.rEQUESTField = value; } }
            public MISMO_SIGNATURE_TYPE ELECTRONIC_SIGNATURE { get { return this.eLECTRONIC_SIGNATUREField; } set { this.eLECTRONIC_SIGNATUREField = value; } }
            [XmlAttribute]
            public string PRIAVersionIdentifier { get { return this.pRIAVersionIdentifierField; } set { this.pRIAVersionIdentifierField = value; } }
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_RecordableDocumentAssociatedDocumentBookTypeEnumerated
        {
            Plat, Deed, Mortgage, Maps, Other
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_RecordableDocumentAssociatedDocumentTypeEnumerated
        {
            AbstractofJudgment, AffidavitofDeath, Assignment,
            AssignmentofDeedofTrust, AssignmentOfMortgage, BargainAndSaleDeed,
            BlanketAssignment, Deed, DeedOfTrust, FederalTaxLien, Judgment,
            ModificationAgreementOrConsolidationAgreements, Mortgage, Other,
            PartialSatisfactionOfLien, PowerofAttorney, QuitClaimDeed,
            Reconveyance, ReleaseofFederalTaxLien, ReleaseOfLien,
            ReleaseofStateTaxLien, SatisfactionOfLien, SatisfactionofMortgage,
            StateTaxLien, SecurityInstrument, SignatureAffidavit,
            SubordinateLienAgreement, SubstitutionofTrustee, TreasurersTaxLien,
            WarrantyDeed
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_ConsiderationTypeEnumerated
        {
            SalePrice, Judgment, Lien, AttorneysFee, Other
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_MaritalStatusTypeEnumerated
        {
            Married, NotProvided, Divorced, Separated, Unknown, Unmarried
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_AliasTypeEnumerated
        {
            FormerlyKnownAs, NowKnownAs, AlsoKnownAs
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_ContactPointRoleTypeEnumerated
        {
            Home, Mobile, Other, Work
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_ContactPointTypeEnumerated
        {
            Email, Fax, Other, Phone
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_NonPersonEntityDetailOrganizationTypeEnumerated
        {
            Corporation, JointVenture, LimitedLiabilityCompany, LimitedPartnership,
            NonProfitCorporation, Other, Partnership, SoleProprietorship, Trust
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_PreferredResponseFormatEnumerated
        {
            Other, PCL, PDF, Text, TIFF, XML
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_PreferredResponseMethodEnumerated
        {
            Fax, File, FTP, HTTP, HTTPS, Mail, MessageQueue, Other, SMTP, VAN
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_RecordingEndorsementVolumeTypeEnumerated
        {
            Plat, Deed, Mortgage, Maps, Other
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_RecordingTransactionIdentifierType_Enumerated
        {
            CourtCase, Recorder, TitleEscrow, Other
        }

        [GeneratedCode("xsd", "4.0.30319.1")]
        public enum PRIA_PRIARequestType_Enumerated
        {
            RecordDocuments, StatusUpdate, FeeQuote, Other
        }
}

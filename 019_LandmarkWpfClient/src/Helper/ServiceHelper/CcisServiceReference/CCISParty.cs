namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISParty", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISParty : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private PartyAddress addressFieldField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private string dLNumberFieldField;
        
        private System.DateTime dateOfBirthFieldField;
        
        private bool dateOfBirthFieldSpecifiedField;
        
        private System.DateTime dateOfDeathFieldField;
        
        private bool dateOfDeathFieldSpecifiedField;
        
        private DomesticViolenceStalkerCode domesticViolenceStalkerIndicatorFieldField;
        
        private bool domesticViolenceStalkerIndicatorFieldSpecifiedField;
        
        private GenderCode genderFieldField;
        
        private bool genderFieldSpecifiedField;
        
        private bool juvenileIndicatorFieldField;
        
        private string nameTypeFieldField;
        
        private string oBTSNumberFieldField;
        
        private System.Collections.Generic.List<CCISAttorney> partyAttorneyListFieldField;
        
        private PartyName partyNameFieldField;
        
        private string personalIdentificationNumberFieldField;
        
        private string placeOfBirthFieldField;
        
        private string primaryPartyPINFieldField;
        
        private PartyPrivacyCode privacyCodeFieldField;
        
        private bool privacyCodeFieldSpecifiedField;
        
        private RaceCode raceFieldField;
        
        private bool raceFieldSpecifiedField;
        
        private string sIDFieldField;
        
        private string socialSecurityNumberFieldField;
        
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
        public PartyAddress addressField {
            get {
                return this.addressFieldField;
            }
            set {
                this.addressFieldField = value;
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
        public string dLNumberField {
            get {
                return this.dLNumberFieldField;
            }
            set {
                this.dLNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime dateOfBirthField {
            get {
                return this.dateOfBirthFieldField;
            }
            set {
                this.dateOfBirthFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool dateOfBirthFieldSpecified {
            get {
                return this.dateOfBirthFieldSpecifiedField;
            }
            set {
                this.dateOfBirthFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime dateOfDeathField {
            get {
                return this.dateOfDeathFieldField;
            }
            set {
                this.dateOfDeathFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool dateOfDeathFieldSpecified {
            get {
                return this.dateOfDeathFieldSpecifiedField;
            }
            set {
                this.dateOfDeathFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public DomesticViolenceStalkerCode domesticViolenceStalkerIndicatorField {
            get {
                return this.domesticViolenceStalkerIndicatorFieldField;
            }
            set {
                this.domesticViolenceStalkerIndicatorFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool domesticViolenceStalkerIndicatorFieldSpecified {
            get {
                return this.domesticViolenceStalkerIndicatorFieldSpecifiedField;
            }
            set {
                this.domesticViolenceStalkerIndicatorFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GenderCode genderField {
            get {
                return this.genderFieldField;
            }
            set {
                this.genderFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool genderFieldSpecified {
            get {
                return this.genderFieldSpecifiedField;
            }
            set {
                this.genderFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool juvenileIndicatorField {
            get {
                return this.juvenileIndicatorFieldField;
            }
            set {
                this.juvenileIndicatorFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string nameTypeField {
            get {
                return this.nameTypeFieldField;
            }
            set {
                this.nameTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string oBTSNumberField {
            get {
                return this.oBTSNumberFieldField;
            }
            set {
                this.oBTSNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.List<CCISAttorney> partyAttorneyListField {
            get {
                return this.partyAttorneyListFieldField;
            }
            set {
                this.partyAttorneyListFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public PartyName partyNameField {
            get {
                return this.partyNameFieldField;
            }
            set {
                this.partyNameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string personalIdentificationNumberField {
            get {
                return this.personalIdentificationNumberFieldField;
            }
            set {
                this.personalIdentificationNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string placeOfBirthField {
            get {
                return this.placeOfBirthFieldField;
            }
            set {
                this.placeOfBirthFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string primaryPartyPINField {
            get {
                return this.primaryPartyPINFieldField;
            }
            set {
                this.primaryPartyPINFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public PartyPrivacyCode privacyCodeField {
            get {
                return this.privacyCodeFieldField;
            }
            set {
                this.privacyCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool privacyCodeFieldSpecified {
            get {
                return this.privacyCodeFieldSpecifiedField;
            }
            set {
                this.privacyCodeFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public RaceCode raceField {
            get {
                return this.raceFieldField;
            }
            set {
                this.raceFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool raceFieldSpecified {
            get {
                return this.raceFieldSpecifiedField;
            }
            set {
                this.raceFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string sIDField {
            get {
                return this.sIDFieldField;
            }
            set {
                this.sIDFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string socialSecurityNumberField {
            get {
                return this.socialSecurityNumberFieldField;
            }
            set {
                this.socialSecurityNumberFieldField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PartyAddress", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class PartyAddress : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string address1FieldField;
        
        private string address2FieldField;
        
        private string cityStateZipFieldField;
        
        private string countryCodeFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string address1Field {
            get {
                return this.address1FieldField;
            }
            set {
                this.address1FieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string address2Field {
            get {
                return this.address2FieldField;
            }
            set {
                this.address2FieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string cityStateZipField {
            get {
                return this.cityStateZipFieldField;
            }
            set {
                this.cityStateZipFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string countryCodeField {
            get {
                return this.countryCodeFieldField;
            }
            set {
                this.countryCodeFieldField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PartyName", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class PartyName : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string firstNameFieldField;
        
        private string lastNameFieldField;
        
        private string middleNameFieldField;
        
        private string nameFieldField;
        
        private NameSuffixCode suffixFieldField;
        
        private bool suffixFieldSpecifiedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string firstNameField {
            get {
                return this.firstNameFieldField;
            }
            set {
                this.firstNameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string lastNameField {
            get {
                return this.lastNameFieldField;
            }
            set {
                this.lastNameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string middleNameField {
            get {
                return this.middleNameFieldField;
            }
            set {
                this.middleNameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string nameField {
            get {
                return this.nameFieldField;
            }
            set {
                this.nameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public NameSuffixCode suffixField {
            get {
                return this.suffixFieldField;
            }
            set {
                this.suffixFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool suffixFieldSpecified {
            get {
                return this.suffixFieldSpecifiedField;
            }
            set {
                this.suffixFieldSpecifiedField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISPartyTypeResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISPartyTypeResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISPartyType> cCISPartyTypeListFieldField;
        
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
        public System.Collections.Generic.List<CCISPartyType> cCISPartyTypeListField {
            get {
                return this.cCISPartyTypeListFieldField;
            }
            set {
                this.cCISPartyTypeListFieldField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISPartyType", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISPartyType : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private CCISPartyTypeCode partyTypeCodeFieldField;
        
        private string personalIdentificationNumberFieldField;
        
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
        public CCISPartyTypeCode partyTypeCodeField {
            get {
                return this.partyTypeCodeFieldField;
            }
            set {
                this.partyTypeCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string personalIdentificationNumberField {
            get {
                return this.personalIdentificationNumberFieldField;
            }
            set {
                this.personalIdentificationNumberFieldField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISReopenResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISReopenResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISReopen> cCISReopenListFieldField;
        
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
        public System.Collections.Generic.List<CCISReopen> cCISReopenListField {
            get {
                return this.cCISReopenListFieldField;
            }
            set {
                this.cCISReopenListFieldField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISReopen", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISReopen : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private System.DateTime reopenCloseDateFieldField;
        
        private System.DateTime reopenDateFieldField;
        
        private ReopenReasonCode reopenReasonFieldField;
        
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
        public System.DateTime reopenCloseDateField {
            get {
                return this.reopenCloseDateFieldField;
            }
            set {
                this.reopenCloseDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime reopenDateField {
            get {
                return this.reopenDateFieldField;
            }
            set {
                this.reopenDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ReopenReasonCode reopenReasonField {
            get {
                return this.reopenReasonFieldField;
            }
            set {
                this.reopenReasonFieldField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISSentenceResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISSentenceResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISSentence> cCISSentenceListFieldField;
        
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
        public System.Collections.Generic.List<CCISSentence> cCISSentenceListField {
            get {
                return this.cCISSentenceListFieldField;
            }
            set {
                this.cCISSentenceListFieldField = value;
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISSentence", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISSentence : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private string chargeSequenceNumberFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private string divisionFieldField;
        
        private string judgeAtSentenceFieldField;
        
        private string lengthOfSentenceConfinementFieldField;
        
        private System.DateTime sentenceEffectiveDateFieldField;
        
        private bool sentenceEffectiveDateFieldSpecifiedField;
        
        private SentenceCode sentenceFieldField;
        
        private bool sentenceFieldSpecifiedField;
        
        private System.DateTime sentenceImposedDateFieldField;
        
        private bool sentenceImposedDateFieldSpecifiedField;
        
        private string sentenceSequenceNumberFieldField;
        
        private SentenceStatusCode sentenceStatusFieldField;
        
        private bool sentenceStatusFieldSpecifiedField;
        
        private ConfinementTypeCode typeOfConfinementFieldField;
        
        private bool typeOfConfinementFieldSpecifiedField;
        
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
        public string chargeSequenceNumberField {
            get {
                return this.chargeSequenceNumberFieldField;
            }
            set {
                this.chargeSequenceNumberFieldField = value;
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
        public string divisionField {
            get {
                return this.divisionFieldField;
            }
            set {
                this.divisionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string judgeAtSentenceField {
            get {
                return this.judgeAtSentenceFieldField;
            }
            set {
                this.judgeAtSentenceFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string lengthOfSentenceConfinementField {
            get {
                return this.lengthOfSentenceConfinementFieldField;
            }
            set {
                this.lengthOfSentenceConfinementFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime sentenceEffectiveDateField {
            get {
                return this.sentenceEffectiveDateFieldField;
            }
            set {
                this.sentenceEffectiveDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool sentenceEffectiveDateFieldSpecified {
            get {
                return this.sentenceEffectiveDateFieldSpecifiedField;
            }
            set {
                this.sentenceEffectiveDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public SentenceCode sentenceField {
            get {
                return this.sentenceFieldField;
            }
            set {
                this.sentenceFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool sentenceFieldSpecified {
            get {
                return this.sentenceFieldSpecifiedField;
            }
            set {
                this.sentenceFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime sentenceImposedDateField {
            get {
                return this.sentenceImposedDateFieldField;
            }
            set {
                this.sentenceImposedDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool sentenceImposedDateFieldSpecified {
            get {
                return this.sentenceImposedDateFieldSpecifiedField;
            }
            set {
                this.sentenceImposedDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string sentenceSequenceNumberField {
            get {
                return this.sentenceSequenceNumberFieldField;
            }
            set {
                this.sentenceSequenceNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public SentenceStatusCode sentenceStatusField {
            get {
                return this.sentenceStatusFieldField;
            }
            set {
                this.sentenceStatusFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool sentenceStatusFieldSpecified {
            get {
                return this.sentenceStatusFieldSpecifiedField;
            }
            set {
                this.sentenceStatusFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ConfinementTypeCode typeOfConfinementField {
            get {
                return this.typeOfConfinementFieldField;
            }
            set {
                this.typeOfConfinementFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool typeOfConfinementFieldSpecified {
            get {
                return this.typeOfConfinementFieldSpecifiedField;
            }
            set {
                this.typeOfConfinementFieldSpecifiedField = value;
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
}

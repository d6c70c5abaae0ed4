namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISCharge", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISCharge : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private string chargeSequenceNumberFieldField;
        
        private System.DateTime citationIssuedDateFieldField;
        
        private bool citationIssuedDateFieldSpecifiedField;
        
        private string citationNumberFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private CourtActionCode courtActionFieldField;
        
        private bool courtActionFieldSpecifiedField;
        
        private DegreeCode courtChargeDegreeFieldField;
        
        private bool courtChargeDegreeFieldSpecifiedField;
        
        private LevelCode courtChargeLevelFieldField;
        
        private bool courtChargeLevelFieldSpecifiedField;
        
        private System.DateTime courtDecisionDateFieldField;
        
        private bool courtDecisionDateFieldSpecifiedField;
        
        private StatuteCode courtStatuteFieldField;
        
        private FinalPleaCode finalPleaFieldField;
        
        private bool finalPleaFieldSpecifiedField;
        
        private DegreeCode initialChargeDegreeFieldField;
        
        private bool initialChargeDegreeFieldSpecifiedField;
        
        private LevelCode initialChargeLevelFieldField;
        
        private bool initialChargeLevelFieldSpecifiedField;
        
        private System.DateTime initialStatusDateFieldField;
        
        private bool initialStatusDateFieldSpecifiedField;
        
        private StatuteCode initialStatuteFieldField;
        
        private System.DateTime offenseDateFieldField;
        
        private bool offenseDateFieldSpecifiedField;
        
        private ProsecutorActionCode prosecutorActionFieldField;
        
        private bool prosecutorActionFieldSpecifiedField;
        
        private int prosecutorChargeCountFieldField;
        
        private bool prosecutorChargeCountFieldSpecifiedField;
        
        private DegreeCode prosecutorChargeDegreeFieldField;
        
        private bool prosecutorChargeDegreeFieldSpecifiedField;
        
        private LevelCode prosecutorChargeLevelFieldField;
        
        private bool prosecutorChargeLevelFieldSpecifiedField;
        
        private System.DateTime prosecutorDecisionDateFieldField;
        
        private bool prosecutorDecisionDateFieldSpecifiedField;
        
        private StatuteCode prosecutorStatuteFieldField;
        
        private System.DateTime trafficD6DateFieldField;
        
        private bool trafficD6DateFieldSpecifiedField;
        
        private TrafficDispositionCode trafficDispositionCodeFieldField;
        
        private bool trafficDispositionCodeFieldSpecifiedField;
        
        private TrialTypeCode trialTypeFieldField;
        
        private bool trialTypeFieldSpecifiedField;
        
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
        public System.DateTime citationIssuedDateField {
            get {
                return this.citationIssuedDateFieldField;
            }
            set {
                this.citationIssuedDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool citationIssuedDateFieldSpecified {
            get {
                return this.citationIssuedDateFieldSpecifiedField;
            }
            set {
                this.citationIssuedDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string citationNumberField {
            get {
                return this.citationNumberFieldField;
            }
            set {
                this.citationNumberFieldField = value;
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
        public CourtActionCode courtActionField {
            get {
                return this.courtActionFieldField;
            }
            set {
                this.courtActionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool courtActionFieldSpecified {
            get {
                return this.courtActionFieldSpecifiedField;
            }
            set {
                this.courtActionFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public DegreeCode courtChargeDegreeField {
            get {
                return this.courtChargeDegreeFieldField;
            }
            set {
                this.courtChargeDegreeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool courtChargeDegreeFieldSpecified {
            get {
                return this.courtChargeDegreeFieldSpecifiedField;
            }
            set {
                this.courtChargeDegreeFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LevelCode courtChargeLevelField {
            get {
                return this.courtChargeLevelFieldField;
            }
            set {
                this.courtChargeLevelFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool courtChargeLevelFieldSpecified {
            get {
                return this.courtChargeLevelFieldSpecifiedField;
            }
            set {
                this.courtChargeLevelFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime courtDecisionDateField {
            get {
                return this.courtDecisionDateFieldField;
            }
            set {
                this.courtDecisionDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool courtDecisionDateFieldSpecified {
            get {
                return this.courtDecisionDateFieldSpecifiedField;
            }
            set {
                this.courtDecisionDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public StatuteCode courtStatuteField {
            get {
                return this.courtStatuteFieldField;
            }
            set {
                this.courtStatuteFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FinalPleaCode finalPleaField {
            get {
                return this.finalPleaFieldField;
            }
            set {
                this.finalPleaFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool finalPleaFieldSpecified {
            get {
                return this.finalPleaFieldSpecifiedField;
            }
            set {
                this.finalPleaFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public DegreeCode initialChargeDegreeField {
            get {
                return this.initialChargeDegreeFieldField;
            }
            set {
                this.initialChargeDegreeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool initialChargeDegreeFieldSpecified {
            get {
                return this.initialChargeDegreeFieldSpecifiedField;
            }
            set {
                this.initialChargeDegreeFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LevelCode initialChargeLevelField {
            get {
                return this.initialChargeLevelFieldField;
            }
            set {
                this.initialChargeLevelFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool initialChargeLevelFieldSpecified {
            get {
                return this.initialChargeLevelFieldSpecifiedField;
            }
            set {
                this.initialChargeLevelFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime initialStatusDateField {
            get {
                return this.initialStatusDateFieldField;
            }
            set {
                this.initialStatusDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool initialStatusDateFieldSpecified {
            get {
                return this.initialStatusDateFieldSpecifiedField;
            }
            set {
                this.initialStatusDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public StatuteCode initialStatuteField {
            get {
                return this.initialStatuteFieldField;
            }
            set {
                this.initialStatuteFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime offenseDateField {
            get {
                return this.offenseDateFieldField;
            }
            set {
                this.offenseDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool offenseDateFieldSpecified {
            get {
                return this.offenseDateFieldSpecifiedField;
            }
            set {
                this.offenseDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ProsecutorActionCode prosecutorActionField {
            get {
                return this.prosecutorActionFieldField;
            }
            set {
                this.prosecutorActionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool prosecutorActionFieldSpecified {
            get {
                return this.prosecutorActionFieldSpecifiedField;
            }
            set {
                this.prosecutorActionFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int prosecutorChargeCountField {
            get {
                return this.prosecutorChargeCountFieldField;
            }
            set {
                this.prosecutorChargeCountFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool prosecutorChargeCountFieldSpecified {
            get {
                return this.prosecutorChargeCountFieldSpecifiedField;
            }
            set {
                this.prosecutorChargeCountFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public DegreeCode prosecutorChargeDegreeField {
            get {
                return this.prosecutorChargeDegreeFieldField;
            }
            set {
                this.prosecutorChargeDegreeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool prosecutorChargeDegreeFieldSpecified {
            get {
                return this.prosecutorChargeDegreeFieldSpecifiedField;
            }
            set {
                this.prosecutorChargeDegreeFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LevelCode prosecutorChargeLevelField {
            get {
                return this.prosecutorChargeLevelFieldField;
            }
            set {
                this.prosecutorChargeLevelFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool prosecutorChargeLevelFieldSpecified {
            get {
                return this.prosecutorChargeLevelFieldSpecifiedField;
            }
            set {
                this.prosecutorChargeLevelFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime prosecutorDecisionDateField {
            get {
                return this.prosecutorDecisionDateFieldField;
            }
            set {
                this.prosecutorDecisionDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool prosecutorDecisionDateFieldSpecified {
            get {
                return this.prosecutorDecisionDateFieldSpecifiedField;
            }
            set {
                this.prosecutorDecisionDateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public StatuteCode prosecutorStatuteField {
            get {
                return this.prosecutorStatuteFieldField;
            }
            set {
                this.prosecutorStatuteFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime trafficD6DateField {
            get {
                return this.trafficD6DateFieldField;
            }
            set {
                this.trafficD6DateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool trafficD6DateFieldSpecified {
            get {
                return this.trafficD6DateFieldSpecifiedField;
            }
            set {
                this.trafficD6DateFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TrafficDispositionCode trafficDispositionCodeField {
            get {
                return this.trafficDispositionCodeFieldField;
            }
            set {
                this.trafficDispositionCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool trafficDispositionCodeFieldSpecified {
            get {
                return this.trafficDispositionCodeFieldSpecifiedField;
            }
            set {
                this.trafficDispositionCodeFieldSpecifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TrialTypeCode trialTypeField {
            get {
                return this.trialTypeFieldField;
            }
            set {
                this.trialTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool trialTypeFieldSpecified {
            get {
                return this.trialTypeFieldSpecifiedField;
            }
            set {
                this.trialTypeFieldSpecifiedField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatuteCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class StatuteCode : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string statuteDescriptionFieldField;
        
        private string statuteNumberFieldField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string statuteDescriptionField {
            get {
                return this.statuteDescriptionFieldField;
            }
            set {
                this.statuteDescriptionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string statuteNumberField {
            get {
                return this.statuteNumberFieldField;
            }
            set {
                this.statuteNumberFieldField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISCourtEventResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISCourtEventResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISCourtEvent> cCISCourtEventListFieldField;
        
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
        public System.Collections.Generic.List<CCISCourtEvent> cCISCourtEventListField {
            get {
                return this.cCISCourtEventListFieldField;
            }
            set {
                this.cCISCourtEventListFieldField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISCourtEvent", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISCourtEvent : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private System.DateTime courtAppearanceDateFieldField;
        
        private string courtAppearanceTimeFieldField;
        
        private string courtLocationFieldField;
        
        private string courtRoomFieldField;
        
        private string defendantAttorneyFieldField;
        
        private string divisionFieldField;
        
        private string docketTypeFieldField;
        
        private string judgeFieldField;
        
        private string prosecutorFieldField;
        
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
        public System.DateTime courtAppearanceDateField {
            get {
                return this.courtAppearanceDateFieldField;
            }
            set {
                this.courtAppearanceDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string courtAppearanceTimeField {
            get {
                return this.courtAppearanceTimeFieldField;
            }
            set {
                this.courtAppearanceTimeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string courtLocationField {
            get {
                return this.courtLocationFieldField;
            }
            set {
                this.courtLocationFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string courtRoomField {
            get {
                return this.courtRoomFieldField;
            }
            set {
                this.courtRoomFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string defendantAttorneyField {
            get {
                return this.defendantAttorneyFieldField;
            }
            set {
                this.defendantAttorneyFieldField = value;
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
        public string docketTypeField {
            get {
                return this.docketTypeFieldField;
            }
            set {
                this.docketTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string judgeField {
            get {
                return this.judgeFieldField;
            }
            set {
                this.judgeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string prosecutorField {
            get {
                return this.prosecutorFieldField;
            }
            set {
                this.prosecutorFieldField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISCourtEventMapResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISCourtEventMapResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISCourtEventMap> cCISCourtEventMapListFieldField;
        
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
        public System.Collections.Generic.List<CCISCourtEventMap> cCISCourtEventMapListField {
            get {
                return this.cCISCourtEventMapListFieldField;
            }
            set {
                this.cCISCourtEventMapListFieldField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISCourtEventMap", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISCourtEventMap : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private ApplicationCode applicationSystemIDFieldField;
        
        private FLCountyCode countyCodeFieldField;
        
        private string courtEventFieldField;
        
        private CCISStandardCourtEventCode standardCourtEventCodeFieldField;
        
        private string standardCourtEventDescriptionFieldField;
        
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
        public string courtEventField {
            get {
                return this.courtEventFieldField;
            }
            set {
                this.courtEventFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public CCISStandardCourtEventCode standardCourtEventCodeField {
            get {
                return this.standardCourtEventCodeFieldField;
            }
            set {
                this.standardCourtEventCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string standardCourtEventDescriptionField {
            get {
                return this.standardCourtEventDescriptionFieldField;
            }
            set {
                this.standardCourtEventDescriptionFieldField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISCaseProgressDocketResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CCISCaseProgressDocketResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyFieldField;
        
        private System.Collections.Generic.List<CCISCaseProgressDocket> cCISCaseProgressDocketListFieldField;
        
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
        public System.Collections.Generic.List<CCISCaseProgressDocket> cCISCaseProgressDocketListField {
            get {
                return this.cCISCaseProgressDocketListFieldField;
            }
            set {
                this.cCISCaseProgressDocketListFieldField = value;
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
}

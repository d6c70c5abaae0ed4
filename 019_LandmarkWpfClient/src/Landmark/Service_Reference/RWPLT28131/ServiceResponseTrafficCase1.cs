namespace Landmark.Service_Reference.RWPLT28131 {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceResponseTrafficCase1", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class ServiceResponseTrafficCase1 : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string AccidentFlagField;

        private string ActionDateField;

        private string ActionDescField;

        private System.Collections.Generic.List<string> ArrayOfCaseTableField;

        private System.Collections.Generic.List<string> ArrayOfViolationsField;

        private System.Collections.Generic.List<string> ArrayOfViolcationsDescField;

        private string AssessedAmountField;

        private string Atty1FirstField;

        private string Atty1LastField;

        private string Atty2FirstField;

        private string Atty2LastField;

        private string BondAmountField;

        private string BondNumberField;

        private string BondsmanNumberField;

        private string CaseMasterNumberField;

        private string CaseNumberField;

        private string CaseTypeField;

        private string CloseDateField;

        private string ComplianceFlagField;

        private string DOBField;

        private string DefendantAddressField;

        private string DefendantCityField;

        private string DefendantFirstField;

        private string DefendantLastField;

        private string DefendantMiddleField;

        private string DefendantStateField;

        private string DefendantZipField;

        private string DispoField;

        private string DispoDateField;

        private string DriverLicenseField;

        private string FailCodeField;

        private string FailDateField;

        private string FailDescField;

        private string FileDateField;

        private string HearingDateField;

        private string HearingDivisionField;

        private string HearingFloorField;

        private string HearingLocationField;

        private string HearingLocationDescField;

        private string HearingRoomField;

        private string HearingTimeField;

        private string HearingTypeField;

        private string IssueDateField;

        private string JudgeFirstField;

        private string JudgeLastField;

        private string MunicipalityField;

        private string MunicipalityDescField;

        private string OfficerIDField;

        private string OutofStateLicenseField;

        private string PaidAmountField;

        private string PaymentReceiptField;

        private string PleaField;

        private string SpeedLimitField;

        private string TagField;

        private string TagStateField;

        private string TagYearField;

        private string TotalCompanionCasesField;

        private string UnlawfulSpeedField;

        private string VehicleMakeField;

        private string VehicleYearField;

        private string VioDescField;

        private string ViolationField;

        private System.Collections.Generic.List<string> WitnessListField;

        private string ZoneField;

        private string ZoneDescField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccidentFlag {
            get {
                return this.AccidentFlagField;
            }
            set {
                this.AccidentFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActionDate {
            get {
                return this.ActionDateField;
            }
            set {
                this.ActionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActionDesc {
            get {
                return this.ActionDescField;
            }
            set {
                this.ActionDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> ArrayOfCaseTable {
            get {
                return this.ArrayOfCaseTableField;
            }
            set {
                this.ArrayOfCaseTableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> ArrayOfViolations {
            get {
                return this.ArrayOfViolationsField;
            }
            set {
                this.ArrayOfViolationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> ArrayOfViolcationsDesc {
            get {
                return this.ArrayOfViolcationsDescField;
            }
            set {
                this.ArrayOfViolcationsDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AssessedAmount {
            get {
                return this.AssessedAmountField;
            }
            set {
                this.AssessedAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Atty1First {
            get {
                return this.Atty1FirstField;
            }
            set {
                this.Atty1FirstField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Atty1Last {
            get {
                return this.Atty1LastField;
            }
            set {
                this.Atty1LastField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Atty2First {
            get {
                return this.Atty2FirstField;
            }
            set {
                this.Atty2FirstField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Atty2Last {
            get {
                return this.Atty2LastField;
            }
            set {
                this.Atty2LastField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BondAmount {
            get {
                return this.BondAmountField;
            }
            set {
                this.BondAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BondNumber {
            get {
                return this.BondNumberField;
            }
            set {
                this.BondNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BondsmanNumber {
            get {
                return this.BondsmanNumberField;
            }
            set {
                this.BondsmanNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CaseMasterNumber {
            get {
                return this.CaseMasterNumberField;
            }
            set {
                this.CaseMasterNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CaseNumber {
            get {
                return this.CaseNumberField;
            }
            set {
                this.CaseNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CaseType {
            get {
                return this.CaseTypeField;
            }
            set {
                this.CaseTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CloseDate {
            get {
                return this.CloseDateField;
            }
            set {
                this.CloseDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComplianceFlag {
            get {
                return this.ComplianceFlagField;
            }
            set {
                this.ComplianceFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DOB {
            get {
                return this.DOBField;
            }
            set {
                this.DOBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefendantAddress {
            get {
                return this.DefendantAddressField;
            }
            set {
                this.DefendantAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefendantCity {
            get {
                return this.DefendantCityField;
            }
            set {
                this.DefendantCityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefendantFirst {
            get {
                return this.DefendantFirstField;
            }
            set {
                this.DefendantFirstField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefendantLast {
            get {
                return this.DefendantLastField;
            }
            set {
                this.DefendantLastField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefendantMiddle {
            get {
                return this.DefendantMiddleField;
            }
            set {
                this.DefendantMiddleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefendantState {
            get {
                return this.DefendantStateField;
            }
            set {
                this.DefendantStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefendantZip {
            get {
                return this.DefendantZipField;
            }
            set {
                this.DefendantZipField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dispo {
            get {
                return this.DispoField;
            }
            set {
                this.DispoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DispoDate {
            get {
                return this.DispoDateField;
            }
            set {
                this.DispoDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DriverLicense {
            get {
                return this.DriverLicenseField;
            }
            set {
                this.DriverLicenseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FailCode {
            get {
                return this.FailCodeField;
            }
            set {
                this.FailCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FailDate {
            get {
                return this.FailDateField;
            }
            set {
                this.FailDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FailDesc {
            get {
                return this.FailDescField;
            }
            set {
                this.FailDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileDate {
            get {
                return this.FileDateField;
            }
            set {
                this.FileDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HearingDate {
            get {
                return this.HearingDateField;
            }
            set {
                this.HearingDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HearingDivision {
            get {
                return this.HearingDivisionField;
            }
            set {
                this.HearingDivisionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HearingFloor {
            get {
                return this.HearingFloorField;
            }
            set {
                this.HearingFloorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HearingLocation {
            get {
                return this.HearingLocationField;
            }
            set {
                this.HearingLocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HearingLocationDesc {
            get {
                return this.HearingLocationDescField;
            }
            set {
                this.HearingLocationDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HearingRoom {
            get {
                return this.HearingRoomField;
            }
            set {
                this.HearingRoomField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HearingTime {
            get {
                return this.HearingTimeField;
            }
            set {
                this.HearingTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HearingType {
            get {
                return this.HearingTypeField;
            }
            set {
                this.HearingTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IssueDate {
            get {
                return this.IssueDateField;
            }
            set {
                this.IssueDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JudgeFirst {
            get {
                return this.JudgeFirstField;
            }
            set {
                this.JudgeFirstField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JudgeLast {
            get {
                return this.JudgeLastField;
            }
            set {
                this.JudgeLastField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Municipality {
            get {
                return this.MunicipalityField;
            }
            set {
                this.MunicipalityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MunicipalityDesc {
            get {
                return this.MunicipalityDescField;
            }
            set {
                this.MunicipalityDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficerID {
            get {
                return this.OfficerIDField;
            }
            set {
                this.OfficerIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OutofStateLicense {
            get {
                return this.OutofStateLicenseField;
            }
            set {
                this.OutofStateLicenseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaidAmount {
            get {
                return this.PaidAmountField;
            }
            set {
                this.PaidAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentReceipt {
            get {
                return this.PaymentReceiptField;
            }
            set {
                this.PaymentReceiptField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Plea {
            get {
                return this.PleaField;
            }
            set {
                this.PleaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpeedLimit {
            get {
                return this.SpeedLimitField;
            }
            set {
                this.SpeedLimitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TagState {
            get {
                return this.TagStateField;
            }
            set {
                this.TagStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TagYear {
            get {
                return this.TagYearField;
            }
            set {
                this.TagYearField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalCompanionCases {
            get {
                return this.TotalCompanionCasesField;
            }
            set {
                this.TotalCompanionCasesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnlawfulSpeed {
            get {
                return this.UnlawfulSpeedField;
            }
            set {
                this.UnlawfulSpeedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VehicleMake {
            get {
                return this.VehicleMakeField;
            }
            set {
                this.VehicleMakeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VehicleYear {
            get {
                return this.VehicleYearField;
            }
            set {
                this.VehicleYearField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VioDesc {
            get {
                return this.VioDescField;
            }
            set {
                this.VioDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Violation {
            get {
                return this.ViolationField;
            }
            set {
                this.ViolationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> WitnessList {
            get {
                return this.WitnessListField;
            }
            set {
                this.WitnessListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zone {
            get {
                return this.ZoneField;
            }
            set {
                this.ZoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZoneDesc {
            get {
                return this.ZoneDescField;
            }
            set {
                this.ZoneDescField = value;
            }
        }
    }
}

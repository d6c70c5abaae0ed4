using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml;

namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference
{
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[DataContract(Name = "CCISAttorneyResult", Namespace = "http://schemas.datacontract.org/2004/07/")]
	public class CCISAttorneyResult : IExtensibleDataObject
	{
		private ExtensionDataObject extensionDataField;

		private List<XmlElement> anyFieldField;

		private List<CCISAttorney> cCISAttorneyListFieldField;

		private string messageFieldField;

		private ResultStatusCode statusFieldField;

		public ExtensionDataObject ExtensionData
		{
			get
			{
				return extensionDataField;
			}
			set
			{
				extensionDataField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public List<XmlElement> anyField
		{
			get
			{
				return anyFieldField;
			}
			set
			{
				anyFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public List<CCISAttorney> cCISAttorneyListField
		{
			get
			{
				return cCISAttorneyListFieldField;
			}
			set
			{
				cCISAttorneyListFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string messageField
		{
			get
			{
				return messageFieldField;
			}
			set
			{
				messageFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public ResultStatusCode statusField
		{
			get
			{
				return statusFieldField;
			}
			set
			{
				statusFieldField = value;
			}
		}
	}
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[DataContract(Name = "CCISAttorney", Namespace = "http://schemas.datacontract.org/2004/07/")]
	public class CCISAttorney : IExtensibleDataObject
	{
		private ExtensionDataObject extensionDataField;

		private List<XmlElement> anyFieldField;

		private ApplicationCode applicationSystemIDFieldField;

		private string appointingJudgeFieldField;

		private DateTime appointmentDateFieldField;

		private bool appointmentDateFieldSpecifiedField;

		private AttorneyTypeCode attorneyTypeFieldField;

		private bool attorneyTypeFieldSpecifiedField;

		private string clientPINFieldField;

		private FLCountyCode countyCodeFieldField;

		private int floridaBarNumberFieldField;

		private string uniformCaseNumberFieldField;

		private DateTime withdrawalDateFieldField;

		private bool withdrawalDateFieldSpecifiedField;

		public ExtensionDataObject ExtensionData
		{
			get
			{
				return extensionDataField;
			}
			set
			{
				extensionDataField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public List<XmlElement> anyField
		{
			get
			{
				return anyFieldField;
			}
			set
			{
				anyFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public ApplicationCode applicationSystemIDField
		{
			get
			{
				return applicationSystemIDFieldField;
			}
			set
			{
				applicationSystemIDFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string appointingJudgeField
		{
			get
			{
				return appointingJudgeFieldField;
			}
			set
			{
				appointingJudgeFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public DateTime appointmentDateField
		{
			get
			{
				return appointmentDateFieldField;
			}
			set
			{
				appointmentDateFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool appointmentDateFieldSpecified
		{
			get
			{
				return appointmentDateFieldSpecifiedField;
			}
			set
			{
				appointmentDateFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public AttorneyTypeCode attorneyTypeField
		{
			get
			{
				return attorneyTypeFieldField;
			}
			set
			{
				attorneyTypeFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool attorneyTypeFieldSpecified
		{
			get
			{
				return attorneyTypeFieldSpecifiedField;
			}
			set
			{
				attorneyTypeFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string clientPINField
		{
			get
			{
				return clientPINFieldField;
			}
			set
			{
				clientPINFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public FLCountyCode countyCodeField
		{
			get
			{
				return countyCodeFieldField;
			}
			set
			{
				countyCodeFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public int floridaBarNumberField
		{
			get
			{
				return floridaBarNumberFieldField;
			}
			set
			{
				floridaBarNumberFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string uniformCaseNumberField
		{
			get
			{
				return uniformCaseNumberFieldField;
			}
			set
			{
				uniformCaseNumberFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public DateTime withdrawalDateField
		{
			get
			{
				return withdrawalDateFieldField;
			}
			set
			{
				withdrawalDateFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool withdrawalDateFieldSpecified
		{
			get
			{
				return withdrawalDateFieldSpecifiedField;
			}
			set
			{
				withdrawalDateFieldSpecifiedField = value;
			}
		}
	}
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[DataContract(Name = "CCISCaseResult", Namespace = "http://schemas.datacontract.org/2004/07/")]
	public class CCISCaseResult : IExtensibleDataObject
	{
		private ExtensionDataObject extensionDataField;

		private List<XmlElement> anyFieldField;

		private List<CCISCase> cCISCaseListFieldField;

		private string messageFieldField;

		private ResultStatusCode statusFieldField;

		public ExtensionDataObject ExtensionData
		{
			get
			{
				return extensionDataField;
			}
			set
			{
				extensionDataField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public List<XmlElement> anyField
		{
			get
			{
				return anyFieldField;
			}
			set
			{
				anyFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public List<CCISCase> cCISCaseListField
		{
			get
			{
				return cCISCaseListFieldField;
			}
			set
			{
				cCISCaseListFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string messageField
		{
			get
			{
				return messageFieldField;
			}
			set
			{
				messageFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public ResultStatusCode statusField
		{
			get
			{
				return statusFieldField;
			}
			set
			{
				statusFieldField = value;
			}
		}
	}
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[DataContract(Name = "CCISCase", Namespace = "http://schemas.datacontract.org/2004/07/")]
	public class CCISCase : IExtensibleDataObject
	{
		private ExtensionDataObject extensionDataField;

		private List<XmlElement> anyFieldField;

		private ApplicationCode applicationSystemIDFieldField;

		private bool caseClosedIndicatorFieldField;

		private CourtTypeCode caseCourtTypeFieldField;

		private CaseStatusCode caseStatusCodeFieldField;

		private string caseStatusDescriptionFieldField;

		private DateTime caseSystemEntryDateFieldField;

		private string clerkCaseNumberFieldField;

		private DateTime clerkFileDateFieldField;

		private bool clerkFileDateFieldSpecifiedField;

		private bool contestedIndicatorFieldField;

		private bool contestedIndicatorFieldSpecifiedField;

		private FLCountyCode countyCodeFieldField;

		private DateTime dispositionDateFieldField;

		private bool dispositionDateFieldSpecifiedField;

		private string divisionFieldField;

		private bool estateTaxIndicatorFieldField;

		private string estimatedEstateValueFieldField;

		private string fileTypeFieldField;

		private bool heirsIndicatorFieldField;

		private string judgeAtDispositionFieldField;

		private string judgeNameFieldField;

		private bool jurytrialIndicatorFieldField;

		private bool jurytrialIndicatorFieldSpecifiedField;

		private DateTime lastDocketDateFieldField;

		private bool lastDocketDateFieldSpecifiedField;

		private CaseMatrixCode matrixCaseTypeFieldField;

		private DateTime noticeOfAppealDateFieldField;

		private bool noticeOfAppealDateFieldSpecifiedField;

		private bool outstandingWarrantSummonsCapiasIndicatorFieldField;

		private string probateBondAmountFieldField;

		private DateTime reopenCloseDateFieldField;

		private bool reopenCloseDateFieldSpecifiedField;

		private DateTime reopenDateFieldField;

		private bool reopenDateFieldSpecifiedField;

		private ReopenReasonCode reopenReasonFieldField;

		private bool reopenReasonFieldSpecifiedField;

		private SRSCategoryCode sRSCategoryFieldField;

		private bool sRSCategoryFieldSpecifiedField;

		private SRSDispositionCode sRSDispositionTypeFieldField;

		private bool sRSDispositionTypeFieldSpecifiedField;

		private CasePrivacyCode securityFlagFieldField;

		private bool securityFlagFieldSpecifiedField;

		private SRSSpecialReportCategoryCode specialReportCategoryFieldField;

		private bool specialReportCategoryFieldSpecifiedField;

		private string uniformCaseNumberFieldField;

		public ExtensionDataObject ExtensionData
		{
			get
			{
				return extensionDataField;
			}
			set
			{
				extensionDataField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public List<XmlElement> anyField
		{
			get
			{
				return anyFieldField;
			}
			set
			{
				anyFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public ApplicationCode applicationSystemIDField
		{
			get
			{
				return applicationSystemIDFieldField;
			}
			set
			{
				applicationSystemIDFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool caseClosedIndicatorField
		{
			get
			{
				return caseClosedIndicatorFieldField;
			}
			set
			{
				caseClosedIndicatorFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public CourtTypeCode caseCourtTypeField
		{
			get
			{
				return caseCourtTypeFieldField;
			}
			set
			{
				caseCourtTypeFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public CaseStatusCode caseStatusCodeField
		{
			get
			{
				return caseStatusCodeFieldField;
			}
			set
			{
				caseStatusCodeFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string caseStatusDescriptionField
		{
			get
			{
				return caseStatusDescriptionFieldField;
			}
			set
			{
				caseStatusDescriptionFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public DateTime caseSystemEntryDateField
		{
			get
			{
				return caseSystemEntryDateFieldField;
			}
			set
			{
				caseSystemEntryDateFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string clerkCaseNumberField
		{
			get
			{
				return clerkCaseNumberFieldField;
			}
			set
			{
				clerkCaseNumberFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public DateTime clerkFileDateField
		{
			get
			{
				return clerkFileDateFieldField;
			}
			set
			{
				clerkFileDateFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool clerkFileDateFieldSpecified
		{
			get
			{
				return clerkFileDateFieldSpecifiedField;
			}
			set
			{
				clerkFileDateFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool contestedIndicatorField
		{
			get
			{
				return contestedIndicatorFieldField;
			}
			set
			{
				contestedIndicatorFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool contestedIndicatorFieldSpecified
		{
			get
			{
				return contestedIndicatorFieldSpecifiedField;
			}
			set
			{
				contestedIndicatorFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public FLCountyCode countyCodeField
		{
			get
			{
				return countyCodeFieldField;
			}
			set
			{
				countyCodeFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public DateTime dispositionDateField
		{
			get
			{
				return dispositionDateFieldField;
			}
			set
			{
				dispositionDateFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool dispositionDateFieldSpecified
		{
			get
			{
				return dispositionDateFieldSpecifiedField;
			}
			set
			{
				dispositionDateFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string divisionField
		{
			get
			{
				return divisionFieldField;
			}
			set
			{
				divisionFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool estateTaxIndicatorField
		{
			get
			{
				return estateTaxIndicatorFieldField;
			}
			set
			{
				estateTaxIndicatorFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string estimatedEstateValueField
		{
			get
			{
				return estimatedEstateValueFieldField;
			}
			set
			{
				estimatedEstateValueFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string fileTypeField
		{
			get
			{
				return fileTypeFieldField;
			}
			set
			{
				fileTypeFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool heirsIndicatorField
		{
			get
			{
				return heirsIndicatorFieldField;
			}
			set
			{
				heirsIndicatorFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string judgeAtDispositionField
		{
			get
			{
				return judgeAtDispositionFieldField;
			}
			set
			{
				judgeAtDispositionFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string judgeNameField
		{
			get
			{
				return judgeNameFieldField;
			}
			set
			{
				judgeNameFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool jurytrialIndicatorField
		{
			get
			{
				return jurytrialIndicatorFieldField;
			}
			set
			{
				jurytrialIndicatorFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool jurytrialIndicatorFieldSpecified
		{
			get
			{
				return jurytrialIndicatorFieldSpecifiedField;
			}
			set
			{
				jurytrialIndicatorFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public DateTime lastDocketDateField
		{
			get
			{
				return lastDocketDateFieldField;
			}
			set
			{
				lastDocketDateFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool lastDocketDateFieldSpecified
		{
			get
			{
				return lastDocketDateFieldSpecifiedField;
			}
			set
			{
				lastDocketDateFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public CaseMatrixCode matrixCaseTypeField
		{
			get
			{
				return matrixCaseTypeFieldField;
			}
			set
			{
				matrixCaseTypeFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public DateTime noticeOfAppealDateField
		{
			get
			{
				return noticeOfAppealDateFieldField;
			}
			set
			{
				noticeOfAppealDateFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool noticeOfAppealDateFieldSpecified
		{
			get
			{
				return noticeOfAppealDateFieldSpecifiedField;
			}
			set
			{
				noticeOfAppealDateFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool outstandingWarrantSummonsCapiasIndicatorField
		{
			get
			{
				return outstandingWarrantSummonsCapiasIndicatorFieldField;
			}
			set
			{
				outstandingWarrantSummonsCapiasIndicatorFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string probateBondAmountField
		{
			get
			{
				return probateBondAmountFieldField;
			}
			set
			{
				probateBondAmountFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public DateTime reopenCloseDateField
		{
			get
			{
				return reopenCloseDateFieldField;
			}
			set
			{
				reopenCloseDateFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool reopenCloseDateFieldSpecified
		{
			get
			{
				return reopenCloseDateFieldSpecifiedField;
			}
			set
			{
				reopenCloseDateFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public DateTime reopenDateField
		{
			get
			{
				return reopenDateFieldField;
			}
			set
			{
				reopenDateFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool reopenDateFieldSpecified
		{
			get
			{
				return reopenDateFieldSpecifiedField;
			}
			set
			{
				reopenDateFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public ReopenReasonCode reopenReasonField
		{
			get
			{
				return reopenReasonFieldField;
			}
			set
			{
				reopenReasonFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool reopenReasonFieldSpecified
		{
			get
			{
				return reopenReasonFieldSpecifiedField;
			}
			set
			{
				reopenReasonFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public SRSCategoryCode sRSCategoryField
		{
			get
			{
				return sRSCategoryFieldField;
			}
			set
			{
				sRSCategoryFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool sRSCategoryFieldSpecified
		{
			get
			{
				return sRSCategoryFieldSpecifiedField;
			}
			set
			{
				sRSCategoryFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public SRSDispositionCode sRSDispositionTypeField
		{
			get
			{
				return sRSDispositionTypeFieldField;
			}
			set
			{
				sRSDispositionTypeFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool sRSDispositionTypeFieldSpecified
		{
			get
			{
				return sRSDispositionTypeFieldSpecifiedField;
			}
			set
			{
				sRSDispositionTypeFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public CasePrivacyCode securityFlagField
		{
			get
			{
				return securityFlagFieldField;
			}
			set
			{
				securityFlagFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool securityFlagFieldSpecified
		{
			get
			{
				return securityFlagFieldSpecifiedField;
			}
			set
			{
				securityFlagFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public SRSSpecialReportCategoryCode specialReportCategoryField
		{
			get
			{
				return specialReportCategoryFieldField;
			}
			set
			{
				specialReportCategoryFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool specialReportCategoryFieldSpecified
		{
			get
			{
				return specialReportCategoryFieldSpecifiedField;
			}
			set
			{
				specialReportCategoryFieldSpecifiedField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string uniformCaseNumberField
		{
			get
			{
				return uniformCaseNumberFieldField;
			}
			set
			{
				uniformCaseNumberFieldField = value;
			}
		}
	}
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[DataContract(Name = "CCISChargeResult", Namespace = "http://schemas.datacontract.org/2004/07/")]
	public class CCISChargeResult : IExtensibleDataObject
	{
		private ExtensionDataObject extensionDataField;

		private List<XmlElement> anyFieldField;

		private List<CCISCharge> cCISChargeListFieldField;

		private string messageFieldField;

		private ResultStatusCode statusFieldField;

		public ExtensionDataObject ExtensionData
		{
			get
			{
				return extensionDataField;
			}
			set
			{
				extensionDataField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public List<XmlElement> anyField
		{
			get
			{
				return anyFieldField;
			}
			set
			{
				anyFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public List<CCISCharge> cCISChargeListField
		{
			get
			{
				return cCISChargeListFieldField;
			}
			set
			{
				cCISChargeListFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string messageField
		{
			get
			{
				return messageFieldField;
			}
			set
			{
				messageFieldField = value;
			}
		}

		[DataMember(IsRequired = true)]
		public ResultStatusCode statusField
		{
			get
			{
				return statusFieldField;
			}
			set
			{
				statusFieldField = value;
			}
		}
	}
}

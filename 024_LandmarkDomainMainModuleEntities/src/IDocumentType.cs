namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IDocumentType in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IDocumentType
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [DataMember]
        long Id
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Code in the schema.
        /// </summary>
        [DataMember]
        string Code
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Description in the schema.
        /// </summary>
        [DataMember]
        string Description
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Active in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> Active
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for BookId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> BookId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for StateCode in the schema.
        /// </summary>
        [DataMember]
        string StateCode
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PublicSecurity in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> PublicSecurity
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Recordable in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> Recordable
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ComplexityLevel in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> ComplexityLevel
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CreateByUserId in the schema.
        /// </summary>
        [DataMember]
        long CreateByUserId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CreateDate in the schema.
        /// </summary>
        [DataMember]
        System.DateTime CreateDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ModifyByUserId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ModifyDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DocLegalFormula in the schema.
        /// </summary>
        [DataMember]
        string DocLegalFormula
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for HideFromWeb in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> HideFromWeb
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Category in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> Category
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ProgramControl in the schema.
        /// </summary>
        [DataMember]
        string ProgramControl
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ReportCategory in the schema.
        /// </summary>
        [DataMember]
        string ReportCategory
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for GLNumberId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> GLNumberId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Redaction in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> Redaction
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for SightVerify in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> SightVerify
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DocLinkNamePull in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> DocLinkNamePull
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DocLinkPullLegal in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> DocLinkPullLegal
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for IsMarriageDoc in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> IsMarriageDoc
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PreventBelmeTroing in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> PreventBelmeTroing
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for IndexingComplexityLevel in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> IndexingComplexityLevel
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AllowTransferForm in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> AllowTransferForm
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DefaultSaveFormat in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> DefaultSaveFormat
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for SendToAssessor in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> SendToAssessor
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for WebFilter in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> WebFilter
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ForceIntoIndexQueue in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> ForceIntoIndexQueue
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ConfidentialVerbiage in the schema.
        /// </summary>
        [DataMember]
        string ConfidentialVerbiage
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for NumberOfLabelCopies in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> NumberOfLabelCopies
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EndorsementId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> EndorsementId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EndorsementMiddlePageId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> EndorsementMiddlePageId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EndorsementLastPageId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> EndorsementLastPageId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for TransferFormSequenceId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> TransferFormSequenceId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ChildDocumentTypeId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> ChildDocumentTypeId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EndorsementLabelId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> EndorsementLabelId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PrintLabelPerPage in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> PrintLabelPerPage
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for MarriageAssignCfnAtPost in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> MarriageAssignCfnAtPost
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for WebHidePages in the schema.
        /// </summary>
        [DataMember]
        string WebHidePages
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ShowMargins in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> ShowMargins
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for RegisteredLand in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> RegisteredLand
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EndorsementCoverPageId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> EndorsementCoverPageId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EndorsementTrailingPageId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> EndorsementTrailingPageId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for belmeTroWebPrompt in the schema.
        /// </summary>
        [DataMember]
        string belmeTroWebPrompt
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AutoIndex in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> AutoIndex
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DisallowFillPage in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> DisallowFillPage
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for RequireGroupLegal in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> RequireGroupLegal
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for BookNumberSequenceId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> BookNumberSequenceId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PageNumberSequenceId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> PageNumberSequenceId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CFNSequenceId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> CFNSequenceId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for MaxPageCount in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> MaxPageCount
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AllowedOveragePageCount in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> AllowedOveragePageCount
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for QCAllNotAllowed in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> QCAllNotAllowed
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for RightName in the schema.
        /// </summary>
        [DataMember]
        string RightName
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for belmeTroPriority in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> belmeTroPriority
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for FreeViewOnWeb in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> FreeViewOnWeb
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for BlindKeyVerifyDocType in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> BlindKeyVerifyDocType
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for TransactionAlert in the schema.
        /// </summary>
        [DataMember]
        string TransactionAlert
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EndorsementCopyLabelId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> EndorsementCopyLabelId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for WebHideFromFeeCalculator in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> WebHideFromFeeCalculator
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for PreventInternalBelmeTroing in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> PreventInternalBelmeTroing
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for HideFromPFA in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> HideFromPFA
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for DocumentTypeFees in the schema.
        /// </summary>
        [DataMember]
        FENRIZA.Domain.Core.Entities.TrackableCollection<DocumentTypeFee> DocumentTypeFees
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DocumentTypeFields in the schema.
        /// </summary>
        [DataMember]
        FENRIZA.Domain.Core.Entities.TrackableCollection<DocumentTypeField> DocumentTypeFields
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Endorsement in the schema.
        /// </summary>
        [DataMember]
        Endorsement Endorsement
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for BelmeTroDocumentTypes in the schema.
        /// </summary>
        [DataMember]
        FENRIZA.Domain.Core.Entities.TrackableCollection<BelmeTroDocumentType> BelmeTroDocumentTypes
        {
            get;
            set;
        }

        #endregion
    }
}

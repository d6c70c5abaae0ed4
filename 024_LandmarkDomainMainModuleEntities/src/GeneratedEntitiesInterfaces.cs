using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface IAccountingLink   
    {
		[DataMember()]
        long Id
        {
            get;
            set;
        }
						
        [DataMember()]
        string VoucherId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> CheckId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<decimal> CheckAmount
        {
            get;
            set;
        }
						
        [DataMember()]
        string CheckNumber
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> CheckIssueDate
        {
            get;
            set;
        }
						
        [DataMember()]
        string VoidFlag
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> VoidDate
        {
            get;
            set;
        }
						
        [DataMember()]
        string VoidReason
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> Processed
        {
            get;
            set;
        }
						
        [DataMember()]
        long CreateByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.DateTime CreateDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> ProcessError
        {
            get;
            set;
        }
						
        [DataMember()]
        string ProcessErrorText
        {
            get;
            set;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface IAgent   
    {
		[DataMember()]
        long Id
        {
            get;
            set;
        }
						
        [DataMember()]
        string Code
        {
            get;
            set;
        }
						
        [DataMember()]
        string AgentName
        {
            get;
            set;
        }
						
        [DataMember()]
        string Address1
        {
            get;
            set;
        }
						
        [DataMember()]
        string Address2
        {
            get;
            set;
        }
						
        [DataMember()]
        string City
        {
            get;
            set;
        }
						
        [DataMember()]
        string State
        {
            get;
            set;
        }
						
        [DataMember()]
        string Zip
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<decimal> EscrowBalance
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> WaivbelmeTroingFees
        {
            get;
            set;
        }
						
        [DataMember()]
        string DefaultSource
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> AllowChecks
        {
            get;
            set;
        }
						
        [DataMember()]
        long CreateByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.DateTime CreateDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> AutoRedactBelmeTroImages
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> BelmeTroPaymentType
        {
            get;
            set;
        }
						
        [DataMember()]
        string WillCall
        {
            get;
            set;
        }
						
        [DataMember()]
        string AttentionTo
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> CanEscrowPayment
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<decimal> MinAllowedEscrowBalance
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> IsGovernment
        {
            get;
            set;
        }
						
        [DataMember()]
        string Phone
        {
            get;
            set;
        }
						
        [DataMember()]
        string Fax
        {
            get;
            set;
        }
						
        [DataMember()]
        string Email
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> Active
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> WebUser
        {
            get;
            set;
        }
						
        [DataMember()]
        string ACHRoutingNumber
        {
            get;
            set;
        }
						
        [DataMember()]
        string ACHAccountNumber
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> CanDeferPayment
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> AllowBelmeTroSubmission
        {
            get;
            set;
        }
						
        [DataMember()]
        string Location
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> Exported
        {
            get;
            set;
        }
						
        [DataMember()]
        string Department
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> AllowACH
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> HideImagesFromWeb
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> PreventDeleteBelmeTroDoc
        {
            get;
            set;
        }
						
        [DataMember()]
        FENRIZA.Domain.Core.Entities.TrackableCollection<BelmeTroDocumentType> BelmeTroDocumentTypes
        {
            get;
            set;
        }
						
        [DataMember()]
        FENRIZA.Domain.Core.Entities.TrackableCollection<Schedule> Schedules
        {
            get;
            set;
        }
						
        [DataMember()]
        FENRIZA.Domain.Core.Entities.TrackableCollection<AgentContact> AgentContacts
        {
            get;
            set;
        }
						
        [DataMember()]
        FENRIZA.Domain.Core.Entities.TrackableCollection<EmailQueue> EmailQueues
        {
            get;
            set;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface IAgentContact   
    {
		[DataMember()]
        long Id
        {
            get;
            set;
        }
						
        [DataMember()]
        long AgentId
        {
            get;
            set;
        }
						
        [DataMember()]
        string AgentName
        {
            get;
            set;
        }
						
        [DataMember()]
        string Address1
        {
            get;
            set;
        }
						
        [DataMember()]
        string Address2
        {
            get;
            set;
        }
						
        [DataMember()]
        string City
        {
            get;
            set;
        }
						
        [DataMember()]
        string State
        {
            get;
            set;
        }
						
        [DataMember()]
        string Zip
        {
            get;
            set;
        }
						
        [DataMember()]
        string WillCall
        {
            get;
            set;
        }
						
        [DataMember()]
        string AttentionTo
        {
            get;
            set;
        }
						
        [DataMember()]
        string Phone
        {
            get;
            set;
        }
						
        [DataMember()]
        string Fax
        {
            get;
            set;
        }
						
        [DataMember()]
        string Email
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> Active
        {
            get;
            set;
        }
						
        [DataMember()]
        long CreateByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.DateTime CreateDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
						
        [DataMember()]
        Agent Agent
        {
            get;
            set;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface IAlphaPage   
    {
		[DataMember()]
        long Id
        {
            get;
            set;
        }
						
        [DataMember()]
        string AlphaIndex
        {
            get;
            set;
        }
						
        [DataMember()]
        string Status
        {
            get;
            set;
        }
						
        [DataMember()]
        string ImageShare
        {
            get;
            set;
        }
						
        [DataMember()]
        string ImagePath
        {
            get;
            set;
        }
						
        [DataMember()]
        string RollNumber
        {
            get;
            set;
        }
						
        [DataMember()]
        string ImageNumber
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> SequenceNumber
        {
            get;
            set;
        }
						
        [DataMember()]
        string IndexText
        {
            get;
            set;
        }
						
        [DataMember()]
        string QuickIndexText
        {
            get;
            set;
        }
						
        [DataMember()]
        long CreateByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.DateTime CreateDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
						
        [DataMember()]
        string NbSearchType
        {
            get;
            set;
        }
						
        [DataMember()]
        string NbIndexType
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> NbSection
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> NbTown
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> NbRange
        {
            get;
            set;
        }
						
        [DataMember()]
        string NbAdditionsNoFormat
        {
            get;
            set;
        }
						
        [DataMember()]
        string NbAdditions
        {
            get;
            set;
        }
						
        [DataMember()]
        string NbBook
        {
            get;
            set;
        }
						
        [DataMember()]
        string NbPage
        {
            get;
            set;
        }
						
        [DataMember()]
        string NbMigrationRevision
        {
            get;
            set;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface IAlphaPageDirectory   
    {
		[DataMember()]
        long Id
        {
            get;
            set;
        }
						
        [DataMember()]
        string LandOrAddition
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> BookTypeId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Section
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Town
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Range
        {
            get;
            set;
        }
						
        [DataMember()]
        string Additions
        {
            get;
            set;
        }
						
        [DataMember()]
        string Book
        {
            get;
            set;
        }
						
        [DataMember()]
        string Page
        {
            get;
            set;
        }
						
        [DataMember()]
        string AdditionName
        {
            get;
            set;
        }
						
        [DataMember()]
        long CreateByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.DateTime CreateDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> AdditionSourceId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> LandSourceId
        {
            get;
            set;
        }
						
        [DataMember()]
        string NbIndexType
        {
            get;
            set;
        }
						
        [DataMember()]
        string NbSearchType
        {
            get;
            set;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface IAppVersion   
    {
		[DataMember()]
        string DBVersion
        {
            get;
            set;
        }
						
        [DataMember()]
        string WindowsVersion
        {
            get;
            set;
        }
						
        [DataMember()]
        string WebVersion
        {
            get;
            set;
        }
						
        [DataMember()]
        long Id
        {
            get;
            set;
        }
						
        [DataMember()]
        long CreateByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.DateTime CreateDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface IAudit   
    {
		[DataMember()]
        long Id
        {
            get;
            set;
        }
						
        [DataMember()]
        string TableName
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> TableId
        {
            get;
            set;
        }
						
        [DataMember()]
        string FieldName
        {
            get;
            set;
        }
						
        [DataMember()]
        string Action
        {
            get;
            set;
        }
						
        [DataMember()]
        string OldValue
        {
            get;
            set;
        }
						
        [DataMember()]
        string NewValue
        {
            get;
            set;
        }
						
        [DataMember()]
        long CreateByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.DateTime CreateDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface IBackPostBatch   
    {
		[DataMember()]
        long Id
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Status
        {
            get;
            set;
        }
						
        [DataMember()]
        System.DateTime CreateDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
						
        [DataMember()]
        long CreateByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> CompleteDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> StartWorkTime
        {
            get;
            set;
        }
						
        [DataMember()]
        string Description
        {
            get;
            set;
        }
						
        [DataMember()]
        FENRIZA.Domain.Core.Entities.TrackableCollection<Document> Documents
        {
            get;
            set;
        }

    }

    public partial interface IBinItem 
    {
        ProcessQueue Queue { get; set; }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface IBook   
    {
		[DataMember()]
        long Id
        {
            get;
            set;
        }
						
        [DataMember()]
        string Code
        {
            get;
            set;
        }
						
        [DataMember()]
        string Description
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> StartDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> EndDate
        {
            get;
            set;
        }
						
        [DataMember()]
        bool Active
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> MaxPageCount
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> EndorsementId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> BookNumberSequenceId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> CFNSequenceId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ReleasedThroughDate
        {
            get;
            set;
        }
						
        [DataMember()]
        string ReleasedThroughBookNumber
        {
            get;
            set;
        }
						
        [DataMember()]
        string ReleasedThroughPageNumber
        {
            get;
            set;
        }
						
        [DataMember()]
        string ReleasedThroughCFN
        {
            get;
            set;
        }
						
        [DataMember()]
        long CreateByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.DateTime CreateDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> EndorsementMiddlePageId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> EndorsementLastPageId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> PageSequenceId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> EndorsementLabelId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> EndorsementCheckId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> EarliestDateRepresented
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> EndorsementCoverPageId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> EndorsementTrailingPageId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> AllowedOveragePageCount
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> EndorsementCopyLabelId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<bool> HideBook
        {
            get;
            set;
        }
						
        [DataMember()]
        Endorsement Endorsement
        {
            get;
            set;
        }
						
        [DataMember()]
        SequenceNumber BookSequenceNumber
        {
            get;
            set;
        }
						
        [DataMember()]
        SequenceNumber CFNSequenceNumber
        {
            get;
            set;
        }
						
        [DataMember()]
        FENRIZA.Domain.Core.Entities.TrackableCollection<DocumentType> DocumentTypes
        {
            get;
            set;
        }
						
        [DataMember()]
        SequenceNumber SequenceNumber2
        {
            get;
            set;
        }

    }

    public partial interface ICashDenominations
    {
        int? Cent_1 
        { 
            get; 
            set;
        }

        int? Cent_5 
        { 
            get; 
            set;
        }

        int? Cent_10
        {
            get;
            set;
        }

        int? Cent_25
        {
            get;
            set;
        }

        int? Cent_50
        {
            get;
            set;
        }

        int? Cent_100
        {
            get;
            set;
        }

        int? Dollar_1 
        {
            get;
            set;
        }

        int? Dollar_2
        {
            get;
            set;
        }

        int? Dollar_5
        {
            get;
            set;
        }

        int? Dollar_10
        {
            get;
            set;
        }

        int? Dollar_20 
        { 
            get; 
            set;
        }

        int? Dollar_50 
        { 
            get; 
            set;
        }

        int? Dollar_100 
        { 
            get; 
            set;
        }

        decimal Total100Dollar { get; }

        decimal Total50Dollar { get; }

        decimal Total20Dollar { get; }

        decimal Total10Dollar { get; }

        decimal Total5Dollar { get; }

        decimal Total2Dollar { get; }

        decimal Total1Dollar { get; }


        decimal Total100Cent { get; }

        decimal Total50Cent { get; }

        decimal Total25Cent { get; }

        decimal Total10Cent { get; }
        decimal Total5Cent { get; }

        decimal Total1Cent { get; }

        decimal TotalDenominations { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface ICashDrop   
    {
		[DataMember()]
        long Id
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> CashierUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> CloseoutDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> CloseoutSequence
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<decimal> TotalCash
        {
            get;
            set;
        }
						
        [DataMember()]
        string Location
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> AlertTime
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> RespondTime
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Cent_1
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Cent_5
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Cent_10
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Cent_25
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Cent_50
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Cent_100
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Dollar_1
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Dollar_2
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Dollar_5
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Dollar_10
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Dollar_20
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Dollar_50
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<int> Dollar_100
        {
            get;
            set;
        }
						
        [DataMember()]
        long CreateByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.DateTime CreateDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> CloseOutId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<long> SupervisorOverrideUserId
        {
            get;
            set;
        }
						
        [DataMember()]
        System.Nullable<System.DateTime> SupervisorOverrideDate
        {
            get;
            set;
        }
						
        [DataMember()]
        Closeout Closeout
        {
            get;
            set;
        }

    }
}

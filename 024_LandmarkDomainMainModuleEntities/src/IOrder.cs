using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IOrder
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        long? AgentId { get; set; }
    
        [DataMember]
        string OrderName { get; set; }
    
        [DataMember]
        string Address1 { get; set; }
    
        [DataMember]
        string Address2 { get; set; }
    
        [DataMember]
        string City { get; set; }
    
        [DataMember]
        string State { get; set; }
    
        [DataMember]
        string Zip { get; set; }
    
        [DataMember]
        string PhoneNumber { get; set; }
    
        [DataMember]
        string ContactName { get; set; }
    
        [DataMember]
        string ProcessDirections { get; set; }
    
        [DataMember]
        string OrderSource { get; set; }
    
        [DataMember]
        string Bin { get; set; }
    
        [DataMember]
        string Status { get; set; }
    
        [DataMember]
        int? DocumentCount { get; set; }
    
        [DataMember]
        int? LockByUserId { get; set; }
    
        [DataMember]
        DateTime? LockDate { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }
    
        [DataMember]
        int? TransactionType { get; set; }
    
        [DataMember]
        string ReturnCode { get; set; }
    
        [DataMember]
        bool? BelmeTroOrder { get; set; }
    
        [DataMember]
        string WillCall { get; set; }
    
        [DataMember]
        string AttentionTo { get; set; }
    
        [DataMember]
        bool? DoNotPrintAgentMailLabel { get; set; }
    
        [DataMember]
        string Location { get; set; }
    
        [DataMember]
        long? WebUserId { get; set; }
    
        [DataMember]
        string SubmitterID { get; set; }
    
        [DataMember]
        string ParticipantID { get; set; }
    
        [DataMember]
        string SubmitterCompanyName { get; set; }
    
        [DataMember]
        string SubmitterContactName { get; set; }
    
        [DataMember]
        string ParticipantCompanyName { get; set; }
    
        [DataMember]
        string ParticipantContactName { get; set; }
    
        [DataMember]
        string Email { get; set; }
    
        [DataMember]
        string LockWorkstation { get; set; }
    
        [DataMember]
        string Department { get; set; }
    
        [DataMember]
        long? AgentContactId { get; set; }
    
        [DataMember]
        decimal? LedgerBalance { get; set; }
    
        [DataMember]
        long? PrevTransferOrderId { get; set; }
    
        [DataMember]
        long? NextTransferOrderId { get; set; }
    
        [DataMember]
        string BondStatus { get; set; }
    
        [DataMember]
        int? Stage { get; set; }

        #endregion
        #region Navigation Properties
    
        [DataMember]
        TrackableCollection<Document> Documents { get; set; }
        [DataMember]
        TrackableCollection<OrderMiscellaneou> OrderMiscellaneous { get; set; }
        [DataMember]
        TrackableCollection<Suspense> Suspenses { get; set; }
        [DataMember]
        TrackableCollection<BelmeTro> BelmeTros { get; set; }
        [DataMember]
        TrackableCollection<Queue> Queues { get; set; }
        [DataMember]
        TrackableCollection<Refund> Refunds { get; set; }
        [DataMember]
        TrackableCollection<BelmeTroParticipant> BelmeTroParticipants { get; set; }
        [DataMember]
        TrackableCollection<CheckRequest> CheckRequests { get; set; }

        #endregion
    }
}

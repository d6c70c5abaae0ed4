using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IPaymentType
    {
        #region Primitive Properties
    
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        string Code { get; set; }
    
        [DataMember]
        string Description { get; set; }
    
        [DataMember]
        string ReportCategory { get; set; }
    
        [DataMember]
        string ProgramControl { get; set; }
    
        [DataMember]
        long? RefundFeeId { get; set; }
    
        [DataMember]
        long? OverageFeeId { get; set; }
    
        [DataMember]
        long? EndorsementId { get; set; }
    
        [DataMember]
        bool? Active { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        DateTime CreateDate { get; set; }
    
        [DataMember]
        long? ModifyByUserId { get; set; }
    
        [DataMember]
        DateTime? ModifyDate { get; set; }
    
        [DataMember]
        long? GLNumberId { get; set; }
    
        [DataMember]
        string OutsideCCFormula { get; set; }
    
        [DataMember]
        bool? ACHHold { get; set; }
    
        [DataMember]
        string WebHelpMessage { get; set; }
    
        [DataMember]
        bool? AvailableForBelmetroWeb { get; set; }

        #endregion
        #region Navigation Properties
    
        [DataMember]
        Endorsement Endorsement { get; set; }
        [DataMember]
        TrackableCollection<ReceiptPayment> ReceiptPayments { get; set; }

        #endregion
    }
}

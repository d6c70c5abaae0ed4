namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;
    using System.CodeDom.Compiler;
    
[GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IDocumentFee
    {
        #region Primitive Properties
    
        [DataMember()]
        long Id
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<long> DocumentId
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<long> FeeId
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<decimal> TotalFee
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<decimal> AmountPaid
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<decimal> AmountOutstanding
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
        string Description
        {
            get;
            set;
        }
    
        [DataMember()]
        string CalcLog
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal TotalAmount
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal DisburseAmount
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal ReceiptAmount
        {
            get;
            set;
        }
    
        [DataMember()]
        string ProgramControl
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<long> DeferredOrderId
        {
            get;
            set;
        }
    
        [DataMember()]
        string FeeSequenceNumber
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<long> DocumentLegalId
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<decimal> TotalAmountAtVerify
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<decimal> CertifiedMailSeq
        {
            get;
            set;
        }
    
        [DataMember()]
        string CertifiedMailNumber
        {
            get;
            set;
        }
    
        [DataMember()]
        string CertifiedBarCodeNumber
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<decimal> RegisteredMailSeq
        {
            get;
            set;
        }
    
        [DataMember()]
        string RegisteredMailNumber
        {
            get;
            set;
        }
    
        [DataMember()]
        string RegisteredBarCodeNumber
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties

        [DataMember()]
        Landmark.Domain.MainModule.Entities.Document Document
        {
            get;
            set;
        }

        [DataMember()]
        FENRIZA.Domain.Core.Entities.TrackableCollection<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement> DocumentFeeDisbursements
        {
            get;
            set;
        }

        #endregion
    }
}

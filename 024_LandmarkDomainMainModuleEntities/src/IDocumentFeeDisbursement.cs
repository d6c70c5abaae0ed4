namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;
    using System.CodeDom.Compiler;
    
[GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IDocumentFeeDisbursement
    {
        #region Primitive Properties
    
        [DataMember()]
        long Id
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<long> DocumentFeeId
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<long> FeeDisbursementId
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<long> GLNumberId
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal TotalDisbursement
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal AmountPaid
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal AmountOutstanding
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
        string VariableName
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal BaseValue
        {
            get;
            set;
        }
    
        [DataMember()]
        System.DateTime DateVariable
        {
            get;
            set;
        }
    
        [DataMember()]
        string FormulaFunction
        {
            get;
            set;
        }
    
        [DataMember()]
        string CalcBasedOn
        {
            get;
            set;
        }
    
        [DataMember()]
        int VariableType
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal CalculatedAmount
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal OverridenAmount
        {
            get;
            set;
        }
    
        [DataMember()]
        bool Overriden
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal MinAmount
        {
            get;
            set;
        }
    
        [DataMember()]
        decimal MaxAmount
        {
            get;
            set;
        }
    
        [DataMember()]
        bool AddToTotal
        {
            get;
            set;
        }
    
        [DataMember()]
        bool Disburse
        {
            get;
            set;
        }
    
        [DataMember()]
        bool ShowToUser
        {
            get;
            set;
        }
    
        [DataMember()]
        int DisplayOrder
        {
            get;
            set;
        }
    
        [DataMember()]
        string CalculationDetail
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<decimal> AmountPaidCR
        {
            get;
            set;
        }
    
        [DataMember()]
        System.Nullable<decimal> AmountOutstandingCR
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties

        [DataMember()]
        Landmark.Domain.MainModule.Entities.DocumentFee DocumentFee
        {
            get;
            set;
        }

        [DataMember()]
        Landmark.Domain.MainModule.Entities.GLNumber GLNumber
        {
            get;
            set;
        }

        #endregion
    }
}

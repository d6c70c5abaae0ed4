namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IFeeDisbursement
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        long? FeeId { get; set; }

        [DataMember]
        long? GLNumberId { get; set; }

        [DataMember]
        DateTime StartDate { get; set; }

        [DataMember]
        DateTime EndDate { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }

        [DataMember]
        string VariableName { get; set; }

        [DataMember]
        decimal BaseValue { get; set; }

        [DataMember]
        DateTime DateVariable { get; set; }

        [DataMember]
        string FormulaFunction { get; set; }

        [DataMember]
        string CalcBasedOn { get; set; }

        [DataMember]
        int VariableType { get; set; }

        [DataMember]
        decimal CalculatedAmount { get; set; }

        [DataMember]
        decimal OverridenAmount { get; set; }

        [DataMember]
        bool Overriden { get; set; }

        [DataMember]
        decimal MinAmount { get; set; }

        [DataMember]
        decimal MaxAmount { get; set; }

        [DataMember]
        bool AddToTotal { get; set; }

        [DataMember]
        bool Disburse { get; set; }

        [DataMember]
        bool ShowToUser { get; set; }

        [DataMember]
        int DisplayOrder { get; set; }

        [DataMember]
        string CalculationDetail { get; set; }

        [DataMember]
        string ReportCategory { get; set; }

        [DataMember]
        bool? CanDefer { get; set; }

        [DataMember]
        int? GLReMap { get; set; }

        [DataMember]
        string GroupText { get; set; }

        [DataMember]
        int? GroupCol { get; set; }

        [DataMember]
        int? GroupSequence { get; set; }

        [DataMember]
        Fee Fee { get; set; }
    }
}

// Stands in for the ExpressMath fee-formula engine's contracts (the library is not served here).
using System;
using System.Collections.Generic;
using System.Text;

namespace ExpressMath
{
    /// <summary>Value kind of a fee variable line.</summary>
    public enum FeeVariableType
    {
        Numeric,
        Date,
    }

    /// <summary>A fee (or a document's copy of one) whose lines the calculator works out.</summary>
    public interface IFeeHeader
    {
        IEnumerable<IFeeDetail> FeeDetailLines { get; }
        StringBuilder CalcLogBuilder { get; }
        string CalcLog { get; set; }
        decimal TotalAmount { get; set; }
        decimal DisburseAmount { get; set; }
    }

    /// <summary>One variable line of a fee: a named value, a formula over earlier lines, or both.</summary>
    public interface IFeeDetail
    {
        string VariableName { get; }
        FeeVariableType VariableType { get; }
        decimal BaseValue { get; }
        DateTime DateVariable { get; }
        string FormulaFunction { get; }
        decimal CalculatedAmount { get; set; }
        bool Overriden { get; }
        decimal OverridenAmount { get; set; }
        decimal MinAmount { get; }
        decimal MaxAmount { get; }
        bool AddToTotal { get; }
        bool Disburse { get; }
        int DisplayOrder { get; }
        StringBuilder CalculationDetailBuilder { get; }
    }
}

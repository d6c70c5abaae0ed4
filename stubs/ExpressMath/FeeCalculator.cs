// Stands in for the ExpressMath fee-formula engine (the library is not served here): evaluates each
// line's formula over the values of the lines before it, using System.Data's expression evaluator.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace ExpressMath
{
    public static class ExpressionEngine
    {
        /// <summary>How a value exactly halfway between two cents is rounded.</summary>
        public enum RoundingTieBreakingRule
        {
            AwayFromZero,
            ToEven,
        }

        public static RoundingTieBreakingRule RoundingRule { get; set; }

        public static decimal Round(decimal value)
        {
            return Math.Round(value, 2, RoundingRule == RoundingTieBreakingRule.ToEven ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero);
        }

        /// <summary>Evaluates an arithmetic formula whose names are replaced by the given values.</summary>
        public static decimal Evaluate(string formula, IDictionary<string, decimal> variables)
        {
            string expression = Regex.Replace(formula, @"\[?([A-Za-z_][A-Za-z0-9_ ]*?)\]?(?=\s*($|[-+*/)<>=,]))", m =>
            {
                decimal value;
                string name = m.Groups[1].Value.Trim();
                if (!variables.TryGetValue(name, out value))
                    throw new ArgumentException("Unknown variable '" + name + "' in formula '" + formula + "'.");
                return value.ToString(CultureInfo.InvariantCulture);
            });
            using (var table = new DataTable { Locale = CultureInfo.InvariantCulture })
            {
                return Convert.ToDecimal(table.Compute(expression, null), CultureInfo.InvariantCulture);
            }
        }
    }

    public static class FeeCalculator
    {
        /// <summary>
        /// Works out every line in display order: an overridden line keeps its amount, a line with a
        /// formula takes the formula's value, any other line its base value; the result is kept
        /// within the line's minimum and maximum (a zero maximum means none). The header's total is
        /// the sum of the lines added to the total, its disbursed amount the sum of the disbursed
        /// lines.
        /// </summary>
        public static void Calculate(IFeeHeader header)
        {
            if (header == null)
                throw new ArgumentNullException("header");
            var values = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
            decimal total = 0, disbursed = 0;
            header.CalcLogBuilder.Clear();
            foreach (IFeeDetail line in header.FeeDetailLines.OrderBy(l => l.DisplayOrder))
            {
                decimal amount;
                line.CalculationDetailBuilder.Clear();
                if (line.Overriden)
                {
                    amount = line.OverridenAmount;
                    line.CalculationDetailBuilder.Append("overridden: ").Append(amount);
                }
                else
                {
                    amount = string.IsNullOrWhiteSpace(line.FormulaFunction)
                        ? line.BaseValue
                        : ExpressionEngine.Evaluate(line.FormulaFunction, values);
                    if (amount < line.MinAmount)
                        amount = line.MinAmount;
                    if (line.MaxAmount > 0 && amount > line.MaxAmount)
                        amount = line.MaxAmount;
                    amount = ExpressionEngine.Round(amount);
                    line.OverridenAmount = amount;
                    line.CalculationDetailBuilder.Append(line.FormulaFunction).Append(" = ").Append(amount);
                }
                line.CalculatedAmount = amount;
                if (!string.IsNullOrWhiteSpace(line.VariableName))
                    values[line.VariableName.Trim()] = amount;
                if (line.AddToTotal)
                    total += amount;
                if (line.Disburse)
                    disbursed += amount;
                header.CalcLogBuilder.AppendLine(line.VariableName + ": " + line.CalculationDetailBuilder);
            }
            header.TotalAmount = total;
            header.DisburseAmount = disbursed;
            header.CalcLog = header.CalcLogBuilder.ToString();
        }

        /// <summary>Sets every line and the header's amounts to zero, as for a waived fee.</summary>
        public static void ZeroOut(IFeeHeader header)
        {
            if (header == null)
                throw new ArgumentNullException("header");
            foreach (IFeeDetail line in header.FeeDetailLines)
            {
                line.CalculatedAmount = 0;
                line.OverridenAmount = 0;
            }
            header.TotalAmount = 0;
            header.DisburseAmount = 0;
        }
    }
}

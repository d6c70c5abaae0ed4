using System;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    // Real-estate excise tax amounts the revenue-department export (002 WADORScheduledExportProvider) sends,
    // worked out from the document's fee lines as the affidavit's county worksheet (REETA.UpdateWorksheets) does
    public partial class Document
    {
        /// <summary>The fee rounding rule (setting FeeCalculationRoundingRule): 1 rounds halves away from zero, any other value to even.</summary>
        public int RoundingRule { get; set; }

        /// <summary>State excise tax: the fees' state lines ("statecip1"), rounded by <see cref="RoundingRule"/>.</summary>
        public decimal GetStateReet()
        {
            return DocumentFees.Sum(fee => ReetRound(ReetLine(fee, "statecip1")));
        }

        /// <summary>Local excise tax: per fee, the sale price of its legal at the fee's city rate ("citytaxrate", a percentage).</summary>
        public decimal GetLocalReet()
        {
            return DocumentFees.Sum(fee => ReetRound(GetJurisdictionSalesPrice(fee) * ReetLine(fee, "citytaxrate") / 100.0M));
        }

        /// <summary>A sale of several locations: flagged so on the affidavit, or keyed with several parcels.</summary>
        public bool IsMultiLocETax()
        {
            return ETAX_TaxMultiLoc || MultiLegals.Count > 1;
        }

        private static decimal ReetLine(DocumentFee fee, string variableName)
        {
            return fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == variableName)?.OverridenAmount ?? 0;
        }

        private decimal ReetRound(decimal value)
        {
            return Math.Round(value, 2, RoundingRule == 1 ? MidpointRounding.AwayFromZero : MidpointRounding.ToEven);
        }
    }
}

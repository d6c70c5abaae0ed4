/*
 * Holds one disbursement line of a fee as a plain record of auto-properties with no logic, and
 * nothing here checks any assigned value.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class AdminFeeDisbursement
    {
        public long FeeId { get; set; }
        public long FeeDisbursementId { get; set; }
        public AdminFeeDisburseType DisburseType { get; set; }
        public string VariableName { get; set; }
        public decimal DisburseAmount { get; set; }
        public long? GLAccountId { get; set; }
        public string FormulaFunction { get; set; }
        /// <summary>
        /// Unlike AdminFeeField and AdminFeeChildFormula, VariableType here is a plain int rather
        /// than the AdminFeeVariableType enum, so any int value can be stored.
        /// </summary>
        public int VariableType { get; set; }
        public decimal BaseValue { get; set; }
        public DateTime DateVariable { get; set; }
        public string ReportCategory { get; set; }
        public bool AddToTotal { get; set; }
        public bool Disburse { get; set; }
        public bool ShowToUser { get; set; }
        public int DisplayOrder { get; set; }
        /// <summary>
        /// MinAmount and MaxAmount default to 0, and nothing here keeps MinAmount at or below
        /// MaxAmount.
        /// </summary>
        public decimal MinAmount { get; set; }
        public decimal MaxAmount { get; set; }
        public bool CanDefer { get; set; }
        public int? GlreMap { get; set; }

        #region Group

        public string GroupText { get; set; }
        public int? GroupCol { get; set; }
        public int? GroupSequence { get; set; }
        #endregion

        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public long? DeleteByUserId { get; set; }
        public DateTime? DeleteDate { get; set; }
        /// <summary>
        /// Deleted is separate from the nullable DeleteByUserId and DeleteDate, so the flag and
        /// those fields can disagree.
        /// </summary>
        public bool Deleted { get; set; }
    }
}

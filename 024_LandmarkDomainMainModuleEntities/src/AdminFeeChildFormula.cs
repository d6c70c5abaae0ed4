/*
 * Holds one fee formula variable as a plain record of auto-properties with no logic, so every
 * value is stored exactly as assigned and nothing here checks it.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class AdminFeeChildFormula
    {
        public long FeeId { get; set; }
        public long FeeDisbursementId { get; set; }
        public AdminFeeVariableType VariableType { get; set; }
        public string VariableName { get; set; }
        public string Formula { get; set; }
        /// <summary>
        /// Min and Max default to 0 and are independent, and nothing here keeps Min at or below
        /// Max.
        /// </summary>
        public decimal Min { get; set; }
        public decimal Max { get; set; }
        public bool AddToTotal { get; set; }
        public long? GlnumberId { get; set; }
        public decimal BaseValue { get; set; }
        public DateTime DateVariable { get; set; }
        public string ReportCategory { get; set; }
        public bool Disburse { get; set; }
        public bool ShowToUser { get; set; }
        public int DisplayOrder { get; set; }
        public bool CanDefer { get; set; }
        public int? GlreMap { get; set; }

        #region Group

        public string GroupText { get; set; }
        public int? GroupCol { get; set; }
        public int? GroupSequence { get; set; }
        #endregion



        /// <summary>
        /// The creation fields are non-nullable, so an unset record reads as created by user 0 at
        /// DateTime.MinValue.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public long? DeleteByUserId { get; set; }
        public DateTime? DeleteDate { get; set; }
        /// <summary>
        /// Deleted is stored apart from DeleteDate and DeleteByUserId, so setting one leaves the
        /// others unchanged.
        /// </summary>
        public bool Deleted { get; set; }
    }
}

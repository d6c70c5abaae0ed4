/*
 * Holds one fee field as a plain record of auto-properties with no logic, and nothing here checks
 * any value. It declares the same property names and types as AdminFeeChildFormula in a different
 * order.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class AdminFeeField
    {
        public long FeeId { get; set; }
        public long FeeDisbursementId { get; set; }
        public AdminFeeVariableType VariableType { get; set; }
        public string VariableName { get; set; }
        public long? GlnumberId { get; set; }

        public string Formula { get; set; }
        public decimal BaseValue { get; set; }
        /// <summary>
        /// DateVariable is non-nullable, so an unset value reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime DateVariable { get; set; }

        public string ReportCategory { get; set; }

        public bool AddToTotal { get; set; }

        public bool Disburse { get; set; }
        public bool ShowToUser { get; set; }
        public int DisplayOrder { get; set; }
        /// <summary>
        /// Min and Max default to 0, and nothing here keeps Min at or below Max.
        /// </summary>
        public decimal Min { get; set; }
        public decimal Max { get; set; }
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
        /// Deleted is kept apart from the nullable delete fields, so each must be set on its own.
        /// </summary>
        public bool Deleted { get; set; }

    }
}

/*
 * Computes the fees on documents and settles receipt shortages and overages, using static members
 * that read shared lookup lists. A master Fee is copied into a DocumentFee, and its variables are
 * filled from several sources: document properties, other fees on the document, dated interest
 * rates and jurisdiction rates. The fee is then passed to ExpressMath.FeeCalculator and zeroed
 * when a waiver applies. When a document type changes, the fees linked to the old type are removed
 * and the in-effect fees of the new type are added. PrePost covers a receipt shortage with a
 * payment; on an overage it adjusts cash and escrow payments and then adds refund or overpayment
 * fees chosen by settings thresholds. Fees, DocTypeFees, Rates, PaymentTypes, Jurisdictions,
 * JurisdictionRates and Settings must be assigned before these methods run.
 */
using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using System.Linq;
using Microsoft.CodeAnalysis.Scripting;
using Landmark.Infrastructure.CrossCutting.Utility;
using ExpressMath;
using System.Reflection;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// All members are static and share the master lists and settings below, so one loaded set of
    /// data serves every caller; only _feesBeingUpdated is kept per thread.
    /// </summary>
    public class FeeCalculation
    {
        /// <summary>
        /// Raw setting rows. They are replaced only through the Settings property, whose setter
        /// also drops the cached retriever in _setting so it is rebuilt from the new rows.
        /// </summary>
        private static List<Setting> _settings = null;
        /// <summary>
        /// Retriever built lazily from _settings on the first read of Setting. Null means it has
        /// not been built yet or was cleared by a new Settings assignment.
        /// </summary>
        private static Setting.Retriever _setting;
        /// <summary>
        /// Holds the fees currently inside a nested recalculation started from UpdateFeeVariables.
        /// ThreadStatic gives each thread its own set, and a field initializer would run for only
        /// one thread, so the set is created on first use.
        /// </summary>
        [ThreadStatic]
        private static HashSet<DocumentFee> _feesBeingUpdated;

        #region Public

        /// <summary>
        /// Logs the source fee, then builds a new DocumentFee and copies the master into it. A null
        /// fee is logged and yields a fresh DocumentFee with nothing copied, because
        /// UpdateDocumentFeeFromFee returns early on null.
        /// </summary>
        public static DocumentFee GetDocumentFeeFromFee(Fee item)
        {
            
            if (item == null)
            {
                TraceLogging.LogInfo("FeeCalculation.GetDocumentFeeFromFee(Fee) - Fee = null");
            }
            else
            {
                TraceLogging.LogInfo("FeeCalculation.GetDocumentFeeFromFee(Fee) - Fee = " + item.ToString());
            }

            DocumentFee copy = DocumentFee.CreateNew();
            UpdateDocumentFeeFromFee(item, copy);
            return copy;
        }

        /// <summary>
        /// Overwrites copy with the master fee's header values and rebuilds its disbursement list
        /// from scratch, so overrides or calculated amounts on the old disbursements are lost. Each
        /// new disbursement stores the master disbursement Id in FeeDisbursementId, which
        /// CheckDocumentFee uses to match them back. A null item leaves copy untouched.
        /// </summary>
        public static void UpdateDocumentFeeFromFee(Fee item, DocumentFee copy)
        {
            if (item == null) return;
            copy.FeeId = item.Id;
            copy.Description = item.Description;
            copy.CalcLog = item.CalcLog;
            copy.TotalAmount = item.TotalAmount;
            copy.DisburseAmount = item.DisburseAmount;
            copy.ReceiptAmount = item.ReceiptAmount;
            copy.ProgramControl = item.ProgramControl;
            // Cleared before the copy loop so that re-syncing does not leave the old disbursements
            // next to the new ones.
            copy.DocumentFeeDisbursements.Clear();

            DocumentFeeDisbursement copyD = null;
            foreach (FeeDisbursement d in item.FeeDisbursements)
            {
                copyD = DocumentFeeDisbursement.CreateNew();
                copyD.FeeDisbursementId = d.Id;
                copyD.GLNumberId = d.GLNumberId;
                copyD.VariableName = d.VariableName;
                copyD.BaseValue = d.BaseValue;
                copyD.DateVariable = d.DateVariable;
                copyD.FormulaFunction = d.FormulaFunction;
                copyD.CalcBasedOn = d.CalcBasedOn;
                copyD.VariableType = d.VariableType;
                copyD.CalculatedAmount = d.CalculatedAmount;
                copyD.OverridenAmount = d.OverridenAmount;
                copyD.Overriden = d.Overriden;
                copyD.MinAmount = d.MinAmount;
                copyD.MaxAmount = d.MaxAmount;
                copyD.AddToTotal = d.AddToTotal;
                copyD.Disburse = d.Disburse;
                copyD.ShowToUser = d.ShowToUser;
                copyD.DisplayOrder = d.DisplayOrder;
                copyD.CalculationDetail = d.CalculationDetail;
                copy.DocumentFeeDisbursements.Add(copyD);
            }
            
        }

        #region Static Lists

        /// <summary>
        /// Shared master lists read by the lookups below. They are plain settable statics, so they
        /// are loaded once and every thread reads the same lists.
        /// </summary>
        public static List<DocumentTypeFee> DocTypeFees { get; set; }
        public static List<Fee> Fees { get; set; }
        public static List<PaymentType> PaymentTypes { get; set; }
        public static List<Rate> Rates { get; set; }
        public static List<Jurisdiction> Jurisdictions { get; set; }
        public static List<JurisdictionRate> JurisdictionRates { get; set; }
        #endregion

        /// <summary>
        /// Adds the first fee in Fees with this Id; an Id with no match adds nothing. Fees must be
        /// assigned, since a foreach over a null list throws.
        /// </summary>
        public static void AddAndCalculateFeeToDocument(long feeID, Document doc)
        {
            
            foreach (Fee f in FeeCalculation.Fees)
            {
                if (f.Id == feeID)
                {
                    AddAndCalculateFeeToDocument(f, doc);
                    break;
                }
            }
        }

        /// <summary>
        /// Decides whether a document fee has drifted from its master and, if so, copies the master
        /// over it again. The fee counts as changed when it has no disbursements, when its FeeId is
        /// unset or not in Fees, or when any disbursement's FeeDisbursementId is missing from the
        /// master's disbursements. VariableCount runs in every case.
        /// </summary>
        public static void CheckDocumentFee(DocumentFee fee)
        {
            bool feeChanged = false;

            if (fee.DocumentFeeDisbursements.Count == 0)
            {
                feeChanged = true;
            }
            else
            {
                // If FeeId is not set or is no longer in Fees, the fee is treated as changed.
                Fee masterFee = fee.FeeId.HasValue ? GetFeeFromFeeID(fee.FeeId.Value) : null;
                bool found = false;
                foreach (DocumentFeeDisbursement disb in fee.DocumentFeeDisbursements)
                {
                    found = false;
                    if (masterFee == null)
                    {
                        feeChanged = true;
                        break;
                    }
                    foreach (FeeDisbursement mDisb in masterFee.FeeDisbursements)
                    {
                        if( disb.FeeDisbursementId == mDisb.Id)
                        {
                            found = true;
                            break;
                        }
                    }
                    // A single unmatched disbursement is enough to mark the fee as changed, so the
                    // scan stops at the first one.
                    if (!found)
                    {
                        feeChanged = true;
                        break;
                    }
                }
            }
            var oldamount = fee.TotalAmount;

            if (feeChanged)
            {
                if (fee != null)
                {
                    // Without a FeeId there is no master to copy from, so the fee keeps its values
                    // but still raises the notifications below.
                    if (fee.FeeId.HasValue) 
                        FeeCalculation.UpdateDocumentFeeFromFee(FeeCalculation.GetFeeFromFeeID(fee.FeeId.Value), fee);
                }

                // Both variable-count flags are notified because the disbursement list may have
                // been rebuilt.
                fee.RaisePropertyChanged("FeeHasOneVariable");
                fee.RaisePropertyChanged("FeeDoesNotHaveOneVariable");
            }
            fee.VariableCount();
        }

        /// <summary>
        /// Linear search by Id that returns null when the Id is absent; it throws if Fees is
        /// unassigned.
        /// </summary>
        public static Fee GetFeeFromFeeID(long feeID)
        {
            foreach (Fee f in Fees)
            {
                if (f.Id == feeID)
                { 
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares Code after trimming and lower-casing both sides, so " abc " matches "ABC"; the
        /// first match wins.
        /// </summary>
        public static Fee GetFeeByCode(string code)
        {
            foreach (Fee f in Fees)
            {
                if (f.Code.NullSafeTrim().ToLower() == code.NullSafeTrim().ToLower())
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same trimmed, case-insensitive match on ProgramControl. Unlike the other
        /// lookups, it returns null when Fees is unassigned.
        /// </summary>
        public static Fee GetFeeByProgramControl(string programControl)
        {
            if (Fees == null) return null;
            foreach (Fee f in Fees)
            {
                if (f.ProgramControl.NullSafeTrim().ToLower() == programControl.NullSafeTrim().ToLower())
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the enum member's name as the program control text, so OverageShortage.CopyFee
        /// finds a fee whose ProgramControl is "copyfee" in any letter case.
        /// </summary>
        public static Fee GetFeeByProgramControl(OverageShortage programControl)
        {
            return GetFeeByProgramControl(programControl.ToString());
        }

        /// <summary>
        /// These wrappers return null when no fee has the matching program control; the
        /// Is...Missing checks and the Process methods rely on that null.
        /// </summary>
        public static Fee GetCheckRefundFee()
        {
            return GetFeeByProgramControl(OverageShortage.CheckRefundFee);
        }

        public static Fee GetCheckRefundWritingFee()
        {
            return GetFeeByProgramControl(OverageShortage.CheckRefundWritingFee);
        }

        public static Fee GetOverPaymentFee()
        {
            return GetFeeByProgramControl(OverageShortage.OverPaymentFee);
        }

        public static Fee GetCashRefundFee()
        {
            return GetFeeByProgramControl(OverageShortage.CashRefundFee);
        }

        public static Fee GetEscrowRefundFee()
        {
            return GetFeeByProgramControl(OverageShortage.ESCROWDEPOSITREFUNDFEE);
        }

        public static Fee GetCopyFee()
        {
            return GetFeeByProgramControl(OverageShortage.CopyFee);
        }

        /// <summary>
        /// Linear search of PaymentTypes by Id that returns null when the Id is absent.
        /// </summary>
        public static PaymentType GetPaymentTypeById(long Id)
        {
            foreach (PaymentType t in PaymentTypes)
            {
                if (t.Id == Id)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Trimmed, case-insensitive ProgramControl match; the first match wins.
        /// </summary>
        public static PaymentType GetPaymentTypeByProgramControl(string programControl)
        {
            foreach (PaymentType t in PaymentTypes)
            {
                if (t.ProgramControl.NullSafeTrim().ToLower() == programControl.NullSafeTrim().ToLower())
                {
                    return t;
                }
            }
            return null;
        }

        public static PaymentType GetPaymentTypeByProgramControl(OverageShortage programControl)
        {
            return GetPaymentTypeByProgramControl(programControl.ToString());
        }

        public static PaymentType GetShortagePayment()
        {
            return GetPaymentTypeByProgramControl(OverageShortage.ShortagePayment);
        }

        public static PaymentType GetCashRefundPayment()
        {
            return GetPaymentTypeByProgramControl(OverageShortage.CashRefundPayment);
        }

        /// <summary>
        /// Returns the first escrow-type payment on the receipt, or null when there is none.
        /// </summary>
        public static ReceiptPayment GetEscrowPaymentOnReceipt(ReceiptPostParams entity)
        {
            foreach (ReceiptPayment p in entity.Receipt.ReceiptPayments)
            {
                if (IsPaymentEscrow(p))
                {
                    return p;
                }
            }
            return null;
        }

        public static PaymentType GetEscrowRefundPayment()
        {
            return GetPaymentTypeByProgramControl(OverageShortage.Escrow);
        }

        public static PaymentType GetDeferredPayment()
        {
            return GetPaymentTypeByProgramControl(OverageShortage.DEFERRED);

        }
        #endregion

        #region Private
        #endregion
        #region Fee Methods
        /// <summary>
        /// Resolves the fee by program control; when nothing matches, the Fee overload receives
        /// null and does nothing.
        /// </summary>
        public static void AddAndCalculateFeeToDocument(OverageShortage programControl, Document doc)
        {
            AddAndCalculateFeeToDocument(GetFeeByProgramControl(programControl), doc);
        }

        public static void AddAndCalculateFeeToDocument(string code, Document doc)
        {
            AddAndCalculateFeeToDocument(GetFeeByCode(code), doc);
        }

        /// <summary>
        /// Copies the fee onto doc, fills its variables and runs
        /// ExpressMath.FeeCalculator.Calculate on it. When a waiver applies and no variable is
        /// overridden, it zeroes the fee. The fee is attached before UpdateFeeVariables runs, so it
        /// is already in doc.DocumentFees during that pass. A null fee is logged and ignored.
        /// </summary>
        public static void AddAndCalculateFeeToDocument(Fee fee, Document doc)
        {
            TraceLogging.LogInfo("FeeCalculation.AddAndCalculateFeeToDocument - Fee="+fee?.Description, doc:doc);
            if (fee == null) return;
            DocumentFee df = FeeCalculation.GetDocumentFeeFromFee(fee);
            doc.DocumentFees.Add(df);
            FeeCalculation.UpdateFeeVariables(doc, df);
            ExpressMath.FeeCalculator.Calculate(df);
            // An overridden variable blocks the zero-out, so an amount the user entered survives
            // on a waivable document.
            if (FeeCalculation.ShouldWaiveFee(df,doc))
            {
                if (!df.AnyVariableOverridden())
                    ExpressMath.FeeCalculator.ZeroOut(df);
            }

            // Raised after calculation and any zero-out, so listeners see the final state.
            df.RaisePropertyChanged("Quantity");
        }

        /// <summary>
        /// Looks up the master fee by FeeId and applies the same two waiver rules as the Fee
        /// overload. An unset FeeId becomes 0, which matches only a fee whose Id is 0. Returns
        /// false when no master is found.
        /// </summary>
        public static bool ShouldWaiveFee(DocumentFee docFee, Document doc)
        {
            Fee fee = FeeCalculation.GetFeeFromFeeID(docFee.FeeId.GetValueOrDefault(0));

            if (fee != null)
            {
                if (fee.RbelmeTroWaive.GetValueOrDefault(false) && doc.RbelmeTroCorrectedStatus == DocumentRbelmeTroCorrectedStatus.RbelmeTro)
                    return true;
                if (fee.AgentWaive.GetValueOrDefault(false) && doc.OrderHasWaivableAgent)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// this function is used for Fee.cs Waive rows
        /// </summary>
        /// <param name="fee"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static bool ShouldWaiveFee(Fee fee, Document doc)
        {
            // Waived when the fee allows the RbelmeTro waiver and the document's corrected status
            // is RbelmeTro. Also waived when the fee allows agent waiving and the order has a
            // waivable agent. A null flag counts as false, and fee must not be null.
            if (fee.RbelmeTroWaive.GetValueOrDefault(false) && doc.RbelmeTroCorrectedStatus == DocumentRbelmeTroCorrectedStatus.RbelmeTro)
                return true;
            if (fee.AgentWaive.GetValueOrDefault(false) && doc.OrderHasWaivableAgent)
                return true;
            return false;
        }

        /// <summary>
        /// Recalculates every fee on doc in list order. A fee with a "fee:" variable also triggers
        /// recalculation of the fee it references.
        /// </summary>
        public static void UpdateDocumentFees(Document doc)
        {
            foreach (DocumentFee df in doc.DocumentFees)
            {
                FeeCalculation.UpdateDocumentFee(doc, df);
            }
        }

        /// <summary>
        /// Fills variables, calculates and then applies the waiver zero-out, the same sequence used
        /// for a newly added fee. Unlike UpdateDocumentFeeVars, it recalculates even when a
        /// disbursement has already been paid.
        /// </summary>
        public static void UpdateDocumentFee(Document doc, DocumentFee docFee)
        {
            FeeCalculation.UpdateFeeVariables(doc, docFee);
            ExpressMath.FeeCalculator.Calculate(docFee);
            if (FeeCalculation.ShouldWaiveFee(docFee, doc))
            {
                if (!docFee.AnyVariableOverridden())
                    ExpressMath.FeeCalculator.ZeroOut(docFee);
            }

            docFee.RaisePropertyChanged("Quantity");
        }
        
        /// <summary>
        /// Sums month counts times interest rate values between two document properties,
        /// JurisdictionRateDate and DocumentPaymentDate, whose names come from settings. Returns 0
        /// when either date fails to parse, when start is after end, or when MonthDay2Diff gives a
        /// span under 2. Rates are walked in start order, and startDate moves past each rate that
        /// ends before endDate; the named overload below has a worked example.
        /// </summary>
        public static decimal GetTotalInterestRate(Document doc)
        {
            DateTime startDate;
            decimal sum = 0;

            string jurisdictionDateS = doc.GetPropByName(Setting.JurisdictionRateDate);
            string paymentDateS = doc.GetPropByName(Setting.DocumentPaymentDate);
            // A failed parse leaves MinValue, which the check below turns into a result of 0.
            DateTime.TryParse(jurisdictionDateS, out startDate);
            DateTime endDate;
            DateTime.TryParse(paymentDateS, out endDate);
            if (startDate == DateTime.MinValue || endDate == DateTime.MinValue)
            {
                return 0;
            }

            if (startDate > endDate)
            {
                return 0;
            }
            int total = endDate.MonthDay2Diff(startDate);

            if (total < 2)
            {
                return 0;
            }

            // Only "interest" rates whose end date is on or after the start date, or that have no
            // end date, are kept, ordered by start date.
            List<Rate> rates = Rates.Where(t => t.RateType.NullSafeTrimToLower() == "interest" && (!t.EndEffectiveDate.HasValue || startDate.Date <= t.EndEffectiveDate.GetValueOrDefault().Date)).OrderBy(t => t.StartEffectiveDate.GetValueOrDefault()).ToList();
            if (rates == null)
            {
                return 0;
            }
            int currentMonths = 0;
            int RateMonths = 0;
            DateTime newDate;
            foreach (Rate rate in rates)
            {
                // Only a rate that began on or before the current start date contributes, and a
                // later-starting rate adds nothing unless the start date has moved up to it.
                if (startDate >= rate.StartEffectiveDate.GetValueOrDefault())
                {
                    if (!rate.EndEffectiveDate.HasValue || endDate <= rate.EndEffectiveDate.GetValueOrDefault())
                    {
                        RateMonths = endDate.MonthDay2Diff(startDate);
                        if (RateMonths <= 0)//bump the first interest one up by one
                        {
                            RateMonths = 1;
                        }
                        // Caps the running month count at total. For example, with total 10,
                        // currentMonths 8 and RateMonths 5, RateMonths becomes 2 and currentMonths
                        // ends at 10.
                        if ((RateMonths + currentMonths) > total)
                        {
                            RateMonths = total - currentMonths;
                        }
                        currentMonths += RateMonths;
                        sum += (RateMonths * rate.RateValue.GetValueOrDefault());
                    }
                    else
                    {
                        // This rate ends before endDate, so only the months up to its end are
                        // charged at its value, and the next rate is measured from the day after
                        // that end.
                        newDate = rate.EndEffectiveDate.GetValueOrDefault();
                        RateMonths = newDate.MonthDay2Diff(startDate);
                        if (RateMonths <= 0)
                        {//bump the first interest one up by one
                            RateMonths = 1;
                        }
                        if ((RateMonths + currentMonths) > total)
                        {
                            RateMonths = total - currentMonths;
                        }
                        currentMonths += RateMonths;
                        sum += (RateMonths * rate.RateValue.GetValueOrDefault());
                        startDate = newDate.AddDays(1);
                    }
                }
            }

            return sum;
        }
        /// <summary>
        /// Trace text from the named GetTotalInterestRate overload, reset at the start of each
        /// call. Because it is static, it holds the trace of whichever call ran last.
        /// </summary>
        public static string TotalRateCalcLog { get; set; }
        /// <summary>
        /// Computes the same month-by-rate sum as the first overload, with these differences: the
        /// dates come from the properties named by startDateName and endDateName, rates are
        /// filtered by the interestRate type, the minimum span is minmonthsCheck, and each step is
        /// logged. Example with total 10: rate A (value 0.5) ends before endDate, and the 4 months
        /// to its end add 2.0. Rate B (0.75) is open-ended and starts by the day after A ends; its
        /// 6 months add 4.5, giving 6.5.
        /// </summary>
        public static decimal GetTotalInterestRate(Document doc, string startDateName, string endDateName, string interestRate, int minmonthsCheck = 2)
        {
            DateTime startDate;
            TotalRateCalcLog = "";
            decimal sum = 0;

            string jurisdictionDateS = doc.GetPropByName(startDateName);
            string paymentDateS = doc.GetPropByName(endDateName);
            DateTime.TryParse(jurisdictionDateS, out startDate);
            DateTime endDate;
            DateTime.TryParse(paymentDateS, out endDate);
            if (startDate == DateTime.MinValue || endDate == DateTime.MinValue)
            {
                return 0;
            }

            if (startDate > endDate)
            {
                return 0;
            }
            int total = 0;
            total = endDate.MonthDay2Diff(startDate);

            // Dates and month count are logged before the minimum-span check, so the trace is
            // filled even when 0 is returned. A date that fails to parse returns before anything
            // is logged.
            TotalRateCalcLog += $"{startDateName} = {startDate.ToString("MM/dd/yyyy")}\n";
            TotalRateCalcLog += $"{endDateName} = {endDate.ToString("MM/dd/yyyy")}\n";
            TotalRateCalcLog += $"Total Months = {total}\n";

            if (total < minmonthsCheck)
            {
                return 0;
            }

            // Keeps rates of the requested type (trimmed, case-insensitive) that are open-ended or
            // end on or after the start date, ordered by start.
            List<Rate> rates = Rates.Where(t =>
                t.RateType.NullSafeTrimToLower() == interestRate.NullSafeTrimToLower() &&
                (!t.EndEffectiveDate.HasValue || startDate.Date <= t.EndEffectiveDate.GetValueOrDefault().Date)).OrderBy(t =>
                    t.StartEffectiveDate.GetValueOrDefault()).ToList();
            if (rates == null)
            {
                return 0;
            }
            int currentMonths = 0;
            int RateMonths = 0;
            DateTime newDate;
            var startDateOriginal = startDate;
            foreach (Rate rate in rates)
            {
                if (startDate >= rate.StartEffectiveDate.GetValueOrDefault())
                {
                    if (!rate.EndEffectiveDate.HasValue || endDate <= rate.EndEffectiveDate.GetValueOrDefault())
                    {
                        RateMonths = endDate.MonthDay2Diff(startDate);
                        if (RateMonths <= 0)//bump the first interest one up by one
                        {
                            RateMonths = 1;
                        }
                        if ((RateMonths + currentMonths) > total)
                        {
                            RateMonths = total - currentMonths;
                        }
                        currentMonths += RateMonths;
                        sum += (RateMonths * rate.RateValue.GetValueOrDefault());
                        TotalRateCalcLog += $"Months: {RateMonths} * Rate: {rate.RateValue.GetValueOrDefault()} = {RateMonths * rate.RateValue.GetValueOrDefault()}\n";
                    }
                    else
                    {
                        newDate = rate.EndEffectiveDate.GetValueOrDefault();
                        RateMonths = newDate.MonthDay2Diff(startDate);
                        if (RateMonths <= 0)
                        {//bump the first interest one up by one
                            RateMonths = 1;
                        }
                        if ((RateMonths + currentMonths) > total)
                        {
                            RateMonths = total - currentMonths;
                        }
                        currentMonths += RateMonths;
                        sum += (RateMonths * rate.RateValue.GetValueOrDefault());
                        TotalRateCalcLog += $"Months: {RateMonths} * Rate: {rate.RateValue.GetValueOrDefault()} = {RateMonths * rate.RateValue.GetValueOrDefault()}\n";
                        // Moves the start to the day after this rate ends, so the next rate in the
                        // ordered list can qualify.
                        startDate = newDate.AddDays(1);
                    }
                }
            }
            TotalRateCalcLog += $"Total of all Months * Rates = {sum}\n";

            return sum;
        }

        /// <summary>
        /// Adds one rate value per 30-day step, starting 91 days after the start date property and
        /// continuing while the step date is on or before the end date. Each step uses the first
        /// rate in start order whose effective range covers the step date; a step with no covering
        /// rate adds nothing. Example: with the end 150 days after the start, steps at day 91 and
        /// day 121 each add a rate, and day 151 is past the end, so two values are summed.
        /// </summary>
        public static decimal GetTotalInterestRateRolling30Days(Document doc, string startDateName, string endDateName, string interestRate)
        {
            DateTime startDate;
            decimal sum = 0;

            string jurisdictionDateS = doc.GetPropByName(startDateName);
            string paymentDateS = doc.GetPropByName(endDateName);
            DateTime.TryParse(jurisdictionDateS, out startDate);
            DateTime endDate;
            DateTime.TryParse(paymentDateS, out endDate);
            if (startDate == DateTime.MinValue || endDate == DateTime.MinValue)
            {
                return 0;
            }

            if (startDate > endDate)
            {
                return 0;
            }
            // A result of zero or less from MonthDay3Diff returns 0 before any rate is read.
            int total = endDate.MonthDay3Diff(startDate);

            if (total <= 0)
            {
                return 0;
            }

            List<Rate> rates = Rates.Where(t =>
                t.RateType.NullSafeTrimToLower() == interestRate.NullSafeTrimToLower() &&
                (!t.EndEffectiveDate.HasValue || startDate.Date <= t.EndEffectiveDate.GetValueOrDefault().Date)).OrderBy(t =>
                    t.StartEffectiveDate.GetValueOrDefault()).ToList();
            if (rates == null)
            {
                return 0;
            }

            // The first charged step is 91 days after the start, and an end date before that step
            // returns 0.
            startDate = startDate.AddDays(91);
            if (endDate.Date < startDate.Date)
            {
                return 0;
            }

            // Because rates is sorted by start ascending, the earliest-starting covering rate wins
            // when effective ranges overlap.
            var rate1 = rates.FirstOrDefault(t => startDate >= t.StartEffectiveDate.GetValueOrDefault() && (!t.EndEffectiveDate.HasValue || startDate <= t.EndEffectiveDate.GetValueOrDefault()));
            if (rate1 != null)
            {
                sum += rate1.RateValue.GetValueOrDefault();
            }

            startDate = startDate.AddDays(30);

            while (startDate.Date <= endDate.Date)
            {
                var rate2 = rates.FirstOrDefault(t => startDate >= t.StartEffectiveDate.GetValueOrDefault() && (!t.EndEffectiveDate.HasValue || startDate <= t.EndEffectiveDate.GetValueOrDefault()));
                if (rate2 != null)
                {
                    sum += rate2.RateValue.GetValueOrDefault();
                }

                startDate = startDate.AddDays(30);
            }

            return sum;
        }
        /// <summary>
        /// watch out 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="docFee"></param>
        public static void UpdateDocumentFeeVars(Document doc, DocumentFee docFee)
        {
            // Recalculates docFee the same way UpdateDocumentFee does, but leaves it unchanged
            // when any disbursement has an AmountPaid above zero. UpdateFeeVariables calls this on
            // fees referenced by "fee:" variables, so a paid referenced fee keeps its current
            // totals.
            foreach (DocumentFeeDisbursement dfd1 in docFee.DocumentFeeDisbursements)
            {
                if (dfd1.AmountPaid > 0)
                {
                    return;
                }
            }
            FeeCalculation.UpdateFeeVariables(doc, docFee);
            ExpressMath.FeeCalculator.Calculate(docFee);
            if (FeeCalculation.ShouldWaiveFee(docFee, doc))
            {
                if (!docFee.AnyVariableOverridden())
                    ExpressMath.FeeCalculator.ZeroOut(docFee);
            }
            docFee.RaisePropertyChanged("Quantity");
        }
        /// <summary>
        /// Fills BaseValue or DateVariable for each disbursement that has no formula, is not
        /// overridden and names a variable. "fee:CODE" and "fee:CODE:VAR" read other fees on the
        /// document, and "totalinterestrate" and its colon forms compute interest sums. "rate:TYPE"
        /// reads a dated rate; jrate1/2 and srate1/2 read jurisdiction or state rates.
        /// zeroparceltaxwash, jsalesprice and jtaxableamount have their own lookups, and any other
        /// name reads the Document property of exactly that name.
        /// </summary>
        public static void UpdateFeeVariables(Document doc, DocumentFee docFee)
        {
            foreach (DocumentFeeDisbursement dfd in docFee.DocumentFeeDisbursements)
            {
                if (dfd.FormulaFunction.IsEmpty() && !dfd.Overriden && !dfd.VariableName.IsEmpty())
                {
                    object value = null;
                    string varName = dfd.VariableName.NullSafeTrim();

                    //fee vars  Fee:*
                    if (varName.ToLower().Left(4) == "fee:")
                    {
                        // Splits "fee:CODE[:VAR]". CODE is trimmed and compared case-insensitively
                        // with each document fee's ProgramControl, not with its Code.
                        string[] vars = varName.Split(':');
                        string feeCode = "";
                        if (vars != null && vars.Length >= 2)
                        {
                            feeCode = vars[1].NullSafeTrim();
                        }
                        if (!feeCode.IsEmpty())
                        {
                            // Reset before summing because several document fees can share a
                            // program control and each adds to the value. For example, two matches
                            // with totals 10 and 15 give 25.
                            dfd.BaseValue = 0;
                            foreach (DocumentFee mDocFee in doc.DocumentFees)
                            {
                                if (mDocFee.ProgramControl.NullSafeTrim().ToLower() == feeCode.ToLower())
                                {
                                    // The fee being referenced is recalculated first so its totals
                                    // are current. A fee already being updated further up the
                                    // chain is not recalculated again.
                                    if (_feesBeingUpdated == null) _feesBeingUpdated = new HashSet<DocumentFee>();
                                    // The set records the referencing fee, docFee, while the
                                    // nested update runs. If that nested update leads back to a
                                    // pass over docFee, that pass finds docFee already in the set
                                    // and skips its nested call, which ends a cycle such as A
                                    // referencing B and B referencing A.
                                    if (_feesBeingUpdated.Add(docFee))
                                    {
                                        try { FeeCalculation.UpdateDocumentFeeVars(doc, mDocFee); }
                                        finally { _feesBeingUpdated.Remove(docFee); }
                                    }
                                    // With a third part, the sum uses OverridenAmount from the
                                    // referenced fee's disbursements whose VariableName matches
                                    // VAR; with two parts it uses the fee's TotalAmount.
                                    if (vars.Length == 3)
                                    {
                                        string variableName = "";
                                        if (vars != null)
                                        {
                                            variableName = vars[2].NullSafeTrim();
                                        }
                                        if (!variableName.IsEmpty())
                                        {
                                            foreach (DocumentFeeDisbursement mdfd in mDocFee.DocumentFeeDisbursements)
                                            {
                                                if (mdfd.VariableName.NullSafeTrimToLower() == variableName.NullSafeTrimToLower())
                                                {
                                                    dfd.BaseValue += mdfd.OverridenAmount;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        dfd.BaseValue += mDocFee.TotalAmount;
                                    }
                                }
                            }
                        }
                    }
                    //end fee
                    if (varName.NullSafeTrimToLower() == "totalinterestrate")
                    {
                        dfd.BaseValue = FeeCalculation.GetTotalInterestRate(doc);
                    }
                    else if (varName.NullSafeTrimToLower().Left(18) == "totalinterestrate:")
                    {
                        string[] vars = varName.NullSafeTrim().Split(':');
                        if (vars.Length == 2)
                        {
                            string[] vars2 = vars[1].Split(',');
                            if (vars2.Length == 3)
                            {
                                string startDate = vars2[0].NullSafeTrim();
                                string endDate = vars2[1].NullSafeTrim();
                                string interestRate = vars2[2].NullSafeTrim();
                                dfd.BaseValue = FeeCalculation.GetTotalInterestRate(doc, startDate, endDate, interestRate);
                            }
                        }
                    }
                    else if (varName.NullSafeTrimToLower().Left(19) == "totalinterestrate2:")
                    {
                        string[] vars = varName.NullSafeTrim().Split(':');
                        if (vars.Length == 2)
                        {
                            string[] vars2 = vars[1].Split(',');
                            if (vars2.Length == 3)
                            {
                                string startDate = vars2[0].NullSafeTrim();
                                string endDate = vars2[1].NullSafeTrim();
                                string interestRate = vars2[2].NullSafeTrim();
                                dfd.BaseValue = FeeCalculation.GetTotalInterestRateRolling30Days(doc, startDate, endDate, interestRate);
                            }
                        }
                    }
                    else if (varName.NullSafeTrimToLower().Left(5) == "rate:")
                    {
                        if (varName.NullSafeTrim().Length > 5)
                        {
                            Rate rate = FeeCalculation.GetRate(varName.NullSafeTrim().Substring(5), doc);
                            if (rate != null)
                            {
                                dfd.BaseValue = rate.RateValue.GetValueOrDefault();
                            }
                            else
                            {
                                dfd.BaseValue = 0;
                            }
                        }
                        else
                        {
                            dfd.BaseValue = 0;
                        }
                    }
                    else if (varName.NullSafeTrimToLower() == "jrate1" || varName.NullSafeTrimToLower() == "jrate2")
                    {
                        var jRate = FeeCalculation.GetJurisdictionRate(doc, false, docFee);
                        if (jRate != null)
                        {
                            if (varName.NullSafeTrimToLower() == "jrate1")
                            {
                                dfd.BaseValue = jRate.RateValue1.GetValueOrDefault();
                            }
                            if (varName.NullSafeTrimToLower() == "jrate2")
                            {
                                dfd.BaseValue = jRate.RateValue2.GetValueOrDefault();
                            }
                        }
                        else
                        {
                            dfd.BaseValue = 0;
                        }
                    }
                    else
                    {
                        // GetNonFirstLegalZeroTaxWash returns only 0 or 1, so this variable acts
                        // as a multiplier-style flag.
                        if (varName.NullSafeTrimToLower() == "zeroparceltaxwash")
                        {
                            dfd.BaseValue = FeeCalculation.GetNonFirstLegalZeroTaxWash(doc, docFee);
                        }
                        if (varName.NullSafeTrimToLower() == "jsalesprice")
                        {
                            dfd.BaseValue = doc.GetJurisdictionSalesPrice(docFee);
                        }
                        else if (varName.NullSafeTrimToLower() == "jtaxableamount")
                        {
                            dfd.BaseValue = doc.GetJurisdictionTaxableAmount(docFee);
                        }
                        else if (varName.NullSafeTrimToLower() == "srate1" || varName.NullSafeTrimToLower() == "srate2")
                        {
                            var jRate = FeeCalculation.GetJurisdictionRate(doc, true, docFee);
                            if (jRate != null)
                            {
                                if (varName.NullSafeTrimToLower() == "srate1")
                                {

                                    dfd.BaseValue = jRate.RateValue1.GetValueOrDefault();
                                }
                                if (varName.NullSafeTrimToLower() == "srate2")
                                {
                                    dfd.BaseValue = jRate.RateValue2.GetValueOrDefault();
                                }
                            }
                            else
                            {
                                dfd.BaseValue = 0;
                            }
                        }
                        else
                        {
                            // Falls back to reflection and uses the first Document property whose
                            // name equals the trimmed variable name exactly, with case. When no
                            // property matches, the disbursement is left as it was.
                            PropertyInfo[] pis = typeof(Document).GetProperties();
                            foreach (PropertyInfo pi in pis)
                            {
                                if (pi.Name.NullSafeTrim() == varName)
                                {
                                    value = pi.GetValue(doc, null);
                                    // VariableType 0 means a numeric variable, and any other value
                                    // reads a date. Convert turns a null property into 0 or
                                    // DateTime.MinValue.
                                    if (dfd.VariableType == 0)
                                    {
                                        dfd.BaseValue = Convert.ToDecimal(value);
                                    }
                                    else
                                    {
                                        dfd.DateVariable = Convert.ToDateTime(value);
                                        // Dates earlier than the fixed floor, including the
                                        // MinValue that Convert gives for a null property, are
                                        // raised to that floor.
                                        if (dfd.DateVariable < new DateTime(1753, 1, 1))
                                        {
                                            dfd.DateVariable = new DateTime(1753, 1, 1);
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the rate of the chosen jurisdiction that is in effect on the document's
        /// JurisdictionRateDate property. Candidates are ordered newest start first, so when ranges
        /// overlap, the latest-starting rate that covers the date wins. Returns null when no
        /// jurisdiction resolves, its Id is 0, or no rate covers the date.
        /// </summary>
        public static JurisdictionRate GetJurisdictionRate(Document doc, bool state, DocumentFee df)
        {
            var jur = GetJurisdiction(doc, state, df);
            if (jur == null || jur.Id == 0)
            {
                return null;
            }
            DateTime jurisdictionDate;
            DateTime.TryParse(doc.GetPropByName(Setting.JurisdictionRateDate), out jurisdictionDate);

            var jurRateList =
                JurisdictionRates.Where(t => t.JurisdictionID.GetValueOrDefault() == jur.Id)
                    .OrderByDescending(t => t.StartEffectiveDate.GetValueOrDefault())
                    .ToList();

            foreach (var jRate in jurRateList)
            {
                if (jurisdictionDate.Date >= jRate.StartEffectiveDate.GetValueOrDefault().Date)
                {
                    // A missing end date counts as open-ended. The second clause is what accepts
                    // it, because the default end of MinValue fails the first clause.
                    if (jurisdictionDate.Date <= jRate.EndEffectiveDate.GetValueOrDefault().Date || !jRate.EndEffectiveDate.HasValue)
                    {
                        return jRate;
                    }
                }
            }

            return null;

        }
        /// <summary>
        /// Picks a jurisdiction code. When state is true, it is the StateJurisdictionCode setting;
        /// otherwise it is the document's Jurisdiction, replaced by the jurisdiction of the legal
        /// the fee matches when the fee has a legal cross-reference or Id and that legal has one.
        /// The code is matched trimmed and case-insensitively against Jurisdictions, with null when
        /// there is no match.
        /// </summary>
        public static Jurisdiction GetJurisdiction(Document doc, bool state, DocumentFee df)
        {
            string code = doc.Jurisdiction.NullSafeTrimToLower();
            if (state)
            {
                code = FeeCalculation.Setting.StateJurisdictionCode.NullSafeTrimToLower();
            }
            else
            {
                if (df != null)
                {
                    if (df.HasLegalCrossRefORId)
                    {
                        var dl = doc.DocumentLegals.FirstOrDefault(t => df.MatchLegal(t));
                        if (dl != null && !dl.Jurisdiction.IsEmpty())
                        {
                            code = dl.Jurisdiction.NullSafeTrimToLower();
                        }
                    }

                }
            }
            Jurisdiction jur = Jurisdictions.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == code);
            if (jur == null || jur.Code.NullSafeTrimToLower() != code)
            {
                return null;
            }
            return jur;
        }
        /// <summary>
        /// Returns 0 only when the fee matches a document legal whose TaxableAmount is 0 and the
        /// fee does not match the first MultiLegals entry. Every other case returns 1, including a
        /// null fee and no matching legal.
        /// </summary>
        public static int GetNonFirstLegalZeroTaxWash(Document doc, DocumentFee df)
        {
            if (df != null)
            {
                if (df.HasLegalCrossRefORId)
                {
                    var dl = doc.DocumentLegals.FirstOrDefault(t => df.MatchLegal(t));
                    if (dl != null)
                    {
                        if (dl.TaxableAmount == 0)
                        {
                            // FirstOrDefault with an always-true predicate is the first legal, or
                            // null for an empty list.
                            var firstLegal = doc.MultiLegals.FirstOrDefault(t => true);
                            if (df.MatchLegal(firstLegal))
                            {
                                return 1;
                            }
                            return 0;
                        }
                    }


                }
            }
            return 1;
        }

        /// <summary>
        /// Finds the date for the rate type through the RateKey of the last rate of that type in
        /// list order; RateKey names the document property that holds the date. It then returns the
        /// newest-starting rate of that type whose effective range covers the date. Returns null
        /// when the type is unknown, the last rate has no RateKey, or nothing covers the date.
        /// </summary>
        public static Rate GetRate(string rateType, Document doc)
        {
            var vRate = Rates.LastOrDefault(t => t.RateType.NullSafeTrimToLower() == rateType.NullSafeTrimToLower());
            if (vRate == null || vRate.RateKey.IsEmpty())
            {
                return null;
            }

            DateTime rateDate;
            DateTime.TryParse(doc.GetPropByName(vRate.RateKey.NullSafeTrim()), out rateDate);

            var rateList = Rates.Where(t => t.RateType.NullSafeTrimToLower() == rateType.NullSafeTrimToLower())
                .OrderByDescending(t => t.StartEffectiveDate.GetValueOrDefault()).ToList();

            foreach (var rate in rateList)
            {
                if (rateDate.Date >= rate.StartEffectiveDate.GetValueOrDefault().Date)
                {
                    if (rateDate.Date <= rate.EndEffectiveDate.GetValueOrDefault().Date || !rate.EndEffectiveDate.HasValue)
                    {
                        return rate;
                    }
                }
            }

            return null;
        }
        #endregion
        #region Doc Type Methods
        /// <summary>
        /// Swaps the fees linked to the old document type for those of the new one. It throws when
        /// DocTypeFees or Fees is empty, before any other check. It does nothing for search
        /// documents, child documents, or orders that AllowFeeChange rejects. Removal runs first,
        /// so a fee linked to both types is removed and then added again fresh if its link is in
        /// effect.
        /// </summary>
        public static void DocumentTypeChanged(Order order, Document doc, long oldDocTypeID, long newDocTypeID)
        {

            TraceLogging.LogInfo($"FeeCalculation.DocumentTypeChanged - oldDocTypeID={oldDocTypeID} newDocTypeID={newDocTypeID}", order, doc);

            if (DocTypeFees.Count == 0)
            {
                throw new Exception("DocTypeFees Not Set");
            }
            if (Fees.Count == 0)
            {
                throw new Exception("Fees Not Set");
            }
            if (doc.IsSearchDoc())
            {
                return;
            }
            if (doc.IsChildDoc)
                return;


            if (AllowFeeChange(order))
            {
                RemoveFeesAttachedToDocumentType(doc, oldDocTypeID);
                AddFeesAttachedToDocumentType(doc, newDocTypeID);
            }
        }
        /// <summary>
        /// A posted order, with status compared trimmed and case-insensitively, blocks fee changes
        /// unless AllowAddingMultiTitleDocsAfterPost is on and the order still has unposted
        /// multi-title documents. Any other status allows changes.
        /// </summary>
        public static bool AllowFeeChange(Order order)
        {
            bool allowFeeChange = true;
            if ((order.Status ?? "").Trim().ToLower() == "posted")
            {
                if (Setting.AllowAddingMultiTitleDocsAfterPost && order.HasUnPostedMultiTitleDocs())
                {
                    allowFeeChange = true;
                }
                else
                {
                    allowFeeChange = false;
                }
            }
            else
            {

                allowFeeChange = true;
            }

            return allowFeeChange;
        }
        /// <summary>
        /// True when a DocTypeFees link has both Ids set and equal to these values; effective dates
        /// are not considered.
        /// </summary>
        public static bool IsFeeInDocType(long feeID, long docTypeID)
        {
            foreach (DocumentTypeFee dtf in DocTypeFees)
            {
                if (dtf.DocumentTypeId.HasValue
                    && dtf.DocumentTypeId.GetValueOrDefault() == docTypeID
                    && dtf.FeeId.HasValue
                    && dtf.FeeId.GetValueOrDefault() == feeID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks backward so removing an entry does not shift entries not yet visited. It removes
        /// every fee whose FeeId is linked to docTypeID, with no effective-date check.
        /// </summary>
        public static void RemoveFeesAttachedToDocumentType(Document doc, long docTypeID)
        {
            TraceLogging.LogInfo($"FeeCalculation.RemoveFeesAttachedToDocumentType - docTypeID={docTypeID}", doc: doc);
            DocumentFee df = null;
            for (int i = doc.DocumentFees.Count - 1; i >= 0; i--)
            {
                df = doc.DocumentFees[i];
                if (df.FeeId.HasValue)
                {
                    if (IsFeeInDocType(df.FeeId.Value, docTypeID))
                    {
                        TraceLogging.LogInfo("FeeCalculation.RemoveFeesAttachedToDocumentType - Removed Fee(" + df.Description + ")", doc: doc);
                        doc.DocumentFees.Remove(df);
                    }
                }
            }
        }
        /// <summary>
        /// Adds the fees linked to docTypeID whose link is in effect today, skipping any fee
        /// already on the document by FeeId. HasOneVariable holds whether the current link is in
        /// effect: a start after today or a set end before today clears it. A missing start reads
        /// as MinValue and never blocks, and a missing end is skipped by the MinValue check.
        /// </summary>
        public static void AddFeesAttachedToDocumentType(Document doc, long docTypeID)
        {
            TraceLogging.LogInfo($"FeeCalculation.AddFeesAttachedToDocumentType - docTypeID={docTypeID}", doc: doc);
            bool HasOneVariable = true;
            foreach (DocumentTypeFee dtf in DocTypeFees)
            {
                HasOneVariable = true;
                if (dtf.StartEffectiveDate.GetValueOrDefault().Date > DateTime.Now.Date)
                {
                    HasOneVariable = false;
                }
                if (dtf.EndEffectiveDate.GetValueOrDefault() != DateTime.MinValue)
                {
                    if (dtf.EndEffectiveDate.GetValueOrDefault().Date < DateTime.Now.Date)
                    {
                        HasOneVariable = false;
                    }
                }
                if (HasOneVariable)
                {
                    if (dtf.FeeId.HasValue && dtf.DocumentTypeId.HasValue
                        && dtf.DocumentTypeId.Value == docTypeID)
                    {
                        var docfee =  doc.DocumentFees.FirstOrDefault(t => t.FeeId.GetValueOrDefault() == dtf.FeeId.GetValueOrDefault());

                        if (docfee != null)
                        {
                            TraceLogging.LogInfo($"FeeCalculation.AddFeesAttachedToDocumentType - Fee Alreay Exists on Document skipping ad Fee({FeeDesc(dtf.FeeId.GetValueOrDefault())})", doc: doc);
                        }
                        else
                        {
                            TraceLogging.LogInfo("FeeCalculation.AddFeesAttachedToDocumentType - Add Fee(" + FeeDesc(dtf.FeeId.GetValueOrDefault()) + ")", doc: doc);

                            // Goes through the Id overload, which adds nothing when the Id is not
                            // in Fees.
                            FeeCalculation.AddAndCalculateFeeToDocument(dtf.FeeId.Value, doc);
                        }

                    }
                }
            }
        }

       

        /// <summary>
        /// Fee description for logging. A missing fee, or any exception, returns a message with the
        /// Id instead.
        /// </summary>
        public static string FeeDesc(long feeid)
        {
            try
            {
                if (FeeCalculation.Fees.Any(t => t.Id == feeid))
                    return Fees.FirstOrDefault(t => t.Id == feeid).Description;
                else
                    return $"Cannot find feeid={feeid}";
            }
            catch
            {
                return $"Cannot find feeid={feeid}";
            }
        }
        /// <summary>
        /// Returns the fees linked to docTypeID in DocTypeFees order, regardless of effective
        /// dates. A link whose fee is not in Fees is skipped, and a fee linked twice appears twice.
        /// </summary>
        public static List<Fee> GetFeesAttachedToDocumentType(long docTypeID)
        {
            List<Fee> ll = new List<Fee>();
            foreach (DocumentTypeFee dtf in DocTypeFees)
            {
                if (dtf.FeeId.HasValue && dtf.DocumentTypeId.HasValue
                    && dtf.DocumentTypeId.Value == docTypeID)
                {
                    foreach (Fee f in Fees)
                    {
                        if (f.Id == dtf.FeeId.GetValueOrDefault())
                        {
                            ll.Add(f);
                            break;
                        }

                    }
                }
            }
            return ll;
        }

        #endregion
        #region Setting Settings
        /// <summary>
        /// Assigning a new list clears the cached retriever, so Setting is rebuilt from the new
        /// list on its next read.
        /// </summary>
        public static List<Setting> Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
                _setting = null;

            }
        }
        /// <summary>
        /// Builds the retriever from the current _settings on first read and reuses it until
        /// Settings is reassigned.
        /// </summary>
        public static Setting.Retriever Setting
        {
            get
            {
                if (_setting == null)
                {
                    _setting = new Setting.Retriever(_settings);
                }
                return _setting;
            }
        }
        /// <summary>
        /// Trimmed, case-insensitive key match where the first match wins; a missing key gives an
        /// empty string. Settings must be assigned.
        /// </summary>
        public static String GetSettingValue(string settingKey)
        {
            foreach (Setting s in Settings)
            {
                if (s.SettingKey.NullSafeTrim().ToLower() == settingKey.NullSafeTrim().ToLower())
                {
                    return s.SettingValue;
                }
            }
            return "";
        }
        /// <summary>
        /// An empty or unparsable value gives 0; the int and bool versions likewise give 0 and
        /// false.
        /// </summary>
        public static decimal GetSettingValueAsDecimal(string settingKey)
        {
            string s = GetSettingValue(settingKey);
            decimal d = 0;
            decimal.TryParse(s, out d);
            return d;
        }
        public static Int32 GetSettingValueAsInt(string settingKey)
        {
            string s = GetSettingValue(settingKey);
            int i = 0;
            int.TryParse(s, out i);
            return i;
        }
        public static bool GetSettingValueAsBool(string settingKey)
        {
            bool b;
            bool.TryParse(GetSettingValue(settingKey), out b);
            return b;
        }
        #endregion
        #region Receipt Shortage Payment And Refund
        #region Settings
        /// <summary>
        /// Thresholds for receipt shortage and overage handling, each read from the setting of the
        /// same name; a missing or bad value reads as 0.
        /// </summary>
        public static decimal MinAllowedShortage()
        {
            return GetSettingValueAsDecimal("MinAllowedShortage");
        }
        public static decimal MaxAllowedShortage()
        {
            return GetSettingValueAsDecimal("MaxAllowedShortage");
        }
        public static decimal MaxCashRefundFromCheck()
        {
            return GetSettingValueAsDecimal("MaxCashRefundFromCheck");
        }
        public static int EscrowRefund()
        {
            return GetSettingValueAsInt("EscrowRefund");
        }

        public static decimal MaxOverageAmount()
        {
            return GetSettingValueAsDecimal("MaxOverageAmount");
        }

        /// <summary>
        /// A value of 0 or less means ProcessCashRefund applies no cap.
        /// </summary>
        public static decimal MaxCashGiveBackAmount()
        {
            return GetSettingValueAsDecimal("MaxCashGiveBackAmount");
        }

        /// <summary>
        /// Overages below this amount become an overpayment fee, and those at or above it a check
        /// refund. At 0, every positive overage without escrow approval is a check refund.
        /// </summary>
        public static decimal AutoRefundAmount()
        {
            return GetSettingValueAsDecimal("AutoRefundAmount");
        }
        public static decimal CheckRefundWritingFee()
        {
            return GetSettingValueAsDecimal("CheckRefundWritingFee");
        }

        /// <summary>
        /// Parsed with bool.TryParse, so only "true" or "false" in any case are recognised, and
        /// anything else reads as false.
        /// </summary>
        public static bool PreventDeferredPaymentsPayingNonDeferredFees
        {
            get
            {
                return GetSettingValueAsBool("PreventDeferredPaymentsPayingNonDeferredFees");
            }
        }

        #endregion


        #region Questions
        /// <summary>
        /// Requires a positive MaxAllowedShortage. For example, a max of 5.00 allows 3.50 and 5.00
        /// but not 5.01, and a max of 0 allows no shortage.
        /// </summary>
        public static bool ShortageInRange(decimal shortageAmount)
        {
            if (shortageAmount <= MaxAllowedShortage() && MaxAllowedShortage() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True only when the receipt has a shortage and it falls outside the allowed range.
        /// </summary>
        public static bool DoesOutofRangeShortageExist(ReceiptPostParams entity)
        {
            if (entity.HasShortage() && !ShortageInRange(entity.ShortageAmount()))
            {
                return true;
            }
            return false;
        }
        public static bool AreShortagesAllowed()
        {
            if (MaxAllowedShortage() > 0)
            {
                return true;
            }
            return false;
        }
        public static bool AreMinShortagesAllowed()
        {
            if (MinAllowedShortage() > 0)
            {
                return true;
            }
            return false;
        }
        #region Missing Payments or Fees
        /// <summary>
        /// Each check reports whether the lookup by program control found nothing.
        /// </summary>
        public static bool IsShortagePaymentMissing()
        {
            return FeeCalculation.GetShortagePayment() == null;
        }
        public static bool IsCashRefundPaymentMissing()
        {
            return FeeCalculation.GetCashRefundPayment() == null;
        }
        public static bool IsCheckRefundFeeMissing()
        {
            return FeeCalculation.GetCheckRefundFee() == null;
        }
        public static bool IsCheckRefundWritingFeeMissing()
        {
            return FeeCalculation.GetCheckRefundWritingFee() == null;
        }
        public static bool IsOverPaymentFeeMissing()
        {
            return FeeCalculation.GetOverPaymentFee() == null;
        }
        public static bool IsCashRefundFeeMissing()
        {
            return FeeCalculation.GetCashRefundFee() == null;
        }
        #endregion

        /// <summary>
        /// An overage below AutoRefundAmount with neither refund approved; for example,
        /// AutoRefundAmount 20 with an overage of 12 gives true.
        /// </summary>
        public static bool IsOverage(ReceiptPostParams entity)
        {
            return entity.OverPaymentAmount() > 0 && entity.OverPaymentAmount() < AutoRefundAmount()
                && (!entity.ApproveCheckRefund && !entity.ApproveEscrowRefund);
        }
        /// <summary>
        /// True for an overage at or above AutoRefundAmount without escrow approval, and for any
        /// approved check refund, even with no overage.
        /// </summary>
        public static bool IsCheckRefund(ReceiptPostParams entity)
        {
            return (entity.OverPaymentAmount() > 0 && !entity.ApproveEscrowRefund && entity.OverPaymentAmount() >= AutoRefundAmount()) || entity.ApproveCheckRefund;
        }
        public static bool IsEscrowRefund(ReceiptPostParams entity)
        {
            return entity.OverPaymentAmount() > 0 && entity.ApproveEscrowRefund;
        }

        /// <summary>
        /// A cash refund needs all of the following: no approved check refund; cash-back approval
        /// when fullCheck is true; an overage above 0 but no more than MaxCashRefundFromCheck and
        /// the receipt's check payments; and some check payments. Example: overage 15, max 50,
        /// checks 100 gives true; with checks of 10 it gives false.
        /// </summary>
        public static bool IsCashRefund(ReceiptPostParams entity, bool fullCheck)
        {
            if (entity.ApproveCheckRefund)
            {
                return false;
            }
            if (fullCheck && !entity.CashBackFromChecksApproved)
            {
                return false;
            }

            if (entity.OverPaymentAmount() > FeeCalculation.MaxCashRefundFromCheck())
            {
                return false;
            }
            if (entity.OverPaymentAmount() > TotalReceiptCheckPayments(entity))
            {
                return false;
            }

            if (entity.OverPaymentAmount() <= 0)
            {
                return false;
            }
            if (TotalReceiptCheckPayments(entity) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sums the amounts of check-type payments, skipping payments with no amount.
        /// </summary>
        public static decimal TotalReceiptCheckPayments(ReceiptPostParams entity)
        {
            decimal amount = 0;
            foreach (ReceiptPayment p in entity.Receipt.ReceiptPayments)
            {
                if (p.PaymentAmount.HasValue && FeeCalculation.IsPaymentCheck(p))
                {
                    amount += p.PaymentAmount.Value;
                }
            }
            return amount;
        }

        public static decimal TotalReceiptCashPayments(ReceiptPostParams entity)
        {
            decimal amount = 0;
            foreach (ReceiptPayment p in entity.Receipt.ReceiptPayments)
            {
                if (p.PaymentAmount.HasValue && FeeCalculation.IsPaymentCash(p))
                {
                    amount += p.PaymentAmount.Value;
                }
            }
            return amount;
        }

        public static decimal TotalReceiptEscrowPayments(ReceiptPostParams entity)
        {
            decimal amount = 0;
            foreach (ReceiptPayment p in entity.Receipt.ReceiptPayments)
            {
                if (p.PaymentAmount.HasValue && FeeCalculation.IsPaymentEscrow(p))
                {
                    amount += p.PaymentAmount.Value;
                }
            }
            return amount;
        }

        /// <summary>
        /// Counts the payments flagged NSF, whatever their payment type.
        /// </summary>
        public static decimal TotalReceiptNSFPayments(ReceiptPostParams entity)
        {
            decimal amount = 0;
            foreach (ReceiptPayment p in entity.Receipt.ReceiptPayments)
            {
                if (p.NSF.GetValueOrDefault())
                {
                    amount += p.PaymentAmount.Value;
                }
            }
            return amount;
        }

        public static decimal TotalReceiptDeferredPayments(ReceiptPostParams entity)
        {
            decimal amount = 0;
            foreach (ReceiptPayment p in entity.Receipt.ReceiptPayments)
            {
                if (p.PaymentAmount.HasValue && FeeCalculation.IsPaymentDeferred(p))
                {
                    amount += p.PaymentAmount.Value;
                }
            }
            return amount;
        }

        /// <summary>
        /// Adds the disburse amounts of escrow deposit refund fees across every document on the
        /// order and returns the sum negated. TotalReceiptEscrowAll adds this to the escrow
        /// payments, so payments of 100 and refund disbursements of 30 give 70.
        /// </summary>
        public static decimal TotalReceiptEscrowFees(ReceiptPostParams entity)
        {
            decimal amount = 0;
            foreach (Document d in entity.Order.Documents)
            {
                foreach (DocumentFee f in d.DocumentFees)
                {
                    if (FeeCalculation.IsFeeEscrowRefundDeposit(f))
                    {
                        amount += f.GetDetailDisburseAmount();
                    }
                }
            }

            return amount * -1;
        }

        public static decimal TotalReceiptEscrowAll(ReceiptPostParams entity)
        {
            return TotalReceiptEscrowPayments(entity) + TotalReceiptEscrowFees(entity);
        }

        #region isPaymentChecks
        /// <summary>
        /// A payment without a payment type never matches. visible is passed as false, so for
        /// "creditonline" the external and EMV types also count.
        /// </summary>
        public static bool CheckPaymentType(ReceiptPayment payment, string paymentType)
        {
            if (payment.PaymentTypeId.HasValue)
            {
                return CheckPaymentType(payment.PaymentTypeId.Value, paymentType, false);
            }
            return false;
        }

        /// <summary>
        /// Compares the payment type's ProgramControl case-insensitively; an unset Id, a zero Id or
        /// an unknown Id gives false.
        /// </summary>
        public static bool IsExternalCreditCard(long? paymentTypeId)
        {
            if (paymentTypeId.GetValueOrDefault() > 0)
                return string.Equals(GetPaymentTypeById(paymentTypeId.Value)?.ProgramControl, "creditonlineexternal", StringComparison.CurrentCultureIgnoreCase);

            return false;
        }
        public static bool IsEMVCreditCard(long? paymentTypeId)
        {
            if (paymentTypeId.GetValueOrDefault() > 0)
                return string.Equals(GetPaymentTypeById(paymentTypeId.Value)?.ProgramControl, "creditonlineemv", StringComparison.CurrentCultureIgnoreCase);

            return false;
        }
        public static bool IsExternalCheck(long? paymentTypeId)
        {
            if (paymentTypeId.GetValueOrDefault() > 0)
                return string.Equals(GetPaymentTypeById(paymentTypeId.Value)?.ProgramControl, "checkonlineexternal", StringComparison.CurrentCultureIgnoreCase);

            return false;
        }

        /// <summary>
        /// Matches the payment type's trimmed ProgramControl against paymentType, ignoring case.
        /// For "creditonline" it also accepts "creditonlinetoken" in every case, and
        /// "creditonlineexternal" or "creditonlineemv" only when visible is false. An Id of 0 or
        /// less, or an unknown Id, gives false.
        /// </summary>
        public static bool CheckPaymentType(long paymentTypeId, string paymentType, bool visible=false)
        {
            bool isType = false;
            PaymentType p = null;
            paymentType = paymentType.NullSafeTrimToLower();
            if (paymentTypeId > 0)
            {
                p = FeeCalculation.GetPaymentTypeById(paymentTypeId);
            }
            if (p != null)
            {
                if (p.ProgramControl.NullSafeTrim().ToLower() == paymentType)
                {
                    isType = true;
                }
                else if (paymentType == "creditonline"
                      && string.Equals(p.ProgramControl.NullSafeTrim(), "creditonlinetoken", StringComparison.CurrentCultureIgnoreCase)
                        )
                {
                    isType = true;
                }
                else if (paymentType == "creditonline"
                && visible == false
                && string.Equals(p.ProgramControl.NullSafeTrim(), "creditonlineexternal", StringComparison.CurrentCultureIgnoreCase))
                {
                    isType = true;
                }else if (paymentType == "creditonline"
                      && visible == false
                      && string.Equals(p.ProgramControl.NullSafeTrim(), "creditonlineemv", StringComparison.CurrentCultureIgnoreCase))
                {
                    isType = true;
                }
            }
            return isType;
        }

        public static bool IsPaymentCash(ReceiptPayment payment)
        {
            return CheckPaymentType(payment, "cash");
        }

        public static bool IsPaymentCheck(ReceiptPayment payment)
        {
            return CheckPaymentType(payment, "check");
        }

        /// <summary>
        /// Matches either the plain credit type or any online credit type that CheckPaymentType
        /// accepts.
        /// </summary>
        public static bool IsPaymentCredit(ReceiptPayment payment)
        {
            return FeeCalculation.CheckPaymentType(payment, "credit") || FeeCalculation.CheckPaymentType(payment, "CreditOnline");
        }

        public static bool IsPaymentEscrow(ReceiptPayment payment)
        {
            return CheckPaymentType(payment, "Escrow");
        }

        public static bool IsPaymentDeferred(ReceiptPayment payment)
        {
            return CheckPaymentType(payment, "Deferred");
        }
        #endregion
        #region isFeeType
        /// <summary>
        /// Compares against the FeeProgramControl member's name, ignoring case.
        /// </summary>
        public static bool IsFeeEscrowRefundDeposit(DocumentFee fee)
        {
            return CheckFeeType(fee, FeeProgramControl.ESCROWDEPOSITREFUNDFEE.ToString());
        }

        public static bool CheckFeeType(DocumentFee fee, string feeType)
        {
            if (fee.FeeId.HasValue)
            {
                return CheckFeeType(fee.FeeId.Value, feeType);
            }
            return false;
        }
        /// <summary>
        /// Looks up the fee by Id; an Id of 0 or less, an unknown Id, or a different ProgramControl
        /// gives false.
        /// </summary>
        public static bool CheckFeeType(long feeTypeId, string feeType)
        {
            Fee f = null;
            if (feeTypeId > 0)
            {
                f = FeeCalculation.GetFeeFromFeeID(feeTypeId);
            }
            if (f != null && f.ProgramControl.NullSafeTrim().ToLower() == feeType.NullSafeTrim().ToLower())
            {
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// The part of the overage that cash can cover: the lesser of the overage and the total
        /// cash payments. For example, overage 12 with cash 50 gives 12, and overage 60 with cash
        /// 50 gives 50.
        /// </summary>
        public static decimal CashOverpaymentAmount(ReceiptPostParams entity)
        {
            decimal totalCashPayments = FeeCalculation.TotalReceiptCashPayments(entity);
            if (entity.OverPaymentAmount() >= totalCashPayments)
            {
                return totalCashPayments;
            }
            return entity.OverPaymentAmount();
        }

        /// <summary>
        /// Same rule as CashOverpaymentAmount, with escrow payments in place of cash.
        /// </summary>
        public static decimal EscrowOverpaymentAmount(ReceiptPostParams entity)
        {
            decimal totalEscrowPayments = FeeCalculation.TotalReceiptEscrowPayments(entity);
            if (entity.OverPaymentAmount() >= totalEscrowPayments)
            {
                return totalEscrowPayments;
            }
            return entity.OverPaymentAmount();
        }

        /// <summary>
        /// Turns a cash overage into change. Each positive cash payment keeps its original amount
        /// as PaymentAmountTendered, is reduced by CashOverpaymentAmount, and records the
        /// difference as Change and in ReferenceNumber. For example, cash 50 with an overage of 12
        /// leaves 38 and change 12. A result below 0 keeps the original amount, so the change is 0.
        /// </summary>
        public static void AdjustCashTenderedAmount(ReceiptPostParams entity)
        {
            foreach (var payment in entity.Receipt.ReceiptPayments)
            {
                if (FeeCalculation.IsPaymentCash(payment))
                {
                    if (payment.PaymentAmount.HasValue && payment.PaymentAmount > 0)
                    {
                        payment.PaymentAmountTendered = payment.PaymentAmount;

                        // CashOverpaymentAmount is recomputed for each payment from the receipt's
                        // current payments, so reductions made earlier in this loop feed into
                        // later ones.
                        var newNumberishAmount = payment.PaymentAmount.Value - FeeCalculation.CashOverpaymentAmount(entity);
                        if (newNumberishAmount < 0)
                            newNumberishAmount = payment.PaymentAmount.Value;

                        payment.PaymentAmount = newNumberishAmount;
                        payment.Change = payment.PaymentAmountTendered - payment.PaymentAmount;

                        // The "c" format writes the change as currency in the current culture.
                        payment.ReferenceNumber = $"Return {payment.Change.Value.ToString("c")} in change";  


                    }
                }
            }
        }
        /// <summary>
        /// Reduces each positive escrow payment by EscrowOverpaymentAmount, keeping the original
        /// amount when the result would be negative. The whole step is skipped when the receipt's
        /// total fees are 0.
        /// </summary>
        public static void AdjustEscrowAmount(ReceiptPostParams entity)
        {
            
            if (entity.TotalFees() == 0)
            {
                return;
            }
            decimal overageAmount =  entity.OverPaymentAmount(); 
            foreach (var payment in entity.Receipt.ReceiptPayments)
            {
                if (FeeCalculation.IsPaymentEscrow(payment))
                {
                    if (payment.PaymentAmount.HasValue && payment.PaymentAmount > 0)
                    {

                        var newNumberishAmount = payment.PaymentAmount.Value - FeeCalculation.EscrowOverpaymentAmount(entity);
                        if (newNumberishAmount < 0)
                            newNumberishAmount = payment.PaymentAmount.Value;

                        payment.PaymentAmount = newNumberishAmount;

                    }
                }
            }
        }

        /// <summary>
        /// True when the receipt has an overage and any cash payments.
        /// </summary>
        public static bool DoesCashTenderedNeedAdjusting(ReceiptPostParams entity)
        {
            if (entity.HasOverage() && FeeCalculation.TotalReceiptCashPayments(entity) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when the overage is strictly above MaxOverageAmount; with the setting at 0, any
        /// positive overage exceeds it.
        /// </summary>
        public static bool OverageAmountExceeded(ReceiptPostParams entity)
        {
            return (entity.OverPaymentAmount() > FeeCalculation.MaxOverageAmount());
        }

        #region Processing
        /// <summary>
        /// Runs before posting. A shortage is first covered by a shortage payment, or the call
        /// throws. On an overage, cash becomes change only when there is cash, no refund is
        /// approved and the receipt has fees. Escrow payments are then adjusted and ProcessOverage
        /// adds refund or overpayment fees from the adjusted receipt.
        /// </summary>
        public static void PrePost(ReceiptPostParams entity)
        {
            if (entity.HasShortage())
            {
                FeeCalculation.ProcessShortage(entity);
            }
            if (entity.HasOverage())
            {
                if (FeeCalculation.TotalReceiptCashPayments(entity) > 0 && !entity.ApproveCheckRefund && !entity.ApproveEscrowRefund && entity.TotalFees() > 0)
                {
                    FeeCalculation.AdjustCashTenderedAmount(entity);
                }

                FeeCalculation.AdjustEscrowAmount(entity);
                FeeCalculation.ProcessOverage(entity);

            }
        }
        /// <summary>
        /// Adds a shortage payment for the full shortage when it is within MaxAllowedShortage. It
        /// throws when the amount exceeds the limit or no shortage payment type exists.
        /// </summary>
        public static void ProcessShortage(ReceiptPostParams entity)
        {
            if (FeeCalculation.ShortageInRange(entity.ShortageAmount()))
            {
                PaymentType p = FeeCalculation.GetShortagePayment();
                if (p == null)
                {
                    throw new Exception("Shortage Payment Missing");
                }
                entity.Receipt.AddPayment(p, entity.ShortageAmount(), "");
            }
            else
            {
                throw new Exception("Shortage Amount exceeds limit");
            }
        }
        /// <summary>
        /// Checks for a cash refund, an overpayment, a check refund and an escrow refund, in that
        /// order. The tests do not exclude each other, and each one is made after earlier steps
        /// have changed the receipt.
        /// </summary>
        public static void ProcessOverage(ReceiptPostParams entity)
        {
            
            if (FeeCalculation.IsCashRefund(entity, true))
            {
                FeeCalculation.ProcessCashRefund(entity);
            }
            if (FeeCalculation.IsOverage(entity))
            {
                FeeCalculation.ProcessOverPayment(entity);
            }
            if (FeeCalculation.IsCheckRefund(entity))
            {
                FeeCalculation.ProcessCheckRefund(entity);
            }
            if (FeeCalculation.IsEscrowRefund(entity))
            {
                FeeCalculation.ProcessEscrowRefund(entity);
            }
        }
        /// <summary>
        /// Adds a negative cash refund payment for the overage, capped by MaxCashGiveBackAmount
        /// when that setting is positive. It then adds an overpayment fee for the full overage and
        /// a cash refund fee whose first disbursement carries the negated refund; for example,
        /// overage 30 with cap 20 gives payment -20, overpayment fee 30 and refund base -20. The
        /// fees are the shared Fees entries, so BaseValue is set on the master list, and the refund
        /// fee needs at least one disbursement.
        /// </summary>
        public static void ProcessCashRefund(ReceiptPostParams entity)
        {
            PaymentType p = FeeCalculation.GetCashRefundPayment();
            if (p == null)
            {
                throw new Exception("Cash Refund Payment Missing");
            }
            decimal amount = entity.OverPaymentAmount();
            decimal overAmount = amount;

            decimal maxCashGiveBack = FeeCalculation.MaxCashGiveBackAmount();
            if (maxCashGiveBack > 0)
            {
                if (amount > maxCashGiveBack)
                {
                    amount = maxCashGiveBack;
                }
            }

            entity.Receipt.AddPayment(p, -1 * amount, "");

            Fee overpaymentFee = FeeCalculation.GetOverPaymentFee();
            Fee refundFee = FeeCalculation.GetCashRefundFee();
            if (overpaymentFee == null)
            {
                throw new Exception("overPaymentFee missing");
            }
            if (refundFee == null)
            {
                throw new Exception("cashRefundFee missing");
            }
            overpaymentFee.ChangeFee(overAmount, true);
            entity.AddFee(overpaymentFee);
            refundFee.FeeDisbursements[0].BaseValue = -1 * amount;
            entity.AddFee(refundFee);
        }

        /// <summary>
        /// Adds a negative escrow payment for the overage, with an "Escrow Deposit:" reference
        /// giving the amount as currency. It then adds an overpayment fee for the overage and an
        /// escrow refund fee whose first disbursement has the negated overage as its base.
        /// </summary>
        public static void ProcessEscrowRefundOLD(ReceiptPostParams entity)
        {

            PaymentType p = FeeCalculation.GetEscrowRefundPayment();
            if (p == null)
            {
                throw new Exception("Escrow Payment Missing");
            }
            decimal refundAmount = entity.OverPaymentAmount();
            entity.Receipt.AddPayment(p, -1 * entity.OverPaymentAmount(), "Escrow Deposit: " + entity.OverPaymentAmount().ToString("c"));

            //overpayment and escrow fee
            Fee overpaymentFee = FeeCalculation.GetOverPaymentFee();
            Fee refundFee = FeeCalculation.GetEscrowRefundFee();
            if (overpaymentFee == null)
            {
                throw new Exception("overPaymentFee missing");
            }
            if (refundFee == null)
            {
                throw new Exception("EscrowDepositRefundFee missing");
            }
            overpaymentFee.ChangeFee(refundAmount, true);
            entity.AddFee(overpaymentFee);
            refundFee.FeeDisbursements[0].BaseValue = -1 * refundAmount;
            entity.AddFee(refundFee);
        }

        /// <summary>
        /// Requires the escrow payment type to exist but adds no payment. Only the escrow deposit
        /// refund fee is added, with its first disbursement's BaseValue set to the positive overage
        /// on the shared Fees entry.
        /// </summary>
        public static void ProcessEscrowRefund(ReceiptPostParams entity)
        {

            if (FeeCalculation.GetEscrowRefundPayment() == null)
            {
                throw new Exception("Escrow Payment Missing");
            }
            var refund = entity.OverPaymentAmount();

            //escrow fee
            Fee refundFee = FeeCalculation.GetEscrowRefundFee();
            if (refundFee == null)
            {
                throw new Exception("EscrowDepositRefundFee missing");
            }
            refundFee.FeeDisbursements[0].BaseValue = refund;
            entity.AddFee(refundFee);
        }
        /// <summary>
        /// Adds a check refund fee and a check-writing fee, and stores the refund in
        /// CheckRefundAmount. The writing fee is charged only when it is not waived, no check
        /// refund was approved and the receipt has no escrow payments; the refund is then the
        /// overage less CheckRefundWritingFee. For example, overage 25 with a writing fee of 5
        /// gives a refund of 20 and a writing fee of 5; when waived, the refund is 25 and the
        /// writing fee 0.
        /// </summary>
        public static void ProcessCheckRefund(ReceiptPostParams entity)
        {
            Fee refundFee = FeeCalculation.GetCheckRefundFee();
            Fee refundWritingFee = FeeCalculation.GetCheckRefundWritingFee();
            if (refundFee == null)
            {
                throw new Exception("checkRefundFee missing");
            }
            if (refundWritingFee == null)
            {
                throw new Exception("checkRefundWritingFee missing");
            }
            decimal refundAmount = 0;
            decimal refundWriteAmount = 0;

            if (entity.WaiveCheckWritingFee || entity.ApproveCheckRefund || FeeCalculation.TotalReceiptEscrowPayments(entity) != 0)
            {
                refundAmount = entity.OverPaymentAmount();
                refundWriteAmount = 0;
            }
            else
            {
                refundAmount = entity.OverPaymentAmount() - FeeCalculation.CheckRefundWritingFee();
                refundWriteAmount = FeeCalculation.CheckRefundWritingFee();
            }

            entity.CheckRefundAmount = refundAmount;
            refundFee.ChangeFee(refundAmount, true);
            entity.AddFee(refundFee);
            refundWritingFee.ChangeFee(refundWriteAmount, true);
            entity.AddFee(refundWritingFee);
        }
        /// <summary>
        /// Returns the refund amount that ProcessCheckRefund would compute, without changing the
        /// receipt or adding fees.
        /// </summary>
        public static decimal GetRefundAmount(ReceiptPostParams entity)
        {


            decimal refundAmount = 0;


            if (entity.WaiveCheckWritingFee || entity.ApproveCheckRefund || FeeCalculation.TotalReceiptEscrowPayments(entity) != 0)
            {

                refundAmount = entity.OverPaymentAmount();

            }
            else
            {

                refundAmount = entity.OverPaymentAmount() - FeeCalculation.CheckRefundWritingFee();
            }

            return refundAmount;
        }


        /// <summary>
        /// Records the overage in CheckOverPaymentAmount and adds the overpayment fee set to that
        /// amount; throws when that fee does not exist.
        /// </summary>
        public static void ProcessOverPayment(ReceiptPostParams entity)
        {
            Fee overpaymentFee = FeeCalculation.GetOverPaymentFee();
            if (overpaymentFee == null)
            {
                throw new Exception("OverPaymentFee missing");
            }

            entity.CheckOverPaymentAmount = entity.OverPaymentAmount();
            overpaymentFee.ChangeFee(entity.OverPaymentAmount(), true);
            entity.AddFee(overpaymentFee);
        }
        #endregion Receipt Processing
        #endregion
        #endregion Receipt Shortage Payment and Refund
    }
}

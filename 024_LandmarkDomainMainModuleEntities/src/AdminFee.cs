/*
 * Converts fees between two shapes and checks the conversions. A business Fee holds a flat list of
 * FeeDisbursement rows. An AdminFee splits the same data into a total-line header, input fields,
 * child formulas and disbursement settings; the header is a flat amount or a formula plus the NTFD
 * copies of that row's settings. GetAdminFeeFromFee sorts each business row into those buckets by
 * its Disburse flag, its name and the shape of its formula text. GetFeeFromAdminFee rebuilds the
 * rows, merging disbursement settings onto rows already created for the total line or for child
 * formulas. Both directions pass formula text through a pair of token translators, so admin data
 * uses spaced variable names and business data uses compact ones. The static test helpers convert
 * fixtures one way or both ways and compare the results field by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Instances are plain property holders, filled either by hand or by GetAdminFeeFromFee. All
    /// behaviour lives in static methods, which keep no state of their own and work only on the
    /// objects passed to them.
    /// </summary>
    public class AdminFee
    {

        //Fields
        public long FeeId { get; set; }
        /// <summary>
        /// The header values from FeeId through Deleted map one to one onto Fee properties in both
        /// conversion methods, with FeeId and FeeName pairing with Fee.Id and Fee.Name.
        /// </summary>
        public string FeeName { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// The nullable waive and mandatory flags are copied as they are in both directions, so
        /// null survives a round trip and AreAdminFeesEqual treats null as different from false.
        /// </summary>
        public bool? AgentWaive { get; set; }
        public bool? RbelmeTroWaive { get; set; }
        public bool? Mandatory { get; set; }
        public string ReportCategory { get; set; }
        public long? FeeSequenceId { get; set; }
        /// <summary>
        /// AreAdminFeesEqual compares the user ids and DeleteDate of this audit block but not
        /// CreateDate or ModifyDate, so two fees that differ only in those two dates still count as
        /// equal.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public long? DeleteByUserId { get; set; }
        public DateTime? DeleteDate { get; set; }
        public bool Deleted { get; set; }
        /// <summary>
        /// ProgramControl is one of the few header values that AreBusinessFeesEqual checks, next to
        /// the id and the name.
        /// </summary>
        public string ProgramControl { get; set; }
        /// <summary>
        /// GetAdminFeeFromFee reads the business Active through GetValueOrDefault, so a null Active
        /// on the Fee arrives here as false.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Chooses how GetFeeFromAdminFee builds the total row: from FlatFeeAmount when true, or
        /// from Formula when false and Formula is not empty.
        /// </summary>
        public bool IsFlatFee { get; set; }
        /// <summary>
        /// A zero amount writes no formula text onto the rebuilt total row, because the converter
        /// copies the amount only when it is not decimal.Zero.
        /// </summary>
        public decimal FlatFeeAmount { get; set; }
        /// <summary>
        /// Holds the total row's formula in admin vocabulary, for example "{Number of Pages}"
        /// rather than "{PageCount}", and AreAdminFeesEqual compares it after NullSafeTrim.
        /// </summary>
        public string Formula { get; set; }
        /// <summary>
        /// Forced to true for flat fees in both conversion directions; for formula fees it follows
        /// the total row's AddToTotal.
        /// </summary>
        public bool AddToTotal { get; set; }
        /// <summary>
        /// Id of the business row that served as the total line; GetFeeFromAdminFee gives the
        /// rebuilt total row this id.
        /// </summary>
        public long FeeDisbursementId { get; set; }
        /// <summary>
        /// True when no business row is named "total" after trimming and lower-casing. The rebuilt
        /// total row then gets an empty name, and disbursements may merge onto it even though its
        /// name is not "total".
        /// </summary>
        public bool NTFDBlankTotalVariable { get; set; }
        /// <summary>
        /// Only a value equal to "total" after trimming and lower-casing is written back as the row
        /// name, which keeps its original casing; any other value leaves the default "Total" or the
        /// blank name.
        /// </summary>
        public string NTFDVariableName { get; set; }
        /// <summary>
        /// From here to NTFDDeleted the values mirror the total row's per-row settings one for one.
        /// AreAdminFeesEqual ignores all of them, and a disbursement merged onto the total row
        /// later overwrites most of them.
        /// </summary>
        public int NTFDVariableType { get; set; }
        public decimal NTFDMinAmount { get; set; }
        public decimal NTFDMaxAmount { get; set; }
        public long? NTFDGlnumberId { get; set; }
        public decimal NTFDBaseValue { get; set; }
        /// <summary>
        /// Non-nullable, unlike the header dates, so it takes whatever DateVariable the business
        /// total row carries, including the DateTime default.
        /// </summary>
        public DateTime NTFDDateVariable { get; set; }
        public string NTFDReportCategory { get; set; }
        public bool NTFDDisburse { get; set; }
        public bool NTFDShowToUser { get; set; }
        public int NTFDDisplayOrder { get; set; }
        /// <summary>
        /// A null CanDefer on the business total row becomes false here through GetValueOrDefault.
        /// </summary>
        public bool NTFDCanDefer { get; set; }
        public int? NTFDGlreMap { get; set; }
        public string NTFDGroupText { get; set; }
        public int? NTFDGroupCol { get; set; }
        public int? NTFDGroupSequence { get; set; }
        public long NTFDCreateByUserId { get; set; }
        public DateTime NTFDCreateDate { get; set; }
        public long? NTFDModifyByUserId { get; set; }
        public DateTime? NTFDModifyDate { get; set; }
        public long? NTFDDeleteByUserId { get; set; }
        public DateTime? NTFDDeleteDate { get; set; }
        public bool NTFDDeleted { get; set; }


        //Lists
        public List<AdminFeeChildFormula> ChildFormulas { get; set; }
        /// <summary>
        /// Rows that are not disbursed, are not named "total" and have an empty formula: plain
        /// inputs such as a page count. Their names are stored in admin vocabulary.
        /// </summary>
        public List<AdminFeeField> Fields { get; set; }
        /// <summary>
        /// Disbursement settings for every business row whose Disburse flag is set, each classified
        /// as Flat, Percentage or CustomVariable with an amount where one applies.
        /// </summary>
        public List<AdminFeeDisbursement> Disbursements { get; set; }


        //Constructor
        public AdminFee()
        {
            // All three lists start empty, so the conversion code can Add to them and the equality
            // code can read Count without null checks on a new instance.
            ChildFormulas = new List<AdminFeeChildFormula>();
            Fields = new List<AdminFeeField>();
            Disbursements = new List<AdminFeeDisbursement>();
        }




        /// <summary>
        /// This is a test method that you may want to local execute just to make sure your class funcitons are good.
        /// You should never execute this from the codeline. If you see this comment when you open the codeline you will need to replace this code.
        /// NOTE: Just make sure to leav your call to TestFees() in place.
        /// -----------------------------------
        /// Gets the admin fee version of the fee and then converts that back to a business fee and checks to make sure they match.
        /// Also get the business fee version of the fee and then converts that back to an admin fee and checks to make sure they match.
        /// Finaly this checks the business fee against the business fee that was created from the admin fee.
        /// Same goes for the admin fee.
        /// </summary>
        public static void TestFeeClassConversions()
        {
            //Test fees that should be the same.
            //This make sure each fee is valid when converted to the other type of fee.
            PerformTest(GetBusinessFlatFee(), GetAdminFlatFee());
            // Like the call above, each of these pairs hands over a business fixture and its
            // hand-built admin twin, so every conversion is checked against an expected result
            // rather than only against itself.
            PerformTest(GetBusinessCalculatedFee(), GetAdminCalculatedFee());
            PerformTest(GetBusinessStratifiedFee(), GetAdminStratifiedFee());
            PerformTest(GetBusinessCalculatedCustomFee(), GetAdminCalculatedCustomFee());
            PerformTest(GetBusinessCalculatedFlatDisFee(), GetAdminCalculatedFlatDisFee());

            //Test the other way around
            PerformTest(GetBusinessFlatFee());
            // With only a business fee, PerformTest builds the admin side by conversion, so these
            // calls check that converting a business fee is repeatable and that its admin form
            // round-trips back to the original rows.
            PerformTest(GetBusinessCalculatedFee());
            PerformTest(GetBusinessStratifiedFee());
            PerformTest(GetBusinessCalculatedCustomFee());
            PerformTest(GetBusinessCalculatedFlatDisFee());

            // With only an admin fee, the business side comes from conversion, so these calls
            // check that each admin fixture survives admin to business to admin unchanged in the
            // compared fields.
            PerformTest(GetAdminFlatFee());
            PerformTest(GetAdminCalculatedFee());
            PerformTest(GetAdminStratifiedFee());
            PerformTest(GetAdminCalculatedCustomFee());
            PerformTest(GetAdminCalculatedFlatDisFee());

            //Esscrow Deposit
            PerformTest(GetBusinessEscrowDepositFee());

            //Test a no total fee
            PerformTest(GetBusinessNoTotalFee());
        }

        /// <summary>
        /// Perform a test for each of these fees.
        /// </summary>
        public static void TestFees(List<Fee> fees)
        {
            Int32 count = 0;
            //Let's go throught the fees and see if any don't match.
            foreach (Fee fee in fees)
            {
                count++;
                // Fees without any disbursement rows are skipped; every other fee goes through the
                // one-sided round-trip check.
                if (fee.FeeDisbursements.Count > 0)
                {
                    PerformTest(fee);
                }
            }
        }

        /// <summary>
        /// Round-trip check starting from a business fee. The admin fee made here is compared
        /// inside AreFeesEqual with a second conversion of the same business fee, and the business
        /// fee with the conversion back from that admin fee.
        /// </summary>
        public static Boolean PerformTest(Fee businessFee)
        {
            AdminFee adminFee = AdminFee.GetAdminFeeFromFee(businessFee);

            //Method to check the conversion both directions
            return AreFeesEqual(businessFee, adminFee);
        }

        /// <summary>
        /// Round-trip check starting from an admin fee. The business fee built here is converted
        /// back inside AreFeesEqual and compared with the admin fee, and it is also compared with
        /// its own rebuild.
        /// </summary>
        public static Boolean PerformTest(AdminFee adminFee)
        {
            //Method to check the conversion both directions
            return AreFeesEqual(GetFeeFromAdminFee(adminFee), adminFee);
        }

        /// <summary>
        /// Checks a known pair. Both objects are converted to the other shape and each result is
        /// compared with the object supplied in that shape.
        /// </summary>
        public static Boolean PerformTest(Fee businessFee, AdminFee adminFee)
        {
            //Method to check the conversion both directions
            return AreFeesEqual(businessFee, adminFee);
        }


        /// <summary>
        /// Cross-converts the pair and returns true only when both comparisons succeed: the rebuilt
        /// business fee against businessFee, and the rebuilt admin fee against adminFee.
        /// </summary>
        public static Boolean AreFeesEqual(Fee businessFee, AdminFee adminFee)
        {
            // Conversion from the admin side runs first, so the business fee built here never
            // reflects the BaseValue rewrite described below.
            Fee fee = GetFeeFromAdminFee(adminFee);
            // GetAdminFeeFromFee writes into businessFee's own rows: a row with no formula and a
            // non-zero BaseValue gains formula text. The comparison below therefore sees
            // businessFee after that rewrite.
            AdminFee adminFeeCheck = GetAdminFeeFromFee(businessFee);

            Boolean check1 = AreBusinessFeesEqual(businessFee, fee);
            Boolean check2 = AreAdminFeesEqual(adminFee, adminFeeCheck);
            // Both comparisons have already run before this line, so a failed business check does
            // not stop the admin check from running.
            return check1 && check2;
        }
        /// <summary>
        /// Method to compare 2 business fees.
        /// </summary>
        /// <param name="fee1"></param>
        /// <param name="fee2"></param>
        /// <returns></returns>
        public static Boolean AreBusinessFeesEqual(Fee fee1, Fee fee2)
        {
            // Only Id, Name and ProgramControl are compared at fee level; every other business
            // header value is left out of this check.
            if (fee1.Id != fee2.Id) { return false; }
            if (fee1.Name != fee2.Name) { return false; }
            if (fee1.ProgramControl != fee2.ProgramControl) { return false; }

            // Equal row counts are required, so a fee with an extra row fails even if all of its
            // CompareCheck values also appear in the other fee.
            if (fee1.FeeDisbursements.Count != fee2.FeeDisbursements.Count) { return false; }

            for (int i = 0; i < fee1.FeeDisbursements.Count; i++)
            {
                FeeDisbursement fd1 = fee1.FeeDisbursements.ElementAt(i);
                // Each row of fee1 must have at least one row in fee2 with the same CompareCheck
                // value. Position is not compared, so the same rows in a different order still
                // match.
                if (fee2.FeeDisbursements.Count(t => t.CompareCheck == fd1.CompareCheck) < 1) { return false; }
            }
            // The reverse pass makes the match hold in both directions, but it checks that a value
            // is present, not how many times it occurs. With equal counts, rows A, A, B against A,
            // B, B pass both passes.
            for (int i = 0; i < fee2.FeeDisbursements.Count; i++)
            {
                FeeDisbursement fd2 = fee2.FeeDisbursements.ElementAt(i);
                if (fee1.FeeDisbursements.Count(t => t.CompareCheck == fd2.CompareCheck) < 1) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Method to compare 2 admin fees.
        /// </summary>
        /// <param name="adminFee1"></param>
        /// <param name="adminFee2"></param>
        /// <returns></returns>
        public static Boolean AreAdminFeesEqual(AdminFee adminFee1, AdminFee adminFee2)
        {
            // Exits false at the first differing value; equality holds only if every listed header
            // value, every list count and every listed item value match.
            if (adminFee1.FeeId != adminFee2.FeeId) { return false; }
            if (adminFee1.FeeName != adminFee2.FeeName) { return false; }
            if (adminFee1.ProgramControl != adminFee2.ProgramControl) { return false; }
            if (adminFee1.Active != adminFee2.Active) { return false; }

            // Strings here are compared with != on string, which is ordinal and case-sensitive, so
            // "Fee" and "fee" differ.
            if (adminFee1.Description != adminFee2.Description) { return false; }
            if (adminFee1.Type != adminFee2.Type) { return false; }
            if (adminFee1.AgentWaive != adminFee2.AgentWaive) { return false; }
            if (adminFee1.RbelmeTroWaive != adminFee2.RbelmeTroWaive) { return false; }
            if (adminFee1.Mandatory != adminFee2.Mandatory) { return false; }
            if (adminFee1.ReportCategory != adminFee2.ReportCategory) { return false; }
            if (adminFee1.FeeSequenceId != adminFee2.FeeSequenceId) { return false; }
            if (adminFee1.CreateByUserId != adminFee2.CreateByUserId) { return false; }
            if (adminFee1.ModifyByUserId != adminFee2.ModifyByUserId) { return false; }
            if (adminFee1.DeleteByUserId != adminFee2.DeleteByUserId) { return false; }
            if (adminFee1.DeleteDate != adminFee2.DeleteDate) { return false; }
            if (adminFee1.Deleted != adminFee2.Deleted) { return false; }

            if (adminFee1.IsFlatFee != adminFee2.IsFlatFee) { return false; }
            if (adminFee1.FlatFeeAmount != adminFee2.FlatFeeAmount) { return false; }
            // Formula is compared after NullSafeTrim, so surrounding whitespace does not matter;
            // the item formulas in the loops below are compared without trimming.
            if (adminFee1.Formula.NullSafeTrim() != adminFee2.Formula.NullSafeTrim()) { return false; }
            if (adminFee1.AddToTotal != adminFee2.AddToTotal) { return false; }

            // Matching list counts are checked before the loops, so ElementAt(i) on adminFee2
            // cannot run past its end.
            if (adminFee1.ChildFormulas.Count != adminFee2.ChildFormulas.Count) { return false; }
            if (adminFee1.Fields.Count != adminFee2.Fields.Count) { return false; }
            if (adminFee1.Disbursements.Count != adminFee2.Disbursements.Count) { return false; }

            // Child formulas are matched by position, unlike the business rows, so the same items
            // in another order make the fees unequal.
            for (int i = 0; i < adminFee1.ChildFormulas.Count; i++)
            {
                AdminFeeChildFormula cf1 = adminFee1.ChildFormulas.ElementAt(i);
                AdminFeeChildFormula cf2 = adminFee2.ChildFormulas.ElementAt(i);

                if (cf1.VariableType != cf2.VariableType) { return false; }
                if (cf1.VariableName != cf2.VariableName) { return false; }
                // A null formula against an empty one counts as a difference here, because this
                // compares the raw strings.
                if (cf1.Formula != cf2.Formula) { return false; }
                if (cf1.Min != cf2.Min) { return false; }
                if (cf1.Max != cf2.Max) { return false; }
                if (cf1.AddToTotal != cf2.AddToTotal) { return false; }
                if (cf1.FeeDisbursementId != cf2.FeeDisbursementId) { return false; }
                if (cf1.FeeId != cf2.FeeId) { return false; }
                if (cf1.GlnumberId != cf2.GlnumberId) { return false; }
                if (cf1.Disburse != cf2.Disburse) { return false; }
                if (cf1.BaseValue != cf2.BaseValue) { return false; }
                if (cf1.DateVariable != cf2.DateVariable) { return false; }
                if (cf1.ReportCategory != cf2.ReportCategory) { return false; }
                if (cf1.ShowToUser != cf2.ShowToUser) { return false; }
                if (cf1.DisplayOrder != cf2.DisplayOrder) { return false; }
                if (cf1.CanDefer != cf2.CanDefer) { return false; }
                if (cf1.GlreMap != cf2.GlreMap) { return false; }
                if (cf1.GroupText != cf2.GroupText) { return false; }
                if (cf1.GroupCol != cf2.GroupCol) { return false; }
                if (cf1.GroupSequence != cf2.GroupSequence) { return false; }
                if (cf1.CreateByUserId != cf2.CreateByUserId) { return false; }
                if (cf1.ModifyByUserId != cf2.ModifyByUserId) { return false; }
                if (cf1.DeleteByUserId != cf2.DeleteByUserId) { return false; }
                if (cf1.DeleteDate != cf2.DeleteDate) { return false; }
                if (cf1.Deleted != cf2.Deleted) { return false; }
            }

            // Fields are also matched by position and cover the same per-row values as child
            // formulas, apart from CreateDate and ModifyDate.
            for (int i = 0; i < adminFee1.Fields.Count; i++)
            {
                AdminFeeField cf1 = adminFee1.Fields.ElementAt(i);
                AdminFeeField cf2 = adminFee2.Fields.ElementAt(i);

                if (cf1.VariableName != cf2.VariableName) { return false; }
                if (cf1.VariableType != cf2.VariableType) { return false; }
                if (cf1.FeeDisbursementId != cf2.FeeDisbursementId) { return false; }
                if (cf1.FeeId != cf2.FeeId) { return false; }
                if (cf1.Formula != cf2.Formula) { return false; }
                if (cf1.Min != cf2.Min) { return false; }
                if (cf1.Max != cf2.Max) { return false; }
                if (cf1.AddToTotal != cf2.AddToTotal) { return false; }
                if (cf1.GlnumberId != cf2.GlnumberId) { return false; }
                if (cf1.Disburse != cf2.Disburse) { return false; }
                if (cf1.BaseValue != cf2.BaseValue) { return false; }
                if (cf1.DateVariable != cf2.DateVariable) { return false; }
                if (cf1.ReportCategory != cf2.ReportCategory) { return false; }
                if (cf1.ShowToUser != cf2.ShowToUser) { return false; }
                if (cf1.DisplayOrder != cf2.DisplayOrder) { return false; }
                if (cf1.CanDefer != cf2.CanDefer) { return false; }
                if (cf1.GlreMap != cf2.GlreMap) { return false; }
                if (cf1.GroupText != cf2.GroupText) { return false; }
                if (cf1.GroupCol != cf2.GroupCol) { return false; }
                if (cf1.GroupSequence != cf2.GroupSequence) { return false; }
                if (cf1.CreateByUserId != cf2.CreateByUserId) { return false; }
                if (cf1.ModifyByUserId != cf2.ModifyByUserId) { return false; }
                if (cf1.DeleteByUserId != cf2.DeleteByUserId) { return false; }
                if (cf1.DeleteDate != cf2.DeleteDate) { return false; }
                if (cf1.Deleted != cf2.Deleted) { return false; }
            }

            // Disbursements are compared only on type, amount, account, row id and fee id, so the
            // copied per-row settings such as MinAmount or ShowToUser do not affect the result.
            for (int i = 0; i < adminFee1.Disbursements.Count; i++)
            {
                AdminFeeDisbursement d1 = adminFee1.Disbursements.ElementAt(i);
                AdminFeeDisbursement d2 = adminFee2.Disbursements.ElementAt(i);

                if (d1.DisburseType != d2.DisburseType) { return false; }
                if (d1.DisburseAmount != d2.DisburseAmount) { return false; }
                if (d1.GLAccountId != d2.GLAccountId) { return false; }
                if (d1.FeeDisbursementId != d2.FeeDisbursementId) { return false; }
                if (d1.FeeId != d2.FeeId) { return false; }

            }

            return true;
        }


        #region Conversion Methods
        /// <summary>
        /// Walks the business rows once, in list order. Each row can contribute the total-line
        /// header values, a disbursement entry, and either a field or a child formula. A disbursed
        /// row with a CustomVariable type can end up in two buckets under the same
        /// FeeDisbursementId.
        /// </summary>
        public static AdminFee GetAdminFeeFromFee(Fee fee)
        {
            // A fresh AdminFee gives empty lists, and its total-line values stay at defaults
            // unless some row passes IsTotalLine.
            AdminFee adminFee = new AdminFee();

            //Some of the same fields moved over.
            adminFee.FeeId = fee.Id;
            adminFee.FeeName = fee.Name;
            adminFee.ProgramControl = fee.ProgramControl;
            // A null Active becomes false here.
            adminFee.Active = fee.Active.GetValueOrDefault();

            adminFee.Description = fee.Description;
            adminFee.Type = fee.Type;
            adminFee.AgentWaive = fee.AgentWaive;
            adminFee.RbelmeTroWaive = fee.RbelmeTroWaive;
            adminFee.Mandatory = fee.Mandatory;
            adminFee.ReportCategory = fee.ReportCategory;
            adminFee.FeeSequenceId = fee.FeeSequenceId;
            adminFee.CreateByUserId = fee.CreateByUserId;
            adminFee.CreateDate = fee.CreateDate;
            adminFee.ModifyByUserId = fee.ModifyByUserId;
            adminFee.ModifyDate = fee.ModifyDate;
            adminFee.DeleteByUserId = fee.DeleteByUserId;
            adminFee.DeleteDate = fee.DeleteDate;
            adminFee.Deleted = fee.Deleted;

            //For flat fees that only had the value stored on the main "Total" Row, copy the value to the formula function.
            foreach (var disbursement in fee.FeeDisbursements)
            {
                // A row with an empty formula but a non-zero BaseValue gets that value as formula
                // text, for example BaseValue 25 becomes "25". This writes into the caller's
                // FeeDisbursement, and the rewritten text decides every later branch for that row.
                if (disbursement.FormulaFunction.IsEmpty() && disbursement.BaseValue != decimal.Zero)
                {
                    disbursement.FormulaFunction = disbursement.BaseValue.ToString();
                }

                // If several rows pass IsTotalLine, each one overwrites the header values, so the
                // last such row in list order wins. If none passes, IsFlatFee stays false and
                // FeeDisbursementId stays 0.
                if (fee.IsTotalLine(disbursement))
                {
                    adminFee.FeeDisbursementId = disbursement.Id;

                    // The admin flat flag is set only inside this total-line branch, so a business
                    // flat fee without a row that passes IsTotalLine converts to a non-flat admin
                    // fee.
                    if (fee.IsFlatFee)
                    {
                        //Flat Fee gets it's value from the Formula Function Only.
                        adminFee.IsFlatFee = true;
                        adminFee.AddToTotal = true;
                        decimal flatVal = 0;
                        // Text that does not parse, such as "{Pages} * 2", leaves flatVal at 0,
                        // because TryParse writes zero on failure. "50" gives 50.
                        decimal.TryParse(disbursement.FormulaFunction, out flatVal);
                        adminFee.FlatFeeAmount = flatVal;
                    }
                    else
                    {
                        // The total row's formula is stored with admin names; for example
                        // "{PageCount} * 2" becomes "{Number of Pages} * 2".
                        adminFee.Formula = AdminFee.TranslateVariablesToAdminFee(disbursement.FormulaFunction);
                        adminFee.AddToTotal = disbursement.AddToTotal;
                    }

                    // Looks at all rows, not only the current one. With no row named "total" in
                    // any casing, the flag is true, and the back conversion then blanks the total
                    // row's name.
                    adminFee.NTFDBlankTotalVariable = (fee.FeeDisbursements.Where(t => t.VariableName.NullSafeTrimToLower() == "total").Count() == 0);
                    adminFee.NTFDVariableName = disbursement.VariableName;
                    adminFee.NTFDVariableType = disbursement.VariableType;
                    adminFee.NTFDMinAmount = disbursement.MinAmount;
                    adminFee.NTFDMaxAmount = disbursement.MaxAmount;
                    adminFee.NTFDGlnumberId = disbursement.GlnumberId;
                    adminFee.NTFDBaseValue = disbursement.BaseValue;
                    adminFee.NTFDDateVariable = disbursement.DateVariable;
                    adminFee.NTFDReportCategory = disbursement.ReportCategory;
                    adminFee.NTFDDisburse = disbursement.Disburse;
                    adminFee.NTFDShowToUser = disbursement.ShowToUser;
                    adminFee.NTFDDisplayOrder = disbursement.DisplayOrder;
                    // A null CanDefer on the total row becomes false.
                    adminFee.NTFDCanDefer = disbursement.CanDefer.GetValueOrDefault();
                    adminFee.NTFDGlreMap = disbursement.GlreMap;
                    adminFee.NTFDGroupText = disbursement.GroupText;
                    adminFee.NTFDGroupCol = disbursement.GroupCol;
                    adminFee.NTFDGroupSequence = disbursement.GroupSequence;
                    adminFee.NTFDCreateByUserId = disbursement.CreateByUserId;
                    adminFee.NTFDCreateDate = disbursement.CreateDate;
                    adminFee.NTFDModifyByUserId = disbursement.ModifyByUserId;
                    adminFee.NTFDModifyDate = disbursement.ModifyDate;
                    adminFee.NTFDDeleteByUserId = disbursement.DeleteByUserId;
                    adminFee.NTFDDeleteDate = disbursement.DeleteDate;
                    adminFee.NTFDDeleted = disbursement.Deleted;
                }

                // Check to see if this one should go to unique fields
                Boolean notDisburseCanDefer = disbursement.Disburse == false && disbursement.VariableName.NullSafeTrimToLower() != "total";

                // notDisburseCanDefer, computed above, is true for rows that are neither disbursed
                // nor named "total". The CustomVariable branch below also turns it on for
                // disbursed rows, so those rows are recorded twice.
                if (disbursement.Disburse)
                {
                    // Every disbursed row yields exactly one admin disbursement. How its formula
                    // text looks decides the type and amount.
                    AdminFeeDisbursement adminDisbursement = new AdminFeeDisbursement();

                    adminDisbursement.FeeId = fee.Id;
                    // The business row id is kept so the back conversion restores the same Id on
                    // the rebuilt row.
                    adminDisbursement.FeeDisbursementId = disbursement.Id;

                    //Made some corrections with the percentages on the Disbursement lines.
                    if ((disbursement.FormulaFunction.NullSafeTrimToLower().Contains("{total} *")) && (disbursement.FormulaFunction.NullSafeTrimToLower().IndexOf("{") == disbursement.FormulaFunction.NullSafeTrimToLower().LastIndexOf("{")))
                    {
                        //Percent on Total Amount
                        adminDisbursement.DisburseType = AdminFeeDisburseType.Percentage;
                        // Percentage applies when the trimmed, lower-cased formula contains
                        // "{total} *" and has only one "{". "{Total} * .3" qualifies; "{Total} *
                        // {Rate}" has two braces and falls to the next branch.
                        decimal amount = 0m;
                        // Removing the marker leaves the factor. " .3" parses to 0.3 under the
                        // current culture, while " .3 + 1" fails to parse and leaves 0.
                        decimal.TryParse(disbursement.FormulaFunction.NullSafeTrimToLower().Replace("{total} *", ""), out amount);
                        adminDisbursement.DisburseAmount = amount;
                    }
                    else if (disbursement.FormulaFunction.NullSafeTrimToLower().Contains("{"))
                    {
                        // A formula with variables on the total row itself is recorded as 100% of
                        // the total. The stratified fixture's "Stratified( {AssessedValue}
                        // ,break)" ends up as Percentage 1.
                        if (fee.IsTotalLine(disbursement))
                        {
                            //Make the disburse for "total" 100% of the disburse.
                            adminDisbursement.DisburseType = AdminFeeDisburseType.Percentage;
                            // An amount of exactly 1 is the value the back conversion looks for to
                            // merge this disbursement onto the rebuilt total row.
                            adminDisbursement.DisburseAmount = 1m;
                        }
                        else
                        {
                            // Any other formula with a variable, such as "Break({PageCount},5,4)",
                            // has no amount. Its formula is kept through the child formula created
                            // below, and the back conversion matches on VariableName.
                            adminDisbursement.DisburseType = AdminFeeDisburseType.CustomVariable;
                            // Forces the row into the field or child formula buckets even though
                            // it is disbursed, so its formula survives the round trip.
                            notDisburseCanDefer = true;
                        }
                    }
                    else
                    {
                        //Just A flat fee
                        adminDisbursement.DisburseType = AdminFeeDisburseType.Flat;
                        // Text without braces counts as a fixed amount, for example "10" gives
                        // Flat 10. Empty or unparsable text gives Flat 0.
                        decimal amount = 0m;
                        decimal.TryParse(disbursement.FormulaFunction, out amount);
                        adminDisbursement.DisburseAmount = amount;
                    }

                    adminDisbursement.VariableName = disbursement.VariableName;
                    adminDisbursement.GLAccountId = disbursement.GlnumberId;
                    adminDisbursement.VariableType = disbursement.VariableType;
                    // The raw formula is also kept, in admin names, so a Flat 0 row such as the
                    // escrow deposit's "0" can be rebuilt from this text.
                    adminDisbursement.FormulaFunction = AdminFee.TranslateVariablesToAdminFee(disbursement.FormulaFunction);
                    adminDisbursement.MinAmount = disbursement.MinAmount;
                    adminDisbursement.MaxAmount = disbursement.MaxAmount;
                    adminDisbursement.AddToTotal = disbursement.AddToTotal;
                    adminDisbursement.BaseValue = disbursement.BaseValue;
                    adminDisbursement.DateVariable = disbursement.DateVariable;
                    adminDisbursement.ReportCategory = disbursement.ReportCategory;
                    adminDisbursement.Disburse = disbursement.Disburse;
                    adminDisbursement.ShowToUser = disbursement.ShowToUser;
                    adminDisbursement.DisplayOrder = disbursement.DisplayOrder;
                    // A null CanDefer becomes false on the disbursement entry too.
                    adminDisbursement.CanDefer = disbursement.CanDefer.GetValueOrDefault();
                    adminDisbursement.GlreMap = disbursement.GlreMap;
                    adminDisbursement.GroupText = disbursement.GroupText;
                    adminDisbursement.GroupCol = disbursement.GroupCol;
                    adminDisbursement.GroupSequence = disbursement.GroupSequence;
                    adminDisbursement.CreateByUserId = disbursement.CreateByUserId;
                    adminDisbursement.CreateDate = disbursement.CreateDate;
                    adminDisbursement.ModifyByUserId = disbursement.ModifyByUserId;
                    adminDisbursement.ModifyDate = disbursement.ModifyDate;
                    adminDisbursement.DeleteByUserId = disbursement.DeleteByUserId;
                    adminDisbursement.DeleteDate = disbursement.DeleteDate;
                    adminDisbursement.Deleted = disbursement.Deleted;
                    adminFee.Disbursements.Add(adminDisbursement);
                }

                // Rows that reach this point and have no formula become plain input fields; rows
                // that have one become child formulas.
                if (notDisburseCanDefer)
                {
                    // The BaseValue rewrite above runs first, so a row with a non-zero BaseValue
                    // lands in ChildFormulas even if it started with no formula.
                    if (disbursement.FormulaFunction.IsEmpty())
                    {
                        // Move this to a field.
                        AdminFeeField adminFeeField = new AdminFeeField();
                        adminFeeField.FeeId = fee.Id;
                        adminFeeField.FeeDisbursementId = disbursement.Id;
                        // The business VariableType integer is cast straight to
                        // AdminFeeVariableType, so the two numbering schemes must stay aligned.
                        adminFeeField.VariableType = (AdminFeeVariableType)disbursement.VariableType;
                        // Wrapping the name in braces lets the formula translator rename it, and
                        // then every brace is stripped. "PageCount" becomes "{PageCount}", then
                        // "{Number of Pages}", then "Number of Pages"; unknown names come back
                        // unchanged.
                        adminFeeField.VariableName = AdminFee.TranslateVariablesToAdminFee("{" + disbursement.VariableName + "}")
                            .Replace("{", "").Replace("}", "");
                        // A field's formula is empty by the check above, so this stores that empty
                        // value unchanged.
                        adminFeeField.Formula = AdminFee.TranslateVariablesToAdminFee(disbursement.FormulaFunction);
                        adminFeeField.Min = disbursement.MinAmount;
                        adminFeeField.Max = disbursement.MaxAmount;
                        adminFeeField.AddToTotal = disbursement.AddToTotal;
                        adminFeeField.GlnumberId = disbursement.GlnumberId;
                        adminFeeField.BaseValue = disbursement.BaseValue;
                        adminFeeField.DateVariable = disbursement.DateVariable;
                        adminFeeField.ReportCategory = disbursement.ReportCategory;
                        adminFeeField.Disburse = disbursement.Disburse;
                        adminFeeField.ShowToUser = disbursement.ShowToUser;
                        adminFeeField.DisplayOrder = disbursement.DisplayOrder;
                        adminFeeField.CanDefer = disbursement.CanDefer.GetValueOrDefault();
                        adminFeeField.GlreMap = disbursement.GlreMap;
                        adminFeeField.GroupText = disbursement.GroupText;
                        adminFeeField.GroupCol = disbursement.GroupCol;
                        adminFeeField.GroupSequence = disbursement.GroupSequence;
                        adminFeeField.CreateByUserId = disbursement.CreateByUserId;
                        adminFeeField.CreateDate = disbursement.CreateDate;
                        adminFeeField.ModifyByUserId = disbursement.ModifyByUserId;
                        adminFeeField.ModifyDate = disbursement.ModifyDate;
                        adminFeeField.DeleteByUserId = disbursement.DeleteByUserId;
                        adminFeeField.DeleteDate = disbursement.DeleteDate;
                        adminFeeField.Deleted = disbursement.Deleted;
                        adminFee.Fields.Add(adminFeeField);
                    }
                    else
                    {
                        // The child formula keeps the row's formula text, translated to admin
                        // names, together with its min and max bounds, as in the stratified
                        // "break" rows 1 to 5, 6 to 9 and 10 to 99999.
                        AdminFeeChildFormula adminChildFormula = new AdminFeeChildFormula();
                        adminChildFormula.FeeId = fee.Id;
                        adminChildFormula.FeeDisbursementId = disbursement.Id;
                        adminChildFormula.VariableType = (AdminFeeVariableType)disbursement.VariableType;
                        // Unlike field names, child formula names are copied without translation,
                        // and the back conversion likewise leaves them untranslated.
                        adminChildFormula.VariableName = disbursement.VariableName;
                        adminChildFormula.Formula = AdminFee.TranslateVariablesToAdminFee(disbursement.FormulaFunction);
                        adminChildFormula.Min = disbursement.MinAmount;
                        adminChildFormula.Max = disbursement.MaxAmount;
                        adminChildFormula.AddToTotal = disbursement.AddToTotal;
                        adminChildFormula.GlnumberId = disbursement.GlnumberId;
                        adminChildFormula.BaseValue = disbursement.BaseValue;
                        adminChildFormula.DateVariable = disbursement.DateVariable;
                        adminChildFormula.ReportCategory = disbursement.ReportCategory;
                        adminChildFormula.Disburse = disbursement.Disburse;
                        adminChildFormula.ShowToUser = disbursement.ShowToUser;
                        adminChildFormula.DisplayOrder = disbursement.DisplayOrder;
                        adminChildFormula.CanDefer = disbursement.CanDefer.GetValueOrDefault();
                        adminChildFormula.GlreMap = disbursement.GlreMap;
                        adminChildFormula.GroupText = disbursement.GroupText;
                        adminChildFormula.GroupCol = disbursement.GroupCol;
                        adminChildFormula.GroupSequence = disbursement.GroupSequence;
                        adminChildFormula.CreateByUserId = disbursement.CreateByUserId;
                        adminChildFormula.CreateDate = disbursement.CreateDate;
                        adminChildFormula.ModifyByUserId = disbursement.ModifyByUserId;
                        adminChildFormula.ModifyDate = disbursement.ModifyDate;
                        adminChildFormula.DeleteByUserId = disbursement.DeleteByUserId;
                        adminChildFormula.DeleteDate = disbursement.DeleteDate;
                        adminChildFormula.Deleted = disbursement.Deleted;
                        adminFee.ChildFormulas.Add(adminChildFormula);
                    }
                }
            }

            // No deduplication is done: a business fee whose rows all fail these tests still
            // returns an AdminFee with its header values and empty lists.
            return adminFee;
        }

        /// <summary>
        /// Builds the rows in a fixed order: an optional total row, then one row per child formula,
        /// then one per field. Disbursement settings then either merge onto a matching row or
        /// append a new one. The merging looks up rows built earlier, so this order must be kept.
        /// </summary>
        public static Fee GetFeeFromAdminFee(AdminFee adminFee)
        {
            // Fee.CreateNew supplies the starting Fee, and rows are added to its FeeDisbursements
            // list below.
            Fee fee = Fee.CreateNew();

            //Add the basic fields
            fee.Id = adminFee.FeeId;
            fee.Name = adminFee.FeeName;
            fee.ProgramControl = adminFee.ProgramControl;
            // The admin Active value goes straight across, so a business fee that had a null
            // Active comes back as false after a round trip.
            fee.Active = adminFee.Active;
            fee.Description = adminFee.Description;
            fee.Type = adminFee.Type;
            fee.AgentWaive = adminFee.AgentWaive;
            fee.RbelmeTroWaive = adminFee.RbelmeTroWaive;
            fee.Mandatory = adminFee.Mandatory;
            fee.ReportCategory = adminFee.ReportCategory;
            fee.FeeSequenceId = adminFee.FeeSequenceId;
            fee.CreateByUserId = adminFee.CreateByUserId;
            fee.CreateDate = adminFee.CreateDate;
            fee.ModifyByUserId = adminFee.ModifyByUserId;
            fee.ModifyDate = adminFee.ModifyDate;
            fee.DeleteByUserId = adminFee.DeleteByUserId;
            fee.DeleteDate = adminFee.DeleteDate;
            fee.Deleted = adminFee.Deleted;

            // One variable is reused for every row built below; each loop points it at the row it
            // is working on before assigning values.
            FeeDisbursement feeDisbursement;

            // IsFlatFee, add special case for formula style flat fee
            if (adminFee.IsFlatFee || !adminFee.Formula.IsEmpty())
            {
                // A total row is built only for flat fees or when Formula is non-empty; the
                // calculated custom fixture has neither, so its rows come only from the lists.
                feeDisbursement = new FeeDisbursement();
                fee.FeeDisbursements.Add(feeDisbursement);

                // The total row takes the saved FeeDisbursementId, and a merged disbursement may
                // replace it later with its own id.
                feeDisbursement.Id = adminFee.FeeDisbursementId;
                feeDisbursement.FeeId = adminFee.FeeId;
                // The default name "Total" is what the disbursement merge and the later "total"
                // lookups search for, case-insensitively.
                feeDisbursement.VariableName = "Total"; // Must be total on the first one.

                if (adminFee.IsFlatFee)
                {
                    // A zero flat amount leaves the formula empty, so a Flat disbursement merged
                    // onto this row can fill it in later.
                    if (adminFee.FlatFeeAmount != decimal.Zero)
                    {
                        // decimal.ToString keeps the stored scale, so 50 gives "50" and 50.00
                        // gives "50.00", using the current culture.
                        feeDisbursement.FormulaFunction = adminFee.FlatFeeAmount.ToString();   //Okay for flat fees
                    }
                    feeDisbursement.AddToTotal = true; // Set to true.
                }
                else
                {
                    // Admin names are turned back into business names, for example "{Number of
                    // Pages}" becomes "{PageCount}".
                    feeDisbursement.FormulaFunction = AdminFee.TranslateVariablesToBusinessFee(adminFee.Formula);
                    feeDisbursement.AddToTotal = adminFee.AddToTotal;
                }

                //Handle the extra variables inputted for NTFD
                //VariableName need to also be used on the total line if using the FixTotal Variable.


                if (adminFee.NTFDVariableName.NullSafeTrimToLower() == "total")
                {
                    // Restores the exact spelling of the original total row name, such as "TOTAL"
                    // or " total ", which still matches "total" after trimming and lower-casing.
                    feeDisbursement.VariableName = adminFee.NTFDVariableName;
                }
                else if (adminFee.NTFDBlankTotalVariable)
                {
                    // When the original fee had no row named "total", the rebuilt total row gets
                    // an empty name to match.
                    feeDisbursement.VariableName = "";
                }

                // These NTFD copies are overwritten for the values the common assignments below
                // cover, if a disbursement later merges onto this row.
                feeDisbursement.VariableType = adminFee.NTFDVariableType;
                feeDisbursement.MinAmount = adminFee.NTFDMinAmount;
                feeDisbursement.MaxAmount = adminFee.NTFDMaxAmount;
                feeDisbursement.GlnumberId = adminFee.NTFDGlnumberId;
                feeDisbursement.BaseValue = adminFee.NTFDBaseValue;
                feeDisbursement.DateVariable = adminFee.NTFDDateVariable;
                feeDisbursement.ReportCategory = adminFee.NTFDReportCategory;
                feeDisbursement.Disburse = adminFee.NTFDDisburse;
                feeDisbursement.ShowToUser = adminFee.NTFDShowToUser;
                feeDisbursement.DisplayOrder = adminFee.NTFDDisplayOrder;
                feeDisbursement.CanDefer = adminFee.NTFDCanDefer;
                feeDisbursement.GlreMap = adminFee.NTFDGlreMap;
                feeDisbursement.GroupText = adminFee.NTFDGroupText;
                feeDisbursement.GroupCol = adminFee.NTFDGroupCol;
                feeDisbursement.GroupSequence = adminFee.NTFDGroupSequence;
                feeDisbursement.CreateByUserId = adminFee.NTFDCreateByUserId;
                feeDisbursement.CreateDate = adminFee.NTFDCreateDate;
                feeDisbursement.ModifyByUserId = adminFee.NTFDModifyByUserId;
                feeDisbursement.ModifyDate = adminFee.NTFDModifyDate;
                feeDisbursement.DeleteByUserId = adminFee.NTFDDeleteByUserId;
                feeDisbursement.DeleteDate = adminFee.NTFDDeleteDate;
                feeDisbursement.Deleted = adminFee.NTFDDeleted;
            }

            // ChildFormulas
            foreach (AdminFeeChildFormula childFormula in adminFee.ChildFormulas)
            {
                // Each child formula becomes its own row and keeps its untranslated name, for
                // example the three "break" rows of the stratified fixture.
                feeDisbursement = new FeeDisbursement();
                fee.FeeDisbursements.Add(feeDisbursement);

                feeDisbursement.FeeId = childFormula.FeeId;
                feeDisbursement.Id = childFormula.FeeDisbursementId;
                feeDisbursement.VariableType = (int)childFormula.VariableType;
                feeDisbursement.VariableName = childFormula.VariableName;
                // Child formulas are stored with admin names, so they are translated back here,
                // for example "Break({Number of Pages},5,4)" becomes "Break({PageCount},5,4)".
                feeDisbursement.FormulaFunction = AdminFee.TranslateVariablesToBusinessFee(childFormula.Formula);
                feeDisbursement.AddToTotal = childFormula.AddToTotal;
                feeDisbursement.MinAmount = childFormula.Min;
                feeDisbursement.MaxAmount = childFormula.Max;
                feeDisbursement.GlnumberId = childFormula.GlnumberId;
                feeDisbursement.BaseValue = childFormula.BaseValue;
                feeDisbursement.DateVariable = childFormula.DateVariable;
                feeDisbursement.ReportCategory = childFormula.ReportCategory;
                feeDisbursement.Disburse = childFormula.Disburse;
                feeDisbursement.ShowToUser = childFormula.ShowToUser;
                feeDisbursement.DisplayOrder = childFormula.DisplayOrder;
                feeDisbursement.CanDefer = childFormula.CanDefer;
                feeDisbursement.GlreMap = childFormula.GlreMap;
                feeDisbursement.GroupText = childFormula.GroupText;
                feeDisbursement.GroupCol = childFormula.GroupCol;
                feeDisbursement.GroupSequence = childFormula.GroupSequence;
                feeDisbursement.CreateByUserId = childFormula.CreateByUserId;
                feeDisbursement.CreateDate = childFormula.CreateDate;
                feeDisbursement.ModifyByUserId = childFormula.ModifyByUserId;
                feeDisbursement.ModifyDate = childFormula.ModifyDate;
                feeDisbursement.DeleteByUserId = childFormula.DeleteByUserId;
                feeDisbursement.DeleteDate = childFormula.DeleteDate;
                feeDisbursement.Deleted = childFormula.Deleted;
            }

            // Fields
            foreach (AdminFeeField customField in adminFee.Fields)
            {
                // Each field becomes its own row; field rows come after child formula rows, so a
                // name lookup by disbursements finds child formula rows first.
                feeDisbursement = new FeeDisbursement();
                fee.FeeDisbursements.Add(feeDisbursement);

                feeDisbursement.FeeId = customField.FeeId;
                feeDisbursement.Id = customField.FeeDisbursementId;
                feeDisbursement.VariableType = (int)customField.VariableType;
                // Same brace trick as in GetAdminFeeFromFee, in reverse: "Number of Pages" becomes
                // "PageCount". Names the translator does not know keep their text.
                feeDisbursement.VariableName = AdminFee.TranslateVariablesToBusinessFee("{" + customField.VariableName + "}")
                    .Replace("{", "").Replace("}", "");
                // A field's formula is empty when it came from GetAdminFeeFromFee, but text
                // entered on a hand-built field is still translated.
                feeDisbursement.FormulaFunction = AdminFee.TranslateVariablesToBusinessFee(customField.Formula);
                feeDisbursement.AddToTotal = customField.AddToTotal;
                feeDisbursement.MinAmount = customField.Min;
                feeDisbursement.MaxAmount = customField.Max;
                feeDisbursement.GlnumberId = customField.GlnumberId;
                feeDisbursement.BaseValue = customField.BaseValue;
                feeDisbursement.DateVariable = customField.DateVariable;
                feeDisbursement.ReportCategory = customField.ReportCategory;
                feeDisbursement.Disburse = customField.Disburse;
                feeDisbursement.ShowToUser = customField.ShowToUser;
                feeDisbursement.DisplayOrder = customField.DisplayOrder;
                feeDisbursement.CanDefer = customField.CanDefer;
                feeDisbursement.GlreMap = customField.GlreMap;
                feeDisbursement.GroupText = customField.GroupText;
                feeDisbursement.GroupCol = customField.GroupCol;
                feeDisbursement.GroupSequence = customField.GroupSequence;
                feeDisbursement.CreateByUserId = customField.CreateByUserId;
                feeDisbursement.CreateDate = customField.CreateDate;
                feeDisbursement.ModifyByUserId = customField.ModifyByUserId;
                feeDisbursement.ModifyDate = customField.ModifyDate;
                feeDisbursement.DeleteByUserId = customField.DeleteByUserId;
                feeDisbursement.DeleteDate = customField.DeleteDate;
                feeDisbursement.Deleted = customField.Deleted;
            }

            // Disbursements
            foreach (AdminFeeDisbursement adminDisbursement in adminFee.Disbursements)
            {
                //Some disbursements need to go onto the same line as the total.
                if (adminDisbursement.DisburseType == AdminFeeDisburseType.CustomVariable)
                {
                    //get the total line.
                    feeDisbursement = fee.FeeDisbursements.FirstOrDefault(t => t.VariableName == adminDisbursement.VariableName);

                    // A CustomVariable disbursement reuses the first row with exactly the same
                    // name, matched case-sensitively. Usually that is the child formula row that
                    // GetAdminFeeFromFee created for the same business row.
                    if (feeDisbursement == null || feeDisbursement.VariableName != adminDisbursement.VariableName)
                    {
                        // With no row of that name, a new row is added carrying only the name. Its
                        // formula is built below as a reference to itself.
                        feeDisbursement = new FeeDisbursement();
                        fee.FeeDisbursements.Add(feeDisbursement);
                        feeDisbursement.VariableName = adminDisbursement.VariableName;
                    }
                }

                else
                {
                    //Thing that need to go on the total line.
                    feeDisbursement = null;
                    // Percentage 1 marks the disbursement of the total row itself, so it targets
                    // the row named "total" in any casing, as in the stratified fixture.
                    if (adminDisbursement.DisburseType == AdminFeeDisburseType.Percentage && adminDisbursement.DisburseAmount == 1)
                    {
                        feeDisbursement = fee.FeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "total");
                    }
                    // A lone Flat disbursement also targets the total row; with two or more, as in
                    // the flat-disbursement fixture, each gets its own row.
                    if (adminDisbursement.DisburseType == AdminFeeDisburseType.Flat && adminFee.Disbursements.Count == 1)
                    {
                        feeDisbursement = fee.FeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "total");
                    }
                    // This runs last and overrides both checks above. With one disbursement and
                    // exactly one row, that row is chosen whatever its name: for example a single
                    // Percentage 0.5 setting and a lone total row.
                    if(adminFee.Disbursements.Count == 1 && fee.FeeDisbursements.Count == 1)
                    {
                        feeDisbursement = fee.FeeDisbursements.First();
                    }

                    // A new row is added when no target was found, or when the target is not named
                    // "total" and the total name was not deliberately blank. A target with an
                    // empty name is therefore accepted only when NTFDBlankTotalVariable is true.
                    if (feeDisbursement == null || (feeDisbursement.VariableName.NullSafeTrimToLower() != "total" && !adminFee.NTFDBlankTotalVariable))
                    {
                        feeDisbursement = new FeeDisbursement();

                        fee.FeeDisbursements.Add(feeDisbursement);

                        feeDisbursement.VariableName = adminDisbursement.VariableName;
                        // Formula text and AddToTotal are taken from the disbursement only for a
                        // newly created row; a reused row keeps its own values.
                        feeDisbursement.FormulaFunction = AdminFee.TranslateVariablesToAdminFee(adminDisbursement.FormulaFunction);
                        feeDisbursement.AddToTotal = adminDisbursement.AddToTotal;
                    }
                    else if(feeDisbursement != null && !adminDisbursement.VariableName.IsEmpty())
                    {
                        // A merged row takes the disbursement's name only when that name is
                        // non-empty, so the stratified total keeps "Total" because its
                        // disbursement has no name.
                        feeDisbursement.VariableName = adminDisbursement.VariableName;
                    }
                }
                // These assignments apply to both new and reused rows, so a merged row takes the
                // disbursement's FeeDisbursementId and the other values listed here, replacing
                // anything set earlier.
                feeDisbursement.FeeId = adminDisbursement.FeeId;
                feeDisbursement.Id = adminDisbursement.FeeDisbursementId;
                // Every row touched here is marked disbursed, which is how GetAdminFeeFromFee
                // knows to produce a disbursement entry for it again.
                feeDisbursement.Disburse = true; // Must be on, since were only adding disbursement settings.
                // The admin GLAccountId becomes the row's GlnumberId, the reverse of the forward
                // mapping.
                feeDisbursement.GlnumberId = adminDisbursement.GLAccountId;
                feeDisbursement.VariableType = adminDisbursement.VariableType;
                // On the total row these lines replace the NTFD values set earlier, so after a
                // merge the row's bounds and display settings come from the disbursement entry.
                feeDisbursement.MinAmount = adminDisbursement.MinAmount;
                feeDisbursement.MaxAmount = adminDisbursement.MaxAmount;
                feeDisbursement.BaseValue = adminDisbursement.BaseValue;
                feeDisbursement.DateVariable = adminDisbursement.DateVariable;
                feeDisbursement.ReportCategory = adminDisbursement.ReportCategory;
                feeDisbursement.ShowToUser = adminDisbursement.ShowToUser;
                feeDisbursement.DisplayOrder = adminDisbursement.DisplayOrder;
                feeDisbursement.CanDefer = adminDisbursement.CanDefer;
                feeDisbursement.GlreMap = adminDisbursement.GlreMap;
                feeDisbursement.GroupText = adminDisbursement.GroupText;
                feeDisbursement.GroupCol = adminDisbursement.GroupCol;
                feeDisbursement.GroupSequence = adminDisbursement.GroupSequence;
                feeDisbursement.CreateByUserId = adminDisbursement.CreateByUserId;
                feeDisbursement.CreateDate = adminDisbursement.CreateDate;
                feeDisbursement.ModifyByUserId = adminDisbursement.ModifyByUserId;
                feeDisbursement.ModifyDate = adminDisbursement.ModifyDate;
                feeDisbursement.DeleteByUserId = adminDisbursement.DeleteByUserId;
                feeDisbursement.DeleteDate = adminDisbursement.DeleteDate;
                feeDisbursement.Deleted = adminDisbursement.Deleted;

                // Build Formula
                if (feeDisbursement.FormulaFunction.IsEmpty())
                {
                    // A formula is generated only when the row still has none, so formulas that
                    // came from the total row, child formulas or the disbursement's own text are
                    // kept.
                    switch (adminDisbursement.DisburseType)
                    {
                        case AdminFeeDisburseType.Flat:
                            // A non-zero amount is written as plain text, for example 10 becomes
                            // "10", matching the flat disbursement fixture.
                            if (adminDisbursement.DisburseAmount != decimal.Zero)
                            {
                                feeDisbursement.FormulaFunction = adminDisbursement.DisburseAmount.ToString();
                            }
                            else
                            {
                                // For Flat 0 the disbursement's stored formula text is used
                                // instead, which may itself be null or empty.
                                feeDisbursement.FormulaFunction = adminDisbursement.FormulaFunction;
                            }
                            break;

                        case AdminFeeDisburseType.Percentage:
                            // TrimStart removes leading zeros, so 0.3 prints as "0.3", trims to
                            // ".3" and gives "{Total} * .3", which is what the forward parser
                            // reads back. An amount of 0 trims to an empty factor.
                            feeDisbursement.FormulaFunction = "{Total} * " + adminDisbursement.DisburseAmount.ToString().TrimStart('0');
                            break;

                        case AdminFeeDisburseType.CustomVariable:
                            // With no stored formula the row refers to its own name, for example
                            // "Recording" becomes "{Recording}".
                            feeDisbursement.FormulaFunction = "{" + adminDisbursement.VariableName + "}";
                            break;

                        default:
                            break;
                    }
                }
            }

            // Rows come out in the order they were built, which can differ from the original
            // business order; AreBusinessFeesEqual ignores order.
            return fee;
        }

        /// <summary>
        /// Renames business variable tokens to admin display names. The braces are part of each
        /// search string, so "{DateField1}" cannot match inside "{DateField10}", and text in any
        /// other form passes through unchanged.
        /// </summary>
        public static string TranslateVariablesToAdminFee(string formula)
        {
            // A null formula stays null instead of becoming an empty string.
            if (formula == null) { return null; }

            // string.Replace here is ordinal and case-sensitive, so "{pagecount}" is left as it
            // is.
            formula = formula.Replace("{PageCount}", "{Number of Pages}");
            formula = formula.Replace("{NameCount}", "{Name Count}");
            formula = formula.Replace("{Consideration1}", "{Consideration 1}");
            formula = formula.Replace("{Consideration2}", "{Consideration 2}");
            formula = formula.Replace("{FilingDate}", "{Filing Date}");
            formula = formula.Replace("{AcknowledgementDate}", "{Acknowledgement Date}");

            //Custom Fields
            for (int i = 1; i <= 20; i++)
            {
                // Custom slots are numbered 1 to 20 for each of the date, numeric and yes/no
                // types, so "{DateField7}" becomes "{Custom 7 Date}" while "{DateField21}" is left
                // untouched.
                formula = formula.Replace("{DateField" + i.ToString() + "}", "{Custom " + i.ToString() + " Date}");
                formula = formula.Replace("{NumericField" + i.ToString() + "}", "{Custom " + i.ToString() + " Number}");
                formula = formula.Replace("{BitField" + i.ToString() + "}", "{Custom " + i.ToString() + " Yes/No}");
            }

            return formula;
        }

        /// <summary>
        /// Exact inverse of TranslateVariablesToAdminFee for the same 66 tokens, so a formula that
        /// uses only business tokens comes back unchanged after going through both methods.
        /// </summary>
        public static string TranslateVariablesToBusinessFee(string formula)
        {
            // Null is returned as null here too.
            if (formula == null) { return null; }

            // Matching is again ordinal and case-sensitive, so "{number of pages}" is not
            // translated.
            formula = formula.Replace("{Number of Pages}", "{PageCount}");
            formula = formula.Replace("{Name Count}", "{NameCount}");
            formula = formula.Replace("{Consideration 1}", "{Consideration1}");
            formula = formula.Replace("{Consideration 2}", "{Consideration2}");
            formula = formula.Replace("{Filing Date}", "{FilingDate}");
            formula = formula.Replace("{Acknowledgement Date}", "{AcknowledgementDate}");

            //Custom Fields
            for (int i = 1; i <= 20; i++)
            {
                // "{Custom 3 Number}" becomes "{NumericField3}", and slot numbers above 20 are
                // left alone.
                formula = formula.Replace("{Custom " + i.ToString() + " Date}", "{DateField" + i.ToString() + "}");
                formula = formula.Replace("{Custom " + i.ToString() + " Number}", "{NumericField" + i.ToString() + "}");
                formula = formula.Replace("{Custom " + i.ToString() + " Yes/No}", "{BitField" + i.ToString() + "}");
            }

            return formula;
        }
        #endregion Conversion Methods



        #region Testing Methods

        /// <summary>
        /// Gets a simple flats fee as a business fee.
        /// </summary>
        /// <returns></returns>
        public static Fee GetBusinessFlatFee()
        {
            // Flat business fixture: a "Total" row with the fixed text "50", plus two disbursed
            // rows taking 30% and 70% of it.
            Fee businessFee = new Fee()
            {
                Id = 123,
                Active = true,
                Name = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };
            FeeDisbursement disbursement;

            // The total row is not disbursed, so GetAdminFeeFromFee records it only through the
            // header values and not as a disbursement entry.
            disbursement = new FeeDisbursement();
            disbursement.Id = 1001;
            disbursement.FeeId = 123;
            disbursement.VariableName = "Total";
            disbursement.FormulaFunction = "50";
            disbursement.AddToTotal = true;
            businessFee.FeeDisbursements.Add(disbursement);

            // "{Total} * .3" has a single brace, so it converts to Percentage 0.3, and converting
            // back yields the same text.
            disbursement = new FeeDisbursement();
            disbursement.Id = 1002;
            disbursement.FeeId = 123;
            disbursement.VariableName = "Clerk Total";
            disbursement.FormulaFunction = "{Total} * .3";
            disbursement.Disburse = true;
            disbursement.GlnumberId = 1;
            businessFee.FeeDisbursements.Add(disbursement);

            disbursement = new FeeDisbursement();
            disbursement.Id = 1003;
            disbursement.FeeId = 123;
            disbursement.VariableName = "State Total";
            disbursement.FormulaFunction = "{Total} * .7";
            disbursement.Disburse = true;
            disbursement.GlnumberId = 2;
            businessFee.FeeDisbursements.Add(disbursement);

            return businessFee;
        }

        public static AdminFee GetAdminFlatFee()
        {
            // Admin twin of the flat fixture: FlatFeeAmount 50 on total row 1001, plus two
            // Percentage entries. It has no fields or child formulas, because the business version
            // has no plain input rows.
            AdminFee adminFee = new AdminFee()
            {
                FeeId = 123,
                Active = true,
                IsFlatFee = true,
                FlatFeeAmount = 50,
                AddToTotal = true,
                FeeDisbursementId = 1001,
                FeeName = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };

            AdminFeeDisbursement disbursement;

            // Percentage 0.3 is not 1, and there are two entries, so the back conversion adds a
            // new "Clerk Total" row and builds "{Total} * .3" for it.
            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1002;
            disbursement.VariableName = "Clerk Total";
            disbursement.DisburseType = AdminFeeDisburseType.Percentage;
            disbursement.DisburseAmount = 0.3m;
            disbursement.GLAccountId = 1;
            adminFee.Disbursements.Add(disbursement);

            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1003;
            disbursement.VariableName = "State Total";
            disbursement.DisburseType = AdminFeeDisburseType.Percentage;
            disbursement.DisburseAmount = 0.7m;
            disbursement.GLAccountId = 2;
            adminFee.Disbursements.Add(disbursement);

            return adminFee;
        }


        /// <summary>
        /// Gets a fee that gets evaluated as a business fee, with a formula.
        /// NOT a business version of the admin fee version.
        /// </summary>
        /// <returns></returns>
        public static Fee GetBusinessCalculatedFee()
        {
            // Calculated business fixture: an input row "Line7" feeds the total formula "{Line7} *
            // 3 + 10", which is then split 30% and 70%.
            Fee businessFee = new Fee()
            {
                Id = 123,
                Active = true,
                Name = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };
            FeeDisbursement disbursement;

            // No formula, not disbursed and not named "total", so this row becomes an admin field.
            disbursement = new FeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.Id = 1001;
            disbursement.VariableName = "Line7";
            businessFee.FeeDisbursements.Add(disbursement);

            // Not disbursed, so the total formula travels only through the admin Formula header
            // and the NTFD values.
            disbursement = new FeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.Id = 1002;
            disbursement.VariableName = "Total";
            disbursement.FormulaFunction = "{Line7} * 3 + 10";
            disbursement.AddToTotal = true;
            businessFee.FeeDisbursements.Add(disbursement);

            disbursement = new FeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.Id = 1003;
            disbursement.VariableName = "Clerk Total";
            disbursement.FormulaFunction = "{Total} * .3";
            disbursement.Disburse = true;
            disbursement.GlnumberId = 1;
            businessFee.FeeDisbursements.Add(disbursement);

            disbursement = new FeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.Id = 1004;
            disbursement.VariableName = "State Total";
            disbursement.FormulaFunction = "{Total} * .7";
            disbursement.Disburse = true;
            disbursement.GlnumberId = 2;
            businessFee.FeeDisbursements.Add(disbursement);

            return businessFee;
        }

        public static AdminFee GetAdminCalculatedFee()
        {
            // Admin twin of the calculated fixture: Formula is set and IsFlatFee is false, so the
            // back conversion builds the total row from the formula.
            AdminFee adminFee = new AdminFee()
            {
                FeeId = 123,
                Active = true,
                IsFlatFee = false,
                AddToTotal = true,
                Formula = "{Line7} * 3 + 10",
                FeeDisbursementId = 1002,
                FeeName = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };
            AdminFeeField feild;
            AdminFeeDisbursement disbursement;

            // Field for the Line7 input, keeping the business row id 1001. "Line7" is not a
            // translated token, so the name is the same in both vocabularies.
            feild = new AdminFeeField();
            feild.FeeId = 123;
            feild.FeeDisbursementId = 1001;
            feild.VariableType = AdminFeeVariableType.Numeric;
            feild.VariableName = "Line7";
            adminFee.Fields.Add(feild);

            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1003;
            disbursement.VariableName = "Clerk Total";
            disbursement.DisburseType = AdminFeeDisburseType.Percentage;
            disbursement.DisburseAmount = 0.3m;
            disbursement.GLAccountId = 1;
            adminFee.Disbursements.Add(disbursement);

            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1004;
            disbursement.VariableName = "State Total";
            disbursement.DisburseType = AdminFeeDisburseType.Percentage;
            disbursement.DisburseAmount = 0.7m;
            disbursement.GLAccountId = 2;
            adminFee.Disbursements.Add(disbursement);

            return adminFee;
        }



        /// <summary>
        /// Gets a simple stratified fee.
        /// </summary>
        /// <returns></returns>
        public static Fee GetBusinessStratifiedFee()
        {
            // Stratified business fixture: an input value, three "break" rows with min and max
            // bounds, and a disbursed total row that references both.
            Fee businessFee = new Fee()
            {
                Id = 123,
                Active = true,
                Name = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };
            FeeDisbursement disbursement;

            //Variable
            disbursement = new FeeDisbursement();
            // Plain input row with no formula, so it becomes an admin field.
            disbursement.Id = 1001;
            disbursement.FeeId = 123;
            disbursement.VariableName = "AssessedValue";
            businessFee.FeeDisbursements.Add(disbursement);

            //Break
            disbursement = new FeeDisbursement();
            // The "break" rows have formulas but are not disbursed, so each becomes a child
            // formula, keeping its bounds and its untranslated name.
            disbursement.Id = 1002;
            disbursement.FeeId = 123;
            disbursement.VariableName = "break";
            disbursement.FormulaFunction = "2";
            disbursement.MinAmount = 1;
            disbursement.MaxAmount = 5;
            businessFee.FeeDisbursements.Add(disbursement);

            //Break
            disbursement = new FeeDisbursement();
            disbursement.Id = 1003;
            disbursement.FeeId = 123;
            disbursement.VariableName = "break";
            disbursement.FormulaFunction = "3";
            disbursement.MinAmount = 6;
            disbursement.MaxAmount = 9;
            businessFee.FeeDisbursements.Add(disbursement);

            //Break
            disbursement = new FeeDisbursement();
            disbursement.Id = 1004;
            disbursement.FeeId = 123;
            disbursement.VariableName = "break";
            disbursement.FormulaFunction = "5";
            disbursement.MinAmount = 10;
            disbursement.MaxAmount = 99999;
            businessFee.FeeDisbursements.Add(disbursement);

            //Total
            disbursement = new FeeDisbursement();
            // Disbursed total row with variables in its formula: it supplies the admin Formula and
            // is also recorded as a Percentage 1 disbursement.
            disbursement.Id = 1005;
            disbursement.FeeId = 123;
            disbursement.VariableName = "Total";
            disbursement.FormulaFunction = "Stratified( {AssessedValue} ,break)";
            disbursement.AddToTotal = true;
            disbursement.Disburse = true;
            disbursement.GlnumberId = 2;
            businessFee.FeeDisbursements.Add(disbursement);

            return businessFee;
        }

        public static AdminFee GetAdminStratifiedFee()
        {
            // Admin twin of the stratified fixture, with one field, three child formulas in
            // business order, and the total row's disbursement.
            AdminFee adminFee = new AdminFee()
            {
                FeeId = 123,
                Active = true,
                IsFlatFee = false,
                AddToTotal = true,
                Formula = "Stratified( {AssessedValue} ,break)",
                FeeDisbursementId = 1005,
                FeeName = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };
            AdminFeeField feild;
            AdminFeeChildFormula child;
            AdminFeeDisbursement disbursement;

            //Variable
            feild = new AdminFeeField();
            // Field for AssessedValue, matching business row 1001.
            feild.FeeId = 123;
            feild.FeeDisbursementId = 1001;
            feild.VariableType = AdminFeeVariableType.Numeric;
            feild.VariableName = "AssessedValue";
            adminFee.Fields.Add(feild);

            //Break
            child = new AdminFeeChildFormula();
            // Child formulas are compared by position, so their order here has to follow the order
            // of the business break rows.
            child.FeeId = 123;
            child.FeeDisbursementId = 1002;
            child.VariableName = "break";
            child.Formula = "2";
            child.Min = 1;
            child.Max = 5;
            adminFee.ChildFormulas.Add(child);

            //Break
            child = new AdminFeeChildFormula();
            child.FeeId = 123;
            child.FeeDisbursementId = 1003;
            child.VariableName = "break";
            child.Formula = "3";
            child.Min = 6;
            child.Max = 9;
            adminFee.ChildFormulas.Add(child);

            //Break
            child = new AdminFeeChildFormula();
            child.FeeId = 123;
            child.FeeDisbursementId = 1004;
            child.VariableName = "break";
            child.Formula = "5";
            child.Min = 10;
            child.Max = 99999;
            adminFee.ChildFormulas.Add(child);

            //Total
            disbursement = new AdminFeeDisbursement();
            // Percentage 1 on row 1005 merges back onto the rebuilt total row. It sets GlnumberId
            // 2 there and keeps the stratified formula.
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1005;
            disbursement.DisburseType = AdminFeeDisburseType.Percentage;
            disbursement.DisburseAmount = 1m;
            disbursement.GLAccountId = 2;
            adminFee.Disbursements.Add(disbursement);

            return adminFee;
        }


        /// <summary>
        /// Gets a simple smart calculated fee.
        /// </summary>
        /// <returns></returns>
        public static Fee GetBusinessCalculatedCustomFee()
        {
            // Business fixture with no total row: a page count input feeds five disbursed formula
            // rows, each posted to its own account.
            Fee businessFee = new Fee()
            {
                Id = 123,
                Active= true,
                Name = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };
            FeeDisbursement disbursement;

            //Variable
            disbursement = new FeeDisbursement();
            // "PageCount" converts to the admin field name "Number of Pages".
            disbursement.Id = 1001;
            disbursement.FeeId = 123;
            disbursement.VariableName = "PageCount";
            businessFee.FeeDisbursements.Add(disbursement);

            // Disbursed rows with a formula like this become a CustomVariable disbursement and a
            // child formula, both sharing row id 1002.
            disbursement = new FeeDisbursement();
            disbursement.Id = 1002;
            disbursement.FeeId = 123;
            disbursement.VariableName = "Recording";
            disbursement.FormulaFunction = "Break({PageCount},5,4)";
            disbursement.AddToTotal = true;
            disbursement.Disburse = true;
            disbursement.GlnumberId = 1;
            businessFee.FeeDisbursements.Add(disbursement);

            disbursement = new FeeDisbursement();
            disbursement.Id = 1003;
            disbursement.FeeId = 123;
            disbursement.VariableName = "Trust Fund";
            disbursement.FormulaFunction = "Break({PageCount},1,.5)";
            disbursement.AddToTotal = true;
            disbursement.Disburse = true;
            disbursement.GlnumberId = 2;
            businessFee.FeeDisbursements.Add(disbursement);

            disbursement = new FeeDisbursement();
            disbursement.Id = 1004;
            disbursement.FeeId = 123;
            disbursement.VariableName = "PRMTF";
            disbursement.FormulaFunction = "{PageCount} * 1.90";
            disbursement.AddToTotal = true;
            disbursement.Disburse = true;
            disbursement.GlnumberId = 3;
            businessFee.FeeDisbursements.Add(disbursement);

            disbursement = new FeeDisbursement();
            disbursement.Id = 1005;
            disbursement.FeeId = 123;
            disbursement.VariableName = "FACC";
            disbursement.FormulaFunction = "{PageCount} * 0.10";
            disbursement.AddToTotal = true;
            disbursement.Disburse = true;
            disbursement.GlnumberId = 4;
            businessFee.FeeDisbursements.Add(disbursement);

            disbursement = new FeeDisbursement();
            disbursement.Id = 1006;
            disbursement.FeeId = 123;
            disbursement.VariableName = "BCC";
            disbursement.FormulaFunction = "{PageCount} * 2.00";
            disbursement.AddToTotal = true;
            disbursement.Disburse = true;
            disbursement.GlnumberId = 5;
            businessFee.FeeDisbursements.Add(disbursement);

            return businessFee;
        }

        public static AdminFee GetAdminCalculatedCustomFee()
        {
            // Admin twin of the custom fixture. The empty Formula and the false IsFlatFee mean no
            // total row is rebuilt, and FeeDisbursementId is 0 because there is none.
            AdminFee adminFee = new AdminFee()
            {
                FeeId = 123,
                Active = true,
                IsFlatFee = false,
                AddToTotal = false,
                Formula = "",
                FeeDisbursementId = 0,
                FeeName = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };
            AdminFeeField feild;
            AdminFeeChildFormula child;
            AdminFeeDisbursement disbursement;

            // The field uses the admin display name, which the back conversion turns into
            // "PageCount".
            feild = new AdminFeeField();
            feild.FeeId = 123;
            feild.FeeDisbursementId = 1001;
            feild.VariableType = AdminFeeVariableType.Numeric;
            feild.VariableName = "Number of Pages";
            adminFee.Fields.Add(feild);

            // Child formulas hold the formula text in admin names, one for each disbursed business
            // row.
            child = new AdminFeeChildFormula();
            child.FeeId = 123;
            child.FeeDisbursementId = 1002;
            child.VariableName = "Recording";
            child.Formula = "Break({Number of Pages},5,4)";
            child.AddToTotal = true;
            child.Disburse = true;
            child.GlnumberId = 1;
            adminFee.ChildFormulas.Add(child);

            child = new AdminFeeChildFormula();
            child.FeeId = 123;
            child.FeeDisbursementId = 1003;
            child.VariableName = "Trust Fund";
            child.Formula = "Break({Number of Pages},1,.5)";
            child.AddToTotal = true;
            child.Disburse = true;
            child.GlnumberId = 2;
            adminFee.ChildFormulas.Add(child);

            child = new AdminFeeChildFormula();
            child.FeeId = 123;
            child.FeeDisbursementId = 1004;
            child.VariableName = "PRMTF";
            child.Formula = "{Number of Pages} * 1.90";
            child.AddToTotal = true;
            child.Disburse = true;
            child.GlnumberId = 3;
            adminFee.ChildFormulas.Add(child);

            child = new AdminFeeChildFormula();
            child.FeeId = 123;
            child.FeeDisbursementId = 1005;
            child.VariableName = "FACC";
            child.Formula = "{Number of Pages} * 0.10";
            child.AddToTotal = true;
            child.Disburse = true;
            child.GlnumberId = 4;
            adminFee.ChildFormulas.Add(child);

            child = new AdminFeeChildFormula();
            child.FeeId = 123;
            child.FeeDisbursementId = 1006;
            child.VariableName = "BCC";
            child.Formula = "{Number of Pages} * 2.00";
            child.AddToTotal = true;
            child.Disburse = true;
            child.GlnumberId = 5;
            adminFee.ChildFormulas.Add(child);

            // Each CustomVariable entry finds the child formula row of the same name and adds its
            // account and the disbursed flag to that row.
            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1002;
            disbursement.VariableName = "Recording";
            disbursement.DisburseType = AdminFeeDisburseType.CustomVariable;
            disbursement.GLAccountId = 1;
            adminFee.Disbursements.Add(disbursement);

            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1003;
            disbursement.VariableName = "Trust Fund";
            disbursement.DisburseType = AdminFeeDisburseType.CustomVariable;
            disbursement.GLAccountId = 2;
            adminFee.Disbursements.Add(disbursement);

            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1004;
            disbursement.VariableName = "PRMTF";
            disbursement.DisburseType = AdminFeeDisburseType.CustomVariable;
            disbursement.GLAccountId = 3;
            adminFee.Disbursements.Add(disbursement);

            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1005;
            disbursement.VariableName = "FACC";
            disbursement.DisburseType = AdminFeeDisburseType.CustomVariable;
            disbursement.GLAccountId = 4;
            adminFee.Disbursements.Add(disbursement);

            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1006;
            disbursement.VariableName = "BCC";
            disbursement.DisburseType = AdminFeeDisburseType.CustomVariable;
            disbursement.GLAccountId = 5;
            adminFee.Disbursements.Add(disbursement);

            return adminFee;
        }


        /// <summary>
        /// Gets a flat fee with flat disbursements.
        /// </summary>
        /// <returns></returns>
        public static Fee GetBusinessCalculatedFlatDisFee()
        {
            // Flat fee whose disbursements are fixed amounts, 10 and 40, rather than percentages
            // of the 50 total.
            Fee businessFee = new Fee()
            {
                Id = 123,
                Active = true,
                Name = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };
            FeeDisbursement disbursement;

            disbursement = new FeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.Id = 1001;
            disbursement.VariableName = "Total";
            disbursement.FormulaFunction = "50";
            disbursement.AddToTotal = true;
            businessFee.FeeDisbursements.Add(disbursement);

            // "10" has no braces, so it converts to Flat 10.
            disbursement = new FeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.Id = 1002;
            disbursement.VariableName = "Clerk Total";
            disbursement.FormulaFunction = "10";
            disbursement.Disburse = true;
            disbursement.GlnumberId = 1;
            businessFee.FeeDisbursements.Add(disbursement);

            disbursement = new FeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.Id = 1003;
            disbursement.VariableName = "State Total";
            disbursement.FormulaFunction = "40";
            disbursement.Disburse = true;
            disbursement.GlnumberId = 2;
            businessFee.FeeDisbursements.Add(disbursement);

            return businessFee;
        }

        public static AdminFee GetAdminCalculatedFlatDisFee()
        {
            // Admin twin with two Flat entries. Because there are two, neither merges onto the
            // total row, and each rebuilds its own row from its amount.
            AdminFee adminFee = new AdminFee()
            {
                FeeId = 123,
                Active = true,
                IsFlatFee = true,
                AddToTotal = true,
                FlatFeeAmount = 50,
                FeeDisbursementId = 1001,
                FeeName = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };

            AdminFeeDisbursement disbursement;

            // DisburseAmount 10 turns back into the formula text "10" on a new "Clerk Total" row.
            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1002;
            disbursement.VariableName = "Clerk Total";
            disbursement.DisburseType = AdminFeeDisburseType.Flat;
            disbursement.DisburseAmount = 10;
            disbursement.GLAccountId = 1;
            adminFee.Disbursements.Add(disbursement);

            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1003;
            disbursement.VariableName = "State Total";
            disbursement.DisburseType = AdminFeeDisburseType.Flat;
            disbursement.DisburseAmount = 40;
            disbursement.GLAccountId = 2;
            adminFee.Disbursements.Add(disbursement);

            return adminFee;
        }

        public static AdminFee GetAdminCustomFieldsFee()
        {
            // Hand-built admin fee with one unnamed, empty child formula and a single Flat
            // disbursement; TestFeeClassConversions does not use it.
            AdminFee adminFee = new AdminFee()
            {
                FeeId = 123,
                Active = true,
                IsFlatFee = false,
                AddToTotal = true,
                FeeDisbursementId = 1001,
                FeeName = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };
            AdminFeeDisbursement disbursement;
            // The child becomes a row with an empty name, so it is the only row when the single
            // disbursement looks for a target.
            AdminFeeChildFormula child = new AdminFeeChildFormula();
            child.VariableName = "";
            adminFee.ChildFormulas.Add(child);

            // As the lone Flat entry, this first looks for a "total" row, then picks the only row,
            // but rejects it because its empty name is not "total" and NTFDBlankTotalVariable is
            // false. A new "Clerk Total" row with formula "10" results.
            disbursement = new AdminFeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.FeeDisbursementId = 1002;
            disbursement.VariableName = "Clerk Total";
            disbursement.DisburseType = AdminFeeDisburseType.Flat;
            disbursement.DisburseAmount = 10;
            disbursement.GLAccountId = 1;
            adminFee.Disbursements.Add(disbursement);

            return adminFee;
        }


        public static Fee GetBusinessEscrowDepositFee()
        {
            // Single-row fee with no row named "total". The one disbursed row has the formula "0",
            // which converts to Flat 0 and keeps "0" as its stored formula text.
            Fee businessFee = new Fee()
            {
                Id = 123,
                Active = true,
                Name = "Escrow Deposit Fee",
                ProgramControl = "Test Progamcontrol Value"
            };
            FeeDisbursement disbursement;

            // BaseValue is zero, so the formula "0" is not rewritten, and the Flat 0 back
            // conversion falls back to the stored text "0".
            disbursement = new FeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.Id = 1001;
            disbursement.VariableName = "Escrow Deposit";
            disbursement.FormulaFunction = "0";
            disbursement.AddToTotal = true;
            disbursement.Disburse = true;
            businessFee.FeeDisbursements.Add(disbursement);

            return businessFee;
        }

        public static Fee GetBusinessNoTotalFee()
        {
            // Fee with two fixed disbursed rows and no "total" row, so its admin form has
            // NTFDBlankTotalVariable set to true.
            Fee businessFee = new Fee()
            {
                Id = 123,
                Active = true,
                Name = "Test Fee Name",
                ProgramControl = "Test Progamcontrol Value"
            };
            FeeDisbursement disbursement;

            // "30" has no braces, so it becomes a Flat 30 disbursement; the "State Total" row
            // below becomes Flat 20 in the same way.
            disbursement = new FeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.Id = 1003;
            disbursement.VariableName = "Clerk Total";
            disbursement.FormulaFunction = "30";
            disbursement.AddToTotal = true;
            disbursement.Disburse = true;
            disbursement.GlnumberId = 1;
            businessFee.FeeDisbursements.Add(disbursement);

            disbursement = new FeeDisbursement();
            disbursement.FeeId = 123;
            disbursement.Id = 1004;
            disbursement.VariableName = "State Total";
            disbursement.FormulaFunction = "20";
            disbursement.AddToTotal = true;
            disbursement.Disburse = true;
            disbursement.GlnumberId = 2;
            businessFee.FeeDisbursements.Add(disbursement);

            return businessFee;
        }
        #endregion Testing Methods
    }

}

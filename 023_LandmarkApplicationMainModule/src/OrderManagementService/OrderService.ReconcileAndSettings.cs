/*
 * Records cashier or supervisor reconciliation on a closeout and saves it. For supervisor actions
 * it also sets system payments and keeps one over/short general ledger entry for the closeout's
 * day, which exists only while every closeout of that day is supervisor-reconciled. A payment type
 * counts as using a payment provider when its program control code matches a fixed code list. User
 * preferences, settings and lookup lists are read from repositories on first access and then kept
 * in instance fields.
 */
#region Namespace Directives

using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;

using FENRIZA.Domain.Core;
using Landmark.Infrastructure.CrossCutting.Utility;

using Setting = Landmark.Domain.MainModule.Entities.Setting;
using System.Data.Entity;
using Landmark.Infrastructure.CrossCutting.Annotate;



#endregion


namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        public void SetCloseoutReconciled(Closeout closeout, bool reconciled, bool isSupervisor)
        {
            // The day is taken before any field changes, and a missing CloseoutDate becomes
            // DateTime.MinValue's date; it selects the day's closeouts and ledger rows below.
            var closeoutDate = (closeout.CloseoutDate ?? DateTime.MinValue).Date;
            
            // One timestamp serves every reconciled date set in this call, so a cashier date
            // copied from the supervisor date is exactly equal to it.
            var dateTime = _globalRepository.GetCurrentDateTime();

            if (isSupervisor)
            {
                // The old supervisor date is kept so that an un-reconcile can tell whether the
                // cashier date was copied from it.
                var previousSupervisorReconciledDate = closeout.SupervisorReconciledDate;
                closeout.SupervisorReconciled = reconciled;
                closeout.SupervisorUserId = reconciled ? _connection.UserID : (long?)null;
                closeout.SupervisorReconciledDate = reconciled ? dateTime : (DateTime?)null;

                // Supervisor reconciliation implies cashier reconciliation, but an existing
                // cashier date is kept rather than overwritten.
                if (reconciled)
                {
                    if (closeout.CashierReconciledDate == null)
                    {
                        closeout.CashierReconciledDate = closeout.SupervisorReconciledDate;
                    }

                    closeout.CashierReconciled = true;
                }
                else
                {
                    // An equal date means the supervisor step set it, so that step is undone.
                    // Example: the cashier was never reconciled and the supervisor reconciles at
                    // 10:00, so both dates are 10:00; un-reconciling clears both. If the cashier
                    // had reconciled at 9:00, the cashier's values stay.
                    if (closeout.CashierReconciledDate == previousSupervisorReconciledDate)
                    {
                        closeout.CashierReconciledDate = null;
                        closeout.CashierReconciled = false;
                    }
                }
            }
            else
            {
                // The cashier path changes only cashier fields and never touches supervisor state.
                closeout.CashierReconciled = reconciled;
                closeout.CashierReconciledDate = reconciled ? dateTime : (DateTime?)null;
            }
            
            // Saving happens for both roles before any ledger work.
            SaveCloseout(closeout);

            // create General Ledger entries
            if (isSupervisor)
            {
                // Only supervisor changes lead to system payments and ledger updates.
                SetSystemPaymentsForCloseout(closeout);

                if (!Setting.GetSkipEndOfDayGLEntry)
                {

                    var closeouts = _receiptsForOrderRepository.GetCloseoutsForDay(closeoutDate);
                    // With no closeouts for the day, no ledger rows are added or removed.
                    if (closeouts.Count() > 0)
                    {
                        // Both codes are compared with ProgramControl after trimming and
                        // upper-casing.
                        var overPayment = Convert.ToString(OverageShortage.Payment).ToUpper();
                        var overFee = Convert.ToString(OverageShortage.Fee).ToUpper();
                        // get our fee calc initialized
                        if (FeeCalculation.Fees == null)
                            InitFeeCalculationClass(false);
                        var overShortFee = FeeCalculation.Fees.FirstOrDefault(x =>
                            x.ProgramControl.NullSafeTrimToUpper() == overFee);

                        var overShortPaymentType =
                            PaymentTypes.Where(x => x.ProgramControl.NullSafeTrimToUpper() == overPayment).FirstOrDefault();

                        // A missing fee or payment type gives id 0, which skips all ledger
                        // handling below.
                        var feeID = overShortFee != null ? overShortFee.Id : 0;

                        var paymenTypeID = overShortPaymentType != null ? overShortPaymentType.Id : 0;
                        if (feeID > 0 && paymenTypeID > 0)
                        {
                            // If any closeout of the day is not supervisor-reconciled, the else
                            // branch only deletes, so un-reconciling one closeout removes the
                            // day's entry.
                            if (closeouts.All(x => x.SupervisorReconciled.GetValueOrDefault()))
                            {
                                // get rid of existing records if they are there
                                List<ReceiptGL> currentGLs = _receiptGLRepository.GetFilteredElements(
                                        x => x.FeeId == feeID && x.PaymentTypeId == paymenTypeID &&
                                             DbFunctions.TruncateTime(x.ReceiptDate) == closeoutDate)
                                    .ToList();
                                if (currentGLs != null)
                                {
                                    foreach (var glForDelete in currentGLs)
                                    {
                                        // Each removal is committed on its own before the next
                                        // one.
                                        _receiptGLRepository.Remove(glForDelete);
                                        _receiptGLRepository.UnitOfWork.CommitAndRefreshChanges();
                                    }
                                }

                                var newReceiptGL = new ReceiptGL();
                                // The amount sums check and cash over/short across all of the
                                // day's closeouts, with nulls as 0. Example: 5.00 + -2.50 and 0 +
                                // 0 give 2.50.
                                newReceiptGL.Amount = closeouts.Sum(x => x.ChecksOverShort.GetValueOrDefault() + x.CashOverShort.GetValueOrDefault());
                                newReceiptGL.PaymentTypeId = paymenTypeID;
                                // The full CloseoutDate is stored, while matching above compares
                                // only the truncated date, so a later call still finds this row.
                                newReceiptGL.ReceiptDate = closeout.CloseoutDate;
                                newReceiptGL.FeeId = feeID;
                                // FeeGLId comes from the first disbursing fee disbursement with a
                                // positive GL number; without one it is left unset.
                                if (overShortFee.FeeDisbursements != null &&
                                    overShortFee.FeeDisbursements.Count(t => t.GLNumberId.GetValueOrDefault() > 0 && t.Disburse) > 0)
                                {
                                    newReceiptGL.FeeGLId =
                                        overShortFee.FeeDisbursements.FirstOrDefault(t =>
                                            t.GLNumberId.GetValueOrDefault() > 0 && t.Disburse).GLNumberId.GetValueOrDefault();
                                }

                                // A payment type without a GL number gives PaymentGLId 0.
                                newReceiptGL.PaymentGLId = overShortPaymentType.GLNumberId.GetValueOrDefault();
                                _receiptGLRepository.Add(newReceiptGL);
                                _receiptGLRepository.UnitOfWork.CommitAndRefreshChanges();
                            }
                            else
                            {
                                // delete any records out there if other conditions aren't met.
                                List<ReceiptGL> currentGLs = _receiptGLRepository.GetFilteredElements(
                                        x => x.FeeId == feeID && x.PaymentTypeId == paymenTypeID &&
                                             DbFunctions.TruncateTime(x.ReceiptDate) == closeoutDate)
                                    .ToList();
                                if (currentGLs != null)
                                {
                                    foreach (var glForDelete in currentGLs)
                                    {
                                        _receiptGLRepository.Remove(glForDelete);
                                        _receiptGLRepository.UnitOfWork.CommitAndRefreshChanges();
                                    }
                                }


                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Gives false for a null id, an id with no matching payment type, or a payment type whose
        /// code is not in the list.
        /// </summary>
        public bool PaymentTypeUsesPaymentProvider(long? paymentTypeId)
        {
            bool usesPaymentProvider = false;
            if (paymentTypeId.HasValue)
            {
                var paymentTypesUsingProviders = new[]
                {
                    "CREDITONLINE",
                    "CREDITCARDEMF",
                    "ECHECK",
                    "CREDITONLINEEXTERNAL",
                    "CHECKONLINEEXTERNAL",
                    "CREDITONLINEEMV"
                };

                // A null paymentType here makes every CheckPaymentType call false.
                var paymentType =
                    PaymentTypes.Where(x => x.Id == paymentTypeId.GetValueOrDefault() & paymentTypeId.HasValue).FirstOrDefault();
                // The loop stops at the first matching code.
                foreach (var checkCodeValue in paymentTypesUsingProviders)
                {
                    if (CheckPaymentType(paymentType, checkCodeValue))
                    {
                        usesPaymentProvider = true;
                        break;
                    }
                }
            }

            return usesPaymentProvider;
        }

        /// <summary>
        /// The check is false for a null payment type; otherwise both codes are trimmed and
        /// upper-cased, so case and surrounding spaces are ignored.
        /// </summary>
        public static bool CheckPaymentType(PaymentType paymentType, string paymentTypeString)
        {
            return paymentType != null &&
                   paymentType.ProgramControl.NullSafeTrim().ToUpper() == paymentTypeString.NullSafeTrim().ToUpper();
        }

        public List<UserPreference> UserImagePreferences
        {
            get
            {
                // When loading throws, the field stays null: this access returns null and the next
                // one tries again.
                if (_userImagePreferences == null)
                {
                    try
                    {
                        _userImagePreferences = _globalUserPreferenceRepository.GetAll().ToList();
                    }
                    catch (Exception)
                    {
                        // don't fail, go ahead and ignore to protect against this failing during updating
                        // new version updates
                    }
                }

                return _userImagePreferences;
            }
        }

        /// <summary>
        /// The retriever is built from all settings on first access and reused by later calls
        /// through this instance.
        /// </summary>
        private Setting.Retriever Setting
        {
            get
            {
                if (_retriever == null)
                {
                    _retriever = new Setting.Retriever(_settingRepository.GetAll().ToList());
                }
                return _retriever;
            }
        }

        /// <summary>
        /// Lookup data is read in full on first access and reused after that, like Setting.
        /// </summary>
        private LookupListRetriever LookupRetriever
        {
            get
            {
                if (_lookupRetriever == null)
                {
                    _lookupRetriever = new LookupListRetriever(_lookupRepository.GetAll().ToList());
                }
                return _lookupRetriever;
            }
        }
    }
}

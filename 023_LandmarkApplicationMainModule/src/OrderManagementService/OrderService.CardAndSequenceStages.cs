/*
 * Runs two stages of posting charges for an order, each only for the PostCharges operation and
 * only while the order's stage is below that stage's threshold, so a rerun skips a stage whose
 * threshold was already passed. Each stage works inside a serializable transaction from the
 * repository: it does its work, commits the unit of work, then commits the transaction. Any
 * exception is logged and handed to HandlePostException together with the open transaction, and
 * its result is returned in place of the entity.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Transactions;
using AutoMapper;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {

        public ReceiptPostParams ProcessCreditCardStage(ReceiptPostParams entity)
        {
            if (entity.GLOperation == ReceiptGLOperation.PostCharges && entity.Order.OrderStage < OrderPostStage.OrderStaged)
            {
                TraceLogging.LogInfo(string.Format("ProcessCreditCardStage - START Order={0}", entity.Order.Id));
                TransactionScope transaction = null;
                try
                {
                    transaction = _orderRepository.BeginTransaction(IsolationLevel.Serializable);
                    // Starts from online credit payments that carry CreditInfo and are not
                    // external cards.
                    var capturePayments = entity.Receipt.ReceiptPayments.Where(x => x.CreditInfo != null && FeeCalculation.CheckPaymentType(x.PaymentTypeId ?? 0, "creditonline", false) && !FeeCalculation.IsExternalCreditCard(x.PaymentTypeId)).ToList();
                    //Get all the credit payment tokens
                    var capturePaymentTokens = entity.Receipt.ReceiptPayments.Where(m => m.PaymentToken.NullSafeTrim() != string.Empty && m.ReferenceNumber.NullSafeTrim() == string.Empty);
                    // This loop only adds anything if at least one payment has a token but no
                    // reference number. The added set is the same "creditonlinetoken" payments on
                    // every pass, and the Id check stops later passes from adding them again.
                    foreach (var capturePaymentToken in capturePaymentTokens)
                    {
                        foreach (var creditCapturePayments in entity.Receipt.ReceiptPayments.Where(x => FeeCalculation.CheckPaymentType(x.PaymentTypeId ?? 0, "creditonlinetoken", false)))
                        {
                            //Skip duplicates
                            if (!capturePayments.Any(t => t.Id == creditCapturePayments.Id))
                                capturePayments.Add(creditCapturePayments);
                        }
                    }
                    // Card failures come back as Receipt.ProcessMessage rather than as an
                    // exception. They are rethrown here so the catch path handles the transaction.
                    ProcessCreditCardPayments(entity.Receipt, entity.Order, capturePayments, null, true, entity.Location, entity.LoggedInUser);
                    if (!string.IsNullOrWhiteSpace(entity.Receipt.ProcessMessage))
                        throw new CreditCardException(entity.Receipt.ProcessMessage);
                    if (entity.PayCreditCardBeforePost)
                    {
                        // Payments that got a reference number have their token replaced with the
                        // paid amount. For example, 25.50 gives "paid:25.50", and a null amount
                        // gives "paid:0".
                        foreach (var payment in capturePayments)
                        {
                            if (!payment.ReferenceNumber.IsEmpty())
                                payment.PaymentToken = "paid:" + payment.PaymentAmount.GetValueOrDefault();
                        }
                        // In this branch the order stage is left unchanged, so a later run still
                        // enters this stage.
                        entity.Order.DeletePrePaymentSuspense();
                        _orderRepository.Modify(entity.Order);
                    }
                    else
                        entity.Order.OrderStage = OrderPostStage.OrderStaged;
                    // Pending changes are saved before the transaction commits, so they fall
                    // inside its scope.
                    _orderRepository.UnitOfWork.CommitAndRefreshChanges();
                    _orderRepository.CommitTransaction(transaction);
                    TraceLogging.LogInfo(string.Format("ProcessCreditCardStage - END Order={0}", entity.Order.Id));
                }
                catch (Exception ex)
                {
                    TraceLogging.LogInfo(string.Format("ProcessCreditCardStage - ERROR Order={0}", entity.Order.Id));
                    // The END log is skipped, and the caller gets whatever HandlePostException
                    // returns.
                    return HandlePostException(entity, 0, transaction, ex);
                }
            }
            // When the guard fails, the entity comes back untouched.
            return entity;
        }

        private ReceiptPostParams AssignSequenceNumbersStage(ReceiptPostParams entity)
        {
            // Runs only before the order reaches the CreditCardPayments stage.
            if (entity.GLOperation == ReceiptGLOperation.PostCharges && entity.Order.OrderStage < OrderPostStage.CreditCardPayments)
            {
                TraceLogging.LogInfo(string.Format("AssignSequenceNumbersStage - START Order={0}", entity.Order.Id));
                TransactionScope transaction = null;
                try
                {
                    transaction = _orderRepository.BeginTransaction(IsolationLevel.Serializable);
                    AssignSequenceNumbers(entity.Order, false, entity.Location, false);
                    //Assign Receipt Number information
                    if (entity.Receipt.ReceiptNumber == 0 || entity.Receipt.ReceiptNumber == null)
                    {
                        // A receipt number is assigned only when it is 0 or null, so a rerun keeps
                        // the existing number. Outside credit card fees are updated only in that
                        // same case.
                        AssignReceiptNumber(entity.Receipt);
                        UpdatePaymentsWithOutSideCreditCardFees(entity.Receipt);
                    }
                    AssignFeeSequenceNumbers(entity.Order);
                    // Moving the stage forward makes a later call skip this stage.
                    entity.Order.OrderStage = OrderPostStage.CreditCardPayments;
                    _orderRepository.UnitOfWork.CommitAndRefreshChanges();
                    _orderRepository.CommitTransaction(transaction);
                    TraceLogging.LogInfo(string.Format("AssignSequenceNumbersStage - END Order={0}", entity.Order.Id));
                }
                catch (Exception ex)
                {
                    TraceLogging.LogInfo(string.Format("AssignSequenceNumbersStage - ERROR Order={0}", entity.Order.Id));
                    // Returns the result of HandlePostException instead of the entity, as the card
                    // stage does.
                    return HandlePostException(entity, 0, transaction, ex);
                }
            }
            return entity;
        }
    }
}

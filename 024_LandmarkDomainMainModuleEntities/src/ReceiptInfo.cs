/*
 * Works out how much of a receipt was paid through payment types marked as deferred, and moves
 * those deferred amounts onto another order. The AmountPaidByDeferred overloads nest: the
 * order-level one sums over documents, which sum over fees, which sum over disbursements. Only the
 * disbursement level reads the receipt's GL lines, adding those whose disbursement id matches and
 * whose payment type is deferred. Every method judges deferral against the payment-type list given
 * to the constructor. AddDeferredFeesToOrder uses these sums to add two copies of each fee that
 * has a deferred amount, one carrying that amount and one its negative, and then points the
 * deferred payments at the target order.
 */
using System;
using System.Collections.Generic;

using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities
{
    public class ReceiptInfo
    {
        /// <summary>
        /// The list is kept as given and searched by Id on every deferral check; with an empty list
        /// no GL line or payment counts as deferred.
        /// </summary>
        public ReceiptInfo(List<PaymentType> paymentTypes)
        {
            _paymenTypes = paymentTypes;
        }

        private readonly List<PaymentType> _paymenTypes; 

        /// <summary>
        /// Totals the deferred amount across every document of the params' first order
        /// (entity.Order); it returns 0 when there are no documents.
        /// </summary>
        public decimal AmountPaidByDeferred(ReceiptPostParams entity)
        {
            decimal ret = 0;

            foreach (var doc in entity.Order.Documents)
            {
                ret += AmountPaidByDeferred(entity, doc);
            }

            return ret;
        }

        public decimal AmountPaidByDeferred(ReceiptPostParams entity, Document doc)
        {
            decimal ret = 0;

            foreach (var docFee in doc.DocumentFees)
            {
                ret += AmountPaidByDeferred(entity, docFee);
            }

            return ret;
        }

        public decimal AmountPaidByDeferred(ReceiptPostParams entity, DocumentFee docFee)
        {
            decimal ret = 0;

            foreach (var feeDisb in docFee.DocumentFeeDisbursements)
            {
                ret += AmountPaidByDeferred(entity, feeDisb);
            }

            return ret;
        }

        /// <summary>
        /// Sums only GL lines tied to this disbursement's Id, and a null Amount adds 0. For
        /// example, GL lines of 30 (deferred type) and 20 (non-deferred type) on the same
        /// disbursement give 30.
        /// </summary>
        public decimal AmountPaidByDeferred(ReceiptPostParams entity, DocumentFeeDisbursement feeDisbursement)
        {
            decimal ret = 0;

            foreach (var gl in entity.Receipt.ReceiptGLs)
            {
                if (gl.DocumentFeeDisbursementId == feeDisbursement.Id &&  IsGLPaidByDeferred(gl))
                {
                    ret += gl.Amount.GetValueOrDefault();
                }
            }

            return ret;
        }

        public bool IsGLPaidByDeferred(ReceiptGL gl)
        {
            PaymentType paymentType = null;
            // A missing or non-positive payment type id is never deferred, so the list is not
            // searched. Otherwise the first payment type with a matching Id is used, and its
            // ProgramControl is compared case-insensitively after NullSafeTrim; an id with no
            // matching type gives false.
            if (gl.PaymentTypeId.GetValueOrDefault(0) > 0)
            {
                foreach (var p in _paymenTypes)
                {
                    if (p.Id == gl.PaymentTypeId.GetValueOrDefault(0))
                    {
                        paymentType = p;
                        break;
                    }
                }

                if (paymentType != null && paymentType.ProgramControl.NullSafeTrim().ToLower() == "deferred")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies the same rule as IsGLPaidByDeferred, this time to a receipt payment's type.
        /// </summary>
        public bool IsPaymentDeferred(ReceiptPayment payment)
        {
            PaymentType paymentType = null;
            if (payment.PaymentTypeId.GetValueOrDefault(0) > 0)
            {
                foreach (var p in _paymenTypes)
                {
                    if (p.Id == payment.PaymentTypeId.GetValueOrDefault(0))
                    {
                        paymentType = p;
                        break;
                    }
                }

                if (paymentType != null && paymentType.ProgramControl.NullSafeTrim().ToLower() == "deferred")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Marks each disbursement of the fee as overridden and clears AmountPaid. OverridenAmount
        /// is set to the amount the receipt's deferred GL lines paid on that disbursement, negated
        /// when reverseValue is true. For example, a disbursement with 30 deferred gets 30, or -30
        /// when reversed. Because amounts are matched by disbursement Id, AddDeferredFeesToOrder
        /// calls this before WipeClonesIds.
        /// </summary>
        public void SetDeferredAmountOnFee(ReceiptPostParams entity, DocumentFee newFee, bool reverseValue=false)
        {
            foreach (var feeDisb in newFee.DocumentFeeDisbursements)
            {
                if (reverseValue)
                {
                    feeDisb.OverridenAmount = AmountPaidByDeferred(entity, feeDisb)* -1;
                }
                else
                {
                    feeDisb.OverridenAmount = AmountPaidByDeferred(entity, feeDisb);
                }

                feeDisb.AmountPaid = 0;
                feeDisb.Overriden = true;
            }
        }

        public void AddDeferredFeesToOrder(List<ReceiptPostParams> entities, Order order)
        {
            // The target order must already be saved, because its Id is written onto the deferred
            // payments below.
            if (order.Id == 0) throw new Exception("Cannot add to deferred, order not saved");

            // An order without documents gets a new document, because UpdateFees at the end works
            // on Documents[0].
            if (order.Documents == null || order.Documents.Count == 0)
            {
                order.Documents.Add(new Document {DocType = new DocumentType {Category = 1}});
            }

            foreach (var entity in entities)
            {
                foreach (var doc in entity.Order.Documents)
                {
                    foreach (var docFee in doc.DocumentFees)
                    {
                        // Only fees with a positive deferred amount are moved. Each one produces
                        // two fees on the target order, one carrying the deferred amounts and one
                        // carrying them negated.
                        if (AmountPaidByDeferred(entity, docFee) > 0)
                        {
                            var newFee = docFee.Clone(false);
                            // DeferredOrderId records the order the fee came from on both copies.
                            newFee.DeferredOrderId = entity.Order.Id;

                            #region Disb

                            // Add a copy of the fee with the amount paid before          
                            SetDeferredAmountOnFee(entity, newFee, false);

                            newFee.WipeClonesIds();
                            order.AddFee(newFee);
                            #endregion
                            #region InverseDisb

                            // Add a new fee with the same values as the original fee to inverse the entries
                            // created when the initial post happened.
                            var feeInv = docFee.Clone(false);
                            feeInv.DeferredOrderId = entity.Order.Id;
                            SetDeferredAmountOnFee(entity, feeInv, true);

                            feeInv.WipeClonesIds();
                            order.AddFee(feeInv);

                            #endregion
                        }
                    }
                }

                // Deferred payments are tied to the target order and get its Id appended to their
                // reference number. For example, reference "ABC" with order 42 becomes "ABC 42",
                // and a null reference becomes just "42" after the trim.
                foreach (var payment in entity.Receipt.ReceiptPayments)
                {
                    if (IsPaymentDeferred(payment))
                    {
                        payment.InvoiceOrderId = order.Id;
                        payment.ReferenceNumber = (payment.ReferenceNumber + " " + order.Id);
                        payment.ReferenceNumber = payment.ReferenceNumber.Trim();
                    }
                }
            }

            // Fees are recalculated on the first document only, once all entities have been
            // processed.
            DocumentExtensions.UpdateFees(order.Documents[0]);
        }


    }
}

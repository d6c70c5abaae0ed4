/*
 * Builds orders for web users and deletes stored orders together with the rows attached to them.
 * The two monthly-order methods and the cart method each copy a web user's contact and address
 * data onto an order from GetNewOrder. The monthly methods also add one document carrying one fee
 * whose quantity is the number of months. The cart method first tries the repository's stored cart
 * and then, through GetIfTalnofenTables, decides whether to load document records for it. The
 * purge methods remove an order's child rows before the rows they belong to, with one commit per
 * order.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        /// <summary>
        /// Builds a monthly-payment order for a sub-user. It differs from GetWebUserMonthlyOrder
        /// only in reading the sub-subscriber fee code setting, in upper-casing that code once
        /// beforehand, and in querying fees through GetFilteredElements instead of loading them
        /// all.
        /// </summary>
        public Order GetWebSubUserMonthlyOrder(long webUserId, int months)
        {
            // create a new order
            var order = GetNewOrder();

            // marked as a cart order
            order.TransactionType = 0;
            order.WebUserId = webUserId;
            // The long id is narrowed to int for the repository lookup.
            var webUser = this._webUserRepository.ById((int)webUserId);

            // A user with no agent gets AgentId 0.
            order.AgentId = webUser.AgentId ?? 0;
            // A company name, when present, becomes the contact. Otherwise the trimmed full name
            // is used, so FirstName "Ann" with an empty LastName gives "Ann", and null name parts
            // concatenate as empty strings.
            if (webUser.CompanyName.IsEmpty())
                order.ContactName = (webUser.FirstName + " " + webUser.LastName).Trim();
            else
                order.ContactName = webUser.CompanyName;

            order.AttentionTo = (webUser.FirstName + " " + webUser.LastName).Trim();
            order.Address1 = webUser.AddressLine1;
            order.Address2 = webUser.AddressLine2;
            order.City = webUser.City;
            order.State = webUser.State;
            order.Zip = webUser.ZipCode;
            order.PhoneNumber = webUser.PhoneNumber;
            order.Email = webUser.Email;
            order.OrderSource = "ECommerce Website";
            order.ReturnCode = "ECommerce Website";
            // One document is added here, and it carries the single monthly fee.
            var document = order.AddDocument();
            document.Category = 1;
            // A document type is set only when a subscriber payment document code is configured
            // and some type's upper-cased code equals it. The configured value is compared exactly
            // as returned, so it matches only when it is already upper case. Otherwise
            // DocumentTypeId keeps its default.
            if (!Setting.GetSubscriberPaymentDocCode().IsEmpty())
            {
                var documentType =
                    this.DocumentTypes.FirstOrDefault(
                        t =>
                            t.Code != null && t.Code.ToUpper() == Setting.GetSubscriberPaymentDocCode());
                if (documentType != null)
                {
                    document.DocumentTypeId = documentType.Id;
                }
            }

            var orderPayment = DocumentFee.CreateNew();
            var feeCode = Setting.GetSubSubscriberPaymentFeeCode().ToUpper();
            // Both sides are upper-cased, so "monthly" in the settings matches a fee coded
            // "MONTHLY". When no fee matches, FeeId is left null.
            var monthlyFee = this._feeRepository.GetFilteredElements(t => t.Code != null && t.Code.ToUpper() == feeCode).FirstOrDefault();
            orderPayment.FeeId = monthlyFee?.Id;
            document.DocumentFees.Add(orderPayment);
            // The fee is attached to the document before fee calculation is initialised and
            // checked. Quantity is set after CheckDocumentFee, so any quantity that check assigns
            // is replaced by months, for example 12, before UpdateFees runs.
            InitFeeCalculationClass(false);
            FeeCalculation.CheckDocumentFee(orderPayment);
            orderPayment.Quantity = months;
            document.UpdateFees();
            return order;
        }

        /// <summary>
        /// Builds the same one-document, one-fee order as the sub-user version, but uses the
        /// subscriber payment fee code. It loads every fee and filters in memory, reading and
        /// upper-casing the setting again for each fee tested.
        /// </summary>
        public Order GetWebUserMonthlyOrder(long webUserId, int months)
        {
            // create a new order
            var order = GetNewOrder();
            // marked as a cart order
            order.TransactionType = 0;
            order.WebUserId = webUserId;
            var webUser = this._webUserRepository.ById((int)webUserId);
            order.AgentId = webUser.AgentId ?? 0;
            if (webUser.CompanyName.IsEmpty())
                order.ContactName = (webUser.FirstName + " " + webUser.LastName).Trim();
            else
                order.ContactName = webUser.CompanyName;

            order.AttentionTo = (webUser.FirstName + " " + webUser.LastName).Trim();
            order.Address1 = webUser.AddressLine1;
            order.Address2 = webUser.AddressLine2;
            order.City = webUser.City;
            order.State = webUser.State;
            order.Zip = webUser.ZipCode;
            order.PhoneNumber = webUser.PhoneNumber;
            order.Email = webUser.Email;
            order.OrderSource = "ECommerce Website";
            order.ReturnCode = "ECommerce Website";
            var document = order.AddDocument();
            document.Category = 1;
            if (!Setting.GetSubscriberPaymentDocCode().IsEmpty())
            {
                var documentType =
                    this.DocumentTypes.FirstOrDefault(
                        t =>
                            t.Code != null && t.Code.ToUpper() == Setting.GetSubscriberPaymentDocCode());
                if (documentType != null)
                {
                    document.DocumentTypeId = documentType.Id;
                }
            }

            var orderPayment = DocumentFee.CreateNew();
            var monthlyFee =
                this._feeRepository.GetAll().FirstOrDefault(
                    t => t.Code != null && t.Code.ToUpper() == Setting.GetSubscriberPaymentFeeCode().ToUpper());
            orderPayment.FeeId = monthlyFee?.Id;
            document.DocumentFees.Add(orderPayment);
            InitFeeCalculationClass(false);
            FeeCalculation.CheckDocumentFee(orderPayment);
            orderPayment.Quantity = months;
            document.UpdateFees();
            return order;
        }

        public bool GetIfTalnofenTables()
        {
            bool useTalnofenTables = false;
            // A missing or unparsable connection flag is read as false, so the Talnofen tables stay
            // off unless the flag parses to true and TalnofenExport is also set.
            bool.TryParse(this._connection.WebUsesTalnofenTabels, out useTalnofenTables);
            return useTalnofenTables && Setting.TalnofenExport;
        }
        /// <summary>
        /// Returns the user's stored cart order, or a new order built from the web user's profile
        /// when no stored cart fits. The three ECommerceTimer fields record how long the repository
        /// fetch, the order creation and the document-type step took.
        /// </summary>
        public Order GetWebUserCartOrder(long webUserId)
        {
            var startTime = DateTime.Now;
            var order = this._orderRepository.GetWebUserCartOrder(webUserId);
            var endTime = DateTime.Now;
            var elapsed = endTime.Subtract(startTime);
            // Placeholder {1} is milliseconds and {0} is seconds, so 1.5 seconds elapsed reads as
            // 1500 milliseconds followed by 1.5 seconds in parentheses.
            var timerString = string.Format("{1} Miliseconds  ({0} Seconds)", elapsed.TotalSeconds, elapsed.TotalMilliseconds);
            if (order != null)
            {
                order.ECommerceTimerGetCartFromRepository = timerString;
            }
            // A stored cart that belongs to another user is replaced. GetValueOrDefault turns a
            // missing WebUserId into 0, which fails the match for any nonzero id.
            if (order == null || order.WebUserId.GetValueOrDefault() != webUserId)
            {
                startTime = DateTime.Now;
                // create a new order
                order = GetNewOrder();
                // marked as a cart order
                order.TransactionType = 1;
                order.WebUserId = webUserId;
                var webUser = this._webUserRepository.ById((int)webUserId);
                // An unknown web user yields null instead of an order, so callers of this method
                // must handle null.
                if (webUser == null)
                    return null;
                order.AgentId = webUser.AgentId ?? 0;
                if (webUser.CompanyName.IsEmpty())
                    order.ContactName = (webUser.FirstName + " " + webUser.LastName).Trim();
                else
                    order.ContactName = webUser.CompanyName;

                order.AttentionTo = (webUser.FirstName + " " + webUser.LastName).Trim();
                order.Address1 = webUser.AddressLine1;
                order.Address2 = webUser.AddressLine2;
                order.City = webUser.City;
                order.State = webUser.State;
                order.Zip = webUser.ZipCode;
                order.PhoneNumber = webUser.PhoneNumber;
                order.Email = webUser.Email;
                order.OrderSource = "ECommerce Website";
                order.ReturnCode = "ECommerce Website";

                // This timer covers GetNewOrder, the user lookup and the field copying.
                endTime = DateTime.Now;
                elapsed = endTime.Subtract(startTime);
                timerString = string.Format("{1} Miliseconds  ({0} Seconds)", elapsed.TotalSeconds, elapsed.TotalMilliseconds);
                order.ECommerceTimerGetCartCreateOrder = timerString;
            }

            // Talnofen document records are loaded only for documents that carry a
            // SearchDocumentId; a new order gets an empty list.
            if (this.GetIfTalnofenTables())
            {
                // Loading all Document GAs for the order into entity Order.DocumentGAs
                // So the full list can be shown on view
                order.DocumentGAs = this._gaDocumentGARepository.GetByGAIds(order.Documents.Where(x => x.SearchDocumentId.HasValue).Select(x => x.SearchDocumentId.Value).ToList());
            }

            // Assign document type to document when coming from the cart
            startTime = DateTime.Now;
            // SetDocType runs on every order returned, stored or new, after any Talnofen records
            // are loaded.
            this.SetDocType(order);
            endTime = DateTime.Now;
            elapsed = endTime.Subtract(startTime);
            timerString = string.Format("{1} Miliseconds  ({0} Seconds)", elapsed.TotalSeconds, elapsed.TotalMilliseconds);
            order.ECommerceTimerGetCartSetDocType = timerString;

            return order;
        }
        /// <summary>
        /// Purges the ids in list order, each with its own commit. An id with no stored order is
        /// skipped.
        /// </summary>
        public void PerformPurgeForOrdersById(List<long> ids)
        {
            foreach(var id in ids)
            {
                PerformPurgeForOrderById(id);
            }
        }
        /// <summary>
        /// Removes the order's suspenses, then each document with its fees, disbursements, legals,
        /// names, images, references and queues. It then removes the order's receipt with its
        /// payments and receipt orders, and finally the order's queues and the order itself. Every
        /// collection is walked from its last index down, so the remaining indexes stay valid even
        /// if a removal shrinks the list being walked.
        /// </summary>
        public void PerformPurgeForOrderById(long id)
        {
            var o = this._orderRepository.ById((int)id);
            if(o != null)
            {
                // delete suspenses
                if(o.Suspenses != null && o.Suspenses.Count()>0)
                {
                    for (int i = o.Suspenses.Count() - 1; i >= 0; i--)
                    {
                        this._suspenseRepository.Remove(o.Suspenses[i]);
                    }
                }
                if (o.Documents != null && o.Documents.Count() > 0)
                {
                    for (int i = o.Documents.Count() - 1; i >= 0; i--)
                    {
                        var d = o.Documents[i];
                        if(d.DocumentFees != null && d.DocumentFees.Count()>0)
                        {
                            for (int j = d.DocumentFees.Count() - 1; j >= 0; j--)
                            {
                                var df = d.DocumentFees[j];
                                // Disbursements go before their fee, and fees before their
                                // document, so each child is removed ahead of the row it hangs
                                // from.
                                if (df.DocumentFeeDisbursements != null && df.DocumentFeeDisbursements.Count() > 0)
                                {
                                    for (int k = df.DocumentFeeDisbursements.Count() - 1; k >= 0; k--)
                                    {
                                        this._documentFeeDisbursementRepository.Remove(df.DocumentFeeDisbursements[k]);
                                    }
                                }
                                this._documentFeeRepository.Remove(df);
                            }
                        }
                        if (d.DocumentLegals != null && d.DocumentLegals.Count() > 0)
                        {
                            for (int j = d.DocumentLegals.Count() - 1; j >= 0; j--)
                            {
                                this._documentLegalRepository.Remove(d.DocumentLegals[j]);
                            }
                        }
                        if (d.DocumentNames != null && d.DocumentNames.Count() > 0)
                        {
                            for (int j = d.DocumentNames.Count() - 1; j >= 0; j--)
                            {
                                this._documentNameRepository.Remove(d.DocumentNames[j]);
                            }
                        }
                        if (d.DocumentImages != null && d.DocumentImages.Count() > 0)
                        {
                            for (int j = d.DocumentImages.Count() - 1; j >= 0; j--)
                            {
                                this._documentImageRepository.Remove(d.DocumentImages[j]);
                            }
                        }
                        if (d.DocumentReferences != null && d.DocumentReferences.Count() > 0)
                        {
                            for (int j = d.DocumentReferences.Count() - 1; j >= 0; j--)
                            {
                                this._documentReferenceRepository.Remove(d.DocumentReferences[j]);
                            }
                        }
                        if (d.Queues != null && d.Queues.Count() > 0)
                        {
                            for (int j = d.Queues.Count() - 1; j >= 0; j--)
                            {
                                this._queueRepository.Remove(d.Queues[j]);
                            }
                        }
                        
                        // The document is removed only after all six of its child collections have
                        // been emptied.
                        this._documentRepository.Remove(d);
                    }
                }
                // Only the one receipt returned for this order is removed, and only after its
                // payments and receipt orders.
                var r = GetReceiptForOrder(o == null ? 0 : o.Id, false);
                if (r != null)
                {
                    if (r.ReceiptPayments != null && r.ReceiptPayments.Count() > 0)
                    {
                        for (int i = r.ReceiptPayments.Count() - 1; i >= 0; i--)
                        {
                            this._receiptPaymentRepository.Remove(r.ReceiptPayments[i]);
                        }
                    }
                    if (r.ReceiptOrders != null && r.ReceiptOrders.Count() > 0)
                    {
                        for (int i = r.ReceiptOrders.Count() - 1; i >= 0; i--)
                        {
                            this._receiptOrderRepository.Remove(r.ReceiptOrders[i]);
                        }
                    }
                    this._receiptRepository.Remove(r);
                }
                if (o.Queues != null && o.Queues.Count() > 0)
                {
                    for (int i = o.Queues.Count() - 1; i >= 0; i--)
                    {
                        this._queueRepository.Remove(o.Queues[i]);
                    }
                }
                // The order is removed last, and a single CommitAndRefreshChanges saves every
                // removal queued above for this order.
                this._orderRepository.Remove(o);
                this._orderRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }
    }
}

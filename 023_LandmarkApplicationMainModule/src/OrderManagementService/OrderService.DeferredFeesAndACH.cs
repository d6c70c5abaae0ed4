/*
 * Stores and loads document images, links deferred fees to invoice orders, posts and unposts ACH
 * receipts, and wraps several repository queries. File bytes go either to a local repository or to
 * an image service proxy that is created on first use and cached in _imageSvc for both saving and
 * loading, with both paths retried after a delay. AddDeferredFeesToOrder gathers receipts of an
 * agent's deferred orders, hands them with the invoice order to ReceiptInfo, writes an offset
 * payment and saves everything in one serializable transaction; RemoveDeferredFeesFromOrder
 * reverses that link. ACH requests are dispatched by process type, and the remaining members add
 * workstation, position or accounting-link data to repository results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;
using System.Transactions;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        /// <summary>
        /// Writes the bytes to share/file, using the local repository when no image service address
        /// is set and the remote service otherwise; failures are retried and rethrown once retries
        /// run out.
        /// </summary>
        private void SaveFile(string share, string file, byte[] ba)
        {
            // A read-only user returns silently, so callers cannot tell that nothing was written.
            if (LandmarkConnection.ReadOnlyUser)
                return;

            // i counts failed attempts; with a retry count of 3 the loop makes up to four
            // attempts, delaying after the first three failures.
            var i = 0;
            do
            {
                try
                {
                    // An empty endpoint address selects the direct repository path and skips the
                    // proxy entirely.
                    if (_connection.imageservice_endpoint_address.IsEmpty())
                        _documentImageRepository.SaveFile(share, file, ba);
                    else
                    {
                        // The proxy is created once and kept in _imageSvc, so GetFile and later
                        // saves reuse the same instance.
                        if (_imageSvc == null)
                            _imageSvc = ImageServiceProxy.ImageProxyHelper.GetImageService(_connection);

                        // In token mode the service security token is sent when it holds text;
                        // otherwise the connection's own security token is used as the fallback.
                        if (Setting.ImageServiceUseToken)
                            _imageSvc.SaveFileWithToken(share, file, ba, _connection.UserName,
                                string.IsNullOrWhiteSpace(_connection.ServiceSecurityToken)
                                    ? _connection.SecurityToken
                                    : _connection.ServiceSecurityToken);
                        else
                        {
                            _imageSvc.SaveFile(share, file, ba);
                        }
                    }

                    // Returning here ends the retry loop on the first successful save.
                    return;
                }
                catch (Exception ex)
                {
                    // After the last allowed retry the failure is logged with the share and file
                    // and rethrown wrapped, keeping the original as the inner exception.
                    if (i >= TimeDelay.DefaultNumberofRetries)
                    {
                        TraceLogging.LogInfo("SaveFile - " + share + file + " Exception=" + ex.ToString());
                        throw new Exception("SaveFile: " + ex.Message, ex);
                    }

                    // The counter is incremented before the delay, so the first wait uses attempt
                    // 1 and later waits use higher attempt numbers.
                    TimeDelay.ProcessTimeDelay(++i);
                }
            } while (true);
        }

        /// <summary>
        /// Loads file bytes by the same repository-or-service choice as SaveFile, but a failed
        /// service call yields an error image or null instead of a retry.
        /// </summary>
        private byte[] GetFile(string file, bool suppressErrorImage = false)
        {
            TraceLogging.LogInfo("GetFile - " + file);

            var i = 0;
            byte[] result;
            do
            {
                try
                {
                    // The repository path passes suppressErrorImage through and leaves the loop
                    // with whatever the repository returns.
                    if (_connection.imageservice_endpoint_address.IsEmpty())
                    {
                        result = _documentImageRepository.GetFile(file,
                            suppressErrorImage: suppressErrorImage);
                        break;
                    }

                    // Only failures up to and including proxy creation reach the outer catch and
                    // are retried.
                    if (_imageSvc == null)
                        _imageSvc = ImageServiceProxy.ImageProxyHelper.GetImageService(_connection);

                    // Errors from the service call itself are handled here and never reach the
                    // retry logic, so a single service failure ends the loop.
                    try
                    {
                        if (Setting.ImageServiceUseToken)
                            result = _imageSvc.GetFileWithToken(file,
                                _connection.UserName,
                                string.IsNullOrWhiteSpace(_connection.ServiceSecurityToken)
                                    ? _connection.SecurityToken
                                    : _connection.ServiceSecurityToken);
                        else
                            result = _imageSvc.GetFile(file);
                    }
                    catch (Exception ex)
                    {
                        // The message puts the exception text on its own line below the fixed
                        // prefix.
                        var errorMsg =
                            string.Format("Image was not returned for the following reason: {0}{1} ",
                                Environment.NewLine, ex.Message);

                        if (!errorMsg.IsEmpty())
                            TraceLogging.LogInfo("OrderService.GetFile Error = " + errorMsg);

                        // Unless suppressed, the caller receives a generated TIFF showing the
                        // error text in place of the image; with suppression the result is null.
                        if (!string.IsNullOrWhiteSpace(errorMsg) &&
                            !suppressErrorImage)
                            result = Tiff.CreateCustomMsgTiff(errorMsg, true);
                        else
                            result = null;
                    }

                    break;
                }
                catch (Exception ex)
                {
                    // Exhausted retries log the file name and rethrow wrapped, matching SaveFile.
                    if (i >= TimeDelay.DefaultNumberofRetries)
                    {
                        TraceLogging.LogInfo("GetFile - " + file + " Exception=" + ex.ToString());
                        throw new Exception("GetFile: " + ex.Message, ex);
                    }

                    TimeDelay.ProcessTimeDelay(++i);
                }
            } while (true);

            return result;
        }


        /// <summary>
        /// Returns WatermarkText only when the ABCpdf watermark setting is on and
        /// ShouldShowWatermarkOnImage approves this document for the user and web user; otherwise
        /// an empty string.
        /// </summary>
        private string UseAbcpdfToWaterMark(Document doc, long userId, long webuserId)
        {
            var result = string.Empty;
            if (Setting.GetUseAbcpdfToWaterMark() && ShouldShowWatermarkOnImage(doc.Id, userId, webuserId))
                result = WatermarkText;

            return result;
        }

        /// <summary>
        /// Wraps one order and its receipt (which may be null) in a ReceiptPostParams for saving,
        /// with the logged-in user as poster.
        /// </summary>
        private ReceiptPostParams GetReceiptEntityForDeferred(Order order, Receipt receipt)
        {
            var entity = new ReceiptPostParams {Receipt = receipt};
            var orders = new List<Order>();
            orders.Add(order);
            entity.Orders = orders;
            // Order is read back from the one-item Orders list just assigned, so it refers to the
            // order passed in.
            entity.Order.DataInGoodState = true;
            entity.LoggedInUser = _connection.UserID;
            // NoAction keeps these receipt saves from performing any GL operation.
            entity.GLOperation = ReceiptGLOperation.NoAction;
            return entity;
        }

        /// <summary>
        /// Builds one post entity per deferred order that the invoice order pays for, each carrying
        /// that order's current receipt.
        /// </summary>
        private List<ReceiptPostParams> GetReceiptsForDeferredInvoiceOrder(Order invoiceOrder)
        {
            var receipts = new List<ReceiptPostParams>();
            ReceiptPostParams entity;
            Order deferredOrder;
            // Order ids come from the invoice order itself rather than from a repository query.
            foreach (var orderID in invoiceOrder.GetDeferredOrdersBeingPaidByThisOrder())
            {
                deferredOrder = GetOrder(orderID, false);
                entity = GetReceiptEntityForDeferred(deferredOrder,
                    GetReceiptForOrder(deferredOrder == null ? 0 : deferredOrder.Id, false));
                receipts.Add(entity);
            }

            return receipts;
        }

        /// <summary>
        /// Same as the invoice version, but the deferred order ids come from the repository for the
        /// whole agent.
        /// </summary>
        private List<ReceiptPostParams> GetReceiptsForDeferred(long agentID)
        {
            var receipts = new List<ReceiptPostParams>();
            ReceiptPostParams entity;
            Order deferredOrder;
            foreach (var orderID in GetDeferredOrders(agentID))
            {
                deferredOrder = GetOrder(orderID, false);
                entity = GetReceiptEntityForDeferred(deferredOrder,
                    GetReceiptForOrder(deferredOrder == null ? 0 : deferredOrder.Id, false));
                receipts.Add(entity);
            }

            return receipts;
        }

        /// <summary>
        /// Narrows the agent's deferred orders using the given order id; the repository decides how
        /// that id filters them.
        /// </summary>
        private List<ReceiptPostParams> GetReceiptsForDeferred(long agentID, long OrderID)
        {
            var receipts = new List<ReceiptPostParams>();
            ReceiptPostParams entity;
            Order deferredOrder;
            foreach (var orderID in GetDeferredOrders(agentID, OrderID))
            {
                deferredOrder = GetOrder(orderID, false);
                entity = GetReceiptEntityForDeferred(deferredOrder,
                    GetReceiptForOrder(deferredOrder == null ? 0 : deferredOrder.Id, false));
                receipts.Add(entity);
            }

            return receipts;
        }

        private List<long> GetDeferredOrders(long agentID)
        {
            return _receiptsForOrderRepository.GetDeferredOrders(agentID);
        }

        private List<long> GetDeferredOrders(long agentID, long orderID)
        {
            return _receiptsForOrderRepository.GetDeferredOrders(agentID, orderID);
        }

        /// <summary>
        /// Links an agent's deferred orders to the invoice order in entity, or removes that link
        /// when RemoveDeferredFees is set, saving all changed receipts inside one serializable
        /// transaction.
        /// </summary>
        public ReceiptPostParams AddDeferredFeesToOrder(ReceiptPostParams entity)
        {
            // The removal path runs in its own transaction, so none is opened here for it.
            if (entity.RemoveDeferredFees)
                return RemoveDeferredFeesFromOrder(entity);

            ReceiptPostParams result = null;

            // Serializable isolation keeps concurrent callers from linking the same deferred
            // orders while this runs; any exception rolls everything back and is rethrown.
            var trn = _paymentTypeRepository.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                List<ReceiptPostParams> receipts;
                // The first call takes every deferred order of the agent, later calls pass the
                // invoice order id to the repository; a missing agent id becomes 0.
                if (entity.IsInitialDeferredOrderCall)
                    receipts = GetReceiptsForDeferred(entity.Order.AgentId.GetValueOrDefault(0));
                else receipts = GetReceiptsForDeferred(entity.Order.AgentId.GetValueOrDefault(0), entity.Order.Id);
                // ReceiptInfo receives the deferred receipts and the invoice order, and the save
                // loop below writes those same receipt objects afterwards.
                new ReceiptInfo(PaymentTypes).AddDeferredFeesToOrder(receipts, entity.Order);
                // The invoice order is wrapped with a null receipt and saved once before
                // AddDeferredPaymentToReceipt, which reads result.Receipt.
                result = GetReceiptEntityForDeferred(entity.Order, null);
                SaveOrderReceipt(result);
                // Replaces any earlier deferred payment with a single offset sized to the order's
                // fees.
                AddDeferredPaymentToReceipt(result);

                // A second save persists the offset payment added just above.
                SaveOrderReceipt(result);

                // Each deferred order's receipt is saved as left by ReceiptInfo.
                foreach (var receipt in receipts)
                {
                    SaveOrderReceipt(receipt);
                }

                // Commit happens only after the invoice receipt and all deferred receipts are
                // saved.
                _paymentTypeRepository.CommitTransaction(trn);
            }
            catch (Exception)
            {
                _paymentTypeRepository.RollBackTransaction(trn);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Undoes AddDeferredFeesToOrder for param.Order inside one serializable transaction:
        /// detaches deferred payments from the deferred orders, clears document fees and deletes
        /// deferred payments from the invoice receipt.
        /// </summary>
        public ReceiptPostParams RemoveDeferredFeesFromOrder(ReceiptPostParams param)
        {
            ReceiptPostParams result = null;

            var trn = _paymentTypeRepository.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                // Works from the deferred orders this invoice order currently pays for.
                var receipts = GetReceiptsForDeferredInvoiceOrder(param.Order);
                foreach (var r in receipts)
                {
                    // Deferred payments are detached by zeroing InvoiceOrderId and blanking
                    // ReferenceNumber; other payment types are left as they are.
                    foreach (var payment in r.Receipt.ReceiptPayments)
                    {
                        if (FeeCalculation.IsPaymentDeferred(payment))
                        {
                            payment.InvoiceOrderId = 0;
                            payment.ReferenceNumber = "";
                        }
                    }
                    SaveOrderReceipt(r);
                }
                // Clearing every document's fees removes the fees that had been added to the
                // invoice order.
                foreach (var doc in param.Order.Documents)
                {
                    doc.DocumentFees.Clear();
                }
                // Iterating from the end lets items be removed without shifting the indexes still
                // to be checked.
                for (var i = param.Receipt.ReceiptPayments.Count - 1; i >= 0; i--)
                {
                    if (FeeCalculation.IsPaymentDeferred(param.Receipt.ReceiptPayments[i]))
                    {
                        param.Receipt.ReceiptPayments.Remove(param.Receipt.ReceiptPayments[i]);
                    }
                }
                SaveOrderReceipt(param);

                // A fresh entity for the order with a null receipt is saved and returned, as in
                // the add path.
                result = GetReceiptEntityForDeferred(param.Order, null);
                SaveOrderReceipt(result);

                _paymentTypeRepository.CommitTransaction(trn);
            }
            catch (Exception)
            {
                _paymentTypeRepository.RollBackTransaction(trn);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Makes the receipt hold at most one deferred offset: existing deferred payments are
        /// removed, then one negative payment equal to the order's positive fees is added.
        /// </summary>
        private void AddDeferredPaymentToReceipt(ReceiptPostParams entity)
        {
            var paymentType = FeeCalculation.GetDeferredPayment();
            // A missing deferred payment type throws, which rolls back the caller's transaction.
            if (paymentType == null)
                throw new Exception("Deferred Payment Missing");
            // Backward iteration keeps removal from skipping elements; running this twice leaves
            // one offset rather than two.
            for (var i = entity.Receipt.ReceiptPayments.Count - 1; i >= 0; i--)
            {
                if (FeeCalculation.IsPaymentDeferred(entity.Receipt.ReceiptPayments[i]))
                    entity.Receipt.ReceiptPayments.Remove(entity.Receipt.ReceiptPayments[i]);
            }

            // With positive fees totalling 35 the receipt gets a payment of -35 labelled
            // "(Offset)"; a total of zero or less adds nothing.
            if (entity.Order.TotalFeesPositiveValuesOnly() > 0)
                entity.Receipt.AddPayment(paymentType, -1 * entity.Order.TotalFeesPositiveValuesOnly(),
                    "(Offset)");
        }

        /// <summary>
        /// Lazily builds and caches the active Misc document types, one per code and sorted by
        /// code, minus the first whose code starts with "PA".
        /// </summary>
        public List<DocumentType> MiscDocumentTypes
        {
            get
            {
                // The list is computed once per service instance and never rebuilt here, so later
                // changes to DocumentTypes are not seen.
                if (_miscdocumentTypes == null)
                {
                    var categoryTypeToFilter = DocTypeCategory.Misc;
                    // Types whose Active is null count as inactive; for duplicate codes the first
                    // in DocumentTypes order wins.
                    _miscdocumentTypes = DocumentTypes
                        .Where(t => t.DocCategory == categoryTypeToFilter && (t.Active ?? false))
                        .GroupBy(c => c.Code)
                        .Select(grp => grp.First())
                        .OrderBy(x => x.Code)
                        .ToList();
                    if (categoryTypeToFilter == DocTypeCategory.Misc)
                    {
                        // ToUpper makes the prefix test case-insensitive; only one matching entry
                        // is removed.
                        var passportFee = _miscdocumentTypes.Where(x => x.Code.ToUpper().StartsWith("PA"))
                            .FirstOrDefault();
                        if (passportFee != null)
                            _miscdocumentTypes.Remove(passportFee);
                    }
                }

                return _miscdocumentTypes;
            }
        }

        /// <summary>
        /// Groups paper queue items by bin, one BinItem per bin listing its order ids, with blank
        /// bins labelled "Transactions".
        /// </summary>
        public List<BinItem> GetOrdersInBins(PaperQueueType queue)
        {
            // Padding keys to 50 characters with leading zeros sorts numeric bins by value, so "9"
            // comes before "10"; a null bin pads to all zeros.
            return GetPaperQueueItems(queue)
                .GroupBy(x => x.Bin).OrderBy(x => (x.Key ?? "").PadLeft(50, '0')).Select(x => new BinItem
                {
                    Bin = string.IsNullOrWhiteSpace(x.Key) ? "Transactions" : x.Key,
                    Orders = x.Select(y => new BinOrderItem
                    {
                        OrderId = y.OrderId
                    }).ToList()
                }).ToList();
        }

        /// <summary>
        /// Dispatches by ACH process; the two queries return repository results, while posting,
        /// unposting and unknown values return null.
        /// </summary>
        public ACHResponse ProcessACHRequest(ACHRequest achRequest)
        {
            switch (achRequest.ACHProcess)
            {
                case ACHProcess.GetOnHoldReceipts:
                    return _receiptRepository.GetHeldReceipts();
                case ACHProcess.GetUnpostedReceipts:
                    return _receiptRepository.GetReleasedReceipts();
                case ACHProcess.PostToGL:
                    return PostACHToGL(achRequest);
                case ACHProcess.UnpostFromGL:
                    return UnPostACHToGL(achRequest);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gives the business date for cashier postings: the current time, or the next business
        /// day's midnight once past the closeout time.
        /// </summary>
        private DateTime GetCashierDate()
        {
            var today = DateTime.Now;
            // With a 17:00 closeout, Tuesday 18:00 gives Wednesday 00:00 and Friday 18:00 gives
            // Monday 00:00; before closeout, or with no closeout set, the current time is returned
            // unchanged.
            if (Setting.GetCloseoutTime != null && today.TimeOfDay > Setting.GetCloseoutTime.Value)
                today = today.Date.AddDays(today.Date.DayOfWeek == DayOfWeek.Friday ? 3 : 1);
            return today;
        }

        /// <summary>
        /// Marks the selected receipts as posted and saves them in a serializable transaction; the
        /// response is always null.
        /// </summary>
        private ACHResponse PostACHToGL(ACHRequest achRequest)
        {
            // The cashier date, not the raw clock, becomes the posting date.
            var today = GetCashierDate();

            //update local items
            foreach (var receipt in achRequest.Summary.Receipts.Where(t => t.SelectedForACHPost))
            {
                // Receipts are changed in memory before the transaction opens; the same selection
                // is then saved below.
                receipt.PostACH(today, _connection.UserID, achRequest.Comment);
            }

            TransactionScope trans = null;

            try
            {
                // BeginTransaction is inside the try so that its own failure is logged as a
                // non-transaction exception and rethrown.
                trans = _receiptRepository.BeginTransaction(IsolationLevel.Serializable);
                foreach (var t in achRequest.Summary.Receipts.Where(t => t.SelectedForACHPost))
                {
                    _receiptRepository.Modify(t);
                }

                // Unit of work changes are committed before the transaction scope, so both happen
                // before the method returns.
                _receiptRepository.UnitOfWork.CommitAndRefreshChanges();
                _receiptRepository.CommitTransaction(trans);
            }
            catch (Exception)
            {
                // trans is null only when BeginTransaction failed, so there is nothing to roll
                // back.
                if (trans != null)
                {
                    TraceLogging.LogInfo("RollbackStart");
                    _receiptRepository.RollBackTransaction(trans);
                }
                else
                    TraceLogging.LogInfo("NonTransException");
                throw;
            }

            return null;
        }

        /// <summary>
        /// Mirrors PostACHToGL but clears the posting on the selected receipts instead of stamping
        /// a date.
        /// </summary>
        private ACHResponse UnPostACHToGL(ACHRequest achRequest)
        {
            //update local items
            foreach (var receipt in achRequest.Summary.Receipts.Where(t => t.SelectedForACHPost))
            {
                receipt.UnPostACH();
            }

            TransactionScope trans = null;

            try
            {
                trans = _receiptRepository.BeginTransaction(IsolationLevel.Serializable);
                foreach (var t in achRequest.Summary.Receipts.Where(t => t.SelectedForACHPost))
                {
                    _receiptRepository.Modify(t);
                }

                _receiptRepository.UnitOfWork.CommitAndRefreshChanges();
                _receiptRepository.CommitTransaction(trans);
            }
            catch (Exception)
            {
                if (trans != null)
                {
                    TraceLogging.LogInfo("RollbackStart");
                    _receiptRepository.RollBackTransaction(trans);
                }
                else
                    TraceLogging.LogInfo("NonTransException");
                throw;
            }

            return null;
        }

        public Metrics GetMetrics(FilterMetrics filter)
        {
            return _recentOrderRepository.GetMetrics(filter);
        }

        public List<BinMetric> GetBinMetrics(BinFilter filter)
        {
            return _recentOrderRepository.GetBinMetrics(filter);
        }

        /// <summary>
        /// Fills in each user's logon state from the matching workstation with the latest
        /// LastLogon.
        /// </summary>
        public List<UserMetric> GetUserMetrics(UserMetricFilter filter)
        {
            List<UserMetric> results =
                _recentOrderRepository.GetUserMetrics(filter);
            List<WorkStation> workStations = _workStationRepository.GetAll().ToList();
            foreach (var userMetric in results)
            {
                // Names are matched through CompareValue on both sides, and the descending sort
                // picks the most recent workstation when a user has several.
                WorkStation workStation = workStations.OrderByDescending(t => t.LastLogon)
                    .FirstOrDefault(t => StringExtensions.CompareValue(t.LandmarkLoginUser) ==
                                         StringExtensions.CompareValue(userMetric.UserName));
                // Only saved workstations (Id above zero) supply logon data; unmatched users keep
                // the repository values.
                if (workStation != null && workStation.Id > 0)
                {
                    userMetric.LoggedOn = workStation.LoggedOn;
                    userMetric.LastLogon = workStation.LastLogon;
                    userMetric.LastLogoff = workStation.LastLogoff;
                }
            }

            return results;
        }

        /// <summary>
        /// Numbers kiosk orders 1, 2, 3 in the order the repository returns them.
        /// </summary>
        public List<KioskOrderResult> GetKioskOrders(KioskOrderFilter filter)
        {
            List<KioskOrderResult> results =
                _recentOrderRepository.GetKioskOrders(filter);
            long position = 0;
            foreach (var result in results)
            {
                position++;
                result.Position = position;
            }

            return results;
        }

        /// <summary>
        /// Returns order ids this user suspended from the start of the day
        /// SuspendedOrderReminderDays before the database's current time.
        /// </summary>
        public List<long> GetRecentSuspendedOrderIdsForCurrentUser()
        {
            var now = _globalRepository.GetCurrentDateTime();
            var days = Setting.SuspendedOrderReminderDays;
            // With a database time of the 10th at 14:00 and 7 days, fromDate is the 3rd at 00:00;
            // a null time falls back to DateTime.MinValue.
            var fromDate = (now ?? DateTime.MinValue).Date.AddDays(-days);
            return _orderRepository.GetOrderIdsSuspendedByUserForDateRange(_connection.UserID, fromDate);
        }

        public List<Refund> GetRefundsPendingExport()
        {
            // Under the MelvaLia refund process, the export list shows refunds still pending
            // approval or denial instead of refunds pending export.
            if (Setting.RefundProcessIsMelvaLia)
                return LoadRefunds(_refundRepository.GetRefundsPendingApprovalOrDenial());
            // Outside the MelvaLia process the list is the refunds pending export.
            return LoadRefunds(_refundRepository.GetRefundsPendingExport());
        }

        public List<Refund> GetRefundsPendingCheckNumber()
        {
            return LoadRefunds(_refundRepository.GetRefundsPendingCheckNumbers());
        }

        public List<Refund> GetCustomSearchRefunds(RefundSearchFilter searchFilter)
        {
            return LoadRefunds(_refundRepository.GetCustomSearchRefunds(searchFilter));
        }

        public List<RefundApprovalLevel> GetRefundApprovalLevels()
        {
            return _refundRepository.GetRefundApprovalLevels();
        }

        /// <summary>
        /// Attaches accounting links to each refund with one repository call per refund; a null
        /// list is returned as null.
        /// </summary>
        private List<Refund> LoadRefunds(List<Refund> refunds)
        {
            if (refunds != null)
            {
                foreach (var r in refunds)
                {
                    r.AccountingLinks = _receiptsForOrderRepository.GetRefundAccountingLinks(r.Id);
                }
            }
            
            return refunds;
        }
    }
}

/*
 * Contract for receipt, closeout, deferred order and accounting link queries, with a
 * LandmarkConnection supplied through InitConnection.
 */
using System;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Landmark.Domain.MainModule
{
  public interface IReceiptsForOrderRepository
  {
    List<ReceiptForOrder> GetReceiptsForOrder(long Id);
    void InitConnection(LandmarkConnection connection);
    List<CloseOutItem> GetCloseOutId(long cashierId, DateTime date, string location);
    IEnumerable<Closeout> GetCloseoutsForDay(DateTime date);
    IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseoutID(long closeoutID);
    IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseoutIDs(IEnumerable<long> closeoutIDs);
    /// <summary>
    /// One overload takes only an agent id, and the other also takes an order id. Both return order
    /// ids.
    /// </summary>
    List<long> GetDeferredOrders(long agentID);
    List<long> GetDeferredOrders(long agentID, long orderID);
    bool DocHasCFNOrBookPage(long Id);
    /// <summary>
    /// Both methods take the same CloseoutFilter, one returning a decimal sum and the other a long
    /// id.
    /// </summary>
    decimal GetCloseoutSum(CloseoutFilter filter);
    long GetCloseIdForSum(CloseoutFilter filter);
    Receipt ByIdWithTransaction(long id);
    List<AccountingLink> GetUnProcessedAccountingLinks();
    /// <summary>
    /// Returns ObservableCollection, so bound views are notified when items change.
    /// </summary>
    ObservableCollection<AccountingLink> GetCheckRequestAccountingLinks(long checkRequestId);
    ObservableCollection<AccountingLink> GetRefundAccountingLinks(long Id);
    bool WebUserPurchasedDocument(long webuserId, long documentId);
  }
}

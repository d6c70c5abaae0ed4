/*
 * Contract for recent order lists, metrics, paper queue and bin queries, kiosk orders, receipt and
 * check request numbers, and closeout links per order. A LandmarkConnection is supplied through
 * InitConnection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Domain.MainModule
{
  public interface IRecentOrderRepository
  {
    /// <summary>
    /// caselist arrives as one string, not as a collection.
    /// </summary>
    List<RecentOrder> GetRecentOrders(string caselist);
    List<RecentOrder> GetRecentOrdersOLD();
    void InitConnection(LandmarkConnection connection);
    Metrics GetMetrics(FilterMetrics filter);
    List<UserMetric> GetUserMetrics(UserMetricFilter filter);
    IEnumerable<PaperQueue> GetPaperQueueItems(PaperQueueType type);

    bool ClearBin(string bin);
    List<BinMetric> GetBinMetrics(BinFilter filter);
    List<KioskOrderResult> GetKioskOrders(KioskOrderFilter filter);

    long GetReceiptNumber(long receiptId);
    long GetCheckRequestNumber(long checkRequestID);
    ObservableCollection<ReceiptGL> GetCheckRequestGLs(long checkRequestId);

    /// <summary>
    /// Updates location and closeout id together for one order. The three methods below query
    /// closeout links by that same order id.
    /// </summary>
    void UpdateLocations(long orderId, string location, long CloseoutId);
    int HowManyOrdersUseTheCloseOutforThisOrder(long orderId);
    int HowManyCloseoutsAreOnThisOrder(long orderId);
    long GetCloseoutIdForThisOrder(long orderId);
  }
}

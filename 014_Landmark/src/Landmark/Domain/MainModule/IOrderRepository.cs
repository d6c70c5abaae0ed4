/*
 * Order repository contract built on the generic Order repository. It adds order lookups, web user
 * and account purchase checks, and cross-reference and date queries. It also covers queue and
 * subscription queries per agent, parcel and legal lookups, and document split and join
 * operations. Several ById variants all return Order, so the method chosen decides which Order
 * lookup runs. Range queries take explicit start and end dates.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using FENRIZA.Domain.Core;

namespace Landmark.Domain.MainModule
{
  public interface IOrderRepository : IRepository<Order>
  {
    Order ByIdWithTransaction(long id);
    List<Order> GetAgentBelmetroOrders(long agentId, DateTime startDate, DateTime endDate);
    List<Order> GetWebUserOrders(long webUserId, DateTime startDate, DateTime endDate);
    Order GetWebUserCartOrder(long webUserId);
    bool HasWebUserPurchasedDocument(long webUserId, long documentId);
    /// <summary>
    /// Any member's web user id identifies the account, and the result is a list of ids.
    /// </summary>
    List<long> GetWebAccountUsersIds(long webUserIdOfAnyMemberInTheAccount );
    List<long> GetPurchasedDocumentSearchIdForAccount(long webUserIdOfAnyMemberInTheAccount, DateTime startDate, DateTime endDate, long documentSearchId);
    long GetSuspendedOrderIdForPurge(DateTime dt, long id);
    string GetBelmeTroCrossRefNumFromOrder(long orderId);
    string GetSuspenseInfoForOrder(long orderId);
    /// <summary>
    /// Both date getters return nullable DateTime, so callers must handle null.
    /// </summary>
    DateTime? GetBelmeTroSubmitDateOrder(long orderId);
    DateTime? GetBelmeTroFilingDateOrder(long orderId);
    /// <summary>
    /// Takes nullable order ids but returns a dictionary keyed by plain long.
    /// </summary>
    Dictionary<long, string> GetBelmeTroCrossRefNumbersFromOrderList(List<long?> orderIds);
    byte[] GetImageBytes(DocumentImage docImg);

    //If the IoC is to hard then use the Factory Method.
    ICreditCardProvider GetCreditCardProvider(string provider);

    /// <summary>
    /// nolock defaults to true, and the id here is an int while most lookups take long.
    /// </summary>
    Order WebUserOrderById(int id, bool nolock = true);

    Order GetOrderForWebImagesById(long id);
    Order GetOrderById_ReceiptIndex(long id);
    Order GetOrderById_OneTimeDownload(long id);
    Order GetOrderById_EscrowEmailUSPS(long id);

    decimal GetGLAmount(DocumentFeeDisbursement fd);
    List<long> GetOrderIdsSuspendedByUserForDateRange(long userId, DateTime compareDate);

    long GetTransferredToTorren(Torren torren);

    List<ParcelJurisdiction> GetParcelJurisdictions(ParcelJurisdictionFilter filter);
    List<ParcelTaxDistrict> GetParcelTaxDistricts(string parcelId);
    List<DocumentLegalLookup> GetLegalLookups(DocumentLegalSearchFilter filter);
    /// <summary>
    /// SplitDoc, JoinDoc and GetPrevDocument all take the same SplitJoinDocParams.
    /// </summary>
    void SplitDoc(SplitJoinDocParams parms);
    void JoinDoc(SplitJoinDocParams parms);

    string GerOrderLocation(long orderID);

    long GetPrevDocument(SplitJoinDocParams parms);

    IEnumerable<Order> GetOrders(List<long> ids);
    IEnumerable<Order> GetOverDueDeferredOrdersForAgent(long agentId);
    IEnumerable<Order> GetSuspendedOrdersForAgent(long agentId);
    List<Queue> GetFTPSubscriptions(long agentId, DateTime from, DateTime to);
    Queue GetFTPSubscriptionByOrderId(long agentId, long orderId);
    List<Queue> GetServiceRequests(long agentId, DateTime from, DateTime to);
    List<Queue> GetServiceRequestByOrderId(long agentId, long orderId);

    Order ByIdWithDocsAndbelmeTroParticipants(long id);
  }
}

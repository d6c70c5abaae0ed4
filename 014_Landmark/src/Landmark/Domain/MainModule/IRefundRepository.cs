/*
 * Refund repository contract that adds list queries by export, check number and approval state,
 * plus a filtered search and the approval levels.
 */
using FENRIZA.Domain.Core;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
  public interface IRefundRepository : IRepository<Refund>
  {
    List<Refund> GetRefundsPendingExport();
    List<Refund> GetRefundsPendingCheckNumbers();
    List<Refund> GetCustomSearchRefunds(RefundSearchFilter searchFilter);
    List<RefundApprovalLevel> GetRefundApprovalLevels();
    List<Refund> GetRefundsPendingApprovalOrDenial();
  }
}

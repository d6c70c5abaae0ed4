/*
 * Receipt repository contract that adds two queries, for held and for released receipts, each
 * returning an ACHResponse.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using FENRIZA.Domain.Core;

namespace Landmark.Domain.MainModule
{
  public interface IReceiptRepository : IRepository<Receipt>
  {
    ACHResponse GetHeldReceipts();
    ACHResponse GetReleasedReceipts();
  }
}

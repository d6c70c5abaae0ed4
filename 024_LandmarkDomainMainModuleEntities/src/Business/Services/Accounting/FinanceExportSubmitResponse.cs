/*
 * Holds the batch id that a finance export submission returns.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Services.Accounting
{
    public class FinanceExportSubmitResponse
    {
        public string BatchId { get; set; }
    }
}

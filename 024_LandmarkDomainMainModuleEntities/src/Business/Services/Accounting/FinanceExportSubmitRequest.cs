/*
 * Carries the address, login pair and batch id that a finance export submission needs.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Services.Accounting
{
    public class FinanceExportSubmitRequest
    {
        public string Url { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string BatchId { get; set; }
    }
}

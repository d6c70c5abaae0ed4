using System.Linq;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService
    {
        /// <summary>
        /// Keeps each fee's total as it stood at verify on the fees of the order's verified
        /// documents.
        /// </summary>
        private void SaveTotalAmountAfterVerifyForOrder(Order order, bool final)
        {
            foreach (var doc in order.Documents.ToList())
            {
                SaveTotalAmountAfterVerifyForDocument(doc, final);
            }
        }

        /// <summary>
        /// A verified document's fees get their current total where none was kept yet; once the
        /// document is final (posted or recorded) the kept totals follow the current ones.
        /// </summary>
        private void SaveTotalAmountAfterVerifyForDocument(Document doc, bool final)
        {
            if (!doc.IsVerified())
                return;
            bool changed = false;
            foreach (var fee in doc.DocumentFees.Where(f => !f.IsTransient() && (final || !f.TotalAmountAtVerify.HasValue) && f.TotalAmountAtVerify != f.TotalAmount))
            {
                fee.TotalAmountAtVerify = fee.TotalAmount;
                _documentFeeRepository.Modify(fee);
                changed = true;
            }
            if (changed)
                _documentFeeRepository.UnitOfWork.CommitAndRefreshChanges();
        }
    }
}

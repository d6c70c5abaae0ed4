using System.Linq;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// Fees of the current document: named fees the index fields add and remove, recalculation when
    /// fields, legals or the document type change.
    /// </summary>
    public partial class ViewModelOrder
    {
        /// <summary>
        /// Fees of the current document may change: the fee tables are loaded (as the other fee
        /// callers do through Main.DomainServiceCalls) and the order allows fee changes.
        /// </summary>
        private bool CanChangeFees()
        {
            if (CurrentDocument == null) return false;
            Main.DomainServiceCalls.InitFeeCalculationClass(false);
            return FeeCalculation.AllowFeeChange(CurrentItem);
        }

        /// <summary>
        /// The order's fee total (all documents), shown beside the payments.
        /// </summary>
        public decimal TotalFees => CurrentItem?.TotalFees() ?? 0;

        public bool HasFee(string feeDescription)
        {
            return CurrentDocument != null && CurrentDocument.IsFeeAttachedByDescString(feeDescription);
        }

        /// <summary>
        /// Adds the fee with that description and calculates it; an unknown description adds nothing.
        /// </summary>
        public void AddFee(string feeDescription)
        {
            if (!CanChangeFees()) return;
            var fee = Main.Fees.FirstOrDefault(f => f.Description.NullSafeTrimToLower() == feeDescription.NullSafeTrimToLower());
            if (fee == null) return;
            FeeCalculation.AddAndCalculateFeeToDocument(fee, CurrentDocument);
            RaisePropertyChanged(() => CurrentDocument);
            RaisePropertyChanged(() => TotalFees);
        }

        public void RemoveFee(string feeDescription)
        {
            if (!CanChangeFees()) return;
            foreach (var df in CurrentDocument.DocumentFees.Where(f => f.Description.NullSafeTrimToLower() == feeDescription.NullSafeTrimToLower()).ToList())
                CurrentDocument.DocumentFees.Remove(df);
            RaisePropertyChanged(() => CurrentDocument);
            RaisePropertyChanged(() => TotalFees);
        }

        /// <summary>
        /// Recalculates the current document's fees, the excise fees of its legals among them.
        /// </summary>
        public void CheckLegalsForExciseFees()
        {
            if (!CanChangeFees()) return;
            FeeCalculation.UpdateDocumentFees(CurrentDocument);
            RaisePropertyChanged(() => CurrentDocument);
            RaisePropertyChanged(() => TotalFees);
        }

        /// <summary>
        /// Drops the fees tied to a legal and calculates the document's fees again.
        /// </summary>
        public void ResetLegalExciseFees()
        {
            if (!CanChangeFees()) return;
            foreach (var df in CurrentDocument.DocumentFees.Where(f => f.DocumentLegalId.HasValue).ToList())
                CurrentDocument.DocumentFees.Remove(df);
            CheckLegalsForExciseFees();
        }

        /// <summary>
        /// Fired by the index fields when a field changes: the fees of the order's current document
        /// follow the new values.
        /// </summary>
        public void UpdateCurrentDocumentFieldsAndFeesEventListener(long orderId)
        {
            if (CurrentItem == null || CurrentItem.Id != orderId) return;
            CheckLegalsForExciseFees();
        }

        /// <summary>
        /// Swaps the fees of the old document type for those of the new one, unless keepFees.
        /// </summary>
        public void DocTypeChanged(long newDocTypeId, long oldDocTypeId, bool keepFees)
        {
            if (keepFees || newDocTypeId == oldDocTypeId || !CanChangeFees()) return;
            FeeCalculation.DocumentTypeChanged(CurrentItem, CurrentDocument, oldDocTypeId, newDocTypeId);
            RaisePropertyChanged(() => CurrentDocument);
            RaisePropertyChanged(() => TotalFees);
            DoValidate();
        }

        /// <summary>
        /// The index fields of this screen ask whether a linked document's amount goes into the bond.
        /// </summary>
        public void AskToPullInAmountForBond(long docID)
        {
            MyOrderView1?.IndexFieldsView?.ViewModel?.AskToPullInAmountForBondLocal(docID);
        }
    }
}

/*
 * Declares a get-only view of one ledger entry with its date, party, amounts, type and receipt GL
 * lines.
 */
namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.Collections.ObjectModel;

    #endregion Namespaces

    public interface ILedger
    {
        DateTime LedgerDate { get; }

        string LedgerParty { get; }

        string LedgerNote { get; }

        decimal LedgerCredit { get; }

        decimal LedgerDebit { get; }

        int LedgerType { get; }

        string LedgerDescription { get; }

        /// <summary>
        /// Observable, so listeners see added or removed lines.
        /// </summary>
        ObservableCollection<ReceiptGL> GLs { get; }
    }
}

/*
 * Adds Document helpers that hand fee work to FeeCalculation or set chosen fee quantities to zero
 * in memory. Also adds a helper that materializes a query under a read-uncommitted transaction
 * unless a transaction is already running. ToListNoLock gets its scope from
 * CreateNoLockTransaction.
 */
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Landmark.Domain.MainModule.Entities
{
    public static class DocumentExtensions
    {
        public static void UpdateFees(this Document doc)
        {
            FeeCalculation.UpdateDocumentFees(doc);
        }

        public static void AddFee(this Document doc, Fee fee)
        {
            FeeCalculation.AddAndCalculateFeeToDocument(fee, doc);
        }

        /// <summary>
        /// DOES NOT SAVE
        /// </summary>
        public static void ZeroOutDocStampsAndIntangibleTaxFeesAsNeeded(this Document doc, bool zeroOutDocStamps, bool zeroOutIntangibleTax)
        {
            // Fees are matched on ProgramControl after NullSafeTrim and ToLower, so
            // "DocStampsDeed" and "docstampsdeed" both match. Only Quantity changes, the fee rows
            // stay on the document, and UpdateFees is not called here.
            if (zeroOutDocStamps)
            {
                var docStamps = doc.DocumentFees.Where(x => x.ProgramControl.NullSafeTrim().ToLower() == "docstampsmtg" || x.ProgramControl.NullSafeTrim().ToLower() == "docstampsdeed").ToList();
                if (docStamps != null && docStamps.Count() > 0)
                {
                    foreach (var item in docStamps)
                    {
                        item.Quantity = 0m;
                    }
                }
            }
            if (zeroOutIntangibleTax)
            {
                var intangibleTax = doc.DocumentFees.Where(x => x.ProgramControl.NullSafeTrim().ToLower() == "intangibletax").ToList();
                if (intangibleTax != null && intangibleTax.Count() > 0)
                {
                    foreach (var item in intangibleTax)
                    {
                        item.Quantity = 0m;
                    }
                }
            }
        }
    }

    public static class IEnumerableExtension
    {
        public static TransactionScope CreateNoLockTransaction()
        {
            TransactionOptions _op = new TransactionOptions();
            _op.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
            // The caller owns the returned scope and must dispose it. Required joins an ambient
            // transaction when one exists instead of starting a new one.
            return new TransactionScope(TransactionScopeOption.Required, _op);
        }

        public static List<T> ToListNoLock<T>(this IEnumerable<T> query)
        {
            // Inside an ambient transaction the query runs in that transaction as is.
            if (Transaction.Current != null)
            {
                return query.ToList();
            }
            // Without the check above, a Required scope asking for ReadUncommitted inside an
            // ambient transaction of another isolation level would throw. Complete is never
            // called, so the scope does not commit on dispose. ToList must run inside the using so
            // the enumeration itself happens under the scope.
            using (IEnumerableExtension.CreateNoLockTransaction())
            {
                return query.ToList();
            }
        }
    }
}

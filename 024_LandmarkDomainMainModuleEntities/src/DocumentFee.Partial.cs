using ExpressMath;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// A document's fee as the fee calculator sees it: its disbursement lines are the lines the
    /// calculator works out.
    /// </summary>
    public partial class DocumentFee : IFeeHeader
    {
        private StringBuilder _calcLogBuilder;

        public IEnumerable<IFeeDetail> FeeDetailLines => DocumentFeeDisbursements.ToList();

        public StringBuilder CalcLogBuilder
        {
            get { return _calcLogBuilder ?? (_calcLogBuilder = new StringBuilder()); }
            set { _calcLogBuilder = value; }
        }

        /// <summary>True when the user overrode any of the fee's variable lines.</summary>
        public bool AnyVariableOverridden()
        {
            return DocumentFeeDisbursements.Any(d => d.Overriden);
        }

        public static DocumentFee CreateNew()
        {
            return new DocumentFee { Description = "", CalcLog = "", ProgramControl = "", TotalAmount = 0, DisburseAmount = 0, ReceiptAmount = 0 };
        }

        /// <summary>Clears the ids a copy took over, so the copy and its lines are stored as new rows.</summary>
        public void WipeClonesIds()
        {
            Id = 0;
            DocumentId = null;
            foreach (var line in DocumentFeeDisbursements)
            {
                line.Id = 0;
                line.DocumentFeeId = null;
            }
        }

        /// <summary>Ties the fee to a legal added in this session, before the legal has an id.</summary>
        public Guid DocLegalCrossRefLookup { get; set; }

        /// <summary>The fee belongs to one legal of the document, by id or by cross-reference.</summary>
        public bool HasLegalCrossRefORId
        {
            get { return DocumentLegalId.GetValueOrDefault() > 0 || DocLegalCrossRefLookup != Guid.Empty; }
        }

        public bool MatchLegal(DocumentLegal legal)
        {
            if (legal == null)
                return false;
            if (DocumentLegalId.GetValueOrDefault() > 0 && DocumentLegalId == legal.Id)
                return true;
            return DocLegalCrossRefLookup != Guid.Empty && DocLegalCrossRefLookup == legal.DocFeeCrossRefLookup;
        }

        /// <summary>Number of lines the user enters a value for (shown, with no formula).</summary>
        public int VariableCount()
        {
            return DocumentFeeDisbursements.Count(d => d.ShowToUser && d.FormulaFunction.IsEmpty());
        }

        /// <summary>
        /// The value of the fee's first entered line, such as a page or name count; setting it works
        /// the fee out again.
        /// </summary>
        public decimal Quantity
        {
            get
            {
                var line = DocumentFeeDisbursements.OrderBy(d => d.DisplayOrder).FirstOrDefault(d => d.ShowToUser && d.FormulaFunction.IsEmpty());
                return line == null ? 0m : line.BaseValue;
            }
            set
            {
                var line = DocumentFeeDisbursements.OrderBy(d => d.DisplayOrder).FirstOrDefault(d => d.ShowToUser && d.FormulaFunction.IsEmpty());
                if (line == null || line.BaseValue == value)
                    return;
                line.BaseValue = value;
                FeeCalculator.Calculate(this);
                OnNavigationPropertyChanged("Quantity");
            }
        }

        /// <summary>Amount the fee's disbursed lines send to their accounts.</summary>
        public decimal GetDetailDisburseAmount()
        {
            return DocumentFeeDisbursements.Where(d => d.Disburse).Sum(d => d.OverridenAmount);
        }

        public decimal GetDetailDisburseAmountByGLNumber(long glNumberId)
        {
            return DocumentFeeDisbursements.Where(d => d.Disburse && d.GLNumberId.GetValueOrDefault() == glNumberId).Sum(d => d.OverridenAmount);
        }

        /// <summary>
        /// The line that takes what a capped GL check line cannot disburse: the line named like it
        /// with "Overage" after the name.
        /// </summary>
        public DocumentFeeDisbursement GetGLCheckOverageFee(DocumentFeeDisbursement glCheckLine)
        {
            string name = glCheckLine.VariableName.NullSafeTrimToLower() + "overage";
            return DocumentFeeDisbursements.FirstOrDefault(d => !ReferenceEquals(d, glCheckLine) && d.VariableName.NullSafeTrimToLower() == name);
        }

        /// <summary>Copy of the fee and its lines; without ids the copy is stored as new rows.</summary>
        public DocumentFee Clone(bool keepIds)
        {
            var copy = new DocumentFee();
            CopyStoredValues<IDocumentFee>(this, copy);
            if (!keepIds)
            {
                copy.Id = 0;
                copy.DocumentId = null;
            }
            foreach (var line in DocumentFeeDisbursements)
            {
                var lineCopy = new DocumentFeeDisbursement();
                CopyStoredValues<IDocumentFeeDisbursement>(line, lineCopy);
                if (!keepIds)
                {
                    lineCopy.Id = 0;
                    lineCopy.DocumentFeeId = null;
                }
                copy.DocumentFeeDisbursements.Add(lineCopy);
            }
            copy.DocLegalCrossRefLookup = DocLegalCrossRefLookup;
            return copy;
        }

        private static void CopyStoredValues<T>(T from, T to)
        {
            foreach (var p in typeof(T).GetProperties())
            {
                if (p.CanRead && p.CanWrite && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)))
                    p.SetValue(to, p.GetValue(from));
            }
        }

        /// <summary>Tells bound views that a value derived from the fee changed.</summary>
        public void RaisePropertyChanged(string propertyName)
        {
            OnNavigationPropertyChanged(propertyName);
        }
    }
}

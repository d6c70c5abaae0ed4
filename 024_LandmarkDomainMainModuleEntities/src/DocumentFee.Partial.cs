using ExpressMath;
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

        /// <summary>Tells bound views that a value derived from the fee changed.</summary>
        public void RaisePropertyChanged(string propertyName)
        {
            OnNavigationPropertyChanged(propertyName);
        }
    }
}

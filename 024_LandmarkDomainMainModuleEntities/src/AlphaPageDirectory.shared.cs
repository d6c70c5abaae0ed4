/*
 * Derives the IsAddition and IsLand flags from NbSearchType; the NbSearchType setter notifies only
 * its own name, so callers invoke OnSearchTypeChanged afterwards to refresh both flags.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public partial class AlphaPageDirectory
    {
        public void OnSearchTypeChanged()
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsAddition"));
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsLand"));
            }
        }

        public bool IsAddition
        {
            get { return this.NbSearchType.NullSafeTrimToLower() == "addition"; }
        }

        public bool IsLand
        {
            // IsLand is true for every search type other than "addition", so the two flags always
            // disagree.
            get { return !this.IsAddition; }
        }
    }
}

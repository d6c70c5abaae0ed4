using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModel
{
    public abstract partial class ViewModelBase
    {
        /// <summary>
        /// The grid of an administration screen: AdministrationBase.SetContext hands it to the view model, which
        /// scrolls it to the current row.
        /// </summary>
        public RadGridView MainGrid { get; set; }
    }
}

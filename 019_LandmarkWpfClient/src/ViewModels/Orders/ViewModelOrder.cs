using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Orders;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// View model of the order screen (OrderView1): the current order, its documents, receipt and
    /// payments. Written from its callers (views, index fields, processes, ledger, check requests).
    /// </summary>
    public partial class ViewModelOrder : ViewModelBase
    {
        public ViewModelOrder(OrderView1 view, bool existingOrder) : base(false)
        {
            MyOrderView = view;
        }

        public OrderView1 MyOrderView { get; }
    }
}

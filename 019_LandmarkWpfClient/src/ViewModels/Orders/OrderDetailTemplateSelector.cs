/*
 * Picks the ImageUp template when the bound ViewModelOrder has its image window open and ImageDown
 * otherwise. The item must be a ViewModelOrder, since the cast result is used without a null
 * check.
 */
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.ViewModels.Orders;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class OrderDetailTemplateSelector : DataTemplateSelector
    {
        public System.Windows.DataTemplate ImageUp { get; set; }
        public System.Windows.DataTemplate ImageDown { get; set; }

        public override System.Windows.DataTemplate
            SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            ViewModelOrder OrderInformationViewModel = item as ViewModelOrder;

            if (OrderInformationViewModel.IsImageWindowOpen)
                return ImageUp;
            else
                return ImageDown;

        }
    }      
}

/*
 * Result of one wizard validation check: the item to focus, whether it passed, and its message.
 */
namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class WizFocusItem
    {
        public object Item { get; set; }
        public bool Valid { get; set; }
        public string Description { get; set; }
    }
}

/*
 * Supplies a fixed list of order transaction types as Id and Description pairs.
 */
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class OrderTransType : NotificationObject
    {
        public string Description { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// Builds a new list on each call, so a caller may change its copy without affecting other
        /// callers. The Ids skip 3 and 6, so an Id is not a list index: index 3 holds Id 4,
        /// "Marriage License".
        /// </summary>
        public static List<OrderTransType> GetItems()
        {
            List<OrderTransType> items = new List<OrderTransType>();
            OrderTransType item = new OrderTransType() { Id = 0, Description = "Recordable" };
            items.Add(item);

            item = new OrderTransType() { Id = 1, Description = "Search" };
            items.Add(item);

            item = new OrderTransType() { Id = 2, Description = "Passport Application" };
            items.Add(item);

            item = new OrderTransType() { Id = 4, Description = "Marriage License" };
            items.Add(item);

            item = new OrderTransType() { Id = 5, Description = "Deferred Payment" };
            items.Add(item);

            item = new OrderTransType() { Id = 7, Description = "Transfer Bond" };
            items.Add(item);

            item = new OrderTransType() { Id = 8, Description = "Condo Deposit" };
            items.Add(item);

            return items;
        }
    }
}

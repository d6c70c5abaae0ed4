// Stand-in for the selection event types of Telerik UI for WPF (Telerik.Windows.Controls and
// Telerik.Windows), which are not served here: RadSelectionChangedEventArgs is raised as its own
// routed event by Telerik selectors, SelectionChangeEventArgs by Telerik data controls, and
// RadRoutedEventArgs by Telerik routed events.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows
{
    public delegate void RadRoutedEventHandler(object sender, RadRoutedEventArgs e);

    public class RadRoutedEventArgs : RoutedEventArgs
    {
        public RadRoutedEventArgs() { }
        public RadRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source) { }
    }
}

namespace Telerik.Windows.Controls
{
    public delegate void RadSelectionChangedEventHandler(object sender, RadSelectionChangedEventArgs e);

    public class RadSelectionChangedEventArgs : SelectionChangedEventArgs
    {
        public RadSelectionChangedEventArgs(RoutedEvent routedEvent, IList removedItems, IList addedItems)
            : base(routedEvent, removedItems, addedItems) { }

        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget) =>
            ((RadSelectionChangedEventHandler)genericHandler)(genericTarget, this);
    }

    public class SelectionChangingEventArgs : CancelEventArgs
    {
        public SelectionChangingEventArgs(IList removedItems, IList addedItems)
        {
            RemovedItems = removedItems;
            AddedItems = addedItems;
        }

        public IList AddedItems { get; }
        public IList RemovedItems { get; }
    }

    public class SelectionChangeEventArgs : EventArgs
    {
        public SelectionChangeEventArgs(IList removedItems, IList addedItems)
        {
            RemovedItems = removedItems;
            AddedItems = addedItems;
        }

        public IList AddedItems { get; }
        public IList RemovedItems { get; }
    }
}

// Stand-in for Telerik UI for WPF's navigation controls (tab control, menus, context menu, tree
// view, Outlook bar in Telerik.Windows.Controls, Navigation assembly), which are not served
// here: each derives from the nearest WPF control. RadContextMenu.ContextMenu is an attached
// property that opens the menu on a right click of the element it is attached to.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
    // Raises its own SelectionChanged routed event, with RadSelectionChangedEventArgs.
    public class RadTabControl : TabControl
    {
        public static new readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Bubble, typeof(RadSelectionChangedEventHandler), typeof(RadTabControl));

        public new event RadSelectionChangedEventHandler SelectionChanged
        {
            add => AddHandler(SelectionChangedEvent, value);
            remove => RemoveHandler(SelectionChangedEvent, value);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            RaiseEvent(new RadSelectionChangedEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems));
        }
    }

    public class RadTabItem : TabItem { }

    public class RadMenu : Menu { }

    public class RadMenuItem : MenuItem { }

    public class RadTreeView : System.Windows.Controls.TreeView { }

    public class RadOutlookBar : TabControl { }

    public class RadOutlookBarItem : TabItem { }

    public class RadContextMenu : ContextMenu
    {
        public static readonly DependencyProperty ContextMenuProperty =
            DependencyProperty.RegisterAttached("ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu),
                new PropertyMetadata(null, OnContextMenuChanged));

        public static RadContextMenu GetContextMenu(DependencyObject element) => (RadContextMenu)element.GetValue(ContextMenuProperty);

        public static void SetContextMenu(DependencyObject element, RadContextMenu value) => element.SetValue(ContextMenuProperty, value);

        private static void OnContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UIElement element && e.OldValue == null)
                element.MouseRightButtonUp += OpenAttachedMenu;
        }

        private static void OpenAttachedMenu(object sender, MouseButtonEventArgs e)
        {
            var menu = GetContextMenu((DependencyObject)sender);
            if (menu == null) return;
            menu.PlacementTarget = (UIElement)sender;
            menu.IsOpen = true;
        }
    }
}

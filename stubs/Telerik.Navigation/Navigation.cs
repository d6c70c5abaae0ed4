// Stand-in for Telerik UI for WPF's navigation controls (tab control, menus, context menu, tree
// view, Outlook bar in Telerik.Windows.Controls, Navigation assembly), which are not served
// here: each derives from the nearest WPF control. RadContextMenu.ContextMenu is an attached
// property that opens the menu on a right click of the element it is attached to.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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

    // Raises its own SubmenuClosed routed event, with RadRoutedEventArgs.
    public class RadMenuItem : MenuItem
    {
        public static new readonly RoutedEvent SubmenuClosedEvent = EventManager.RegisterRoutedEvent(
            "SubmenuClosed", RoutingStrategy.Bubble, typeof(Telerik.Windows.RadRoutedEventHandler), typeof(RadMenuItem));

        public new event Telerik.Windows.RadRoutedEventHandler SubmenuClosed
        {
            add => AddHandler(SubmenuClosedEvent, value);
            remove => RemoveHandler(SubmenuClosedEvent, value);
        }

        protected override void OnSubmenuClosed(RoutedEventArgs e)
        {
            base.OnSubmenuClosed(e);
            RaiseEvent(new Telerik.Windows.RadRoutedEventArgs(SubmenuClosedEvent, this));
        }
    }

    public enum BringIntoViewMode
    {
        Header,
        HeaderAndItems
    }

    public enum DropPosition
    {
        Before,
        Inside,
        After
    }

    public class RadTreeView : System.Windows.Controls.TreeView
    {
        public BringIntoViewMode BringIntoViewMode { get; set; }
        public string PathSeparator { get; set; } = "\\";

        // Telerik's SelectedItem can be set and bound two-way (WPF's TreeView.SelectedItem is read-only).
        public static new readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem),
            typeof(object), typeof(RadTreeView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemPropertyChanged));

        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(RadTreeView));

        public event SelectionChangedEventHandler SelectionChanged
        {
            add => AddHandler(SelectionChangedEvent, value);
            remove => RemoveHandler(SelectionChangedEvent, value);
        }

        // Telerik's read-only selection; the stand-in selects one item at a time, so it holds SelectedItem alone.
        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        private static void OnSelectedItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tree = (RadTreeView)d;
            var removed = tree.SelectedItems.ToList();
            tree.SelectedItems.Clear();
            if (e.NewValue != null) tree.SelectedItems.Add(e.NewValue);
            tree.RaiseEvent(new SelectionChangedEventArgs(SelectionChangedEvent, removed, tree.SelectedItems.ToList()));
        }

        public new object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            SelectedItem = e.NewValue;
        }
        public ScrollViewer ScrollViewer => this.ChildrenOfType<ScrollViewer>().FirstOrDefault();

        protected override DependencyObject GetContainerForItemOverride() => new RadTreeViewItem();

        // Walks the generated items level by level; a segment names an item by its text
        // (TextSearch.Text, else the property the tree's TextSearch.TextPath names, else the item's ToString()).
        public RadTreeViewItem GetItemByPath(string path)
        {
            ItemsControl level = this;
            RadTreeViewItem found = null;
            foreach (var segment in path.Split(new[] { PathSeparator }, StringSplitOptions.None))
            {
                found = level.Items.Cast<object>()
                    .Select(item => level.ItemContainerGenerator.ContainerFromItem(item) as RadTreeViewItem)
                    .FirstOrDefault(c => c != null && ItemText(c) == segment);
                if (found == null) return null;
                level = found;
            }
            return found;
        }

        public void BringPathIntoView(string path) => GetItemByPath(path)?.BringIntoView();

        private string ItemText(RadTreeViewItem container) =>
            TextSearch.GetText(container) is string text && text.Length > 0 ? text
                : FilteringBehavior.ItemText(container.DataContext ?? container.Header, TextSearch.GetTextPath(this));
    }

    public class RadTreeViewItem : TreeViewItem
    {
        public RadTreeViewItem ParentItem => ItemsControlFromItemContainer(this) as RadTreeViewItem;

        protected override DependencyObject GetContainerForItemOverride() => new RadTreeViewItem();
    }

    public class RadOutlookBar : TabControl
    {
        public int ActiveItemsCount { get; set; }
    }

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

namespace Telerik.Windows.Controls.TreeView
{
    public enum DropAction
    {
        None,
        Move,
        Copy
    }

    // What a drag over a RadTreeView carries; the stand-in tree starts no drags itself.
    public class TreeViewDragDropOptions
    {
        public const string Key = "TreeViewDragDropOptions";

        public IEnumerable<object> DraggedItems { get; set; } = new object[0];
        public DropPosition DropPosition { get; set; }
        public RadTreeViewItem DropTargetItem { get; set; }
        public DropAction DropAction { get; set; }

        public void UpdateDragVisual() { }
    }
}

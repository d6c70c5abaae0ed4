// Stand-in for the visual-tree helpers of Telerik UI for WPF (ChildrenOfType, ParentOfType,
// FindChildByType in Telerik.Windows.Controls) and its drag-and-drop helpers
// (Telerik.Windows.DragDrop), which are not served here: they walk the WPF visual tree with
// VisualTreeHelper and use WPF's own drag events and data objects.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public static class ChildrenOfTypeExtensions
    {
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element)
        {
            if (element == null) yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T match) yield return match;
                foreach (var descendant in child.ChildrenOfType<T>()) yield return descendant;
            }
        }

        public static T FindChildByType<T>(this DependencyObject element) where T : DependencyObject =>
            element.ChildrenOfType<T>().FirstOrDefault();
    }

    public static class ParentOfTypeExtensions
    {
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var parent = element == null ? null : VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
                if (parent is T match) return match;
            return null;
        }
    }
}

namespace Telerik.Windows.DragDrop
{
    // Drag-and-drop helpers over WPF's own drag events and data objects.
    public delegate void DragEventHandler(object sender, DragEventArgs e);

    // Wraps WPF's DragEventArgs.
    public class DragEventArgs : RoutedEventArgs
    {
        private readonly System.Windows.DragEventArgs inner;

        public DragEventArgs(System.Windows.DragEventArgs inner) : base(inner.RoutedEvent, inner.Source) => this.inner = inner;

        public IDataObject Data => inner.Data;

        public DragDropEffects Effects
        {
            get => inner.Effects;
            set => inner.Effects = value;
        }
    }

    public static class DragDropManager
    {
        public static void AddDragOverHandler(UIElement element, DragEventHandler handler, bool handledEventsToo) =>
            element.AddHandler(UIElement.DragOverEvent, new System.Windows.DragEventHandler((s, e) => handler(s, new DragEventArgs(e))), handledEventsToo);
    }

    public static class DragDropPayloadManager
    {
        public static object GetDataFromObject(IDataObject draggedObject, string format) =>
            draggedObject != null && draggedObject.GetDataPresent(format) ? draggedObject.GetData(format) : null;
    }
}

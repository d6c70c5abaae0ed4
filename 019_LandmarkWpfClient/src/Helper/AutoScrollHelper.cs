using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Helper
{
    public static class AutoScrollHelper
    {
        public static readonly DependencyProperty AutoScrollProperty =
            DependencyProperty.RegisterAttached("AutoScroll",
              typeof(bool),
              typeof(AutoScrollHelper),
              new PropertyMetadata(false, AutoScrollPropertyChanged));

        public static bool GetAutoScroll(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoScrollProperty);
        }

        public static void SetAutoScroll(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoScrollProperty, value);
        }

        /// <summary>
        /// Scrolls once, when the value changes to true on a ScrollViewer. WPF calls this only on a
        /// value change, so setting true again does nothing, and later content growth is not
        /// followed.
        /// </summary>
        private static void AutoScrollPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var scrollViewer = d as ScrollViewer;
            if (scrollViewer != null && (bool)e.NewValue)
            {
                scrollViewer.ScrollToBottom();
            }
        }
    }
}

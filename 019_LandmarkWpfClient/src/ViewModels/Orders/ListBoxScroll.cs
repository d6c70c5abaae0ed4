/*
 * ListBox that scrolls the newly selected item into view on every selection change.
 */
using System;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ListBoxScroll : ListBox, IDisposable
    {
        public ListBoxScroll()
        {
            this.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListBoxScroll_SelectionChanged);
        }

        public void Dispose()
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method.
            this.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(this.ListBoxScroll_SelectionChanged);
        }

        private void ListBoxScroll_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ScrollIntoView(SelectedItem);
        }
    }
}

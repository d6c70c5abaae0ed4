// Stand-in for Telerik UI for WPF's filter descriptor list (Telerik.Windows.Data): a collection that
// reports changes to its grid, held back while notifications are suspended.
using System;
using System.Collections.ObjectModel;

namespace Telerik.Windows.Data
{
    public class FilterDescriptor
    {
        public object Column { get; set; }
        public Predicate<object> Predicate { get; set; }
    }

    public class FilterDescriptorCollection : Collection<FilterDescriptor>
    {
        private int suspended;

        internal event Action Changed;

        public void SuspendNotifications()
        {
            suspended++;
        }

        public void ResumeNotifications()
        {
            if (suspended > 0 && --suspended == 0)
            {
                Notify();
            }
        }

        protected override void InsertItem(int index, FilterDescriptor item)
        {
            base.InsertItem(index, item);
            Notify();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Notify();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Notify();
        }

        private void Notify()
        {
            if (suspended == 0 && Changed != null)
            {
                Changed();
            }
        }
    }
}

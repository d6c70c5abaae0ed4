namespace FENRIZA.Domain.Core.Entities
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// A navigation collection whose changes the owning entity records: Clear removes the items one by
    /// one so each removal is seen, and an item is held once only.
    /// </summary>
    public class TrackableCollection<T> : ObservableCollection<T>
    {
        protected override void ClearItems()
        {
            while (Count > 0)
            {
                RemoveAt(Count - 1);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
            }
        }
    }
}

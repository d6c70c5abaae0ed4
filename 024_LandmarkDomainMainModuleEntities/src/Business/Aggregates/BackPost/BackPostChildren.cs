using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost
{
    /// <summary>
    /// An observable collection specifically to be used with BackPost in a pageview context
    /// </summary>
    public class BackPostChildren : System.Collections.ObjectModel.ObservableCollection<BackPostItem>
    {
        /// <summary>
        /// Every item added through Add gets this owner as its Parent.
        /// </summary>
        private BackPostItem _parent;

        public BackPostChildren(BackPostItem parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Adds an item and semantically makes it a child to the user
        /// </summary>
        /// <param name="item">The child to add</param>
        public void Add(BackPostItem item)
        {
            item.Parent = _parent;
            base.Add(item);
        }

        /// <summary>
        /// Removes the given child and every item after it
        /// </summary>
        /// <param name="child">The first item to remove</param>
        /// <returns>List containing the removed items</returns>
        public IEnumerable<BackPostItem> GetChildren(BackPostItem child)
        {
            List<BackPostItem> replacements = new List<BackPostItem>();
            int childrenStart = GetIndexOfItem(child);
            if (childrenStart >= 0)
            {
                for (int i = childrenStart; i < Count; i++)
                {
                    BackPostItem item = this[i];
                    item.Parent = null;

                    replacements.Add(item);
                }

                // Removal runs after collecting, so the indexes in the loop above stay valid.
                foreach (var item in replacements)
                {
                    Remove(item);
                }
            }

            return replacements;
        }

        /// <summary>
        /// Sift through the collection to find the item
        /// </summary>
        /// <param name="item">The item to find the index of</param>
        /// <returns>Index of item found, else -1</returns>
        private int GetIndexOfItem(BackPostItem item)
        {
            // Items are matched by DocumentImageId rather than by reference, so the first item
            // with that id is used.
            for (int i = 0; i < Count; i++)
            {
                if (item.DocumentImageId == this[i].DocumentImageId)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}

/*
 * Adapts lists of queue row objects to a Telerik VirtualGrid. GetProvider projects each source
 * item into a row type. The generic provider labels columns from their DisplayName attributes and
 * can hide columns by property name. The non-generic base maps a row index back to the object the
 * row came from. A caller builds the provider, optionally hides columns through the callback, and
 * then hands the provider to the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Landmark.Infrastructure.CrossCutting.Utility;
using Telerik.Windows.Controls.VirtualGrid;

namespace Landmark.Wpf.Client.ViewModel.Process
{
    public class ProcessDataProvider<T> : ProcessDataProvider
    {
        /// <summary>
        /// Property names hidden from the grid. Because it is a set, removing the same name twice
        /// has no further effect.
        /// </summary>
        private readonly HashSet<string> _removeColumn = new HashSet<string>();

        public void RemoveColumn(string name)
        {
            _removeColumn.Add(name);
        }

        /// <summary>
        /// Recomputed on every read, so a RemoveColumn call takes effect on the next access without
        /// rebuilding anything. Source is always excluded.
        /// </summary>
        public override IList<ItemPropertyInfo> ItemProperties => base.ItemProperties.Where(x => !_removeColumn.Contains(x.Name) && x.Name != nameof(ManageQueueColumn.Source)).ToList();

        private readonly Dictionary<string, string> _nameMapping = new Dictionary<string, string>();

        /// <summary>
        /// Builds the property-name-to-header map for every column, including ones removed later,
        /// so hidden columns never cause a lookup miss. It throws if a property lacks DisplayName,
        /// because element [0] of an empty attribute array is read.
        /// </summary>
        public ProcessDataProvider(IEnumerable<T> source)
            : base(source)
        {
            var columnRefType = typeof(T);
            foreach (var itemProperty in base.ItemProperties.Where(x => x.Name != nameof(ManageQueueColumn.Source)))
            {
                var info = (DisplayNameAttribute)columnRefType.GetProperty(itemProperty.Name).GetCustomAttributes(typeof(DisplayNameAttribute), false)[0];

                _nameMapping.Add(itemProperty.Name, info.DisplayName);
            }
        }

        protected override void OnHeaderValueNeeded(HeaderValueEventArgs e)
        {
            // Only the horizontal headers, the column captions, are supplied. Row headers are left
            // unset, and indexes outside the visible column list are ignored.
            if (e.HeaderOrientation == VirtualGridOrientation.Horizontal)
            {
                // Column names
                if (e.Index < ItemProperties.Count && e.Index >= 0)
                    e.Value = _nameMapping[ItemProperties[e.Index].Name];
            }
        }

        /// <summary>
        /// Projects every item through getItem into a list, wraps that list in a provider, then
        /// runs removeColumn on the provider so the callback can call RemoveColumn before the grid
        /// reads any headers.
        /// </summary>
        public static ProcessDataProvider<R> GetProvider<R>(IEnumerable<T> qs, Func<T, R> getItem, Action<ProcessDataProvider<R>> removeColumn = null)
            where R : IManageQueueColumn
        {
            var r = new List<R>();
            foreach (var q in qs)
                r.Add(getItem(q));

            var dataProvider = new ProcessDataProvider<R>(r);
            if (removeColumn != null)
                removeColumn(dataProvider);
            return dataProvider;
        }
    }

    public class ProcessDataProvider : DataProvider
    {
        public ProcessDataProvider(IEnumerable source)
            : base(source)
        {            
        }

        /// <summary>
        /// Reaches the list behind Source through a non-public instance property named
        /// InternalList, found by reflection on Source's runtime type. It returns null when Source
        /// is null.
        /// </summary>
        IList SourceList
        {
            get
            {
                if (Source == null)
                    return null;

                var propertyInfo = Source.GetType().GetProperty("InternalList", BindingFlags.Instance | BindingFlags.NonPublic);
                return (IList)propertyInfo.GetValue(Source);
            }
        }

        /// <summary>
        /// Returns the original object stored in the row at index i, or null when there is no
        /// source list or the row is null. The item must be a ManageQueueColumn or the cast throws.
        /// </summary>
        public object GetItemByIndex(int i)
        {
            return ((ManageQueueColumn)SourceList?[i])?.Source;
        }
    }
}

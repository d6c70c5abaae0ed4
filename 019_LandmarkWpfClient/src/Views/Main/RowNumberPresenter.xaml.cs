/*
 * Cell content showing its item's one-based position in a grid, recomputed whenever the grid's
 * Items collection changes.
 */
using System.Collections.Specialized;
using System.Windows;
using Telerik.Windows.Controls.GridView;

namespace Landmark.Wpf.Client.Views.Main
{
    public partial class RowNumberPresenter
    {
        private GridViewDataControl parentControl;

        public GridViewDataControl ParentControl
        {
            get { return parentControl; }
            // Unhooks the previous grid before hooking the new one, so a presenter never keeps a
            // handler on a grid it no longer belongs to.
            set
            {
                if (this.parentControl != null)
                {
                    this.parentControl.Items.CollectionChanged -= Items_CollectionChanged;
                }
                this.parentControl = value;
                if (this.parentControl != null)
                {
                    this.parentControl.Items.CollectionChanged += new NotifyCollectionChangedEventHandler(Items_CollectionChanged);
                }
            }
        }

        void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // IndexOf is zero-based: the first item (0) shows "1", and an item not found (-1)
            // shows "0".
            rowNumberText.Text = (ParentControl.Items.IndexOf(this.DataContext) + 1).ToString();
        }


        public RowNumberPresenter()
        {
            InitializeComponent();
        }
    }
}

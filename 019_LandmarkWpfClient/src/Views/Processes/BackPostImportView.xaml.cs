/*
 * Hosts the back-post import tree beside an image viewer. The constructor records itself as the
 * instance returned by GetInstance, creates the view model with a back-reference to this view,
 * hides the viewer's scan and option panels and hooks drag-over on the tree. Tree selection and
 * drag events are pushed into the view model. SetFocus refocuses its selected item without moving
 * the scroll position, and Subscribe, UnSubscribe and the Return key forward to the view model.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Landmark.Wpf.Client.ViewModels.Processes;
using Telerik.Windows.Controls.TreeView;
using Telerik.Windows.DragDrop;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost;
using System.Windows.Input;

namespace Landmark.Wpf.Client.Views.Processes
{
    /// <summary>
    /// Interaction logic for BackPostImportView.xaml
    /// </summary>
    public partial class BackPostImportView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Holds the most recently constructed view; each new instance replaces it.
        /// </summary>
        private static BackPostImportView _this;
        private ViewModelBackPostImport _viewModel;

        public BackPostImportView()
        {
            _this = this;
            this.InitializeComponent();
            this.DataContext = this._viewModel = new ViewModelBackPostImport(this);
            this.ImageViewer.ScanOptions.Visibility = System.Windows.Visibility.Collapsed;
            ImageViewer.Options.Visibility = System.Windows.Visibility.Collapsed;
            this.BackPostTreeView.BringIntoViewMode = Telerik.Windows.Controls.BringIntoViewMode.HeaderAndItems;
            // Passing true makes the handler run even for drag-over events that are already marked
            // handled.
            DragDropManager.AddDragOverHandler(this.BackPostTreeView, this.OnDragOver, true);
        }

        public static BackPostImportView GetInstance()
        {
            return _this;
        }


        public void SetFocus()
        {
            this.BackPostTreeView.Focus();
            var selectedItem = this._viewModel.SelectedItem;
            // SelectedItem must not be null. The path is the parent's Unique, a pipe, then the
            // item's Unique: a top-level item "A" gives "A", and a child "B" under "A" gives
            // "A|B".
            var path = (selectedItem.Parent != null ? selectedItem.Parent.Unique + "|" : "")  + selectedItem.Unique;
            var tvi = this.BackPostTreeView.GetItemByPath(path);
            // The offset is saved before BringPathIntoView and restored after focusing, so the
            // item gets focus but the tree does not jump.
            var x = this.BackPostTreeView.ScrollViewer.VerticalOffset;
            this.BackPostTreeView.BringPathIntoView(path);

            if (tvi != null)
                tvi.Focus();

            this.BackPostTreeView.ScrollViewer.ScrollToVerticalOffset(x);
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            // When any dragged item has children, dropping it inside an item, or beside an item
            // that has a parent, is refused by setting DropAction to None. Every drag-over,
            // allowed or not, marks the view model as changed.
            if (DragDropPayloadManager.GetDataFromObject(e.Data, TreeViewDragDropOptions.Key) is TreeViewDragDropOptions options &&
               options.DraggedItems.Any(x => ((BackPostItem)x).Children.Any()))
            {
                if (options.DropPosition == Telerik.Windows.Controls.DropPosition.Inside || options.DropTargetItem?.ParentItem != null)
                    options.DropAction = DropAction.None;
                options.UpdateDragVisual();
            }
            (this.DataContext as ViewModelBackPostImport).UserChangesDetected = true;
        }

        /// <summary>
        /// The tree's selection is copied into the view model, whose number, delete, move, reverse
        /// and make child/parent act on SelectedItems.
        /// </summary>
        private void BackPostTreeView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this._viewModel.SelectedItems = new ObservableCollection<BackPostItem>(this.BackPostTreeView.SelectedItems.OfType<BackPostItem>());
        }

        public void UnSubscribe()
        {
            ((ViewModelBackPostImport)this.DataContext).UnSubscribe();
        }
        public void Subscribe()
        {
            ((ViewModelBackPostImport)this.DataContext).Subscribe();
        }

        /// <summary>
        /// Only the Return key runs the view model's GoToBatchCommand action; other keys are
        /// ignored.
        /// </summary>
        private void RadNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                ((ViewModelBackPostImport)this.DataContext).GoToBatchCommand_Execute();
            }
        }
    }
}

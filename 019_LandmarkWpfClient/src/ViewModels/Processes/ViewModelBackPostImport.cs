/*
 * Runs a WPF screen for importing scanned TIFF files into a back-post batch. The batch is held as
 * Items, a list of top-level documents, each of which can hold child pages. The screen numbers
 * pages and book numbers, reorders and regroups entries, and saves, moves, deletes or completes
 * the batch through BackPostService. Each command property forwards to a private handler that
 * changes Items and then sets UserChangesDetected. Depending on settings, a handler then saves the
 * whole list through Save, or single items through SaveNewItem and AddDocImg. Save and
 * ChangeDescription do nothing while BackPostBatchID is 0, so a batch must first be loaded by
 * SetParameter or created by NewBatchCommand. Long operations show progress through
 * DisplayMessage, which sets IsBusy, and their finally blocks clear it again. The selected item's
 * image is shown in the view's image viewer, and events from that viewer arrive through Subscribe
 * and UnSubscribe.
 */
using ImageGear.Core;
using ImageGear.Formats;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost;
using Landmark.Application.MainModule;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.Views.Processes;
using Microsoft.Win32;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Drawing;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Infrastructure.CrossCutting.Utility.Barcode;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    public partial class ViewModelBackPostImport : ViewModelBase
    {
        /// <summary>
        /// Every confirmation and warning message box in this class is shown through this property;
        /// text prompts use Main.InputBox instead.
        /// </summary>
        private IMessageBoxService AlertDialogHelper => adr;
        /// <summary>
        /// Set only by the constructor that takes a view. The SelectedItem setter, Move,
        /// ToggleHierarchyCommand_Execute and the ImageViewerView property all read it.
        /// </summary>
        private BackPostImportView _view;
        /// <summary>
        /// Keeps the owning view for image display and focus. It also sets ShowPickBook to false,
        /// which raises ButtonsEnabled so the command buttons start enabled.
        /// </summary>
        public ViewModelBackPostImport(BackPostImportView view)
            : base(false)
        {
            this._view = view;
            ShowPickBook = false;
        }
        /// <summary>
        /// Same starting state as the other constructor, but _view stays null, so members that
        /// reach the view need the other constructor.
        /// </summary>
        public ViewModelBackPostImport()
            : base(false)
        {
            ShowPickBook = false;
        }

        /// <summary>
        /// Each command getter builds a new SimpleDelegateCommand on every read, and that command
        /// only forwards to the named handler.
        /// </summary>
        public ICommand ProcessCommand
        {
            get { return new SimpleDelegateCommand(ProcessCommand_Execute); }
        }

        public ICommand GoToBatchCommand
        {
            get { return new SimpleDelegateCommand(GoToBatchCommand_Execute); }
        }

        

        public ICommand ImportCommand
        {
            get { return new SimpleDelegateCommand(ImportCommand_Execute); }
        }

        /// <summary>
        /// Skips the barcode question that ImportCommand asks and goes straight to the
        /// barcode-split import in append mode.
        /// </summary>
        public ICommand ImportBarCodeCommand
        {
            get { return new SimpleDelegateCommand(ImportCommand_ExecuteBarCode); }
        }

        public ICommand NewBatchCommand
        {
            get { return new SimpleDelegateCommand(NewBatchCommand_Execute); }
        }

        public ICommand NumberAPageCommand
        {
            get { return new SimpleDelegateCommand(NumberAPage_Execute); }
        }

        public ICommand ReNumberPagesCommand
        {
            get { return new SimpleDelegateCommand(ReNumberPages_Execute); }
        }

        public ICommand DeleteCommand
        {
            get { return new SimpleDelegateCommand(DeleteCommand_Execute); }
        }

        public ICommand ToggleHierarchyCommand
        {
            get { return new SimpleDelegateCommand(ToggleHierarchyCommand_Execute); }
        }

        public ICommand CompleteCommand
        {
            get { return new SimpleDelegateCommand(CompleteCommand_Execute); }
        }

        public ICommand MoveDownItemCommand
        {
            get { return new SimpleDelegateCommand(MoveDownItemCommand_Execute); }
        }

        public ICommand MoveUpItemCommand
        {
            get { return new SimpleDelegateCommand(MoveUpItemCommand_Execute); }
        }

        public ICommand FitHeightCommand
        {
            get { return new SimpleDelegateCommand(FitHeight); }
        }

        public ICommand FitWidthCommand
        {
            get { return new SimpleDelegateCommand(FitWidth); }
        }

        /// <summary>
        /// Reverses the order of a contiguous run of selected top-level documents.
        /// </summary>
        public ICommand ReverseCommand
        {
            get { return new SimpleDelegateCommand(ReverseCommend_Execute); }
        }

        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(DuplicateCommand_Execute); }
        }

        /// <summary>
        /// Runs the plain import in insert mode: new files go in at the selected item's position
        /// instead of at the end.
        /// </summary>
        public ICommand InsertDocumentCommand
        {
            get { return new SimpleDelegateCommand(InsertDocument_Execute); }
        }

        public ICommand ChangeDescriptionCommand
        {
            get { return new SimpleDelegateCommand(ChangeDescription); }
        }

        private string _batchDesc = "";
        public string BatchDesc
        {
            get { return _batchDesc; }
            set
            {
                _batchDesc = value;
                base.RaisePropertyChanged(() => BatchDesc);
            }
        }
        /// <summary>
        /// Does nothing until a batch is loaded. The current description is offered as the default
        /// answer, and the answer goes through Left(500) before the emptiness check. An empty
        /// answer leaves the stored description as it is, so this prompt cannot blank it.
        /// </summary>
        private void ChangeDescription() {
            if (BackPostBatchID == 0) return;
            string description = Main.InputBox("Change Description", "Change Description", BatchDesc, null).Left(500);
            if(description.IsEmpty())return;
            SaveDescription(description);
        }

        /// <summary>
        /// Picks between two save paths. When true, a single changed item is sent to
        /// BackPostService.Save in a one-element list. When false, the whole Items list is saved,
        /// directly or through Save(0). RenumberBookAction skips its saves entirely on the true
        /// path.
        /// </summary>
        public bool UseBackPostAltSaveMethod
        {
            get { return Main.Instance().GetSettingValue.UseBackPostAltSaveMethod; }
        }

        /// <summary>
        /// Import buttons show only for a loaded batch (id above 0) that has not been completed.
        /// </summary>
        public Visibility ImportVisibility
        {
            get { return this.BackPostBatchID > 0 && this._isComplete == false ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Item buttons need a selection and an open batch. Completion hides them, and the
        /// visibility names are raised by hand because _isComplete has no notification.
        /// </summary>
        public Visibility SelectedItemVisiblity
        {
            get { return SelectedItem != null && this._isComplete == false ? Visibility.Visible : Visibility.Collapsed; }
        }

        public int TotalDocuments
        {
            get { return Items.Count(); }
        }

        /// <summary>
        /// Each top-level item counts as one image plus one per child. For example, two documents
        /// with 3 and 0 children give (3+1)+(0+1) = 5. Neither total raises notifications itself,
        /// so every method that changes Items raises TotalDocuments and TotalImages explicitly.
        /// </summary>
        public int TotalImages
        {
            get { return Items.Sum(x => x.Children.Count + 1); }
        }

        /// <summary>
        /// Plain field-backed property with no change notification. ReNumberPopup sets it before
        /// renumbering, and both import methods set it before numbering new files.
        /// </summary>
        private int _startPageNumber = 1;
        public int StartPageNumber
        {
            get { return _startPageNumber; }
            set { _startPageNumber = value; }
        }

        public Visibility CompleteVisibility
        {
            get { return this._isComplete ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Moving is offered only for a selected top-level document in an open batch that has at
        /// least two documents, matching the rules that Move itself enforces.
        /// </summary>
        public Visibility MoveItemVisibility
        {
            get { return !this._isComplete && Items != null && Items.Count > 1 && SelectedItem != null && SelectedItem.Parent == null ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Ordered letter list that incrementAlpha indexes into to find the letter after a given
        /// one.
        /// </summary>
        private List<char> _alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToList();

        /// <summary>
        /// Set true by CompleteTheBatch and by SetParameter for a completed batch; cleared by
        /// NewBatchCommand_Execute, DeleteBatch and SetParameter. It has no notification, so code
        /// that changes it either raises the visibility names afterwards or changes it before
        /// assigning BackPostBatchID.
        /// </summary>
        private bool _isComplete;

        private long _backPostBackID;
        /// <summary>
        /// The setter also raises the visibility properties, because they depend on the id being
        /// above 0.
        /// </summary>
        public long BackPostBatchID
        {
            get { return this._backPostBackID; }
            set 
            {
                this._backPostBackID = value;
                base.RaisePropertyChanged(new string[] { "BackPostBatchID", "ImportVisibility", "CompleteVisibility", "SelectedItemVisiblity" });


            }
        }

        /// <summary>
        /// Holds only top-level documents; child pages live in each item's Children. The whole
        /// collection is replaced when a batch is loaded or a new batch is created, and the setter
        /// notifies the binding.
        /// </summary>
        private ObservableCollection<BackPostItem> _items = new ObservableCollection<BackPostItem>();
        public ObservableCollection<BackPostItem> Items
        {
            get { return this._items; }
            set
            {
                this._items = value;
                this.RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Created on first read, so callers never see null. Delete, move, page numbering, toggling
        /// and reversal act on this multi-selection, while SelectedItem is the single item shown in
        /// the viewer.
        /// </summary>
        private ObservableCollection<BackPostItem> _selectedItems;
        public ObservableCollection<BackPostItem> SelectedItems
        {
            get
            {
                if (this._selectedItems == null)
                    this._selectedItems = new ObservableCollection<BackPostItem>();
                return this._selectedItems;
            }
            set { this._selectedItems = value; this.RaisePropertyChanged(() => SelectedItems); }
        }

        private BackPostItem _selectedItem;
        public BackPostItem SelectedItem
        {
            get { return this._selectedItem; }
            set
            {
                // The viewer's current document is closed before the new value is stored,
                // including when the new value is null.
                if (this._selectedItem != null)
                    _view.ImageViewer.CloseDocument();
                this._selectedItem = value;
                if (value != null && value.DocumentImage != null)
                {
                    // The image bytes are fetched and decoded on the calling thread.
                    // GetImGearDocument returns null when ImageGear cannot read them.
                    // Dispatcher.Invoke then runs the viewer updates synchronously on the main
                    // window's thread.
                    byte[] imageBytes = Main.Instance().OrderService.GetImage(value.DocumentImage);
                    ImGearDocument doc = GetImGearDocument(imageBytes);
                    MainWindow.GetInstance().Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        // ShowAltColor marks an item that appears in some document's Children. A
                        // top-level item is checked against every document's children by Unique. A
                        // child is checked against its own parent's Children.
                        _view.ImageViewer.ShowAltColor = _selectedItem.Parent != null;
                        if (_selectedItem.Parent == null)
                        {
                            _view.ImageViewer.ShowAltColor = false;
                            foreach (var i in Items)
                            {
                                if (i.Children.Any(t => t.Unique == _selectedItem.Unique))
                                    _view.ImageViewer.ShowAltColor = true;
                            }
                        }
                        else
                        {
                            _view.ImageViewer.ShowAltColor = _selectedItem.Parent.Children.Any(t => t.Unique == _selectedItem.Unique);
                        }
                        // The document and the item's SaveFormat go to the viewer, and the viewer
                        // scrolls back to the top.
                        _view.ImageViewer.LoadDocument(doc, value.SaveFormat);
                        _view.ImageViewer.ScrollToTop();
                    }));
                    // Once the viewer has the document, TempImageBytes is cleared. ImageBytes is
                    // also dropped when ImagePath is not empty, while an image without a path
                    // keeps its bytes.
                    value.DocumentImage.TempImageBytes = null;
                    if (!value.DocumentImage.ImagePath.IsEmpty())
                        value.DocumentImage.ImageBytes = null;
                }
                // Raised even for a null value, so deselecting hides the item buttons and move
                // arrows.
                base.RaisePropertyChanged(new string[] { "SelectedItem", "SelectedItemVisiblity", "MoveItemVisibility" });
            }
        }

        /// <summary>
        /// Walks documents and their pages in display order: a document, then its children, then
        /// the next document, wrapping to the first. For Items A(a1, a2) and B, the order is A → a1
        /// → a2 → B → A.
        /// </summary>
        private BackPostItem GetNextItem(BackPostItem item)
        {
            if (item.Parent == null)
            {
                if (item.Children.Count > 0)
                    return item.Children[0];
                var index = Items.IndexOf(item);
                // Past the last document the walk wraps to Items[0] instead of returning null.
                return index + 1 < Items.Count ? Items[index + 1] : Items[0];
            }
            var siblings = item.Parent.Children;
            var childIndex = siblings.IndexOf(item);
            if (childIndex + 1 < siblings.Count)
                return siblings[childIndex + 1];
            var parentIndex = Items.IndexOf(item.Parent);
            return parentIndex + 1 < Items.Count ? Items[parentIndex + 1] : Items[0];
        }

        /// <summary>
        /// Steps backwards through the document list. For the first top-level item, IndexOf gives
        /// 0, so index becomes one past the end and the previous entry is the last document.
        /// </summary>
        private BackPostItem GetPreviousItem(BackPostItem item)
        {
            var index = Items.IndexOf(item);
            if (index <= 0)
                index = Items.IndexOf(Items.Last()) + 1;
            var previous = Items[index - 1];
            if (previous.Parent == null)
                return previous.Children.Count > 0 ? previous.Children.Last() : previous;
            var childIndex = item.Parent.Children.IndexOf(item);
            return childIndex == 0 ? item.Parent : item.Parent.Children[childIndex - 1];
        }

        /// <summary>
        /// Exchanges two elements of any ObservableCollection. It returns without change when
        /// either element is missing or both are the same position.
        /// </summary>
        public void Swap<T>(ObservableCollection<T> collection, T obj1, T obj2)
        {
            if (!collection.Contains(obj1) || !collection.Contains(obj2))
                return;
            List<int> indexes = new List<int> { collection.IndexOf(obj1), collection.IndexOf(obj2) };
            if (indexes[0] == indexes[1])
                return;
            // The higher index is removed first so that the second removal is not shifted by the
            // first, and the lower index is refilled first. For [A,B,C,D] swapping B and D:
            // indexes [1,3]; removing 3 gives [A,B,C]; removing 1 gives [A,C]; inserting D at 1
            // gives [A,D,C]; inserting B at 3 gives [A,D,C,B].
            indexes.Sort();
            List<T> objs = new List<T> { collection[indexes[0]], collection[indexes[1]] };
            collection.RemoveAt(indexes[1]);
            collection.RemoveAt(indexes[0]);
            collection.Insert(indexes[0], objs[1]);
            collection.Insert(indexes[1], objs[0]);
        }

        /// <summary>
        /// Only moves up when the selected document is not already first and there is more than one
        /// document.
        /// </summary>
        private void MoveUpItemCommand_Execute()
        {
            Move(-1, i => i > 0 && Items.Count > 1);
        }

        private void MoveDownItemCommand_Execute()
        {
            // Only moves down when the selected document is not already last and there is more
            // than one document.
            Move(1, i => i < Items.Count - 1 && Items.Count > 1);
        }

        /// <summary>
        /// Moves the selected top-level document one place by swapping it with its neighbour.
        /// change is -1 for up and +1 for down, and toChange guards the index. Child pages never
        /// move here.
        /// </summary>
        private void Move(int change, Func<int, bool> toChange)
        {
            if (SelectedItem != null && SelectedItem.Parent == null)
            {
                // The position comes from GetIndexOfItem, which matches on DocumentImageId rather
                // than on the object itself.
                var index = GetIndexOfItem(SelectedItem);
                if (toChange(index))
                {
                    Swap(Items, SelectedItem, Items.ElementAt(index + change));
                    // After the swap the selected document sits at index + change. Assigning it
                    // again reloads it in the viewer and refreshes the move arrows, and focus then
                    // returns to the view.
                    SelectedItem = Items.ElementAt(index + change);

                    _view.SetFocus();
                }
            }
        }

        /// <summary>
        /// Saves the current batch, subject to the save option, and then reloads through
        /// SetParameter. DestinationBatchID falls back to the current batch id while it is 0.
        /// </summary>
        public void GoToBatchCommand_Execute()
        {
            Save(1);
            SetParameter("", DestinationBatchID);
        }

        /// <summary>
        /// Saves the batch, subject to the save option, before leaving for the process workspace.
        /// </summary>
        private void ProcessCommand_Execute()
        {
            Save(1);
            NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.ProcessView");
        }

        /// <summary>
        /// The current batch is saved before the description prompt, so the save happens even when
        /// the new batch is then cancelled with an empty answer.
        /// </summary>
        private void NewBatchCommand_Execute()
        {
            Save(1);
            var result = Main.InputBox("Create New Batch", "Enter Description for New Batch:");
            if (result.IsEmpty()) return;
            // The document type picked for the previous batch is cleared so it does not carry over
            // into the new batch's completion.
            SelectedDocType = null;
            var batch = Main.Instance().BackPostService.NewBatch();
            // _isComplete is cleared before BackPostBatchID is set, so the notifications raised by
            // that setter see the new batch as open.
            _isComplete = false;
            BackPostBatchID = batch.Id;
            DestinationBatchID = BackPostBatchID;
            Main.Instance().BackPostService.UpdateBatchStartWorkTime(BackPostBatchID);
            Items = new ObservableCollection<BackPostItem>();


            // The description is written only after BackPostBatchID holds the new id, because
            // SaveDescription sends it with that id. The change flag is then cleared, since the
            // new batch has nothing unsaved.
            SaveDescription(result);
            UserChangesDetected = false;
        }

        /// <summary>
        /// Stores a batch description by sending BackPostService.Save a one-element list. That list
        /// holds a new BackPostItem carrying only BatchDescriptionForQuickUpdate, not the batch's
        /// Items, and BatchDesc is updated for the screen afterwards.
        /// </summary>
        private void SaveDescription(string input)
        {
            List<BackPostItem> items = new List<BackPostItem>();
            BackPostItem newItem = new BackPostItem();
            newItem.BatchDescriptionForQuickUpdate = input;
            items.Add(newItem);

            Main.Instance().BackPostService.Save(items, this.BackPostBatchID);
            BatchDesc = input;
        }

        /// <summary>
        /// Adds or removes a page letter on one item. cnt is the item's position within the current
        /// selection.
        /// </summary>
        private void NumberAPage_Item(BackPostItem itemToChange, int cnt)
        {
            // Removing a letter also moves the page number forward by 1 + cnt. For two selected
            // items 5A and 5B, cnt 0 and 1 give 6 and 7. The first top-level document keeps its
            // number, and a child is never at index 0 of Items, so a child always moves forward.
            if (!itemToChange.PageLetter.IsEmpty())
            {
                itemToChange.PageLetter = string.Empty;
                if (Items.IndexOf(itemToChange) != 0)
                {
                    itemToChange.PageInt += 1 + cnt;
                }
            }
            else
            {
                // A child without a letter takes the letter after its previous sibling's, with
                // that sibling's page number. The first child follows its parent instead, so a
                // parent 5 or 5A gives a child 5A or 5B.
                if (itemToChange.Parent != null)
                {
                    var i = itemToChange.Parent.Children.IndexOf(itemToChange) - 1;
                    if (i > -1)
                    {
                        itemToChange.PageLetter = incrementAlpha(itemToChange.Parent.Children[i].PageLetter);
                        itemToChange.PageInt = itemToChange.Parent.Children[i].PageInt;
                    }
                    else
                    {
                        itemToChange.PageInt = itemToChange.Parent.PageInt;
                        itemToChange.PageLetter = incrementAlpha(itemToChange.Parent.PageLetter);
                    }
                }
                else
                {
                    // A top-level document takes the letter after the previous document's last
                    // child, or after the previous document itself when it has no children. A
                    // previous 5B therefore yields 5C.
                    var i = Items.IndexOf(itemToChange) - 1;
                    if (i > -1)
                    {
                        if (Items[i].Children.Any())
                        {
                            itemToChange.PageLetter = incrementAlpha(Items[i].Children.Last().PageLetter);
                            itemToChange.PageInt = Items[i].Children.Last().PageInt;
                        }
                        else
                        {
                            itemToChange.PageLetter = incrementAlpha(Items[i].PageLetter);
                            itemToChange.PageInt = Items[i].PageInt;
                        }
                    }
                    else
                    {
                        // The first document has no predecessor. Its own letter is empty on this
                        // branch, so it gets "A" on its current number.
                        itemToChange.PageLetter = incrementAlpha(itemToChange.PageLetter);
                    }
                }
            }
            RaisePropertyChanged(() => itemToChange.Name);
        }

        /// <summary>
        /// Works on a snapshot of the selection, so changes to SelectedItems during numbering do
        /// not disturb the loop. cnt counts up in selection order.
        /// </summary>
        private void NumberAPage_Execute()
        {
            var list = SelectedItems.ToList();
            var cnt = 0;
            foreach (var i in list)
            {
                NumberAPage_Item(i, cnt);
                cnt++;
            }
            RaisePropertyChanged(() => SelectedItem.Name);
            RaisePropertyChanged(() => Items);

            UserChangesDetected = true;
        }

        public ICommand ReNumberPopupCommand
        {
            get { return new DelegateCommand(ReNumberPopup); }
        }
        /// <summary>
        /// Asks for a starting page number and renumbers from the selected document onward.
        /// InputBoxAsInt reports through zeroPageEntered whether a 0 was actually entered.
        /// </summary>
        private void ReNumberPopup()
        {
            bool zeroPageEntered = false;
            int input = Main.InputBoxAsInt("Enter Starting Page Number", "Enter Page Number", out zeroPageEntered);
            // A result of 0 or less stops here unless zeroPageEntered is set, so 0 is accepted as
            // a start number only when the prompt reports it as entered.
            if (input <= 0 && !zeroPageEntered) return;
            StartPageNumber = input;
            ReNumberPages_Execute(zeroPageEntered);
        }

        /// <summary>
        /// Overload used by ReNumberPagesCommand. It always passes false, so ShowZeroInPage is
        /// never set on this path.
        /// </summary>
        private void ReNumberPages_Execute()
        {
            ReNumberPages_Execute(false);
        }
        /// <summary>
        /// Renumbers the selected document and every top-level document after it, with their
        /// children, keeping each letter as it is. With start 10 and documents A(a1, a2 with letter
        /// "A"), B and C (letter "A"): A=10, a1=11, a2=11, B=12, C=12. Items before the selection
        /// keep their numbers.
        /// </summary>
        private void ReNumberPages_Execute(bool zeroPageEntered = false)
        {
            // A selected child has IndexOf -1, so the filter admits every document. The first pass
            // then hits the child check below, shows the message and stops before changing
            // anything.
            foreach (var i in Items.Where(x => Items.IndexOf(x) >= Items.IndexOf(SelectedItem)))
            {
                if (SelectedItem.Parent != null)
                {
                    AlertDialogHelper.Show("You can't start renumbering from a child document.", "", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());
                    break;
                }
                if (i == SelectedItem)
                {
                    // Uses the non-short-circuit &, which gives the same result as && for two
                    // bools here. ShowZeroInPage is only ever set to true, never cleared.
                    if(_startPageNumber == 0 & zeroPageEntered)
                        i.ShowZeroInPage = true;
                    i.PageInt = _startPageNumber;
                }
                else if (i.PageLetter.IsEmpty())
                {
                    // An unlettered document is numbered one past its predecessor, or one past the
                    // predecessor's last child when it has any. The predecessor always exists
                    // here, because the selected document is handled by the branch above before
                    // any later one.
                    var previousItem = Items[Items.IndexOf(i) - 1];
                    if (previousItem.Children.Any())
                    {
                        i.PageInt = previousItem.Children.Last().PageInt + 1;
                    }
                    else
                    {
                        i.PageInt = previousItem.PageInt + 1;
                    }
                }
                else
                {
                    // A lettered document shares its predecessor's number; for example, 12
                    // followed by a lettered document gives 12A.
                    var previousItem = Items[Items.IndexOf(i) - 1];
                    i.PageInt = previousItem.PageInt;
                }

                // Children follow the same rule as documents. An unlettered child gets the
                // previous sibling's number plus one, or the parent's number plus one when it is
                // first. A lettered child copies that number unchanged.
                foreach (var c in i.Children)
                {
                    if (c.PageLetter.IsEmpty())
                    {
                        var ind = i.Children.IndexOf(c) - 1;
                        if (ind == -1)
                        {
                            if (c.Parent == null)
                                c.PageInt = i.PageInt + 1;
                            else
                                c.PageInt = c.Parent.PageInt + 1;
                        }
                        else
                        {
                            c.PageInt = i.Children[ind].PageInt + 1;
                        }
                    }
                    else
                    {
                        var ind = i.Children.IndexOf(c) - 1;
                        if (ind == -1)
                        {
                            if (c.Parent == null)
                                c.PageInt = i.PageInt;
                            else
                                c.PageInt = c.Parent.PageInt;
                        }
                        else
                        {
                            c.PageInt = i.Children[ind].PageInt;
                        }
                    }
                }
            }

            UserChangesDetected = true;
        }

        /// <summary>
        /// Increments a letter suffix like a base-26 counter with carry: "" → "A", "A" → "B", "Z" →
        /// "AA", "AZ" → "BA".
        /// </summary>
        private string incrementAlpha(string Letters)
        {
            if (Letters.IsEmpty())
            {
                return "A";
            }

            var part = Letters.Substring(0, Letters.Length - 1);
            // A trailing Z rolls over to A and the increment carries into the prefix by recursion.
            // An empty prefix becomes "A", which is how "Z" turns into "AA".
            if (Letters.Last() == 'Z')
            {
                part = incrementAlpha(part);
                return part + "A";
            }
            // A last character that is not in _alphabet gives IndexOf -1, so ElementAt(0) replaces
            // it with "A".
            var next = _alphabet.ElementAt(_alphabet.IndexOf(Letters.Last()) + 1);
            return part + next;
        }

        #region DeleteBatch
        public ICommand DeleteBatchCommand
        {
            get { return new DelegateCommand(DeleteBatch); }
        }
        /// <summary>
        /// Deletes the whole loaded batch after a Yes/No confirmation and an override check for the
        /// Administrator right. A false result from ViewModelOverride.GetOverride stops the
        /// deletion.
        /// </summary>
        private void DeleteBatch()
        {
            if (this.BackPostBatchID == 0) return;

            if (AlertDialogHelper.Show("Are you sure you want to delete this Batch?\nAll documents will be PERMANENTLY DELETED!", "Delete Batch", GenericMessageBoxButton.YesNo, BackPostImportView.GetInstance()) !=
                GenericMessageBoxResult.Yes)
                    return;

            if (!ViewModelOverride.GetOverride("Delete BackPost Batch", RightConstants.Administrator.ToString(), 0, 0))
            {
                return;
            }

            // The whole-batch delete is sent as a single BackPostItem that carries only
            // DeleteTheEntireBackPostBatchID.
            var deleteItem = new BackPostItem() { DeleteTheEntireBackPostBatchID = this.BackPostBatchID };

            try
            {
                DisplayMessage("Deleting Batch...");
                Main.Instance().BackPostService.Delete(deleteItem);
                ShowPickBook = false;
                // Resetting the id to 0 collapses the import controls and turns Save and
                // ChangeDescription into no-ops until another batch is loaded. The finally block
                // clears IsBusy even when the delete throws.
                BackPostBatchID = 0;
                Items.Clear();
                RaisePropertyChanged(() => TotalDocuments);
                RaisePropertyChanged(() => TotalImages);
                _isComplete = false;
                UserChangesDetected = false;
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion

        /// <summary>
        /// Deletes every selected entry after a confirmation whose wording depends on the selection
        /// count.
        /// </summary>
        private void DeleteCommand_Execute()
        {

            string message = "Are you sure you want to delete ";
            if (SelectedItems.Count == 1)
            {
                message += "this item?";
            }
            else
            {
                message += "these items?";
            }
            if (AlertDialogHelper.Show(message, "Delete Item(s)", GenericMessageBoxButton.YesNo, BackPostImportView.GetInstance()) != GenericMessageBoxResult.Yes)
                return;

            // The override prompt for the DeleteBackpostDocument right is skipped when
            // SkipBackPostDeleteOverride is set.
            if (!Main.Instance().GetSettingValue.SkipBackPostDeleteOverride)
            {
                if (!ViewModelOverride.GetOverride("Delete Document From Back Post Batch", RightConstants.DeleteBackpostDocument.ToString(), 0, 0))
                {
                    return;
                }
            }
            try
            {
                // The loop runs on a snapshot of SelectedItems, because removing entries from
                // Items and Children can change the selection during the loop.
                List<BackPostItem> item = SelectedItems.ToList();
                long cntAll = item.Count();
                long cnt = 0;
                DateTime startTime = DateTime.Now;
                Main.LogInfo("BackpostBatch Delete Items: Start BackPostBatchID = " + this.BackPostBatchID.ToString());
                foreach (BackPostItem i in item)
                {
                    cnt++;
                    DisplayMessage(String.Format("Deleting {0} of {1}...", cnt, cntAll));

                    if (i.Parent != null)
                    {
                        Main.Instance().BackPostService.Delete(i);
                        i.Parent.Children.Remove(i);
                    }
                    else
                    {
                        // Before a document that has pages is deleted, its first child is turned
                        // into a top-level document by ToggleItem and saved. This keeps the
                        // remaining pages in the batch under that new document instead of deleting
                        // them with their parent.
                        if (i.Parent == null && i.Children.Count > 0)
                        {
                            // The first child is captured before ToggleItem moves it, so the
                            // alternate save path can still send that item on its own.
                            var c = i.Children[0];
                            ToggleItem(i.Children[0]);

                            // Without the alternate method the whole list is saved through
                            // Save(0). With it, only the promoted item is sent, and
                            // Bridge.SkipMessage is set around the call and cleared again in
                            // finally.
                            if (!UseBackPostAltSaveMethod)
                                Save(0);
                            else
                            {
                                List<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> saveItems = new List<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem>();
                                saveItems.Add(c);
                                this.Bridge.SkipMessage = true;
                                Main.Instance().BackPostService.Save(saveItems, this.BackPostBatchID, this.Bridge);
                                this.Bridge.SkipMessage = false;
                            }
                        }
                        Main.Instance().BackPostService.Delete(i);
                        Items.Remove(i);
                    }
                }
                RaisePropertyChanged(() => TotalDocuments);
                RaisePropertyChanged(() => TotalImages);
                Main.LogInfo("BackpostBatch Delete Items: End BackPostBatchID = " + this.BackPostBatchID.ToString());
                DateTime endTime = DateTime.Now;
                TimeSpan diff = endTime - startTime;
                String SaveMethodName = "CRUD";
                if (Main.Instance().GetSettingValue.UseBackPostAltSaveMethod) SaveMethodName = "Direct";
                // The format places milliseconds at {1} and seconds at {0}. The document and image
                // counts are taken after the deletions.
                String logInfo = String.Format("  BackpostBatch Delete Items Time: {1} Miliseconds  ({0} Seconds)  SaveMethod={4} Deleted={5} Documents={2}  Images={3}", diff.TotalSeconds, diff.TotalMilliseconds, TotalDocuments, TotalImages, SaveMethodName, cntAll);
                Main.LogInfo(logInfo);
            }
            finally
            {
                IsBusy = false;
                this.Bridge.SkipMessage = false;
            }
        }
        public ICommand MoveCommand
        {
            get { return new SimpleDelegateCommand(Move); }
        }
        /// <summary>
        /// Moves the selected entries into another batch. Typing "new" (trimmed, any case) creates
        /// a target batch; a number names an existing one. A non-numeric answer ends silently.
        /// </summary>
        private void Move()
        {
            var input = Main.InputBox("Move Items to a New or Existing Batch", "Enter the Batch # to move these items into\nor you can also type: new\nto move these items into a new batch");
            if (input.IsEmpty()) return;
            var batchId = 0L;
            // A numeric target is rejected when it is the current batch, cannot be found, or
            // already has a completion date.
            if (input.NullSafeTrimToLower() != "new")
            {
                if (!Int64.TryParse(input, out batchId))
                    return;
                if (batchId == this.BackPostBatchID)
                {
                    AlertDialogHelper.Show("The Batch # you are moving items to must be different than the current Batch #.", "Invalid Batch #", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());
                    return;
                }
                else
                {
                    var batch = Main<BackPostBatch>.GetById(batchId);
                    if (batch == null || batch.Id != batchId)
                    {
                        AlertDialogHelper.Show("The Batch # you entered was not found.", "Invalid Batch #", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());
                        return;
                    }
                    // A CompleteDate that is set and later than DateTime.MinValue counts as
                    // completed.
                    if (batch.CompleteDate != null && batch.CompleteDate.GetValueOrDefault() > DateTime.MinValue)
                    {
                        AlertDialogHelper.Show("Batch #" + batchId.ToString() + " has already been completed. You cannot move items to a Batch that has already been completed.", "Invalid Batch #", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());
                        return;
                    }
                }
            }
            else
            {
                // -1 marks "create a new batch", which is resolved to a real id only inside the
                // try block, once the entries are about to move.
                batchId = -1;
            }
            List<BackPostItem> item = SelectedItems.ToList();
            try
            {
                DisplayMessage("Moving Items...");
                if (batchId == -1)
                {
                    //new batch
                    var nb = Main.Instance().BackPostService.NewBatch();
                    batchId = nb.Id;
                    Main.Instance().BackPostService.UpdateBatchStartWorkTime(nb.Id);

                }
                // After the service moves the entries, they are removed from their parent's
                // Children or from Items to match. The view is then reopened with the target batch
                // id as parameter.
                Main.Instance().BackPostService.Move(item, batchId);
                foreach (var i in item)
                {
                    if (i.Parent != null)
                        i.Parent.Children.Remove(i);
                    else
                    {
                        Items.Remove(i);
                    }
                }
                RaisePropertyChanged(() => TotalDocuments);
                RaisePropertyChanged(() => TotalImages);
                NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.BackPostImportView", "BackPostBatchId", batchId);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand BookCommand
        {
            get { return new DelegateCommand(ChangeBook); }
        }

        /// <summary>
        /// Opens a prompt for a new book number. Items must not be empty, because the first
        /// document's Book is used as the default answer.
        /// </summary>
        private void ChangeBook()
        {
            if (Items == null || Items.Count == 0)
            {
                AlertDialogHelper.Show("Please Import Documents before Changing the Book #", "Import Documents First", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());
                return;
            }
            var parameters = new Telerik.Windows.Controls.DialogParameters();
            parameters.Content = "Change Book #";
            parameters.Closed = OnPromptClosedChangeBookNumber;
            parameters.Owner = System.Windows.Application.Current.MainWindow;
            // The Closed callback receives the answer, so the renumbering happens after the prompt
            // closes, not in this method.
            parameters.DefaultPromptResultValue = Items[0].Book;
            parameters.Theme = new Telerik.Windows.Controls.Expression_DarkTheme();
            Telerik.Windows.Controls.RadWindow.Prompt(parameters);
        }

        private String _renumberValue = "";
        /// <summary>
        /// Stores the prompt answer and hands RenumberBookAction to PerformAction, so it runs on a
        /// later timer tick rather than inside the window's Closed handler.
        /// </summary>
        private void OnPromptClosedChangeBookNumber(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            _renumberValue = e.PromptResult;
            PerformAction(RenumberBookAction);
        }

        /// <summary>
        /// Sets the book number on the selected document and every document after it, including all
        /// children, and mirrors it into each Document and DocumentImage. When nothing or a child
        /// is selected, IndexOf gives -1 and every document is changed.
        /// </summary>
        private void RenumberBookAction()
        {
            if (!_renumberValue.IsEmpty())
            {
                var input = _renumberValue;
                if (!UseBackPostAltSaveMethod)
                {
                    Save(0);
                }
                // Without the alternate save method, the batch is saved both before and after the
                // change. With it, no save happens here.
                foreach (var i in Items.Where(x => Items.IndexOf(x) >= Items.IndexOf(SelectedItem)))
                {
                    i.Book = input;
                    if (i.Document != null) i.Document.BookNumber = i.Book;
                    if (i.DocumentImage != null) i.DocumentImage.BookNumber = i.Book;
                    foreach (var c in i.Children)
                    {
                        c.Book = input;
                        if (c.Document != null) c.Document.BookNumber = c.Book;
                        if (c.DocumentImage != null) c.DocumentImage.BookNumber = c.Book;
                    }
                }
                if (!UseBackPostAltSaveMethod)
                {
                    Save(0);
                }
            }
            // Set even when the answer was empty and nothing was renumbered.
            UserChangesDetected = true;
        }

        /// <summary>
        /// Only one pending action is kept; a second call before the tick replaces the first.
        /// </summary>
        private void PerformAction(System.Action action)
        {
            _timerAction = action;
            Timer.Start();
        }

        #region Timer
        /// <summary>
        /// A Windows Forms timer with a 100 ms interval, created on first use with its Tick handler
        /// attached once. It defers a single action out of the current call stack.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        public System.Windows.Forms.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 100;
                    _timer.Tick += new EventHandler(TimerEvent);
                }
                return _timer;
            }
        }

        private System.Action _timerAction;
        /// <summary>
        /// The timer is stopped before the action runs, so each Start produces exactly one call.
        /// </summary>
        private void TimerEvent(object sender, EventArgs e)
        {
            Timer.Stop();
            _timerAction();
        }
        #endregion

        /// <summary>
        /// After confirmation, the batch either completes at once or first shows the document-type
        /// picker when AssignDocTypeOnBackPostBatch is set. In the second case, completion waits
        /// for PickBookComplete.
        /// </summary>
        private void CompleteCommand_Execute()
        {
            if (AlertDialogHelper.Show("Are you sure you want to complete this batch?" + Environment.NewLine + "After batch is complete items will be added to queue.", "Complete Batch", GenericMessageBoxButton.YesNo, BackPostImportView.GetInstance()) != GenericMessageBoxResult.Yes)
                return;
            if (Main.Instance().GetSettingValue.AssignDocTypeOnBackPostBatch)
            {
                ShowPickBook = true;
            }
            else
            {
                CompleteTheBatch();
            }
        }

        private bool _showPickBook = false;
        /// <summary>
        /// Showing the picker also raises ButtonsEnabled, which disables the other buttons until
        /// the picker is completed or cancelled.
        /// </summary>
        public bool ShowPickBook
        {
            get { return _showPickBook; }
            set
            {
                _showPickBook = value;
                this.RaisePropertyChanged(() => ShowPickBook);
                this.RaisePropertyChanged(() => ButtonsEnabled);
            }
        }

        public bool ButtonsEnabled
        {
            get
            {
                return !ShowPickBook;
            }
        }

        //Canel
        public ICommand PickBookCancelCommand
        {
            get { return new DelegateCommand(PickBookCancel); }
        }

        private void PickBookCancel()
        {
            ShowPickBook = false;
        }

        //Complete
        public ICommand PickBookCompleteCommand
        {
            get { return new DelegateCommand(PickBookComplete); }
        }
        /// <summary>
        /// Completion through the picker requires a chosen document type; otherwise the user is
        /// told to select one and the picker stays open.
        /// </summary>
        private void PickBookComplete()
        {
            if (SelectedDocType == null)
            {
                AlertDialogHelper.Show("Please Select a Document Type", "Nothing Selected", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());
                return;
            }
            CompleteTheBatch();
        }
        /// <summary>
        /// Picks the indexing queue, saves, and marks the batch complete in the service.
        /// DisplayMessage has already set IsBusy, which is why the Cancel branch clears it itself
        /// before returning.
        /// </summary>
        private void CompleteTheBatch()
        {
            ShowPickBook = false;
            DisplayMessage("Saving...");
            // With the Choice option the user decides per batch: Yes selects the BackPost queue,
            // No the Indexing queue, and Cancel leaves the batch open. Any other setting is copied
            // to the bridge unchanged.
            if (Main.Instance().GetSettingValue.IndexingBackPostOption == IndexingBackPostOption.Choice)
            {
                GenericMessageBoxResult queueChoice = AlertDialogHelper.Show("Click 'YES' to use the BackPost Index Queue\n\nClick 'NO' to use the Indexing1 Queue\n\nClick 'Cancel' to NOT complete this batch", "Select Queue Option", GenericMessageBoxButton.YesNoCancel, null);
                if (queueChoice == GenericMessageBoxResult.Cancel)
                {
                    IsBusy = false;
                    return;
                }
                else if (queueChoice == GenericMessageBoxResult.Yes)
                    Bridge.IndexingBackPostOption = IndexingBackPostOption.BackPost;  //0
                else
                    Bridge.IndexingBackPostOption = IndexingBackPostOption.Indexing; //1
            }
            else
            {
                Bridge.IndexingBackPostOption = Main.Instance().GetSettingValue.IndexingBackPostOption;
            }
            try
            {
                // Save(1) may be skipped by the save option before Complete runs. The document
                // type is passed only when the setting that showed the picker is on.
                Save(1);
                // the update is handled by the BackPostBridge return the bridge instead of 'null'                
                Main.Instance().BackPostService.Complete(BackPostBatchID, Main.Instance().GetSettingValue.AssignDocTypeOnBackPostBatch ? SelectedDocType : null, Bridge);
                // The flag changes after the service call, and then the visibility names are
                // raised by hand because _isComplete has no notification.
                _isComplete = true;
                RaisePropertyChanged(new string[] { "BackPostBatchID", "ImportVisibility", "CompleteVisibility", "SelectedItemVisiblity" });
                AlertDialogHelper.Show("Batch completed.", "Batch Completed", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());


            }
            finally
            {
                IsBusy = false;
            }
        }

        private void ImportCommand_Execute()
        {
            ImportCommand_Execute(true);
        }
        /// <summary>
        /// Imports TIFF files in append or insert mode. A Yes to the barcode question hands the
        /// same mode to the barcode import, and Cancel ends without showing the file dialog.
        /// </summary>
        private void ImportCommand_Execute(bool append)
        {
            var barCodeCheck = AlertDialogHelper.Show("Are you importing documents with barcode page breaks?", "Check for Barcodes", GenericMessageBoxButton.YesNoCancel, null);
            if (barCodeCheck == GenericMessageBoxResult.Cancel) return;

            if (barCodeCheck == GenericMessageBoxResult.Yes)
            {
                ImportCommand_ExecuteBarCode(append);
                return;
            }

            var openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.DefaultExt = ".tif";
            openFileDialog.Filter = "Tiffs (*.tif;*.tiff)|*.tif;*.tiff";

            BackPostItem item = null;
            BackPostItem selectItemOnComplete = null;
            int pageNumber = StartPageNumber;
            int itemsCount = 0;
            // Insert mode starts at the selected item's page number and position, which is its
            // index among its siblings for a child or in Items for a document. Append mode
            // continues from the last document, so a last page of 12 numbers the new files 13, 14
            // and so on, or starts at 1 for an empty batch.
            if (!append && SelectedItem != null)
            {
                pageNumber = SelectedItem.PageInt;
                itemsCount = (SelectedItem.Parent != null) ? GetIndexOfChildItem(SelectedItem) : GetIndexOfItem(SelectedItem);
            }
            else
            {
                // Get next page number for starting page
                if (Items != null && Items.Count > 0)
                {
                    int i = Items[Items.Count - 1].PageInt + 1;
                    StartPageNumber = i;
                }
                else
                {
                    StartPageNumber = 1;
                }
                pageNumber = StartPageNumber;
            }

            // skipSave ends up true only when appending to an empty batch. In that case each file
            // is added without its own save and the batch is saved once through Save(0) at the
            // end. Otherwise each new item is saved as it is added.
            bool skipSave = true;
            if (!append) skipSave = false;
            String book = "";
            if (Items != null && Items.Count > 0)
                book = Items[0].Book;
            try
            {
                if (openFileDialog.ShowDialog() == true)
                {
                    if (Items.Count > 0) skipSave = false;
                    // Duplicate file names are dropped, and the rest are imported in the order the
                    // dialog returns them; unlike the barcode import, they are not sorted.
                    long itemsDcnt = openFileDialog.FileNames.Distinct().Count();
                    long itemsCnt = 0;
                    foreach (var i in openFileDialog.FileNames.Distinct())
                    {
                        itemsCnt++;
                        DisplayMessage(String.Format("Importing {0} of {1}...", itemsCnt, itemsDcnt));
                        TraceLogging.LogInfo(String.Format("Importing {0} of {1}...", itemsCnt, itemsDcnt));
                        item = new BackPostItem() { Path = i, PageInt = pageNumber, OrigImportPath = i };
                        if (!book.IsEmpty()) item.Book = book;
                        if (selectItemOnComplete == null)
                            selectItemOnComplete = item;
                        if (append)
                        {
                            Items.Add(item);
                            // skip saving if we are going to save all the items
                            if (!skipSave) SaveNewItem(item, true);
                            pageNumber++;
                        }
                        else
                        {
                            if (SelectedItem.Parent == null)
                            {
                                // Inserted items share the selected item's page number, since
                                // pageNumber only advances in append mode. Increasing itemsCount
                                // keeps the chosen files in order ahead of the selected item.
                                Items.Insert(itemsCount, item);

                                SaveNewItem(item, true);
                            }
                            else
                            {
                                SelectedItem.Parent.Children.Insert(itemsCount, item);
                                // A file inserted among child pages becomes an image of the
                                // parent's document. Its sequence is itemsCount + 2 because the
                                // parent image is sequence 1 and children start at 2, and the
                                // document is saved at once.
                                AddDocImg(DocSaveProps, item, SelectedItem.Parent.Document, itemsCount + 2, item.SaveFormat, true);
                            }
                            itemsCount++;
                        }

                    }
                }
                else return;

                //when importing lot of items this could take quite a bit of time
                //so it would be smart to allow them to skip this because the next time
                //they perform an a save action everything will be saved

                if (skipSave) Save(0);

                RaisePropertyChanged(() => TotalDocuments);
                RaisePropertyChanged(() => TotalImages);
                if (selectItemOnComplete != null)
                {
                    // Clearing the selection first forces the setter to reload the viewer even if
                    // the first imported item was already selected.
                    SelectedItem = null;
                    SelectedItem = selectItemOnComplete;
                }

            }
            finally
            {
                IsBusy = false;
            }
        }

        private void ImportCommand_ExecuteBarCode()
        {
            ImportCommand_ExecuteBarCode(true);
        }
        /// <summary>
        /// Like the plain import, but in append mode it splits the files into documents at
        /// separator pages. A file whose first page carries the configured barcode is not imported
        /// and only starts a new document. For an empty batch with files p1 (separator), p2, p3, p4
        /// (separator), p5, the result is p2 page 1 with child p3 page 2, then p5 page 3.
        /// </summary>
        private void ImportCommand_ExecuteBarCode(bool append)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.DefaultExt = ".tif";
            openFileDialog.Filter = "Tiffs (*.tif;*.tiff)|*.tif;*.tiff";

            BackPostItem item = null;
            BackPostItem selectItemOnComplete = null;
            int pageNumber = StartPageNumber;
            int itemsCount = 0;
            if (!append && SelectedItem != null)
            {
                pageNumber = SelectedItem.PageInt;
                itemsCount = (SelectedItem.Parent != null) ? GetIndexOfChildItem(SelectedItem) : GetIndexOfItem(SelectedItem);
            }
            else
            {
                // Get next page number for starting page
                if (Items != null && Items.Count > 0)
                {
                    int i = Items[Items.Count - 1].PageInt + 1;
                    StartPageNumber = i;
                }
                else
                {
                    StartPageNumber = 1;
                }
                pageNumber = StartPageNumber;
            }

            bool skipSave = true;
            if (!append) skipSave = false;
            String book = "";
            if (Items != null && Items.Count > 0)
                book = Items[0].Book;
            try
            {
                if (openFileDialog.ShowDialog() == true)
                {
                    if (Items.Count > 0) skipSave = false;
                    long itemsDcnt = openFileDialog.FileNames.Distinct().Count();
                    long itemsCnt = 0;
                    // An empty batch starts expecting a new document, so its first non-separator
                    // file always becomes a top-level item.
                    bool newSet = Items.Count == 0;
                    BackPostItem lastAddedItem = Items.LastOrDefault();
                    // Files are sorted by full path with the default string comparison, so the
                    // scan order, not the selection order, decides how pages are grouped.
                    foreach (var i in openFileDialog.FileNames.Distinct().OrderBy(t => t))
                    {
                        itemsCnt++;
                        DisplayMessage(String.Format("Importing {0} of {1}...", itemsCnt, itemsDcnt));
                        TraceLogging.LogInfo(String.Format("Importing {0} of {1}...", itemsCnt, itemsDcnt));
                        item = new BackPostItem() { Path = i, PageInt = pageNumber, OrigImportPath = i };
                        if (!book.IsEmpty()) item.Book = book;
                        if (selectItemOnComplete == null)
                            selectItemOnComplete = item;
                        if (append)
                        {
                            // Separator files do not advance pageNumber; only imported pages are
                            // numbered.
                            if (BarCodeFound(item))
                            {
                                newSet = true;
                            }
                            else
                            {
                                if (newSet)
                                {
                                    Items.Add(item);
                                    // skip saving if we are going to save all the items
                                    if (!skipSave) SaveNewItem(item, true);
                                    lastAddedItem = item;
                                    newSet = false;
                                }
                                else
                                {
                                    // lastAddedItem starts as the last existing top-level item, so
                                    // when appending to a batch that already has items, a first
                                    // file that is not a separator joins that document.
                                    lastAddedItem.Children.Add(item);
                                }
                                pageNumber++;
                            }
                        }
                        else
                        {
                            // Insert mode does no barcode check; each file is inserted exactly as
                            // in the plain import.
                            if (SelectedItem.Parent == null)
                            {
                                Items.Insert(itemsCount, item);
                                SaveNewItem(item, true);
                            }
                            else
                            {
                                SelectedItem.Parent.Children.Insert(itemsCount, item);
                                AddDocImg(DocSaveProps, item, SelectedItem.Parent.Document, itemsCount + 2, item.SaveFormat, true);
                            }
                            itemsCount++;
                        }

                    }
                }
                else return;

                //when importing lot of items this could take quite a bit of time
                //so it would be smart to allow them to skip this because the next time
                //they perform an a save action everything will be saved

                if (skipSave) Save(0);

                RaisePropertyChanged(() => TotalDocuments);
                RaisePropertyChanged(() => TotalImages);
                if (selectItemOnComplete != null)
                {
                    SelectedItem = null;
                    SelectedItem = selectItemOnComplete;
                }

                UserChangesDetected = true;
            }
            finally
            {
                IsBusy = false;
            }
        }

        public bool CheckForBarcodes
        {
            get
            {
                return !Main.Instance().GetSettingValue.BackPostBarcodePage.IsEmpty();
            }
        }
        /// <summary>
        /// Reads the file and decodes it with ImageGear, then looks only at the first page. It
        /// returns false when the file cannot be decoded or has no pages.
        /// </summary>
        private bool BarCodeFound(BackPostItem item)
        {
            byte[] ba = File.ReadAllBytes(item.Path);
            ImGearDocument document = GetImGearDocument(ba);
            ImGearPage page = null;
            if (document != null && document.Pages.Count > 0)
                page = document.Pages[0];
            if (page == null) return false;
            // Pages with a bit depth other than 1, 8 or 24 are converted with Tiff.Get1BitTif and
            // decoded again before detection.
            if (IsSupportedColorBitForBarcode(page) == false)
            {
                using (Stream stream = new MemoryStream(Tiff.Get1BitTif(ba)))
                {
                    document = ImGearFileFormats.LoadDocument(stream, 0, -1);
                }
                if (document != null && document.Pages.Count > 0)
                    page = document.Pages[0];
                if (page == null) return false;
            }

            List<String> results = new List<String>();
            using (var bitmap = ImGearFileFormats.ExportPageToBitmap(page))
            {
                results = Barcode.DetectBarcodes(bitmap, false);
            }
            foreach (var result in results.Where(x => x != null))
            {
                // A match needs a detected value equal to the BackPostBarcodePage setting after
                // trimming and lowercasing; null results are skipped.
                if (result.NullSafeTrimToLower() == Main.Instance().GetSettingValue.BackPostBarcodePage.ToLower())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A null page also counts as supported, so callers must check for null themselves, as
        /// BarCodeFound does beforehand.
        /// </summary>
        public bool IsSupportedColorBitForBarcode(ImGearPage page)
        {
            if (page == null || page.DIB.BitDepth == 1 || page.DIB.BitDepth == 8 || page.DIB.BitDepth == 24) return true; else return false;
        }
        /// <summary>
        /// Returns null only when ImageGear throws ImGearException; any other exception reaches the
        /// caller. The stream is disposed once loading ends.
        /// </summary>
        public ImGearDocument GetImGearDocument(byte[] ba)
        {
            using (MemoryStream stream = new MemoryStream(ba))
            {
                try
                {
                    return ImGearFileFormats.LoadDocument(stream, 0, -1);
                }
                catch (ImGearException)
                {
                    return null;
                }
            }
        }

        private BackPostBridge _bridge;
        /// <summary>
        /// Created on first use, with progress messages from the service routed to DisplayMessage.
        /// The same instance carries SkipMessage and the chosen IndexingBackPostOption into service
        /// calls.
        /// </summary>
        public BackPostBridge Bridge
        {
            get
            {
                if (_bridge == null)
                {
                    _bridge = new BackPostBridge();
                    _bridge.SetUpdateMessageAction(m => DisplayMessage(m));
                }
                return _bridge;
            }
        }

        private bool _userChangesDetected = false;
        /// <summary>
        /// Set true by edits and false after a save, load, new batch or batch deletion. Save(1)
        /// reads the field to decide whether to skip or ask. The setter also raises
        /// NotUserChangesDetected.
        /// </summary>
        public bool UserChangesDetected
        {
            get
            {
                return _userChangesDetected;
            }
            set
            {
                _userChangesDetected = value;
                base.RaisePropertyChanged(() => this.UserChangesDetected);
                base.RaisePropertyChanged(() => this.NotUserChangesDetected);
            }
        }
        public bool NotUserChangesDetected
        {
            get
            {
                return !UserChangesDetected;
            }
        }
        public ICommand UserSaveBactchCommand
        {
            get { return new DelegateCommand(UserSaveBatch); }
        }
        private void UserSaveBatch()
        {
            Save(0);
        }
        /// <summary>
        /// A value of 1 applies BackPostSaveOptionType, and any other value saves unconditionally.
        /// Either way nothing happens while no batch is loaded.
        /// </summary>
        private void Save(int allowSKipSaveIfNoUserChangesDetected = 0)
        {
            if (BackPostBatchID == 0) return;
            // System skips the save when no changes were flagged. User asks first: a No with no
            // changes skips, while a No with changes asks once more, and only a second No skips.
            // Option values other than these two fall through to saving.
            if (allowSKipSaveIfNoUserChangesDetected == 1)
            {
                Main.LogInfo("BackpostBatch Save: BackPostSaveOptionType = " + Main.Instance().GetSettingValue.BackPostSaveOptionType.ToString() + " _userChangesDetected = " + _userChangesDetected.ToString());
                switch (Main.Instance().GetSettingValue.BackPostSaveOptionType)
                {
                    case BackPostImportSaveOptionType.System:
                        if (_userChangesDetected == false)
                        {
                            Main.LogInfo("BackpostBatch Save: Skipping Save Call (System) BackPostBatchID = " + this.BackPostBatchID.ToString());
                            return;
                        }
                        break;
                    case BackPostImportSaveOptionType.User:
                        if (AlertDialogHelper.Show("Do you want to save this Batch?" + (_userChangesDetected ? "\r\n\r\nChanges were found that need to be saved." : ""), "Confirm Save Batch", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.No)
                        {
                            if (_userChangesDetected)
                            {
                                if (AlertDialogHelper.Show((_userChangesDetected ? "Confirmation Needed!\r\n\r\nChanges were found that need to be saved." : "") + "\r\n\r\nDo you want to save this batch?", "Confirm Save Batch!", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.No)
                                {
                                    Main.LogInfo("BackpostBatch Save: Skipping Save Call (User) BackPostBatchID = " + this.BackPostBatchID.ToString());
                                    return;
                                }
                            }
                            else
                            {
                                Main.LogInfo("BackpostBatch Save: Skipping Save Call (User) BackPostBatchID = " + this.BackPostBatchID.ToString());
                                return;
                            }
                        }
                        break;
                }
            }
            try
            {
                DisplayMessage("Saving...");
                DateTime startTime = DateTime.Now;
                Main.LogInfo("BackpostBatch Save: Start BackPostBatchID = " + this.BackPostBatchID.ToString());
                // The whole Items list is saved with the bridge and timed for the log. The finally
                // block clears IsBusy, also when Save runs inside a longer operation such as
                // CompleteTheBatch or an import.
                Main.Instance().BackPostService.Save(Items, this.BackPostBatchID, this.Bridge);
                Main.LogInfo("BackpostBatch Save: End BackPostBatchID = " + this.BackPostBatchID.ToString());
                DateTime endTime = DateTime.Now;
                TimeSpan diff = endTime - startTime;
                String SaveMethodName = "CRUD";
                if (Main.Instance().GetSettingValue.UseBackPostAltSaveMethod) SaveMethodName = "Direct";
                String logInfo = String.Format("  BackpostBatch Save Time: {1} Miliseconds  ({0} Seconds)  SaveMethod={4}  Documents={2}  Images={3}  BatchID={5}", diff.TotalSeconds, diff.TotalMilliseconds, TotalDocuments, TotalImages, SaveMethodName, this.BackPostBatchID);
                Main.LogInfo(logInfo);
                UserChangesDetected = false;
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Handler for the NavigateAwaySave event. It saves only while the import view is the
        /// current workspace; the argument is not used.
        /// </summary>
        private void Save(bool y)
        {
            if (NavigationController.workspaceView is BackPostImportView)
            {
                Save(1);
            }
        }

        /// <summary>
        /// Moves one entry between levels. A document, other than the first, becomes a child of the
        /// previous document, and its own children follow it. A child becomes a top-level document
        /// placed after its parent.
        /// </summary>
        private void ToggleItem(BackPostItem itemToToggle)
        {
            var selectedItem = itemToToggle;
            if (itemToToggle.Parent == null)
            {
                var index = GetIndexOfItem(itemToToggle);
                if (index > 0)
                {
                    // idx is the position where the toggled document lands. For Items [A(a1),
                    // B(b1, b2)], toggling B gives A(a1, B, b1, b2) and Items [A].
                    var idx = Items[index - 1].Children.Count;
                    Items[index - 1].Children.Add(itemToToggle);
                    // Children are walked from last to first so RemoveAt(i) does not shift the
                    // indexes still to be visited. Each one is inserted right after the toggled
                    // item at idx, which keeps their original order, and gets the new parent.
                    for (int i = itemToToggle.Children.Count - 1; i >= 0; i--)
                    {
                        Items[index - 1].Children.Insert(idx + 1, itemToToggle.Children[i]);
                        var c = Items[index - 1].Children[idx + 1];
                        c.Parent = Items[index - 1];
                        itemToToggle.Children.RemoveAt(i);
                    }
                    Items.Remove(itemToToggle);
                }
            }
            else
            {
                // The first entry that GetChildren yields is inserted into Items after the parent
                // and detached, with Parent and Document set to null. Each later entry is
                // re-parented under itemToToggle and takes its Document.
                var index = GetIndexOfItem(itemToToggle.Parent) + 1;
                int startIndex = index;
                foreach (var c in itemToToggle.Parent.Children.GetChildren(itemToToggle))
                {
                    if (index != startIndex)
                    {
                        c.Parent = selectedItem;
                        c.Document = c.Parent.Document;
                        selectedItem.Children.Add(c);
                    }
                    else
                    {
                        Items.Insert(index++, c);
                        c.Parent = null;
                        c.Document = null;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles every selected entry in selection order, then reassigns the remembered selection
        /// so the viewer reloads it. Only TotalDocuments is raised: moving entries between levels
        /// leaves the sum of documents plus children, and so TotalImages, unchanged.
        /// </summary>
        private void ToggleHierarchyCommand_Execute()
        {
            var selectedItem = SelectedItem;
            var selectedItems = SelectedItems.ToList();
            foreach (var i in selectedItems)
            {
                ToggleItem(i);
            }
            SelectedItem = selectedItem;

            RaisePropertyChanged(() => TotalDocuments);
            this._view.SetFocus();

            UserChangesDetected = true;
        }

        /// <summary>
        /// Needs at least one selected top-level document; a selection made only of child pages is
        /// refused with a message.
        /// </summary>
        private void ReverseCommend_Execute()
        {
            var selectedItem = SelectedItem;
            if (SelectedItems.Any(x => x.Parent == null))
            {
                // Builds the new order from three parts: documents before the first selected one,
                // the selected documents reversed, and documents after the last selected one. For
                // [A,B,C,D] with B and C selected, this gives [A,C,B,D]. Selected children are not
                // in Items, so they are ignored.
                var items = Items.Where(x => Items.IndexOf(x) < Items.IndexOf(Items.First(y => SelectedItems.Contains(y))))
                   .Concat(Items.Where(x => SelectedItems.Contains(x)).Reverse())
                   .Concat(Items.Where(x => Items.IndexOf(x) > Items.IndexOf(Items.Last(y => SelectedItems.Contains(y)))))
                   .ToList();
                // Any document left out of that list means an unselected one lay between selected
                // ones. For example, selecting B and D gives [A,D,B], which lacks C, so the gap is
                // reported and Items is left as it was.
                if (Items.Any(x => !items.Contains(x)))
                {
                    AlertDialogHelper.Show("Please select a contiguous stretch of items.", "Items not contiguous", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());
                }
                else
                {
                    Items.Clear();
                    foreach (var i in items)
                    {
                        Items.Add(i);
                    }
                }
            }
            else
            {
                AlertDialogHelper.Show("You cannot reverse child documents.", "Child documents irreversible", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());
            }
            SelectedItem = selectedItem;
        }

        /// <summary>
        /// Copies the selected document, or the parent of a selected child, together with its
        /// pages. The copy goes right after the original and is saved as a new document with the
        /// "Saving..." message.
        /// </summary>
        private void DuplicateCommand_Execute()
        {
            var duplicate = CopyBackPostItem(SelectedItem);
            var index = SelectedItem.Parent != null ? GetIndexOfItem(SelectedItem.Parent) : GetIndexOfItem(SelectedItem);
            Items.Insert(index + 1, duplicate);

            SaveNewItem(duplicate, false);

            RaisePropertyChanged(() => TotalDocuments);
            RaisePropertyChanged(() => TotalImages);
        }

        /// <summary>
        /// Deep-copies an entry for saving as a new document. Each image is written to a new
        /// temporary .tif file, so AddDocImg later reads it back as a fresh import. Page number,
        /// letter and book are kept, and children are copied recursively.
        /// </summary>
        private BackPostItem CopyBackPostItem(BackPostItem source)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + ".tif";
            byte[] ba = null;
            if (source.DocumentImage != null)
                ba = Main.Instance().OrderService.GetImage(source.DocumentImage);
            if (ba != null)
                File.WriteAllBytes(path, ba);
            else
                path = null;
            // Path stays null when the source has no image, so AddDocImg then creates an image
            // record without loading any bytes. The copy has no Document or DocumentImage of its
            // own.
            var item = new BackPostItem() { Path = path, PageInt = source.PageInt, PageLetter = source.PageLetter, Book = source.Book };
            foreach (var i in source.Children)
            {
                item.Children.Add(CopyBackPostItem(i));
            }

            return item;
        }

        /// <summary>
        /// Creates a new Document for a top-level entry and attaches its image and every child's
        /// image. It saves through OrderService, then through BackPostService. With skipMessage
        /// true no message is shown and IsBusy is left to the caller, as in the import loops.
        /// </summary>
        private void SaveNewItem(BackPostItem item, bool skipMessage = false)
        {
            try
            {
                if (!skipMessage) DisplayMessage("Saving...");
                item.Document = Document.CreateNew();
                item.Document.BackPostBatchId = BackPostBatchID;
                item.Document.BookNumber = item.Book;
                // The page label joins number and letter, so PageInt 7 with PageLetter "B" is
                // stored as "7B".
                item.Document.PageNumber = string.Format("{0}{1}", item.PageInt, item.PageLetter);
                AddDocImg(DocSaveProps, item, item.Document, 1, item.SaveFormat);

                // The document's own image is sequence 1, and children follow as 2, 3 and so on.
                // Children are saved with the parent's SaveFormat.
                var seq = 2;
                foreach (var i in item.Children)
                {
                    if (i.DocumentImage != null)
                    {
                        i.DocumentImage.BookNumber = i.Book;
                        i.DocumentImage.PageNumber = string.Format("{0}{1}", i.PageInt, i.PageLetter);
                    }
                    AddDocImg(DocSaveProps, i, item.Document, seq++, item.SaveFormat);
                }
                Main.Instance().OrderService.SaveDocument(item.Document);
                // The alternate method sends only this item; the other path saves the whole batch
                // list.
                if (UseBackPostAltSaveMethod)
                {
                    List<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> saveItems = new List<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem>();
                    saveItems.Add(item);
                    this.Bridge.SkipMessage = true;
                    Main.Instance().BackPostService.Save(saveItems, this.BackPostBatchID, this.Bridge);
                    this.Bridge.SkipMessage = false;
                }
                else
                {
                    Main.Instance().BackPostService.Save(Items, BackPostBatchID, Bridge);
                }

            }
            finally
            {
                if (!skipMessage) IsBusy = false;
                this.Bridge.SkipMessage = false;
            }
        }

        #region DocumentImageSave
        private DocumentImageSaveProps _props = null;
        /// <summary>
        /// Built once from the Prefs setting and reused by every AddDocImg call.
        /// </summary>
        public DocumentImageSaveProps DocSaveProps
        {
            get
            {
                if (_props == null) _props = new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs);
                return _props;
            }
        }
        #endregion

        /// <summary>
        /// Attaches an entry's image to a document at the given sequence. The image is created on
        /// doc when the entry has none, and an existing image is simply reassigned to doc.Id.
        /// </summary>
        private void AddDocImg(DocumentImageSaveProps props, BackPostItem item, Document doc, int sequence, SaveFormat saveFormat, bool saveImage = false)
        {
            Action setImage = () =>
            {
                if (!string.IsNullOrWhiteSpace(item.Path))
                {
                    item.DocumentImage.OrigBackPostImportPath = item.OrigImportPath;
                    item.DocumentImage.SetImageBytes(File.ReadAllBytes(item.Path), props);
                    // Path is cleared after its bytes are loaded, so a later call for the same
                    // entry does not read the file again, and OrigImportPath keeps the source
                    // location.
                    item.Path = null;
                }
                item.DocumentImage.ImageSequence = sequence;
            };

            // When an image already exists it is moved to doc by id and not added to
            // doc.DocumentImages. A new image is marked AddedImage and added to the collection.
            if (item.DocumentImage != null)
            {
                setImage();
                item.DocumentImage.DocumentId = doc.Id;
            }
            else
            {
                item.AddedImage = true;
                item.DocumentImage = doc.CreateDocumentImage(DocumentImageType.Forms, sequence, saveFormat);
                setImage();
                doc.DocumentImages.Add(item.DocumentImage);
            }
            // int + string concatenates, so PageInt 7 and PageLetter "B" give "7B", and an empty
            // letter gives "7".
            item.DocumentImage.PageNumber = item.PageInt + item.PageLetter;

            // An entry now shown inside another entry's document drops its own Document reference.
            if (item.Document != null && doc.Id != item.Document.Id)
            {
                item.Document = null;
            }

            if (saveImage)
            {
                Main.Instance().OrderService.SaveDocument(doc);
            }
        }

        private void InsertDocument_Execute()
        {
            ImportCommand_Execute(false);
        }

        /// <summary>
        /// Finds a document by DocumentImageId rather than by reference, returning the first match,
        /// or -1 when there is none.
        /// </summary>
        private int GetIndexOfItem(BackPostItem item)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (item.DocumentImageId == Items[i].DocumentImageId)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Same search within the item's parent's Children, so it requires a child entry.
        /// </summary>
        private int GetIndexOfChildItem(BackPostItem item)
        {
            for (int i = 0; i < item.Parent.Children.Count; i++)
            {
                if (item.DocumentImageId == item.Parent.Children[i].DocumentImageId)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// value must be a boxed long; unboxing any other type throws InvalidCastException. The id
        /// is assigned before the lookup, so for an unknown batch it stays set while Items keeps
        /// its previous content.
        /// </summary>
        public override void SetParameter(string name, object value)
        {
            ShowPickBook = false;
            BackPostBatchID = (long)value;

            var batch = Main.Instance().BackPostService.GetBackPostBatch(BackPostBatchID);
            if (batch == null)
            {
                AlertDialogHelper.Show("This batch does not exist.", "Batch not Found", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());
                return;
            }
            BatchDesc = batch.Description;
            // The start-work time is recorded only for a batch without a completion date.
            if (batch.CompleteDate == null)
            {
                Main.Instance().BackPostService.UpdateBatchStartWorkTime(BackPostBatchID);
            }
            try
            {
                Items = new ObservableCollection<BackPostItem>(Main.Instance().BackPostService.GetBackPostItemsFromBatchId(BackPostBatchID, Bridge));
            }
            finally
            {
                IsBusy = false;
                RaisePropertyChanged(() => TotalDocuments);
                RaisePropertyChanged(() => TotalImages);
            }

            _isComplete = false;
            // A batch whose Status is Completed opens read-only. The visibility names are raised
            // afterwards because _isComplete changed after the BackPostBatchID setter had already
            // notified.
            if (batch.Status == (int)BackPostBatch.BackPostBatchStatus.Completed)
            {
                AlertDialogHelper.Show("This batch is completed.", "Completed Batch", GenericMessageBoxButton.Ok, BackPostImportView.GetInstance());
                _isComplete = true;
            }
            RaisePropertyChanged(new string[] { "ImportVisibility", "CompleteVisibility", "SelectedItemVisiblity", "MoveItemVisibility" });
            UserChangesDetected = false;
        }

        #region Event Subscriptions

        /// <summary>
        /// Connects viewer, security and navigation events. UnSubscribe removes exactly the
        /// handlers added here, so the two calls belong together.
        /// </summary>
        public void Subscribe()
        {
            this.GetEvent<PageSecurity>().Subscribe(SetPageSecurity);
            this.GetEvent<PageChanged>().Subscribe(PageHasChanged);
            this.GetEvent<DocumentImageChanged>().Subscribe(DocumentImageChangedEventHandler);

            this.GetEvent<Events.ClosePopupImageViewer>().Subscribe(ImageWindowClosed);
            this.GetEvent<Events.OpenPopupImageViewer>().Subscribe(ImageWindowOpend);

            this.GetEvent<NavigateAwaySave>().Subscribe(Save);
        }

        public void UnSubscribe()
        {
            this.GetEvent<PageSecurity>().Unsubscribe(SetPageSecurity);
            this.GetEvent<PageChanged>().Unsubscribe(PageHasChanged);
            this.GetEvent<DocumentImageChanged>().Unsubscribe(DocumentImageChangedEventHandler);

            this.GetEvent<Events.ClosePopupImageViewer>().Unsubscribe(ImageWindowClosed);
            this.GetEvent<Events.OpenPopupImageViewer>().Unsubscribe(ImageWindowOpend);
            this.GetEvent<NavigateAwaySave>().Unsubscribe(Save);
        }
        #endregion

        #region ImageViewer
        /// <summary>
        /// Passes the viewer id, the current image, the order id (0 when no document is loaded) and
        /// a callback that saves the current item to the shared page-security handler.
        /// </summary>
        public void SetPageSecurity(PageSecurityEventArgs e)
        {
            ViewModelOrder.SetPageSecurity(e, ImageViewerGUID, CurrentImage, CurrentDocument?.Document?.OrderId ?? 0, () => SaveCurrentItem(true), CurrentDocument?.Document, ImageViewerView, false);
        }

        /// <summary>
        /// Ignores events from other viewers by comparing GUIDs. It picks the image whose sequence
        /// matches the new page and whose type matches the viewer's, with the type compared
        /// case-insensitively.
        /// </summary>
        public void PageHasChanged(PageChangedEventArgs e)
        {
            if (e == null || ImageViewerView == null || e.ViewerGUID != ImageViewerView.GUID) return;

            if (CurrentDocument != null && CurrentDocument.Document != null)
            {
                CurrentImage = CurrentDocument.Document.DocumentImages.Where(x => x.ImageSequence == e.NewPageImageSequence && string.Equals(x.ImageType, ImageViewerView.ImageType.ToString(), StringComparison.OrdinalIgnoreCase)).
                    FirstOrDefault();

                SetCurrentPageSecurities();
            }
        }

        /// <summary>
        /// The security flags mirror the current image. The page-security controls are shown only
        /// when the whole document's security is Normal.
        /// </summary>
        private void SetCurrentPageSecurities()
        {
            if (CurrentImage != null)
            {
                ImageViewerView.NormalPageSecuritySelected = CurrentImage.DocImageSecurity == DocumentImageSecurity.Normal;
                ImageViewerView.ExpungedPageSecuritySelected = CurrentImage.DocImageSecurity == DocumentImageSecurity.Expunged;
                ImageViewerView.SealedPageSecuritySelected = CurrentImage.DocImageSecurity == DocumentImageSecurity.Sealed;
                ImageViewerView.ShowPageSecurity = CurrentDocument.Document.DocSecurity == DocumentSecurity.Normal;
            }
        }

        /// <summary>
        /// Writes bytes edited in the viewer back into the selected entry's image and saves that
        /// image at once with freshly built save properties. Rotated is reset to -1 in every case.
        /// </summary>
        public void DocumentImageChangedEventHandler(DocumentImageChangedEventArgs e)
        {
            if (e == null || ImageViewerView == null || e.ViewerGUID != ImageViewerView.GUID) return;

            if (SelectedItem != null && SelectedItem.DocumentImage != null)
            {
                var saveProps = new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs);
                SelectedItem.DocumentImage.SetImageBytes(e.ImageBytes, saveProps);
                Main.Instance().OrderService.SaveImage(saveProps, SelectedItem.DocumentImage);
            }

            ImageViewerView.ViewModel.Rotated = -1;
        }

        public void ImageWindowClosed(OpenClosePopOutWindowEventArgs e)
        {
            // Accepts events from this viewer or ones tagged "navigationcontroller".
            if (e != null && ImageViewerView != null && (e.ViewerGUID == ImageViewerView.GUID || e.ViewerGUID == "navigationcontroller"))
                IsImageWindowOpen = false;
        }

        public void ImageWindowOpend(OpenClosePopOutWindowEventArgs e)
        {
            if (e != null && ImageViewerView != null && (e.ViewerGUID == ImageViewerView.GUID || e.ViewerGUID == "navigationcontroller"))
                IsImageWindowOpen = true;
        }

        #region Properties
        private bool _imageWindowOpen = false;
        /// <summary>
        /// Plain flag with no change notification; only the two pop-out window event handlers set
        /// it.
        /// </summary>
        private bool IsImageWindowOpen
        {
            get { return _imageWindowOpen; }
            set
            {
                _imageWindowOpen = value;
            }
        }

        private string ImageViewerGUID
        {
            get
            {
                if (ImageViewerView == null) return string.Empty;
                else return ImageViewerView.GUID;
            }
        }

        private ImageViewerView ImageViewerView
        {
            get { return _view.ImageViewer; }
            set { _view.ImageViewer = value; }
        }

        /// <summary>
        /// The entry shown in the viewer is the selected entry itself.
        /// </summary>
        private BackPostItem CurrentDocument
        {
            get { return SelectedItem; }
        }

        private DocumentImage _currentImage = null;
        /// <summary>
        /// Every assignment refreshes the hidden-text labels and the viewer's original-image flags.
        /// With no image or no document the flags are cleared, but CurrentImageDeleted keeps its
        /// last value.
        /// </summary>
        public DocumentImage CurrentImage
        {
            get { return _currentImage; }
            set
            {
                _currentImage = value;
                SetHiddenText();

                if (_currentImage != null && this.CurrentDocument != null && this.CurrentDocument.Document != null)
                {
                    // The original-image checks use the image's sequence, with 0 standing in for a
                    // missing sequence.
                    ImageViewerView.CurrentImageHasOriginalImage = this.CurrentDocument.Document.HasOriginalImage(_currentImage.ImageSequence.GetValueOrDefault());
                    ImageViewerView.CurrentImageHasPureOriginalImage = this.CurrentDocument.Document.HasPureOriginalImage(_currentImage.ImageSequence.GetValueOrDefault());
                    ImageViewerView.CurrentImageHasOriginalTransferFormImage = this.CurrentDocument.Document.HasOriginalTransferFormImage(_currentImage.ImageSequence.GetValueOrDefault());
                    ImageViewerView.CurrentImageDeleted = _currentImage.Deleted.GetValueOrDefault();
                }
                else
                {
                    ImageViewerView.CurrentImageHasOriginalImage = false;
                    ImageViewerView.CurrentImageHasPureOriginalImage = false;
                    ImageViewerView.CurrentImageHasOriginalTransferFormImage = false;
                }
            }
        }
        private long _destinationBatchID = 0;
        /// <summary>
        /// A stored 0 means "follow the current batch": the first read while it is 0 copies
        /// BackPostBatchID and keeps it. For example, after reading 42 and then loading batch 50,
        /// it still returns 42 until set again, as NewBatchCommand_Execute does.
        /// </summary>
        public long DestinationBatchID
        {
            get { 
                if (_destinationBatchID == 0){
                    _destinationBatchID = BackPostBatchID;
                }
                return _destinationBatchID; 
            }
            set { _destinationBatchID = value; base.RaisePropertyChanged(() => DestinationBatchID); }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Builds the label texts from the current image's flags, each empty unless its flag is
        /// true. They are pushed only when the viewer's DataContext is a ViewModelImageViewer.
        /// </summary>
        public void SetHiddenText()
        {
            string hiddenText = string.Empty;
            if (CurrentImage != null && CurrentImage.HideFromWeb == true)
            {
                hiddenText = "Image is hidden from web";
            }

            string bcp = "";
            if (CurrentImage != null && CurrentImage.BestCopyPossible == true)
            {
                bcp = "Best Copy Possible";
            }

            string isTF = "";
            if (CurrentImage != null && CurrentImage.IsTransferForm == true)
            {
                isTF = "Transfer Form";
            }

            string isOI = "";
            if (CurrentImage != null && CurrentImage.IsOriginalImage == true)
            {
                isOI = "Original Image";
            }

            if (ImageViewerView != null)
            {
                ViewModelImageViewer viewModel = ImageViewerView.DataContext as ViewModelImageViewer;
                if (viewModel != null)
                {
                    viewModel.HiddenText = hiddenText;
                    viewModel.BestCopyText = bcp;
                    viewModel.TransferFormText = isTF;
                    viewModel.OriginalText = isOI;
                    viewModel.IsSignaturePage = CurrentImage != null && CurrentImage.SignaturePage == true;
                }
            }

        }

        /// <summary>
        /// Does nothing until the viewer reports a loaded image.
        /// </summary>
        public void FitHeight()
        {
            if (ImageViewerView != null)
            {
                if (((ViewModelImageViewer)ImageViewerView.DataContext).ImageLoaded())
                {
                    ((ViewModelImageViewer)ImageViewerView.DataContext).FitImageHeight(true);
                }
            }
        }

        public void FitWidth()
        {
            if (ImageViewerView != null)
            {
                if (((ViewModelImageViewer)ImageViewerView.DataContext).ImageLoaded())
                {
                    ((ViewModelImageViewer)ImageViewerView.DataContext).FitImageWidth();
                }
            }
        }
        #endregion
        #endregion
        #region ProcessMessage

        private bool _isBusy = false;
        /// <summary>
        /// Set by DisplayMessage and cleared in the finally blocks of the long operations.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                base.RaisePropertyChanged(() => this.IsBusy);
            }
        }

        private string _processingMessage = "Saving...";

        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;
                base.RaisePropertyChanged(() => this.ProcessingMessage);
            }
        }
        /// <summary>
        /// Shows a progress text and marks the screen busy, then calls DoEvents so the message can
        /// render during the synchronous work that follows.
        /// </summary>
        private void DisplayMessage(string message)
        {
            ProcessingMessage = message;
            IsBusy = true;

            DoEvents();
        }
        /// <summary>
        /// Invoke at Background priority with an empty delegate returns only after the dispatcher
        /// has processed the queued work of higher priority, including layout and rendering.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate { }));
        }
        #endregion

        #region PickBook
        private ObservableCollection<DocumentType> _docTypes = null;
        /// <summary>
        /// Built on first read from Main.DocumentTypes: active types whose ProgramControl is
        /// "nonindexed" and whose BookId is above 0. A type whose book cannot be found is left out,
        /// and each kept type is given its book and the book's description.
        /// </summary>
        public ObservableCollection<DocumentType> DocTypes
        {
            get
            {
                if (_docTypes == null)
                {
                    _docTypes = new ObservableCollection<DocumentType>();
                    foreach (var i in Main.DocumentTypes.Where(t => t.Active.GetValueOrDefault() && t.ProgramControl.NullSafeTrimToLower() == "nonindexed" && t.BookId.GetValueOrDefault() >0))
                    {
                        var book = Main.GetBookByID(i.BookId.GetValueOrDefault());
                        if (book != null)
                        {
                            i.BookForBackPost = book;
                            i.BookDesc = book.Description;
                            _docTypes.Add(i);
                        }
                    }
                }
                return _docTypes;
            }
            set
            {
                _docTypes = value;
                base.RaisePropertyChanged(() => this.DocTypes);
            }
        }

        public DocumentType _selectedDocType = null;
        /// <summary>
        /// Passed to BackPostService.Complete only when AssignDocTypeOnBackPostBatch is set;
        /// NewBatchCommand_Execute clears it.
        /// </summary>
        public DocumentType SelectedDocType
        {
            get { return _selectedDocType; }
            set
            {
                _selectedDocType = value;
                base.RaisePropertyChanged(() => this.SelectedDocType);
            }
        }
        #endregion
    }
}

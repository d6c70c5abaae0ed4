/*
 * Part of the search-detail view model that joins the current document onto another one, adds or
 * removes blank cover pages at the front or back, adds child documents, and exposes related
 * commands and visibility properties. JoinDocument asks the order service for a previous document
 * to prefill a prompt, parses what the user types into a doc link, and validates it. If several
 * documents match, the user picks one; the join then runs and the search lists are updated.
 * CoverPage keeps the page counts in SearchResult.DocumentInfo and in the index-fields view's Doc
 * in step with the image viewer. Most handlers act only when the event's GUID matches this detail
 * view's image viewer.
 */
using System;
using System.Collections.Generic;
using Unity;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModel;
using Landmark.ServiceAgents;
using System.Windows;
using Landmark.Wpf.Client.Views;
using System.Windows.Input;
using System.Reflection;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Documents;
using System.Windows.Controls;
using Landmark.Wpf.Client.Events;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using System.Linq;
using System.Xml.Linq;
using Landmark.Domain.MainModule.Entities.Business;
using System.Windows.Forms;
using Microsoft.Win32;
using Landmark.Wpf.Client.ViewModels.Administration;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.Views.Administration;
using DocumentReference = Landmark.Domain.MainModule.Entities.DocumentReference;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    /// <summary>
    /// The ViewModel for the ViewModelSearchDetail.
    /// </summary>
    public partial class ViewModelSearchDetail : ViewModelBase
    {

        #region Private Helper Methods

        /// <summary>
        /// Joins the current document onto a document the user names, so this document's pages are
        /// appended to it. The flow is: look up a suggestion, prompt, parse, validate, optionally
        /// let the user pick, then join and jump.
        /// </summary>
        private void JoinDocument(JoinDocumentsEventArgs e)
        {
            // Join events are broadcast, so events for other viewers, or arriving before a viewer
            // exists, are ignored.
            if (e == null || MyImageViewer == null || e.ViewerGUID != MyImageViewer.GUID) return;

            // Stays empty when the service reports no previous document, so the prompt then opens
            // blank.
            string currentDocNumber = "";
            SplitJoinDocParams parms = new SplitJoinDocParams();
            parms.Doc1 = SearchResult.DocumentInfo;
            // GetRelatedDocInfo only looks up related ids; the join itself is a second
            // SplitorJoinDoc call further down.
            parms.SplitJoinAction = SplitJoinDocAction.GetRelatedDocInfo;
            string docNumberToJoinWith;
            ViewModelIndexFields fields;
            IndexDocLinkField docLink;
            Document previousdocument;
            try
            {
                ProcessingMessage = "Looking Up...";
                IsBusy = true;
                parms = Main.Instance().OrderService.SplitorJoinDoc(parms);
                // A PrevDocID of zero or less means there is no previous document to suggest.
                if (parms.PrevDocID > 0)
                {
                    previousdocument = Main.Instance().OrderService.GetDocumentById(parms.PrevDocID);
                    // A page number that is empty or all zeros such as "000" falls back to the
                    // clerk file number, giving "BT 12345"; otherwise the book/page form is used,
                    // for example "BT 100/25".
                    if (previousdocument.PageNumber.Replace("0", "").IsEmpty())
                        currentDocNumber = previousdocument.BookType + " " + previousdocument.ClerkFileNumber;
                    else
                        currentDocNumber = previousdocument.BookType + " " + previousdocument.BookNumber + "/" + previousdocument.PageNumber;
                }
            }
            finally
            {
                // Runs even if the lookup throws, so the busy indicator never stays on before the
                // prompt appears.
                IsBusy = false;
                ProcessingMessage = "Saving...";
            }
            docNumberToJoinWith = Main.InputBox("Enter Document to Join With", "Enter Doclink to Document to Join with,\nthis current document's pages will be\nappended to that document.", currentDocNumber);
            // An empty answer cancels the join.
            if (docNumberToJoinWith.IsEmpty()) return;
            // The new doc link takes the selected group of the index-fields view; the
            // null-conditionals cover the case where that view is not open.
            fields = (ViewModelIndexFields)GetIndexFieldsView()?.DataContext;
            docLink = new IndexDocLinkField(fields?.SelectedGroup);
            // Input starting with "-" becomes display text with no referenced document, and no
            // validation or join follows in this branch.
            if (docNumberToJoinWith.Trim().StartsWith("-"))
            {
                docLink.DisplayText = docNumberToJoinWith.Trim();
                docLink.RefDocId = null;
                Main.SetDocTypeDescriptionInDoclinks(docLink);
            }
            else
            {
                // Book/page form, for example "DB 100/25": Book "100", Page "25", and the part
                // before the slash may carry a book type.
                if (docNumberToJoinWith.Contains("/"))
                {
                    docLink.BookTypeKeyPunch = "";
                    docLink.BookKeyPunch = docNumberToJoinWith.Split('/')[0].Trim();
                    // A space inside the book part, not trailing, splits off the book type: "DB
                    // 100" gives BookType "DB" and Book "100".
                    if (docLink.BookKeyPunch.Contains(' ') && !docLink.BookKeyPunch.EndsWith(" "))
                    {
                        docLink.BookTypeKeyPunch = docLink.BookKeyPunch.Split(' ')[0].Trim();
                        docLink.BookKeyPunch = docLink.BookKeyPunch.Split(' ')[1].Trim();
                    }
                    docLink.PageKeyPunch = docNumberToJoinWith.Split('/')[1].Trim();
                }
                else
                {
                    // With no slash the input is a clerk file number, optionally prefixed by a
                    // book type: "DB 12345" gives BookType "DB" and CFN "12345", while "12345"
                    // gives CFN only.
                    if (docNumberToJoinWith.Contains(' ') && !docNumberToJoinWith.EndsWith(" "))
                    {
                        docLink.BookTypeKeyPunch = docNumberToJoinWith.Split(' ')[0].Trim();
                        docLink.CFNKeyPunch = docNumberToJoinWith.Split(' ')[1].Trim();
                    }
                    else
                        docLink.CFNKeyPunch = docNumberToJoinWith;
                }

                List<IndexDocLinkField> validDocLinks = new List<IndexDocLinkField>();
                // The service returns every document matching the keyed-in link, which may be
                // none, one or several.
                validDocLinks = Main.Instance().OrderService.ValidateDocLinks(docLink);
                // Cleared so that a null docLink below means nothing was chosen or found.
                docLink = null;
                // When several documents match, the current document is dropped from the list so
                // it cannot be joined with itself.
                if (validDocLinks != null && validDocLinks.Count > 1)
                {
                    IndexDocLinkField doc2 = validDocLinks.FirstOrDefault(t => t.RefDocId == SearchResult.DocumentInfo.Id);
                    if (doc2 != null && doc2.RefDocId > 0)
                    {
                        validDocLinks.Remove(doc2);
                    }
                }
                // A single match is used directly, without asking the user.
                if (validDocLinks != null && validDocLinks.Count == 1)
                {
                    docLink = validDocLinks[0];
                }
                else if (validDocLinks != null && validDocLinks.Count > 1)
                {
                    // Several matches open a modal single-choice picker; each link is wrapped in
                    // SelectDocLink so the picker's Publisher-typed item list can hold it.
                    SelectItemsView docList = new SelectItemsView();
                    SelectItemParmas parms1 = new SelectItemParmas();
                    var publisherList = new List<SelectDocLink>();
                    foreach (var row in validDocLinks)
                    {
                        publisherList.Add(new SelectDocLink(row));
                    }
                    parms1.view = docList;
                    parms1.Items = publisherList.ToList<Publisher>();
                    parms1.DisplayMember = "Documents";
                    parms1.SelectOne = true;
                    ((ViewModelSelectItems)docList.DataContext).Parms = parms1;
                    docList.ShowDialog();
                    // Cancelling the picker leaves docLink null, which leads to the "No Documents
                    // Found" message.
                    if (parms1.Selected && parms1.Items.Count > 0)
                    {
                        SelectDocLink links = parms1.SelectedItem as SelectDocLink;
                        docLink = links.Field;
                    }
                }
                if (docLink == null)
                {
                    adr.Show("No Documents Found.",
                             "Nothing to Join With",
                                 null);
                }
                else
                {
                    if (docLink == null) return;
                    try
                    {
                        IsBusy = true;
                        // The current document is saved first, so pending index edits are stored
                        // before its pages move.
                        SaveCurrentItem(true);
                        SplitJoinDocParams parms2 = new SplitJoinDocParams();
                        parms2.Doc2 = SearchResult.DocumentInfo;
                        // Doc1 is the target that receives the pages, while Doc2 is the current
                        // document being appended; only the target's id is needed.
                        parms2.Doc1 = new Document() { Id = docLink.RefDocId.GetValueOrDefault() };
                        parms2.SplitJoinAction = SplitJoinDocAction.Join;

                        parms2 = Main.Instance().OrderService.SplitorJoinDoc(parms2);

                        var doc1 = Main.Instance().OrderService.GetDocumentById(parms2.Doc1.Id);
                        // Both documents' entries are removed from this detail view's result list;
                        // Remove is called even when FirstOrDefault found nothing.
                        var searchResultToRemove = SearchResults.FirstOrDefault(t => t.DocumentId == parms2.Doc1.Id);

                        SearchResults.Remove(searchResultToRemove);

                        searchResultToRemove = SearchResults.FirstOrDefault(t => t.DocumentId == parms2.Doc2.Id);
                        SearchResults.Remove(searchResultToRemove);

                        // The current document is also removed from the main search screen's
                        // results, so that screen no longer lists the joined-away document.
                        var vmsearch = SearchView.Getinstance().DataContext as ViewModelSearch;

                        searchResultToRemove = vmsearch.SearchResult.FirstOrDefault(t => t.DocumentId == parms2.Doc2.Id);
                        vmsearch.SearchResult.Remove(searchResultToRemove);
                        // The view then moves to the target document, which now holds the combined
                        // pages.
                        JumpToDocument(null, parms2.Doc1.Id);
            }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the zero-based index of the first selected result on the main search screen;
        /// with the third row selected it returns 2. It also returns 0 when nothing is selected,
        /// the same as when the first row is selected.
        /// </summary>
        public int SearchScreenCurrentPos()
        {
            int position = 0;
            var vmsearch = SearchView.Getinstance().DataContext as ViewModelSearch;
            foreach (SearchResult res in vmsearch.SearchResult)
        {
                if (res.Selected)
                {
                    return position;
                }
                position++;
            }
            return 0;
        }

        #endregion

        /// <summary>
        /// Handles toggling a blank cover page at the front or back of the current document. Each
        /// case adjusts the page count in both SearchResult.DocumentInfo and the index-fields Doc,
        /// then tells the image viewer.
        /// </summary>
        public void CoverPage(CoverPageEventArgs e)
        {
            if (e.Guid != ImageViewerGUID) return;
            // FirstPageChanged selects the front cover; otherwise the event concerns the last-page
            // cover.
            if (e.FirstPageChanged)
            {
                if (e.FirstPageValue)
                {
                    SearchResult.DocumentInfo.PageCount = SearchResult.DocumentInfo.PageCount + 1;
                    ViewModelIndexFields vmif = (ViewModelIndexFields)GetIndexFieldsView()?.DataContext;
                    if (vmif != null) vmif.Doc.PageCount++;
                    MyImageViewer.CoverPage(true);
                    // Raises an image-changed event that inserts a blank-page annotated image at
                    // position 1, ahead of the existing pages.
                    DocumentImageChangedEventHandler(new DocumentImageChangedEventArgs(ImageViewerGUID,
                        0,
                        1,
                        SelectImageAction.Insert,
                        Annotation.BlankPage,
                        true,
                        false, false, MyImageViewer.ViewModel.SelectedSaveFormat, false));

                    Order cp = GetOrder(SearchResult.DocumentInfo.OrderId);
                    // Each image at sequence 2 is stamped if it is not yet endorsed, or unstamped
                    // and stamped again if it is endorsed and flagged for restamping. Each service
                    // call returns the updated document, which replaces DocumentInfo.
                    foreach (var di in SearchResult.DocumentInfo.DocumentImages.Where(x => x.ImageSequence == 2))
                    {
                        di.ImageWasReplacedSoDoNotTryToRemoveStamp = false;
                        if (!di.Endorsed.GetValueOrDefault())
                        {
                            SearchResult.DocumentInfo = Main.Instance().OrderService.StampDocumentImage(cp, SearchResult.DocumentInfo, 2);
                        }
                        else
                        {
                            if (di.Endorsed.GetValueOrDefault() && (di.ReStampImage))
                            {
                                SearchResult.DocumentInfo = Main.Instance().OrderService.RemoveStamp(cp, SearchResult.DocumentInfo, 2);
                                SearchResult.DocumentInfo = Main.Instance().OrderService.StampDocumentImage(cp, SearchResult.DocumentInfo, 2);
                            }
                        }
                    }
                    // Reloads the viewer so it shows the inserted page and any new stamps.
                    LoadImagesIntoViewer(false, false);
                }
                else
                {
                    SearchResult.DocumentInfo.PageCount = SearchResult.DocumentInfo.PageCount - 1;

                    ViewModelIndexFields vmif = (ViewModelIndexFields)GetIndexFieldsView()?.DataContext;
                    if (vmif != null) vmif.Doc.PageCount--;

                    // The count of non-deleted images is taken before the viewer removes the
                    // cover, so the two counts can be compared afterwards.
                    int imageCount = SearchResult.DocumentInfo.NormalImages.Where(t => !t.Deleted.GetValueOrDefault()).Count();
                    MyImageViewer.CoverPage(false);
                    // Equal counts mean the viewer removed no image. The index field is then
                    // rebuilt with its CoverPage flag set and assigned back to the index-fields
                    // view.
                    if (imageCount == SearchResult.DocumentInfo.NormalImages.Where(t => !t.Deleted.GetValueOrDefault()).Count())
                    {
                        var f = ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext)?.GetIndexField();
                        if (f != null) f.CoverPage = true;
                        if (vmif != null) vmif.Doc = f;
                    }
                    else
                    {

                        Order cp = GetOrder(SearchResult.DocumentInfo.OrderId);

                        // Only recordable documents are stamped again after the cover page is
                        // removed.
                        if (SearchResult.DocumentInfo.IsARecordableDoc)
                        {
                            foreach (var di in SearchResult.DocumentInfo.DocumentImages)
                            {
                                if (di.Deleted.GetValueOrDefault())
                                {
                                    continue;
                                }
                                else
                                {

                                    // Images flagged for restamping lose any existing endorsement
                                    // stamp, get a fresh stamp, and have the flag cleared so the
                                    // next pass does not repeat it.
                                    if (di.ReStampImage)
                                    {
                                        if (di.Endorsed.GetValueOrDefault())
                                        {
                                            int seq2 = di.ImageSequence.GetValueOrDefault();
                                            SearchResult.DocumentInfo = Main.Instance().OrderService.RemoveStamp(cp, SearchResult.DocumentInfo, seq2);
                                        }
                                        SearchResult.DocumentInfo = Main.Instance().OrderService.StampDocumentImage(cp, SearchResult.DocumentInfo, di.ImageSequence.GetValueOrDefault());

                                        di.ReStampImage = false;

                                    }
                                    else
                                    {
                                        // Unflagged images are stamped only when they carry no
                                        // endorsement, whether Endorsed is null or false.
                                        if ((di.Endorsed == null || di.Endorsed == false))
                                        {
                                            SearchResult.DocumentInfo = Main.Instance().OrderService.StampDocumentImage(cp, SearchResult.DocumentInfo, di.ImageSequence.GetValueOrDefault());
                                        }
                                    }
                                }
                            }
                        }
                        // The current normal-image count and each image's current sequence are
                        // recorded as the old values, making the post-removal layout the new
                        // baseline.
                        SearchResult.DocumentInfo.OldPageCount = SearchResult.DocumentInfo.NormalImages.Count;
                        foreach (var ni in SearchResult.DocumentInfo.NormalImages)
                        {
                            ni.ForceOldImageSequence(ni.ImageSequence.GetValueOrDefault());
                            ni.OldPageCount = SearchResult.DocumentInfo.NormalImages.Count;
                        }
                        LoadImagesIntoViewer(false, false);
                    }
                }
            }
            else
            {
                //Last Page
                if (e.LastPageValue)
                {
                    SearchResult.DocumentInfo.PageCount++;
                    ViewModelIndexFields vmif = (ViewModelIndexFields)GetIndexFieldsView()?.DataContext;
                    if (vmif != null) vmif.Doc.PageCount++;
                    MyImageViewer.CoverPageLastPage(true);
                    // Appends a blank page after the existing normal images; with 4 images it goes
                    // to position 5.
                    DocumentImageChangedEventHandler(new DocumentImageChangedEventArgs(ImageViewerGUID,
                        0,
                        SearchResult.DocumentInfo.NormalImages.Count+1,
                        SelectImageAction.Append,
                        Annotation.BlankPage,
                        true,
                        false, false, MyImageViewer.ViewModel.SelectedSaveFormat, false));
                }
                else
                {
                    SearchResult.DocumentInfo.PageCount--;

                    ViewModelIndexFields vmif = (ViewModelIndexFields)GetIndexFieldsView()?.DataContext;
                    if (vmif != null) vmif.Doc.PageCount--;

                    // Same before-and-after check as for the front cover: unchanged counts mean
                    // the viewer removed nothing, so the CoverPageLastPage flag is set on a
                    // rebuilt index field.
                    int imageCount = SearchResult.DocumentInfo.NormalImages.Where(t => !t.Deleted.GetValueOrDefault()).Count();
                    MyImageViewer.CoverPageLastPage(false);
                    if (imageCount == SearchResult.DocumentInfo.NormalImages.Where(t => !t.Deleted.GetValueOrDefault()).Count())
                    {
                        var f = ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext)?.GetIndexField();
                        if (f != null) f.CoverPageLastPage = true;
                        if (vmif != null) vmif.Doc = f;
                    }
                }
                
            }
        }

        /// <summary>
        /// Prints the details of the shown document, only when the request names this view's viewer
        /// and a result is loaded.
        /// </summary>
        private void PrintDocumentDetails(string value)
        {
            if (SearchResult==null) return;
            if (ImageViewerGUID==value)
            {
                Main.PrintDoumentDetails(SearchResult.DocumentInfo);
            }
        }

        /// <summary>
        /// Removes the clerk stamp for this viewer, then calls the event's callback with null so
        /// the caller can continue.
        /// </summary>
        public void RemoveClerkStampWithActionEvent(RemoveClerkStampWithActionEventArgs e)
        {
            if (ImageViewerGUID == e.Guid)
            {
                RemoveClerkStamp(e.Guid);
                e.ActionToTake(null);
            }
        }

        /// <summary>
        /// Adding a child document is allowed exactly when saving is allowed in search.
        /// </summary>
        public Boolean CanAddChildDoc()
        {
            return CanSaveInSearch;
        }

        public Visibility AllowChildDocsVisible
        {
            get { return AllowChildDocs ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Boolean AllowChildDocs
        {
            // Read from the settings on every access, so the visibility follows the setting's
            // current value.
            get { return Main.Instance().GetSettingValue.GetAllowChildDocs(); }
        }

        public ICommand AddChildDocCommand
        {
            // A new command instance is built on each property read.
            get { return new DelegateCommand(AddChildDoc, CanAddChildDoc); }
        }

        public ICommand SwapNamesCommand
        {
            get { return new DelegateCommand(SwapNames); }
        }

        public ICommand CopyNamesCommand
        {
            get { return new DelegateCommand(CopyNames); }
        }


        /// <summary>
        /// Creates a child document of the current one in the same order, saves it as verified, and
        /// jumps to it.
        /// </summary>
        private void AddChildDoc()
        {
            if (SearchResult == null || SearchResult.DocumentInfo == null) return;
            Landmark.Domain.MainModule.Entities.Business.IndexField doc = ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext)?.Doc;
            // Copies the index-fields view's edits into DocumentInfo first, so the doc-type check
            // below sees the unsaved selection.
            SearchResult.DocumentInfo.UpdateFromIndexField(doc, Main.Instance().GetSettingValue.UseBulkOperations,
                ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext)?.DocumentTypeFieldView);

            if (SearchResult.DocumentInfo.DocumentTypeId == 0)
            {
                adr.Show("Please select a document type",
                         "Missing DocType",
                             null);
            }
            else
            {
                // The current document is saved before the order gains a new document.
                SaveCurrentItem(true);
                Order o = GetOrder(SearchResult.DocumentInfo.OrderId);
                Document newDoc = o.AddDocument();
                // A child of a child is attached to the original parent, so for example adding
                // from child 7 of document 5 gives a new child of 5.
                if (SearchResult.DocumentInfo.IsChildDoc)
                    newDoc.ParentDocId = SearchResult.DocumentInfo.ParentDocId.GetValueOrDefault(0);
                else
                    newDoc.ParentDocId = SearchResult.DocumentInfo.Id;
                // Renumbers the child sequence across the order so the new child gets its place.
                o.UpdateChildDocSequenceNumbers();
                // The new document is marked as indexed and verified by the current user at the
                // current time, with status "V".
                newDoc.IndexByUserId = Main.Instance().CurrentLoggedInUserID();
                newDoc.IndexDate = DateTime.Now;
                newDoc.VerifyByUserId = Main.Instance().CurrentLoggedInUserID();
                newDoc.VerifyDate = DateTime.Now;
                newDoc.Status = "V";
                // Saved before jumping so that newDoc.Id is the stored document's id.
                Main.Instance().OrderService.SaveDocument(newDoc);
                JumpToDocument(null, newDoc.Id);
                EnableSave();
            }

        }

        public ICommand DocLinkJumpCommand
        {
            get { return new DelegateCommand(() => JumpToFirstDocLink(), () => CanJumpToFirstDocLink()); }
        }

        /// <summary>
        /// True only when the current document has a non-empty doc-link list; any missing level
        /// returns false.
        /// </summary>
        public Boolean CanJumpToFirstDocLink()
        {
            if (SearchResult == null || SearchResult.DocumentInfo == null || SearchResult.DocumentInfo.DocIndexField == null || SearchResult.DocumentInfo.DocIndexField.DocLinks == null)
                return false;
            return SearchResult.DocumentInfo.DocIndexField.DocLinks.Any();
        }

        public Visibility InstrumentNumberVisibility
        {
            get
            {
                // The back-post setting hides the clerk file number; otherwise the value from
                // _instrumentNumberVisibility is used.
                if (Main.Instance().GetSettingValue.BackPostHideCFNAndRecordDate) return Visibility.Collapsed;
                else return _instrumentNumberVisibility.Value;
            }
        }

        public Visibility RecordDateVisibility
        {
            get
            {
                // The same back-post setting also hides the record date.
                if (Main.Instance().GetSettingValue.BackPostHideCFNAndRecordDate) return Visibility.Collapsed;
                else return Visibility.Visible;
            }
        }

        public DocumentReference CurrentDocLink
        {
            get { return _currentDocLink; }
            // Raises change notification on every set, even when the value is unchanged.
            set
            {
                _currentDocLink = value;
                RaisePropertyChanged(() => CurrentDocLink);
            }
        }
        
        public IndexDocLinkField CurrentIndexDocLink
        {
            get { return _currentIndexDocLink; }
            set
            {
                _currentIndexDocLink = value;
                RaisePropertyChanged(() => CurrentIndexDocLink);
            }
        }

    }

}

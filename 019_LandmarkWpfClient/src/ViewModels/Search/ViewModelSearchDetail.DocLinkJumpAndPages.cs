/*
 * Handles doclink jumps, per-page flags and label printing for the search detail view. A doclink
 * jump reuses the entry that GetSearchResult returns, or builds a new SearchResult from the
 * fetched Document and inserts it just after the current position in SearchResults, then selects
 * it and makes it the current SearchResult. Event listeners act only when the event's viewer GUID
 * matches this view's viewer, so other open viewers are ignored. Page flags are toggled on the
 * DocumentImage whose ImageSequence equals the viewer's PageNumber() plus one, and each toggle
 * ends with SetHiddenText. Signature and legal navigation search forward from the current page and
 * wrap around to the first flagged page.
 */
using System;
using System.Collections.Generic;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.ImageViewer;
using System.Windows.Input;
using Landmark.Wpf.Client.Events;
using Landmark.Domain.MainModule.Entities.Business;
using System.Security.Permissions;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using OSInfo = Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public partial class ViewModelSearchDetail : ViewModelBase
    {
        /// <summary>
        /// Jumps to the doclink whose RefDocId equals id, falling back to the only doclink when
        /// exactly one exists and id matches none.
        /// </summary>
        public void JumpToFirstDocLink(long id)
        {
            IndexDocLinkField indexDocLink = null;

            // Linear scan with early exit, so with duplicate RefDocIds the first matching link
            // wins.
            foreach (IndexDocLinkField dlf in SearchResult.DocumentInfo.DocIndexField.DocLinks)
            {
                if (dlf.RefDocId == id)
                {
                    indexDocLink = dlf;
                    break;
                }
            }

            // No match for id: with zero links the user is told there are none, with one link it
            // is used, and with two or more the user must pick one, so the method stops.
            if (indexDocLink == null)
            {
                if (SearchResult.DocumentInfo.DocIndexField.DocLinks.Count == 0)
                {
                    adr.Show("There are no doclinks", "No DocLinks");

                    return;
                }
                else if (SearchResult.DocumentInfo.DocIndexField.DocLinks.Count == 1)
                {
                    indexDocLink = SearchResult.DocumentInfo.DocIndexField.DocLinks[0];
                }
                else
                {
                    adr.Show("Please select which doclink to jump to.", "Nothing Selected");

                    return;
                }
            }

            // A reference of 0 points at no document, so nothing happens and nothing is shown.
            if (indexDocLink.RefDocId == 0)
                return;

            // GetSearchResult is tried first so that a document already in the result list is
            // reused instead of fetched and inserted a second time.
            SearchResult result = GetSearchResult(indexDocLink.RefDocId.GetValueOrDefault());
            // Builds a new entry only when the referenced document is not already a result.
            if (result == null)
            {
                result = new SearchResult();
                result.DocumentId = indexDocLink.RefDocId.GetValueOrDefault();
                Document doc = Main.Instance().OrderService.GetDocumentById(result.DocumentId);
                // The hidden-book check only runs when at least one book is marked HideBook, which
                // skips the document type lookup in the common case.
                if (doc != null && Main.Books.Any(t => t.HideBook == true))
                {
                    DocumentType docType = Main.GetDocumentTypeByID(doc.DocumentTypeId);
                    if (Main.Books.Any(t => t.HideBook == true && t.Id == docType.BookId.GetValueOrDefault()))
                    {
                        // Found again to read its Code and Description; the Any test above
                        // guarantees FirstOrDefault returns a book here.
                        Book hiddenBook = Main.Books.FirstOrDefault(t => t.HideBook == true && t.Id == docType.BookId.GetValueOrDefault());

                        // Access to a hidden book needs the permission "ACCESSBOOK_" followed by
                        // the trimmed book code; without it the jump stops before anything is
                        // added to SearchResults.
                        if (!Main.DoesHavePermission("ACCESSBOOK_" + hiddenBook.Code.NullSafeTrim()))
                        {
                            var messageBox = new MessageBoxService();
                            messageBox.Show("This link is to a document that belongs to book type (" + hiddenBook.Description + ") that is hidden and you do not have access.", "No Access");
                            return;
                        }
                    }
                }

                // Checked after the permission block because that block only runs for a non-null
                // doc.
                if (doc == null)
                {
                    adr.Show("DocLink Not Found.", "Not Found");
                    return;
                }

                // On an empty list the entry is appended; otherwise it goes right after the
                // current position, so paging next from the current result lands on the linked
                // document.
                if (SearchResults.Count == 0)
                    SearchResults.Add(result);
                else
                    SearchResults.Insert(CurrentPos() + 1, result);

                // DocumentInfo is set after insertion, and the summary fields below are all copied
                // from it.
                result.DocumentInfo = doc;

                // DocumentType stays unset when the type id is unknown.
                DocumentType dt = Main.GetDocumentTypeByID(result.DocumentInfo.DocumentTypeId);
                if (dt != null)
                    result.DocumentType = dt.Description;

                result.BookType = result.DocumentInfo.BookType;
                result.Book = result.DocumentInfo.BookNumber;
                result.Page = result.DocumentInfo.PageNumber;
                result.ClerkFileNumber = result.DocumentInfo.ClerkFileNumber;
                result.RecordDate = result.DocumentInfo.RecordDate;

                // Only the first legal description fills the result's legal fields; a document
                // with no legals leaves them at their defaults.
                if (result.DocumentInfo.DocumentLegals.Count > 0)
                {
                    result.Lot = result.DocumentInfo.DocumentLegals[0].Lot;
                    result.LandLot = result.DocumentInfo.DocumentLegals[0].LandLot;
                    result.District = result.DocumentInfo.DocumentLegals[0].District;
                    result.PropertySection = result.DocumentInfo.DocumentLegals[0].PropertySection;
                    result.Block = result.DocumentInfo.DocumentLegals[0].Block;
                    result.Unit = result.DocumentInfo.DocumentLegals[0].Unit;
                    result.Section = result.DocumentInfo.DocumentLegals[0].Section;
                    result.Township = result.DocumentInfo.DocumentLegals[0].Township;
                    result.Range = result.DocumentInfo.DocumentLegals[0].Range;
                    result.Subdivision = result.DocumentInfo.DocumentLegals[0].Subdivision;
                    result.Comment = result.DocumentInfo.DocumentLegals[0].Comment;
                }
            }
            // Clears the selection before marking the target so that only the jumped-to result is
            // selected, then makes it current last so any reaction to the SearchResult change sees
            // the new selection.
            UnSelectAll();
			result.Selected = true;	

            SearchResult = result;
        }

		/// <summary>
		/// Read from the settings service on every get, so it is not cached in this view model.
		/// </summary>
		public string InstrumentNumberLabel
        {
            get
            {
                return Main.Instance().GetSettingValue.GetInstrumentNumberLabel();
            }
        }

        /// <summary>
        /// Same jump as the id overload, but the link comes from CurrentIndexDocLink; no
        /// hidden-book permission check is made in this path.
        /// </summary>
        public void JumpToFirstDocLink()
        {
            IndexDocLinkField indexDocLink = CurrentIndexDocLink;

            // With no current link, the same rule applies: zero links shows a message, one link is
            // used, and several require a selection.
            if (indexDocLink == null)
            {
                if (SearchResult.DocumentInfo.DocIndexField.DocLinks.Count == 0)
                {
                    adr.Show("There are no doclinks", "No DocLinks");

                    return;
                }
                else if (SearchResult.DocumentInfo.DocIndexField.DocLinks.Count == 1)
                {
                    indexDocLink = SearchResult.DocumentInfo.DocIndexField.DocLinks[0];
                }
                else
                {
                    adr.Show("Please select which doclink to jump to.", "Nothing Selected");

                    return;
                }
            }

            if (indexDocLink.RefDocId == 0)
                return;

            SearchResult result = GetSearchResult(indexDocLink.RefDocId.GetValueOrDefault());
            if (result == null)
            {
                result = new SearchResult();
                result.DocumentId = indexDocLink.RefDocId.GetValueOrDefault();
                Document doc = Main.Instance().OrderService.GetDocumentById(result.DocumentId);
                if (doc == null)
                {
                    adr.Show("DocLink Not Found.", "Not Found");
                    return;
                }

                // The new entry always goes at CurrentPos() + 1, right after the current result.
                SearchResults.Insert(CurrentPos() + 1, result);
            
                result.DocumentInfo = doc;

                DocumentType dt = Main.GetDocumentTypeByID(result.DocumentInfo.DocumentTypeId);
                if (dt != null)
                    result.DocumentType = dt.Description;

                result.BookType = result.DocumentInfo.BookType;
                result.Book = result.DocumentInfo.BookNumber;
                result.Page = result.DocumentInfo.PageNumber;
                result.ClerkFileNumber = result.DocumentInfo.ClerkFileNumber;
                result.RecordDate = result.DocumentInfo.RecordDate;

                // As in the id overload, only the first legal entry is copied into the result.
                if (result.DocumentInfo.DocumentLegals.Count > 0)
                {
                    result.Lot = result.DocumentInfo.DocumentLegals[0].Lot;
                    result.LandLot = result.DocumentInfo.DocumentLegals[0].LandLot;
                    result.District = result.DocumentInfo.DocumentLegals[0].District;
                    result.PropertySection = result.DocumentInfo.DocumentLegals[0].PropertySection;
                    result.Block = result.DocumentInfo.DocumentLegals[0].Block;
                    result.Unit = result.DocumentInfo.DocumentLegals[0].Unit;
                    result.Section = result.DocumentInfo.DocumentLegals[0].Section;
                    result.Township = result.DocumentInfo.DocumentLegals[0].Township;
                    result.Range = result.DocumentInfo.DocumentLegals[0].Range;
                    result.Subdivision = result.DocumentInfo.DocumentLegals[0].Subdivision;
                    result.Comment = result.DocumentInfo.DocumentLegals[0].Comment;
                }
            }
            UnSelectAll();
            result.Selected = true;

            SearchResult = result;
        }


        /// <summary>
        /// Swaps in the new viewer only when the event carries this view's ImageViewerGUID; events
        /// for other viewers are ignored.
        /// </summary>
        public void HandleViewerChanged(ViewerChangedEventArgs e)
        {
            if (e != null && e.ViewerGUID == ImageViewerGUID)
            {
                MyImageViewer = e.NewView;
            }
        }

		
		
        /// <summary>
        /// Collapsed when there is no current document, even though CanViewCurrentDocumentSecurity
        /// returns true in that case.
        /// </summary>
        public Visibility DocumentIndexFormVisible
        {
            get
            {
                if (SearchResult == null || SearchResult.DocumentInfo == null)
                    return Visibility.Collapsed;
                return this.CanViewCurrentDocumentSecurity ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Maps the document's integer Security to the DocumentSecurity enum: Confidential, Normal
        /// and Vital give true, while CourtOrder, SealedCourtOrder, SealedPartial and Tax give
        /// false.
        /// </summary>
        public Boolean CanViewCurrentDocumentSecurity
        {
            get
            {
                // With no current document there is nothing to restrict, so this returns true.
                if (SearchResult == null || SearchResult.DocumentInfo == null)
                    return true;
                int j = SearchResult.DocumentInfo.Security;
                try
                {
                    DocumentSecurity i = (DocumentSecurity)j;
                    switch (i)
                    {
                        case DocumentSecurity.Confidential:
                            {
                                return true;
                            }
                        case DocumentSecurity.CourtOrder:
                            {
                                return false;
                            }
                        case DocumentSecurity.Normal:
                            {
                                return true;
                            }
                        case DocumentSecurity.SealedCourtOrder:
                            {
                                return false;
                            }
                        case DocumentSecurity.SealedPartial:
                            {
                                return false;
                            }
                        case DocumentSecurity.Tax:
                            {
                                return false;
                            }
                        case DocumentSecurity.Vital:
                            {
                                return true;
                            }
                        default:
                            break;
                    }
                    // Any value not named in the switch falls through to false, e.g. an integer
                    // outside the listed enum members.
                    return false;
                }
                catch
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Tracks the page shown in the viewer: the image is matched on the new page's sequence
        /// number and on an ImageType equal to the viewer's ImageType name, ignoring case.
        /// </summary>
        private void PageHasChanged(PageChangedEventArgs e)
        {
            // Compared against MyImageViewer.GUID, so page events are dropped until a viewer has
            // been assigned.
            if (e != null && MyImageViewer != null && e.ViewerGUID == MyImageViewer.GUID)
            {
                if (SearchResult != null && SearchResult.DocumentInfo != null && SearchResult.DocumentInfo.Id > 0)
                {
                    Document currentDoc = SearchResult.DocumentInfo;
                    if (currentDoc != null)
                    {
                        // FirstOrDefault leaves CurrentImage null when no image matches, e.g. when
                        // the viewer's type differs from every image's type.
                        CurrentImage = currentDoc.DocumentImages.Where(x => x.ImageSequence == e.NewPageImageSequence && string.Equals(x.ImageType, MyImageViewer.ImageType.ToString(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                        // Must follow the CurrentImage assignment, since the security flags are
                        // read from it.
                        SetCurrentPageSecurities();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the three page-security flags from the current image, so exactly one of them is
        /// true for a Normal, Expunged or Sealed page.
        /// </summary>
        private void SetCurrentPageSecurities()
        {
            // With no current image the viewer keeps whatever flags it showed before.
            if (CurrentImage != null)
            {
                MyImageViewer.NormalPageSecuritySelected = CurrentImage.DocImageSecurity == DocumentImageSecurity.Normal;
                MyImageViewer.ExpungedPageSecuritySelected = CurrentImage.DocImageSecurity == DocumentImageSecurity.Expunged;
                MyImageViewer.SealedPageSecuritySelected = CurrentImage.DocImageSecurity == DocumentImageSecurity.Sealed;
                // Page-security controls are shown only when the whole document's security is
                // Normal.
                MyImageViewer.ShowPageSecurity = (SearchResult.DocumentInfo.DocSecurity == DocumentSecurity.Normal);
            }
        }

        /// <summary>
        /// Asks the user for a printer of the given type. A non-empty choice is saved as a
        /// "Printer" user preference under the key Main.GetPrinterName reads (Main.SavePrinterName).
        /// </summary>
        private string ShowPrinterSelectDialog(PrinterTypes type)
        {
            string answer = string.Empty;
            IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.SelectPrinterDialog);

            ViewModelSelectPrinter vm = new ViewModelSelectPrinter(type);

            // Closing through the view model marks the dialog as accepted before it closes, which
            // is what lets the callback below read the result.
            vm.RequestClose += delegate
            {
                view.DialogResult = true;
                view.Close();
            };
            _modalDialogService.ShowDialog(view, vm, p =>
            {
                // A cancelled or closed dialog leaves answer empty.
                if (view.DialogResult.HasValue && view.DialogResult.Value)
                {
                    answer = p.Result;
                }
            }
            );

            // An empty answer is never saved, so the next call prompts again.
            if (answer.Length > 0)
                Main.SavePrinterName(type, answer);
            return answer;
        }

        /// <summary>
        /// Returns the saved printer for the type, or prompts for one when the saved name is null
        /// or whitespace; the result can still be empty if the user cancels.
        /// </summary>
        public string GetPrinterName(PrinterTypes type = PrinterTypes.Workstation)
        {
            string printerName = Main.GetPrinterName(type);

            if (printerName == null || printerName.Trim().Length == 0)
            {
                printerName = ShowPrinterSelectDialog(type);
            }
            return printerName;
        }

        /// <summary>
        /// Runs only for the viewer named in param.GUID, then checks that a printer is chosen and a
        /// document is current before printing.
        /// </summary>
        public void PrintLabelForDocument(PrintLabelParam param)
        {
            string guid = param.GUID;
            if (this.ImageViewerGUID == guid)
            {
                string printerName = GetPrinterName(PrinterTypes.Workstation);

                // Covers the cancelled prompt, where GetPrinterName returns an empty string.
                if (String.IsNullOrWhiteSpace(printerName))
                {
                    adr.Show("No printer selected.", "No Printer Selected", GenericMessageBoxButton.Ok);
                    return;
                }

                if (CurrentDoc == null)
                {
                    adr.Show("No document selected.", "No Document Selected", GenericMessageBoxButton.Ok);
                    return;
                }

                // Label printing is delegated to ViewModelOrder, using the document's own order
                // together with the transfer-form and annotation suffix options from param.
                ViewModelOrder.PrintDocumentLabel(CurrentDoc.Order, CurrentDoc, printerName, this.adr, false, param.TransferForm, param.AnnotationPostfixText);
            }
        }

        /// <summary>
        /// Toggles the web-hidden flag on all non-transfer-form pages of the current document; it
        /// receives the same event type as UpdateHidePageFromWebEventListener and differs from it
        /// only in the mode it passes.
        /// </summary>
        public void UpdateHideDocumentFromWebEventListener(HidePageFromWebChangedEventArgs e)
        {
            if (e != null && MyImageViewer != null && e.ViewerGUID == MyImageViewer.GUID)
            {
                if (SearchResult != null && SearchResult.DocumentInfo != null && SearchResult.DocumentInfo.Id > 0)
                {
                    Document currentDoc = SearchResult.DocumentInfo;
                    if (currentDoc != null)
                    {
                        // "all" selects the toggle-every-page branch.
                        UpdateCurrentDocumentHidePageFromWeb("all");
                    }
                }
            }
        }

        /// <summary>
        /// Copies the event's redaction status onto the current document when the event is for this
        /// view's viewer.
        /// </summary>
        public void ChangeRedactStatusEventArgsListener(ChangeRedactStatusEventArgs e)
        {
            if (ImageViewerGUID == e.ViewerGUID)
            {
                if (SearchResult != null && SearchResult.DocumentInfo != null)
                {
                    SearchResult.DocumentInfo.RedactStatus = e.Value;
                }
            }
        }

        /// <summary>
        /// Toggles the web-hidden flag on the page currently shown in the viewer only.
        /// </summary>
        public void UpdateHidePageFromWebEventListener(HidePageFromWebChangedEventArgs e)
        {
            if (e != null && MyImageViewer != null && e.ViewerGUID == MyImageViewer.GUID)
            {
                if (SearchResult != null && SearchResult.DocumentInfo != null && SearchResult.DocumentInfo.Id > 0)
                {
                    Document currentDoc = SearchResult.DocumentInfo;
                    if (currentDoc != null)
                    {
                        // Any string other than "all" selects the current-page branch.
                        UpdateCurrentDocumentHidePageFromWeb("current");
                    }
                }
            }
        }

        /// <summary>
        /// p chooses the scope: "all" toggles every non-transfer-form image, anything else toggles
        /// only the image for the viewer's current page.
        /// </summary>
        private void UpdateCurrentDocumentHidePageFromWeb(string p)
        {
            Document currentDoc = SearchResult.DocumentInfo;
            if (currentDoc != null && MyImageViewer != null)
            {
                if(p == "all")
                {
                    foreach (DocumentImage docImage in currentDoc.DocumentImages.Where(t=>t.IsNOTTransferForm))
                    {
                        // Null is treated as false before flipping, so a null flag becomes true,
                        // e.g. null gives false and then true.
                        docImage.HideFromWeb = docImage.HideFromWeb.GetValueOrDefault();
                        docImage.HideFromWeb = !docImage.HideFromWeb;
                    }
                }
                else
                {
                    foreach (DocumentImage docImage in currentDoc.DocumentImages.Where(t => t.IsNOTTransferForm))
                    {
                        // The viewer's page number plus one is compared to ImageSequence, e.g.
                        // viewer page 2 matches sequence 3.
                        if (docImage.ImageSequence == MyImageViewer.PageNumber() + 1)
                        {
                            docImage.HideFromWeb = docImage.HideFromWeb.GetValueOrDefault();
                            docImage.HideFromWeb = !docImage.HideFromWeb;
                        }
                    }
                }
             
            }
            // Called even when no image changed, such as when no document or viewer exists.
            SetHiddenText();            
        }
      
        /// <summary>
        /// A new command is built on every get.
        /// </summary>
        public ICommand UpdateSignaturePageCommand
        {
            get { return new DelegateCommand(UpdateSignaturePage); }
        }

        /// <summary>
        /// The command path passes null; the event-args overload does not read its argument.
        /// </summary>
        private void UpdateSignaturePage()
        {
            UpdateSignaturePage(null);
        }

        private void UpdateSignaturePage(SignatureChangedEventArgs e)
        {
            // No change is made while the edit button is visible.
            if (EditButtonVisible == Visibility.Visible)
                return;

            Document currentDoc = SearchResult.DocumentInfo;
            if (currentDoc != null && MyImageViewer != null)
            {
                // Unlike the web-hidden toggle, transfer-form images are not excluded here.
                foreach (DocumentImage docImage in currentDoc.DocumentImages)
                {
                    if (docImage.ImageSequence == MyImageViewer.PageNumber() + 1)
                    {
                        // A null flag counts as false, so the first toggle sets it to true.
                        docImage.SignaturePage = docImage.SignaturePage.GetValueOrDefault();
                        docImage.SignaturePage = !docImage.SignaturePage;
                    }
                }
            }
            SetHiddenText();
        }

        public ICommand UpdateLegalPageCommand
        {
            get { return new DelegateCommand(UpdateLegalPage); }
        }

        private void UpdateLegalPage()
        {
            UpdateLegalPage(null);
        }

        /// <summary>
        /// Same toggle as UpdateSignaturePage, applied to the LegalPage flag of the page the viewer
        /// shows.
        /// </summary>
        private void UpdateLegalPage(LegalPageChangedEventArgs e)
        {
            if (EditButtonVisible == Visibility.Visible)
                return;

            Document currentDoc = SearchResult.DocumentInfo;
            if (currentDoc != null && MyImageViewer != null)
            {
                foreach (DocumentImage docImage in currentDoc.DocumentImages)
                {
                    if (docImage.ImageSequence == MyImageViewer.PageNumber() + 1)
                    {
                        docImage.LegalPage = docImage.LegalPage.GetValueOrDefault();
                        docImage.LegalPage = !docImage.LegalPage;
                    }
                }
            }
            SetHiddenText();
        }

        public ICommand NextSignaturePageCommand
        {
            // The command can execute only while some normal image is flagged as a signature page.
            get { return new DelegateCommand(NextSignaturePage, SignatureExists); }
        }

        public bool SignatureVisible
        {
            get { return SignatureExists(); }
        }

        /// <summary>
        /// Only NormalImages are checked, and a null SignaturePage counts as not flagged.
        /// </summary>
        public bool SignatureExists()
        {
            if (SearchResult == null || SearchResult.DocumentInfo == null)
                return false;
            foreach (DocumentImage di in SearchResult.DocumentInfo.NormalImages)
            {
                if (di.SignaturePage.GetValueOrDefault())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Goes to the next signature page after the current one, wrapping to the first signature
        /// page when none follows.
        /// </summary>
        private void NextSignaturePage()
        {
            if (SearchResult == null || SearchResult.DocumentInfo == null)
                return;

            // Turns the viewer page into an image sequence number for comparison.
            int page = MyImageViewer.PageNumber() + 1;

            // Example: on sequence 3 with signatures at 2 and 5, this loop finds 5 and navigates
            // to viewer page 4.
            foreach (DocumentImage di in SearchResult.DocumentInfo.NormalImages.OrderBy(t => t.ImageSequence).Where(t => t.ImageSequence > page))
            {
                if (di.SignaturePage.GetValueOrDefault())
                {
                    MyImageViewer.NavigateToPage(di.ImageSequence.GetValueOrDefault() - 1);
                    return;
                }
            }

            // Wrap-around: with signatures only at 2 and the current page 3, this finds 2 and
            // navigates to viewer page 1; if the current page is the only signature page, the
            // viewer stays on it.
            foreach (DocumentImage di in SearchResult.DocumentInfo.NormalImages.OrderBy(t => t.ImageSequence))
            {
                if (di.SignaturePage.GetValueOrDefault())
                {
                    MyImageViewer.NavigateToPage(di.ImageSequence.GetValueOrDefault() - 1);
                    break;
                }
            }
        }



        
        public ICommand NextLegalPageCommand
        {
            // The can-execute check is LegalPageExists, so the command is disabled when no normal
            // image is flagged as legal.
            get { return new DelegateCommand(NextLegalPage, LegalPageExists); }
        }

        public bool LegalPageVisible
        {
            get { return LegalPageExists(); }
        }

        /// <summary>
        /// Only NormalImages are checked, and a null LegalPage counts as not flagged.
        /// </summary>
        public bool LegalPageExists()
        {
            if (SearchResult == null || SearchResult.DocumentInfo == null)
                return false;
            foreach (DocumentImage di in SearchResult.DocumentInfo.NormalImages)
            {
                if (di.LegalPage.GetValueOrDefault())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same forward search with wrap-around as NextSignaturePage, using the LegalPage flag.
        /// </summary>
        private void NextLegalPage()
        {
            if (SearchResult == null || SearchResult.DocumentInfo == null)
                return;

            int page = MyImageViewer.PageNumber() + 1;

            // Images are ordered by sequence first so that the nearest following legal page is
            // found.
            foreach (DocumentImage di in SearchResult.DocumentInfo.NormalImages.OrderBy(t => t.ImageSequence).Where(t => t.ImageSequence > page))
            {
                if (di.LegalPage.GetValueOrDefault())
                {
                    MyImageViewer.NavigateToPage(di.ImageSequence.GetValueOrDefault() - 1);
                    return;
                }
            }

            // If no legal page follows the current one, this goes to the lowest-sequence legal
            // page.
            foreach (DocumentImage di in SearchResult.DocumentInfo.NormalImages.OrderBy(t => t.ImageSequence))
            {
                if (di.LegalPage.GetValueOrDefault())
                {
                    MyImageViewer.NavigateToPage(di.ImageSequence.GetValueOrDefault() - 1);
                    break;
                }
            }
        }

    }
}

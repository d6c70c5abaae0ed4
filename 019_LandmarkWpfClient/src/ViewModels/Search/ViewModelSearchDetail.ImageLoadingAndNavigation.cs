/*
 * Loads a search result's document images into the image viewer and moves the detail view between
 * documents in the SearchResults list. LoadImagesIntoViewer picks the image set that matches the
 * viewer's image type and either fetches pages again through the order service or reuses cached
 * bytes. It then hands the document to the viewer and sets up image-quality floating stamps for
 * its book. Every navigation path (next, previous, clerk file number, jump) clears each Selected
 * flag before setting one, so the selected item marks the current position used by CurrentPos and
 * RecordPos. SetParameter seeds the list or the current item, and the visibility properties
 * collapse lower-priority buttons when a save button is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Landmark.Chat;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Models;
using Landmark.Wpf.Client.Models.Document;
using Landmark.Wpf.Client.Models.Image;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using FENRIZA.Domain.Core.Entities;
using SmartMessageBoxViewModel = Landmark.Wpf.Client.GenericMessageBox;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public partial class ViewModelSearchDetail : ViewModelBase
    {
        /// <summary>
        /// Fills the viewer from SearchResult.DocumentInfo and does nothing when the viewer, the
        /// result or its DocumentInfo is null. pageNumber names one ImageSequence whose page is
        /// always fetched fresh. The default -1 is compared against each sequence as it stands, and
        /// a missing sequence reads as 0.
        /// </summary>
        private void LoadImagesIntoViewer(bool firstTime = false, bool reloadForAnnotations = false, int pageNumber = -1)
        {
            byte[][] arrImageBytes = null;
            if (MyImageViewer != null && SearchResult != null && SearchResult.DocumentInfo != null)
            {
                //If SearchResults.DocumentInfo is nothing the Search Details are being viewed without an
                //order object. Navigating between prior and next documents (from a previous search)
                //may, in fact, retrieve a doc that is still in the SearchResult object from before.
                //We want to regrab it only to refresh an action like FloatingStamps, which should not
                //be retained in the Session across documents that were not "viewed in place" as part of the order.

                List<DocumentImage> docImagesForViewer;

                // The viewer's current image type decides which of the document's image lists is
                // shown and refreshed. Any type outside these five throws instead of falling back
                // to a list.
                switch (MyImageViewer.ImageType)
                {
                    case ViewerImageType.transferform:
                        docImagesForViewer = SearchResult.DocumentInfo.TransferFormImages;
                        break;
                    case ViewerImageType.originaltransferform:
                        docImagesForViewer = SearchResult.DocumentInfo.OriginalTransferFormImages;
                        break;
                    case ViewerImageType.original:
                        docImagesForViewer = SearchResult.DocumentInfo.OriginalImageSet;
                        break;
                    case ViewerImageType.originalpure:
                        docImagesForViewer = SearchResult.DocumentInfo.OriginalPureImageSet;
                        break;
                    case ViewerImageType.normal:
                        docImagesForViewer = SearchResult.DocumentInfo.NormalImages;
                        break;
                    default:
                        throw new NotImplementedException("ViewerImageType not supported.");
                }

                // A page counts here when it is a non-splash page whose Deleted flag is set, or
                // any page flagged UnDeleted.
                bool hasDeletedPages = docImagesForViewer.Any((DocumentImage docImg) => (!docImg.IsASplashPage && docImg.Deleted.GetValueOrDefault()) || docImg.UnDeleted);

                // Pages are fetched again when any image lacks cached TempImageBytes, when pages
                // were deleted or undeleted, or when an annotation reload was asked for. Otherwise
                // the cached bytes below are shown without a service call.
                if (docImagesForViewer.Any((DocumentImage docImg) => docImg.TempImageBytes == null) || hasDeletedPages || reloadForAnnotations)
                {
                    // Deleted pages become splash pages, so the next hasDeletedPages test no
                    // longer counts them. Outside an annotation reload, the cached bytes of each
                    // image with an ImagePath are cleared, which makes the per-page loop below
                    // fetch those pages instead of reusing TempImageBytes.
                    docImagesForViewer.ForEach(delegate (DocumentImage docImg)
                    {
                        if (docImg.Deleted.GetValueOrDefault())
                            docImg.IsASplashPage = true;
                        if (!docImg.ImagePath.IsEmpty() && !reloadForAnnotations)
                        {
                            docImg.TempImageBytes = null;
                            docImg.ImageBytes = null;
                            docImg.TempOriginalImageBytes = null;
                        }
                    });

                    if (hasDeletedPages)
                        SaveCurrentItem(true);

                    var tmpImageType = MyImageViewer.ImageType;
                    // The page-by-page path runs only for the normal and transfer-form views, and
                    // only when some image has annotations or an annotation reload was asked for.
                    // Every other case loads the whole set with one GetDocumentImagePages call.
                    if (((tmpImageType == ViewerImageType.normal) || (tmpImageType == ViewerImageType.transferform))
                        && (docImagesForViewer.Any(di => di.HasAnnotations) || reloadForAnnotations))
                    {
                        arrImageBytes = new byte[docImagesForViewer.Count][];
                        for (int i = 0; i < docImagesForViewer.Count; i++)
                        {
                            DocumentImage di = docImagesForViewer[i];
                            ViewerImageType annTmpImageType = tmpImageType;

                            // With StoreAllAnnotations on, an annotated page that has an original
                            // image is fetched from its original counterpart: normal maps to
                            // original, and transferform maps to originaltransferform.
                            if (reloadForAnnotations && Main.Instance().GetSettingValue.StoreAllAnnotations && di.HasAnnotations && SearchResult.DocumentInfo.HasOriginalImage(di.ImageSequence.GetValueOrDefault()))
                            {
                                annTmpImageType = (tmpImageType == ViewerImageType.normal) ? ViewerImageType.original : ((tmpImageType != ViewerImageType.transferform) ? tmpImageType : ViewerImageType.originaltransferform);
                            }

                            byte[] byteArray = null;
                            // Only the requested page of an annotation reload, shown as original
                            // or normal, tries type code 4. That call is made only when
                            // DocumentImages holds an originalpure entry with the same sequence.
                            if (reloadForAnnotations && ((annTmpImageType == ViewerImageType.original) || annTmpImageType == ViewerImageType.normal) && pageNumber == di.ImageSequence.GetValueOrDefault())
                            {
                                //NOTE - WHY DO WE NEED TO VALIDATE OrignalPureImages & get page if null
                                if (SearchResult.DocumentInfo.DocumentImages.Any((DocumentImage t) => t.ImageSequence.GetValueOrDefault() == di.ImageSequence.GetValueOrDefault() && t.ImageType == ViewerImageType.originalpure.ToString()))
                                {
                                    byteArray = Main.Instance().OrderService.GetSingleDocumentImagePage(SearchResult.DocumentInfo, di.ImageSequence.GetValueOrDefault(), 4);
                                }
                                // Bytes from type 4 are dropped when the matching
                                // OriginalPureImages entry is flagged ImageRetrievalError. The
                                // page then falls through to the ordinary fetch below.
                                if (byteArray != null && SearchResult.DocumentInfo.OriginalPureImages != null && SearchResult.DocumentInfo.OriginalPureImages.Count > 0)
                                {
                                    DocumentImage documentImage = SearchResult.DocumentInfo.OriginalPureImages.FirstOrDefault((DocumentImage t) => t.ImageSequence.GetValueOrDefault() == di.ImageSequence.GetValueOrDefault());

                                    if (documentImage != null && documentImage.ImageSequence.GetValueOrDefault() == di.ImageSequence.GetValueOrDefault() && documentImage.ImageRetrievalError)
                                    {
                                        byteArray = null;
                                    }
                                }
                            }

                            // Fallback order: the requested page is fetched with the possibly
                            // swapped annTmpImageType. Any other page reuses its TempImageBytes,
                            // or is fetched with the viewer's own type when none are cached.
                            if (byteArray == null)
                            {
                                if (di.ImageSequence.GetValueOrDefault() == pageNumber)
                                {
                                    arrImageBytes[i] = Main.Instance().OrderService.GetSingleDocumentImagePage(SearchResult.DocumentInfo, di.ImageSequence.GetValueOrDefault(), (int)annTmpImageType);
                                }
                                else
                                {
                                    if (di.TempImageBytes == null)
                                        arrImageBytes[i] = Main.Instance().OrderService.GetSingleDocumentImagePage(SearchResult.DocumentInfo, di.ImageSequence.GetValueOrDefault(), (int)MyImageViewer.ImageType);
                                    else
                                        arrImageBytes[i] = di.TempImageBytes;
                                }
                            }
                            else
                            {
                                arrImageBytes[i] = byteArray;
                            }
                            // For pages shown as original, OriginalImageHash is taken from the
                            // image the bytes came from. That is OriginalImages for an ordinary
                            // fetch and OriginalPureImages when the type-4 bytes were kept. A
                            // missing match leaves the hash null.
                            if (annTmpImageType == ViewerImageType.original)
                            {
                                DocumentImage documentImage = null;
                                if (byteArray == null)
                                {
                                    documentImage = SearchResult.DocumentInfo.OriginalImages.FirstOrDefault((DocumentImage x) => x.ImageSequence == di.ImageSequence);
                                }
                                else
                                {
                                    documentImage = SearchResult.DocumentInfo.OriginalPureImages.FirstOrDefault((DocumentImage x) => x.ImageSequence == di.ImageSequence);
                                }
                                di.OriginalImageHash = documentImage?.Hash;
                            }
                        }
                    }
                    else
                    {
                        arrImageBytes = Main.Instance().OrderService.GetDocumentImagePages(SearchResult.DocumentInfo, (int)MyImageViewer.ImageType);
                    }
                    // The fetched bytes are written back to DocumentInfo under the viewer's type
                    // name before the viewer loads them. On the next call, the cached-bytes test
                    // at the top can then see them.
                    SearchResult.DocumentInfo.UpdateDocumentImageBytes(arrImageBytes, MyImageViewer.ImageType.ToString());
                    MyImageViewer.LoadDocument(arrImageBytes, SearchResult.DocumentInfo.ImagesSaveFormat);

                    // The integrity check is skipped during annotation reloads. It tests the
                    // images whose ImageType string equals the viewer's type, in sequence order.
                    // All failures are collected into one logged message and one dialog, not one
                    // per page.
                    if (Main.Instance().GetSettingValue.CheckImageIntegrity && !reloadForAnnotations)
                    {
                        var imagesFailedIntegrity = new List<DocumentImage>();
                        foreach (var di in docImagesForViewer.Where(docImg => docImg.ImageType == MyImageViewer.ImageType.ToString()).OrderBy(t => t.ImageSequence.GetValueOrDefault()))
                        {
                            if (!di.IsImageValidAgainstHash())
                            {
                                imagesFailedIntegrity.Add(di);
                            }
                        }
                        if (imagesFailedIntegrity?.Count > 0)
                        {
                            var imageSequences = imagesFailedIntegrity.Select(x => x.ImageSequence).ToList();
                            var imageIds = imagesFailedIntegrity.Select(x => x.Id).ToList();
                            // The labels switch to plural once more than one image failed, for
                            // example "Image Sequences: 2, 5".
                            var sequencesLabel = imageSequences.Count > 1 ? "Image Sequences" : "Image Sequence";
                            var idsLabel = imageIds.Count > 1 ? "Image Ids" : "Image Id";
                            var message = new System.Text.StringBuilder();
                            message.AppendLine("Landmark detected images that do not match integrity checks.");
                            message.AppendLine("Please contact your system administrator for assistance." + Environment.NewLine);
                            message.AppendLine($"Order: {SearchResult.DocumentInfo.OrderId}");
                            message.AppendLine($"Document Sequence: {SearchResult.DocumentInfo.DocumentSequence}");
                            message.AppendLine($"{sequencesLabel}: {String.Join(", ", imageSequences)}");
                            message.AppendLine($"{idsLabel}: {String.Join(", ", imageIds)}");

                            var errorMessage = message.ToString();
                            TraceLogging.LogInfo(errorMessage);
                            SmartMessageBoxViewModel.Show(errorMessage, "Image Integrity Check", GenericMessageBoxButton.Ok);
                        }
                    }
                }
                else if (docImagesForViewer.Count == 0)
                {
                    // An empty image set clears the viewer by loading a null page array.
                    MyImageViewer.LoadDocument((byte[][])null, SearchResult.DocumentInfo.ImagesSaveFormat);
                }
                else
                {
                    List<byte[]> imagesBytes = new List<byte[]>();

                    // On the cached path, images whose change tracker reports Deleted are left
                    // out. The rest are shown in ImageSequence order, preferring TempImageBytes
                    // and falling back to ImageBytes.
                    imagesBytes.AddRange(docImagesForViewer.Where((DocumentImage documentImage) => documentImage.ChangeTracker.State != ObjectState.Deleted).OrderBy((DocumentImage documentImage) => documentImage.ImageSequence).Select((DocumentImage documentImage) => (documentImage.TempImageBytes != null) ? documentImage.TempImageBytes : documentImage.ImageBytes));

                    MyImageViewer.LoadDocument(imagesBytes.ToArray(), SearchResult.DocumentInfo.ImagesSaveFormat);
                }
                // These viewer properties are set after every branch, including the empty one.
                MyImageViewer.DocRecorded = SearchResult.DocumentInfo.IsRecorded();
                MyImageViewer.CurrentDocument = SearchResult.DocumentInfo;
                MyImageViewer.AllowTransferForm = SearchResult.DocumentInfo.AllowTransferForm;
                // DocType is refreshed from DocumentTypeId before the floating-stamp setup, which
                // reads DocType.BookId to choose the stamp code.
                SearchResult.DocumentInfo.DocType = Main.GetDocumentTypeByID(SearchResult.DocumentInfo.DocumentTypeId);
                SetFloatingStampsForPostedDocument();
            }
        }

        /// <summary>
        /// Builds the image-quality stamp buttons for the current document's book and attaches them
        /// to the viewer, or clears them when no usable document type is known.
        /// </summary>
        private void SetFloatingStampsForPostedDocument()
        {
            // The flag is true when the result, its document, the viewer or the document type id
            // is missing, when the id is 0, or when DocumentTypesDictionary has no such id. Any of
            // these clears the stamps.
            bool hasDoc = SearchResult == null || SearchResult.DocumentInfo == null || MyImageViewer == null || SearchResult.DocumentInfo?.DocumentTypeId == null || SearchResult.DocumentInfo.DocumentTypeId == 0 || !Main.DocumentTypesDictionary.ContainsKey(SearchResult.DocumentInfo.DocumentTypeId);
            MyImageViewer.ShowFloatingInAnnotationMode = true;
            if (hasDoc)
            {
                ClearFloatingStampsForImageQuality();
                return;
            }

            // The code starts as the document's BookType and is replaced by the book's Code when
            // DocType.BookId is found in BooksDictionary; a null BookId looks up key 0. For
            // example, a book code "DB" becomes "DB_ImageQuality".
            string bookCode = SearchResult.DocumentInfo.BookType;
            if (Main.BooksDictionary.ContainsKey(SearchResult.DocumentInfo.DocType?.BookId ?? 0))
                bookCode = Main.BooksDictionary[SearchResult.DocumentInfo.DocType.BookId.Value].Code;
            bookCode = $"{bookCode}_ImageQuality";

            // When the viewer already holds buttons for the same code, they are kept. Moving
            // between documents of one book then does not rebuild the stamp set.
            if (MyImageViewer?.FloatingStamps?.Code == bookCode)
                return;

            var customStamps = ViewModelOrder.GetByTypeCustomStamp(SearchResult.DocumentInfo, bookCode, false, false, null);
            if (customStamps == null || customStamps.Count < 0)
            {
                ClearFloatingStampsForImageQuality();
                return;
            }

            // Clicking a stamp first removes the marks tagged "floatingStamp", then places the
            // chosen stamp's image at its stored size and position under that same tag. The new
            // stamp replaces the previous one instead of stacking on it.
            var floatingStamps = new StampButtons(customStamps, (CustomStamp stamp) =>
            {
                CustomStampImage customStampImage = stamp.GetImage();
                MyImageViewer.RemoveFloatingMarks("floatingStamp");
                MyImageViewer.ViewModel.AddFloatingStamp(customStampImage.Image, customStampImage.Width, customStampImage.Height, customStampImage.X, customStampImage.Y, 1, "floatingStamp", stamp.Code);
            }, bookCode);

            MyImageViewer.FloatingStamps = floatingStamps;
        }

        /// <summary>
        /// Null-tolerant helper that detaches any floating stamp buttons from the viewer.
        /// </summary>
        private void ClearFloatingStampsForImageQuality()
        {
            if (MyImageViewer == null)
                return;

            MyImageViewer.FloatingStamps = null;
        }

        /// <summary>
        /// Reloads the images with default arguments, so there is no forced page and no annotation
        /// reload, then redraws the page view.
        /// </summary>
        public void ResetDocumentImage()
        {
            LoadImagesIntoViewer(firstTime: false);
            MyImageViewer.imGearPageView.Update();
        }

        /// <summary>
        /// The command is created on first read and the same instance is returned afterwards.
        /// NextCFNCommand works the same way.
        /// </summary>
        public ICommand PrevCFNCommand
        {
            get
            {
                if (_prevCFNCommand == null)
                    _prevCFNCommand = new DelegateCommand(PrevCFN);
                return _prevCFNCommand;
            }
        }

        public ICommand NextCFNCommand
        {
            get
            {
                if (_nextCFNCommand == null)
                    _nextCFNCommand = new DelegateCommand(NextCFN);
                return _nextCFNCommand;
            }
        }

        /// <summary>
        /// Moves to the document whose clerk file number is one below (directionDown) or one above
        /// the current one. Leading zeros are kept in the search text, and a second search without
        /// them is tried when the first finds nothing.
        /// </summary>
        private void NavigateToCFN(bool directionDown)
        {
            var current = SearchResult;
            string cfn = current.ClerkFileNumber;
            var zeroCount = 0;
            var leadingZeros = "";

            if (!cfn.IsEmpty())
            {
                // Counts the leading "0" characters. For "000123" this gives three zeros and
                // leadingZeros "000".
                for (; zeroCount < cfn.Length && cfn.Substring(zeroCount, 1) == "0"; zeroCount++)
                {
                    leadingZeros += "0";
                }
            }

            decimal cfnNumeric = 0;
            // A number that cannot be parsed leaves cfnNumeric at 0, as does an all-zero number.
            // Both cases stop below with a message.
            decimal.TryParse(cfn, out cfnNumeric);

            //Check if to navigate to previous/next cfn is possible
            if (cfnNumeric == 0)
            {
                SmartMessageBoxViewModel.Show("Can not navigate to next cfn from existing: " + cfn, "Can Not Navigate");
                return;
            }

            if (directionDown)
                cfnNumeric--;
            else
                cfnNumeric++;

            // The zeros are put back in front of the new value. Next from "000123" searches
            // "000124", and previous from "0100" searches "099", since the zero count was fixed
            // before the step.
            cfn = leadingZeros + $"{cfnNumeric}".Trim();

            var cfnFilter = new SearchFilter { SearchType = SearchTypeEnum.ClerkFileNumber, InstrumentNumber = cfn };

            // When the setting is on, the search is narrowed to the book of the current document's
            // type. It is narrowed only when that type has a positive BookId that resolves to a
            // book.
            if (Main.Instance().GetSettingValue.ShowBookTypeForCFNSearch)
            {
                Book currentBook = null;
                if (current.DocumentInfo != null)
                {
                    var docType = Main.GetDocumentTypeByID(current.DocumentInfo.DocumentTypeId);
                    if (docType != null && docType.BookId.GetValueOrDefault() > 0)
                    {
                        currentBook = Main.GetBookByID(docType.BookId.GetValueOrDefault());
                    }
                }

                if (currentBook != null)
                {
                    cfnFilter.BookType = currentBook.Id;
                    cfnFilter.BookTypeDesc = currentBook.Code;
                    cfnFilter.IncludeBookTypeWithInstrumentSearch = true;
                }
            }

            // Only the first hit is used. If that document is already in SearchResults its entry
            // is reselected; otherwise JumpToDocument builds and inserts a new entry.
            var searchResult = Main.Instance().SearchService.GetSearchResults(cfnFilter);
            if (searchResult != null && searchResult.Count > 0)
            {
                SearchResult sr = GetSearchResult(searchResult[0].DocumentId);
                JumpToDocument(sr, searchResult[0].DocumentId);
            }
            else if (!leadingZeros.IsEmpty())
            {
                //Let's try search without leadingZeros
                cfnFilter.InstrumentNumber = $"{cfnNumeric}".Trim();
                searchResult = Main.Instance().SearchService.GetSearchResults(cfnFilter);
                if (searchResult != null && searchResult.Count > 0)
                {
                    SearchResult sr = GetSearchResult(searchResult[0].DocumentId);
                    JumpToDocument(sr, searchResult[0].DocumentId);
                }
            }
        }

        public void PrevCFN()
        {
            NavigateToCFN(directionDown: true);
        }

        public void NextCFN()
        {
            NavigateToCFN(directionDown: false);
        }

        /// <summary>
        /// Makes sr the selected, current result. When sr is null, it first loads the document by
        /// id and builds a new entry for it.
        /// </summary>
        private void JumpToDocument(SearchResult sr, long docID, string orderLocation = "")
        {
            if (sr == null)
            {
                sr = new SearchResult();
                sr.DocumentId = docID;
                // The new entry goes right after the current position, or is added as the only
                // entry when the list is empty.
                if (SearchResults.Count == 0)
                    SearchResults.Add(sr);
                else
                    SearchResults.Insert(CurrentPos() + 1, sr);

                Document document = Main.Instance().OrderService.GetDocumentById(sr.DocumentId);
                sr.DocumentInfo = document;
                // DocumentType and DocumentTypeDesc stay unset when the type id does not resolve.
                DocumentType documentTypeByID = Main.GetDocumentTypeByID(sr.DocumentInfo.DocumentTypeId);
                if (documentTypeByID != null)
                {
                    sr.DocumentType = documentTypeByID.Description;
                    sr.DocumentTypeDesc = documentTypeByID.Description;
                }
                sr.BookType = sr.DocumentInfo.BookType;
                sr.Book = sr.DocumentInfo.BookNumber;
                sr.Page = sr.DocumentInfo.PageNumber;
                sr.ClerkFileNumber = sr.DocumentInfo.ClerkFileNumber;
                sr.RecordDate = sr.DocumentInfo.RecordDate;
                sr.OrderId = sr.DocumentInfo.OrderId;
                sr.Location = orderLocation;

                // Only the first legal description fills the lot, block, subdivision and other
                // land fields. A document without legals leaves them empty.
                if (sr.DocumentInfo.DocumentLegals.Count > 0)
                {
                    sr.Lot = sr.DocumentInfo.DocumentLegals[0].Lot;
                    sr.LandLot = sr.DocumentInfo.DocumentLegals[0].LandLot;
                    sr.District = sr.DocumentInfo.DocumentLegals[0].District;
                    sr.PropertySection = sr.DocumentInfo.DocumentLegals[0].PropertySection;
                    sr.Block = sr.DocumentInfo.DocumentLegals[0].Block;
                    sr.Unit = sr.DocumentInfo.DocumentLegals[0].Unit;
                    sr.Section = sr.DocumentInfo.DocumentLegals[0].Section;
                    sr.Township = sr.DocumentInfo.DocumentLegals[0].Township;
                    sr.Range = sr.DocumentInfo.DocumentLegals[0].Range;
                    sr.Subdivision = sr.DocumentInfo.DocumentLegals[0].Subdivision;
                    sr.Comment = sr.DocumentInfo.DocumentLegals[0].Comment;
                }
            }
            // Clearing every flag before selecting sr keeps a single selected entry, which
            // CurrentPos and RecordPos rely on.
            UnSelectAll();
            sr.Selected = true;
            SearchResult = sr;
        }

        /// <summary>
        /// Linear scan that returns the first entry with the given DocumentId, or null when none
        /// matches.
        /// </summary>
        private SearchResult GetSearchResult(long Id)
        {
            foreach (SearchResult sr in SearchResults)
            {
                if (sr.DocumentId == Id)
                    return sr;
            }
            return null;
        }

        /// <summary>
        /// Selects the entry after the selected one. When the selected entry is last, or nothing is
        /// selected, the selection does not change.
        /// </summary>
        public void NextDoc()
        {
            bool found = false;
            foreach (SearchResult sr in SearchResults)
            {
                if (found)
                {
                    UnSelectAll();
                    sr.Selected = true;
                    SearchResult = sr;
                    break;
                }

                if (sr.Selected)
                {
                    found = true;
                }
            }
        }

        /// <summary>
        /// Returns the zero-based index of the first selected entry. With nothing selected it also
        /// returns 0, the same as when the first entry is selected.
        /// </summary>
        public int CurrentPos()
        {
            int x = 0;
            foreach (SearchResult sr in SearchResults)
            {
                if (sr.Selected)
                {
                    return x;
                }
                x++;
            }
            return 0;
        }

        /// <summary>
        /// Selects the entry before the selected one. When the first entry is selected, or nothing
        /// is, the loop ends without any change.
        /// </summary>
        public void PrevDoc()
        {
            SearchResult prior = null;
            foreach (SearchResult sr in SearchResults)
            {
                if (sr.Selected && prior != null)
                {
                    UnSelectAll();
                    prior.Selected = true;
                    SearchResult = prior;
                    break;
                }
                prior = sr;
            }
        }

        /// <summary>
        /// One-based position text, for example "Doc 3 of 10" for the third of ten entries. It is
        /// an empty string when nothing is selected.
        /// </summary>
        public string RecordPos
        {
            get
            {
                var x = 0;
                foreach (SearchResult sr in SearchResults)
                {
                    x = x + 1;
                    if (sr.Selected)
                    {
                        return "Doc " + x.ToString() + " of " + SearchResults.Count.ToString();
                    }
                }
                return "";
            }
        }

        private void UnSelectAll()
        {
            foreach (SearchResult sr in SearchResults)
            {
                sr.Selected = false;
            }
        }

        /// <summary>
        /// FromVerify is reset on every call and set again only for "verifyMode".
        /// </summary>
        public override void SetParameter(string name, object value)
        {
            FromVerify = false;
            if (name == "searchresults")
            {
                // "searchresults" replaces the whole list and shows its first selected entry. If
                // none is selected, SearchResult keeps its previous value.
                SearchResults = (List<SearchResult>)value;
                foreach (SearchResult sr in SearchResults)
                {
                    if (sr.Selected)
                    {
                        SearchResult = sr;
                        break;
                    }
                }
            }
            else if ((name == "addsearchresult" || name == "verifyMode") && SearchResults != null)
            {
                FromVerify = name == "verifyMode";
                SearchResult result = (SearchResult)value;
                // The new result is inserted after the selected entry only when CurrentPos is
                // above 0. At position 0, or with nothing selected, it becomes current without
                // being added to the list.
                if (CurrentPos() > 0)
                    SearchResults.Insert(CurrentPos() + 1, result);
                SearchResult = result;
            }
            else
            {
                // Any other name treats value as the single result to show.
                SearchResult = (SearchResult)value;
            }
        }

        /// <summary>
        /// Never returns null: a missing list is replaced by an empty one on first read. Assigning
        /// a list raises a change notification for bindings.
        /// </summary>
        public List<SearchResult> SearchResults
        {
            get
            {
                if (_searchResults == null)
                    _searchResults = new List<SearchResult>();
                return _searchResults;
            }
            set
            {
                _searchResults = value;
                RaisePropertyChanged(() => SearchResults);
            }
        }

        private bool CanSaveImageInSearch
        {
            get; set;
        }

        private bool CanSaveInSearch
        {
            get;
            set;
        }

        public Visibility EditButtonVisible
        {
            get
            {
                return _editButtonVisible;
            }
            set
            {
                _editButtonVisible = value;
            }
        }

        /// <summary>
        /// Showing the save-image button collapses the edit button and notifies bindings of that
        /// change.
        /// </summary>
        public Visibility SaveImageButtonVisible
        {
            get
            {
                return _saveImageButtonVisible;
            }
            set
            {
                _saveImageButtonVisible = value;
                if (_saveImageButtonVisible == Visibility.Visible)
                {
                    EditButtonVisible = Visibility.Collapsed;
                    RaisePropertyChanged(() => EditButtonVisible);
                }
            }
        }

        /// <summary>
        /// Showing the save button collapses both the save-image and edit buttons. Notifications
        /// are raised for those two properties.
        /// </summary>
        public Visibility SaveButtonVisible
        {
            get
            {
                return _saveButtonVisible;
            }
            set
            {
                _saveButtonVisible = value;
                if (_saveButtonVisible == Visibility.Visible)
                {
                    SaveImageButtonVisible = Visibility.Collapsed;
                    EditButtonVisible = Visibility.Collapsed;
                    RaisePropertyChanged(() => EditButtonVisible);
                    RaisePropertyChanged(() => SaveImageButtonVisible);
                }
            }
        }

    }
}

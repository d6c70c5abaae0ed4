/*
 * Drives the edit and save cycle of the search detail screen for the selected search result.
 * Assigning SearchResult first offers to save pending edits, then loads the document, its parent
 * for child documents, its doc links and index fields, and reloads the image viewer. SetIndex ends
 * by calling DisableSave, so a freshly loaded document starts in view mode. EnableSave switches to
 * either full edit mode or image-only edit mode, and DisableSave reverses it by toggling the same
 * three button visibilities and view controls. SaveCurrentItem copies the index-field grid back
 * into the document, checks book and page consistency, validates and saves, then reloads the links
 * and returns to view mode, recording success in _saved for the SearchResult setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Models.Document;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.Views.Search;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Application = System.Windows.Application;
using Clipboard = System.Windows.Clipboard;
using Landmark.Wpf.Client.Models;
using System.Windows.Forms;
using Document = Landmark.Domain.MainModule.Entities.Document;
using SearchFilter = Landmark.Domain.MainModule.Entities.SearchFilter;
using TextBox = System.Windows.Controls.TextBox;
using DelegateCommand = Landmark.Wpf.Client.ViewModel.DelegateCommand;
using Landmark.Wpf.Client.Views;
using Landmark.Application.MainModule;
using ImageGear.Core;
using Newtonsoft.Json;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Landmark.Chat;
using CameraCaptureLibrary.WPF;
using HtmlAgilityPack;
using Landmark.Wpf.Client.Views.Index;
using CustomStampImage = Landmark.Wpf.Client.Models.Document.CustomStampImage;
using Landmark.Wpf.Client.ViewModels;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    using Application = System.Windows.Application;
    public partial class ViewModelSearchDetail : ViewModelBase
    {
        /// <summary>
        /// Created on the first read and reused afterwards.
        /// </summary>
        public ICommand EnableSaveCommand
        {
            get
            {
                if (_enableSaveCommand == null) _enableSaveCommand = new SimpleDelegateCommand(EnableSave);
                return _enableSaveCommand;
            }
        }

        public void EnableSave()
        {
            // EnableSave and DisableSave keep EditButtonVisible Collapsed during an edit mode, so
            // a second call does nothing.
            if (EditButtonVisible == Visibility.Collapsed) return;
            // Full edit mode makes the index fields editable and enables the btnChangeRbelmeTro,
            // security and add-child-doc controls; CanSaveImageInSearch alone allows only image
            // edits.
            if (CanSaveInSearch)
            {
                SaveImageButtonVisible = Visibility.Collapsed;
                EditButtonVisible = Visibility.Collapsed;
                SaveButtonVisible = Visibility.Visible;
                // Child documents keep their images read-only even in edit mode.
                MyImageViewer.ReadOnly = SearchResult.DocumentInfo.IsChildDoc;
                var indexFieldsView = ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext);
                if (indexFieldsView != null)
                {
                    indexFieldsView.ReadOnlyOverride = false;
                    indexFieldsView.AllowEditing = true;
                }
                if (SearchResult.DocumentInfo != null)
                {
                    // PageNumber() is treated as zero-based, so page 0 matches the image with
                    // ImageSequence 1, and the image must also be of the viewer's current
                    // ImageType.
                    CurrentImage = (SearchResult.DocumentInfo.DocumentImages.Where(
                        x => (Convert.ToInt32(x.ImageSequence) == MyImageViewer.PageNumber() + 1) && (x.ImageType == MyImageViewer.ImageType.ToString()))).FirstOrDefault();
                    SetCurrentPageSecurities();
                }
                MyView.btnChangeRbelmeTro.IsEnabled = true;
                MyView.cboSecurityItems.IsEnabled = true;
                MyView.btnAddChildDoc.IsEnabled = true;

                RaisePropertyChanged(() => EditButtonVisible);
                RaisePropertyChanged(() => SaveButtonVisible);
                RaisePropertyChanged(() => SaveImageButtonVisible);

                // RecordDateReadOnly depends on SaveButtonVisible, so it must be re-raised after
                // the visibility changes.
                RaisePropertyChanged(() => RecordDateReadOnly);
            }

            else if (CanSaveImageInSearch)
            {
                // In image-only mode the index fields and view controls are left as they were;
                // only the image viewer may become editable.
                SaveButtonVisible = Visibility.Collapsed;
                EditButtonVisible = Visibility.Collapsed;
                SaveImageButtonVisible = Visibility.Visible;
                MyImageViewer.ReadOnly = SearchResult.DocumentInfo.IsChildDoc;

                RaisePropertyChanged(() => EditButtonVisible);
                RaisePropertyChanged(() => SaveButtonVisible);
                RaisePropertyChanged(() => SaveImageButtonVisible);
                RaisePropertyChanged(() => RecordDateReadOnly);
            }

            // Runs even when neither permission allows editing, so focus still returns to the
            // field grid.
            SetFocusToFieldGrid();
        }

        /// <summary>
        /// Returns the screen to view mode. It is called after a successful save, by SetIndex
        /// unless disable is false, and when the user declines to save while switching documents.
        /// </summary>
        private void DisableSave()
        {
            SaveImageButtonVisible = Visibility.Collapsed;
            EditButtonVisible = Visibility.Visible;
            SaveButtonVisible = Visibility.Collapsed;
            if (MyImageViewer != null)
            {
                MyImageViewer.ReadOnly = true;
            }
            var indexFieldsView = ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext);
            if (indexFieldsView != null) indexFieldsView.ReadOnlyOverride = true;
            MyView.btnChangeRbelmeTro.IsEnabled = false;
            MyView.cboSecurityItems.IsEnabled = false;
            MyView.btnAddChildDoc.IsEnabled = false;
            RaisePropertyChanged(() => EditButtonVisible);
            RaisePropertyChanged(() => SaveButtonVisible);
            RaisePropertyChanged(() => SaveImageButtonVisible);
            RaisePropertyChanged(() => RecordDateReadOnly);
        }

        private IndexFieldsView GetIndexFieldsView()
        {
            if (MyView != null) return MyView.IndexFieldsView;
            return null;
        }

        public bool RecordDateReadOnly
        {
            get
            {
                // Outside full edit mode, or with no loaded document, the date is read-only.
                if (SaveButtonVisible != Visibility.Visible || _searchResult == null || _searchResult.DocumentInfo == null) return true;
                // The CanChangeCFNRecordDate permission unlocks the date for any document.
                if (CanChangeCFNRecordDateBOOKPage) return false;
                // Otherwise the date is editable only for documents created by the backpost user;
                // e.g. CreateByUserId 0 is always read-only.
                return _searchResult.DocumentInfo.CreateByUserId == 0 || _searchResult.DocumentInfo.CreateByUserId != BackPostUserID;
            }
        }

        private bool CanChangeCFNRecordDateBOOKPage
        {
            get
            {
                // Checked against the current logged-in user on every read; the result is not
                // cached.
                return Main.DoesHavePermission(RightConstants.CanChangeCFNRecordDate.ToString(), Main.Instance().CurrentLoggedInUserID());
            }
        }

        public long BackPostUserID
        {
            get
            {
                // The lookup in Main.Users runs once; -1 is cached when no user named backpost
                // exists (case-insensitive), so later reads skip the search.
                if (_backPostUserID == null)
                {
                    var backPostUser = Main.Users.FirstOrDefault(t => string.Equals(t.UserName, "backpost", StringComparison.CurrentCultureIgnoreCase));
                    if (backPostUser != null) _backPostUserID = backPostUser.Id;
                    else _backPostUserID = -1;
                }
                return _backPostUserID.GetValueOrDefault();
            }
        }

        public SearchResult SearchResult
        {
            get
            {
                return _searchResult;
            }
            set
            {
                // Prompts when image-save mode is showing or IsImageSave is set, or when full save
                // mode is showing and the result changes to a different document or to or from
                // null.
                if (!(SaveImageButtonVisible != Visibility.Visible && !IsImageSave) ||
                    (SaveButtonVisible == Visibility.Visible && (((value == null && _searchResult != null) ||
                     (value != null && _searchResult == null)) ||
                     value.DocumentId != _searchResult.DocumentId)))
                {
                    // A null value saves without asking. Yes saves and aborts the switch if the
                    // save did not succeed, leaving the old result in place. No drops edit mode
                    // without saving.
                    if (value == null || adr.Show("Do you want to save changes on current document?", "Save Changes", GenericMessageBoxButton.YesNo) ==
                        GenericMessageBoxResult.Yes)
                    {
                        IsImageSave = false;
                        SaveCurrentItem();
                        if (!_saved) return;
                    }
                    else
                    {
                        DisableSave();
                    }
                }

                // Null is not stored; when a result list exists, PrevDoc and then NextDoc are
                // called instead, and _searchResult is not changed here.
                if (value == null)
                {
                    if (_searchResults != null)
                    {
                        PrevDoc();
                        NextDoc();
                    }
                }
                else
                {
                    _searchResult = value;
                    // Viewed is set before loading, so the result is marked even if the document
                    // lookup returns null.
                    _searchResult.Viewed = true;
                    var doc = Main.Instance().OrderService.GetDocumentById(_searchResult.DocumentId);
                    // With the Talnofen-tables filter, the detail load replaces the document read
                    // just above it.
                    if (SearchFilter.SearchTalnofenTables)
                    {
                      doc = Main.Instance().SearchService.LoadDocumentDetail(_searchResult);
                    }

                    if (doc != null)
                        doc.DocType = Main.GetDocumentTypeByID(doc.DocumentTypeId);
                    _searchResult.DocumentInfo = doc;
                    // Runs before the index is built, so child documents have their parent source
                    // attached.
                    EnsureChildDocLoaded(_searchResult.DocumentInfo);
                    // Set before LoadDocLinks, which receives this result and so sees the flag.
                    _searchResult.SkipCommentOnlyDocLink = true;
                    // Links and index fields are loaded only when the document was found.
                    if (doc != null)
                    {
                        doc.DocIndexField.DocLinks = Main.Instance().SearchService.LoadDocLinks(_searchResult);
                        foreach (var link in doc.DocIndexField.DocLinks)
                        {
                            // Each iteration has its own link variable, so every command jumps to
                            // its own RefDocId; a null RefDocId becomes 0.
                            link.DocLinkJumpCommand = new DelegateCommand(() => JumpToFirstDocLink(link.RefDocId.GetValueOrDefault()), () => CanJumpToFirstDocLink());
                        }
                        // With its default disable argument SetIndex also calls DisableSave, so
                        // the newly shown document starts in view mode.
                        SetIndex(doc);
                    }

                    // The previous document is closed before LoadImagesIntoViewer loads the new
                    // one's images.
                    if (MyImageViewer != null) MyImageViewer.CloseDocument();
                    LoadImagesIntoViewer(true, false);

                    RaisePropertyChanged(() => SearchResult);
                    RaisePropertyChanged(() => RecordPos);
                    RaisePropertyChanged(() => GetRbelmeTroImage);
                    RaisePropertyChanged(() => GetRbelmeTroToolTip);
                    RaisePropertyChanged(() => DocSecurityEnabled);
                    RaisePropertyChanged(() => DocSecurityCombo);
                    RaisePropertyChanged(() => GetSecurityImage);
                    RaisePropertyChanged(() => GetSecurityToolTip);
                    RaisePropertyChanged(() => DocumentIndexFormVisible);
                    RaisePropertyChanged(() => RecordDateReadOnly);
                    RaiseSecurityEvents();
                    SetFocusToFieldGrid();
                }
            }
        }

        public void EnsureChildDocLoaded(Document doc)
        {
            if (doc == null) return;
            // Loads the parent only for a child document that has no source yet and a positive
            // ParentDocId, so repeated calls do not reload it.
            if (doc.IsChildDoc && doc.ChildDocSource() == null && doc.ParentDocId.GetValueOrDefault() > 0)
            {
                var parent = Main.Instance().OrderService.GetDocumentById(doc.ParentDocId.Value);
                doc.SetChildDocInnerSource(DocumentDTO.GetDTOFromDomainEntity(parent));
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null) _saveCommand = new SimpleDelegateCommand(() => SaveCurrentItem());
                return _saveCommand;
            }
        }

        /// <summary>
        /// Points the index-fields view model at the document's index field, refreshes each legal's
        /// template document type when it is missing or stale, and then rebuilds the collection
        /// items from the document type's legal formula.
        /// </summary>
        private void SetIndex(Document doc, bool disable = true)
        {
            var indexFieldsView = ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext);
            if (indexFieldsView != null)
            {
                indexFieldsView.SearchDetailsScreen = true;
                indexFieldsView.Doc = doc.GetIndexField();
                indexFieldsView.Doc.ShowAllGroups = Main.Instance().GetSettingValue.ShowIndexGrouping;
                if (doc.DocumentType != null)
                {
                    foreach (var legal in indexFieldsView.Doc.Legals)
                    {
                        // A TemplateId of 0 or less means no template; a cached TemplateDocType
                        // with a different Id is replaced.
                        if (legal.TemplateId > 0 && (legal.TemplateDocType == null || legal.TemplateDocType.Id != legal.TemplateId))
                        { 
                            legal.TemplateDocType = Main.GetDocumentTypeByID(legal.TemplateId);
                            legal.TemplateFormula = legal.TemplateDocType.DocLegalFormula;
                        }
                    }
                    // Done only when the document has a DocumentType, because its DocLegalFormula
                    // is needed here.
                    indexFieldsView.Doc.UpdateCollectionItems(doc.DocumentType.DocLegalFormula, Main.Instance().GetSettingValue.EmptyLegalRule);
                }
               
                Main.SetDocTypeDescriptionInDoclinks(indexFieldsView.Doc);
            }
            // Passing disable as false keeps the current edit mode.
            if (disable)
            {
                DisableSave();
            }
            RaiseSecurityEvents();
            SetFocusToFieldGrid();
        }
        public void SetFocusToFieldGrid()
        {
            if (GetIndexFieldsView() == null) return;
            var indexFieldsView = ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext);
            if (indexFieldsView != null)
                indexFieldsView.SetProperFocus(GetIndexFieldsView());
        }
        public void UpdateMarriageFields(IndexField indexField, Document doc)
        {
            // Only category 4 documents are rebuilt. All names are removed and replaced by the
            // groom's name as the direct name and the bride's as the reverse name, each written as
            // last name, NameComma, an optional space, then first name.
            if (doc.Category.GetValueOrDefault() == 4)
            {
                Setting settingtrimnames = Main.Instance().GetSettingValue.Prefs.Where(t => t.SettingKey == "TrimNamesBetweenComas").FirstOrDefault();
                Boolean trimnames = false;
                // A missing TrimNamesBetweenComas setting row or an unparsable value leaves
                // trimming off.
                Boolean.TryParse(settingtrimnames?.SettingValue, out trimnames);
                // E.g. with NameComma "," and trimming off, last name LAST and first name FIRST
                // give "LAST, FIRST"; with trimming on they give "LAST,FIRST".
                string space = trimnames ? "" : " ";
                string comma = Main.Instance().GetSettingValue.NameComma;
                indexField.RemoveNames();
                indexField.AddDirectName(indexField.GroomLastName + comma + space + indexField.GroomFirstName, null);
                indexField.AddReverseName(indexField.BrideLastName + comma + space + indexField.BrideFirstName, null);
                indexField.NameCount = 2;

            }

        }
        public override void SaveCurrentItem(bool save = true)
        {      
            // Passing save as false makes the call do nothing.
            if (!save) return;
            // Reset first, so every early return or validation stop leaves _saved false, which the
            // SearchResult setter reads to cancel a document switch.
            _saved = false;
            if (SearchResult == null || SearchResult.DocumentInfo == null) return;
            // Documents without a positive Id are not saved here.
            if (SearchResult.DocumentInfo.Id <= 0) return;

            // The IsBusy setter pumps the dispatcher when set to true, so the busy indicator can
            // render before the synchronous save work.
            IsBusy = true;
            RaisePropertyChanged(() => IsBusy);
            {
                var docin = SearchResult.DocumentInfo;
                if (docin == null) TraceLogging.LogInfo("SearchDetails - SaveCurrentItem", null, null, null);
                else TraceLogging.LogInfo("SearchDetails - SaveCurrentItem", null, docin, null);
                var indexField = ((ViewModelIndexFields) GetIndexFieldsView()?.DataContext)?.Doc;
                if (indexField != null)
                {
                    // Legals are recalculated before the grid values are copied into the document.
                    indexField.UpdateCalculatedLegals();
                    if (SearchResult.DocumentInfo.Category.GetValueOrDefault() == 4)
                    {
                        
                        // Marriage names are generated only when the document type has no direct
                        // or reverse name fields of its own.
                        if (!Main.ContainsDirectOrReverseNames(indexField.DocumentTypeID))
                            indexField.UpdateMarriageNames(Main.Instance().GetSettingValue.TrimNamesBetweenComas, Main.Instance().GetSettingValue.NameComma);
                    }
                    // After this call docin holds the user's edits, so the checks below compare
                    // the new document values with those still stored on each image.
                    docin.UpdateFromIndexField(indexField, Main.Instance().GetSettingValue.UseBulkOperations, ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext)?.DocumentTypeFieldView, false);
                }
                // check if any book/page or clerk file number has changed
                bool checkForAssignBookAndPageNumberOrder = false;
                // Any image whose clerk file number, book type or book number differs from the
                // document's, compared through NullSafeTrimToLower, sets the flag and stops the
                // scan.
                if (docin.NormalImages != null)
                {
                    foreach (var docImage in docin.NormalImages)
                    {
                        if (docImage.ClerkFileNumber.NullSafeTrimToLower() !=
                            docin.ClerkFileNumber.NullSafeTrimToLower())
                        {
                            checkForAssignBookAndPageNumberOrder = true; break;
                        };
                        if (docImage.BookType.NullSafeTrimToLower() != docin.BookType.NullSafeTrimToLower())
                        {
                            checkForAssignBookAndPageNumberOrder = true; break;
                        }
                        ;

                        if (docImage.BookNumber.NullSafeTrimToLower() !=
                            docin.BookNumber.NullSafeTrimToLower())
                        {
                            checkForAssignBookAndPageNumberOrder = true; break;
                        };
                    }

                    // Page number is compared only against the image with ImageSequence 1.
                    var firstImage =
                        docin.NormalImages.FirstOrDefault(t => t.ImageSequence.GetValueOrDefault() == 1);
                    if (firstImage != null)
                    {
                        if (firstImage.PageNumber.NullSafeTrimToLower() !=
                            docin.PageNumber.NullSafeTrimToLower())
                        {
                            checkForAssignBookAndPageNumberOrder = true;
                        }
                            ;

                    }
                }
                // The numbers are checked for Talnofen export when that setting is on, then image
                // sequence numbers are recomputed and the change is broadcast. This happens before
                // the document type check, so it runs even if the save is refused below.
                if (checkForAssignBookAndPageNumberOrder)
                {
                    if (Main.Instance().GetSettingValue.TalnofenExport)
                    {
                        ValidateTalnofenBookAndPageNumbersForDocument(docin);
                    }
                    docin.UpdateAllDocImageSequenceNumbers("", "", false);
                    docin.BroadCastBookPageChange();
                }

                // A missing document type stops the save: the message is shown, this result is
                // reselected, and the else branch with the actual save is skipped, so _saved stays
                // false.
                if (SearchResult.DocumentInfo.DocumentTypeId == 0)
                {
                    adr.Show("Please select a document type", "Missing DocType");
                    IsBusy = false;
                    RaisePropertyChanged(() => IsBusy);
                    UnSelectAll();
                    SearchResult.Selected = true;
                }
                else
                {
                    // A document whose RbelmeTroCorrectedStatus is IsRbelmeTro must have at least
                    // one DocumentReference before it is saved.
                    if (docin.RbelmeTroCorrectedStatus == DocumentRbelmeTroCorrectedStatus.IsRbelmeTro)
                    {
                        if (docin.DocumentReferences.Any() == false)
                        {
                            adr.Show("Re-Records must have a doclink", "Doclink Missing");
                            IsBusy = false;
                            RaisePropertyChanged(() => IsBusy);
                            UnSelectAll();
                            SearchResult.Selected = true;
                            return;
                        }

                    }
                    // After the save, links are reloaded with SkipCommentOnlyDocLink set and their
                    // jump commands rebuilt, as when a document is loaded.
                    Main.Instance().OrderService.SaveDocument(docin);
                    SearchResult.SkipCommentOnlyDocLink = true;
                    docin.DocIndexField.DocLinks = Main.Instance().SearchService.LoadDocLinks(SearchResult);
                    foreach (var link in docin.DocIndexField.DocLinks)
                    {
                        link.DocLinkJumpCommand = new DelegateCommand(() => JumpToFirstDocLink(link.RefDocId.GetValueOrDefault()), () => CanJumpToFirstDocLink());
                    }
                    // SetIndex already calls DisableSave; the explicit call below repeats it after
                    // IsBusy is cleared.
                    SetIndex(docin);

                    RaisePropertyChanged(() => SearchResult);
                    IsBusy = false;
                    DisableSave();
                    RaisePropertyChanged(() => IsBusy);
                    // Set only on this path, after the service call returns.
                    _saved = true;
                    // Focus is deferred 50 ms, after the rebinding above, first to the txtcfn box
                    // and then to the field grid.
                    UIHelper.SetTimeout(50, () => {
                        SearchDetailView.Getinstance().txtcfn.Focus();
                        SetFocusToFieldGrid();
                    });
                }
            }
        }

        /// <summary>
        /// Runs both truncations before showing anything, so one message box reports both. When
        /// both are present they are separated by a blank line; otherwise only the non-empty one is
        /// shown, and nothing appears when neither was truncated.
        /// </summary>
        private void ValidateTalnofenBookAndPageNumbersForDocument(Document document)
        {
            string bookNumberErrorDescription = ValidateTalnofenBookNumberForDocument(document);
            string pageNumberErrorDescription = ValidateTalnofenPageNumberForDocument(document);

            string errorText = !string.IsNullOrWhiteSpace(bookNumberErrorDescription)
                ? bookNumberErrorDescription
                : string.Empty;
            errorText += !string.IsNullOrWhiteSpace(errorText) && !string.IsNullOrWhiteSpace(pageNumberErrorDescription)
                ? $"{Environment.NewLine}{Environment.NewLine}{pageNumberErrorDescription}"
                : !string.IsNullOrWhiteSpace(pageNumberErrorDescription)
                    ? pageNumberErrorDescription
                    : string.Empty;

            if (!string.IsNullOrWhiteSpace(errorText)) adr.Show(errorText, "Field Validation");
        }

        private string ValidateTalnofenBookNumberForDocument(Document document)
        {
            string bookNumberErrorDescription = null;
            int maxLength = 0;
            string newBookNumber = null;

            // Book type "p" allows 9 characters; every other type allows 5.
            if (document.BookType.NullSafeTrimToLower() == "p")
            {
                maxLength = 9;
            }
            else
            {
                maxLength = 5;
            }

            // E.g. book type "D" with BookNumber "1234567" exceeds 5 by 2, becomes "12345", and
            // the message says "2 characters"; the document is changed in place.
            if (maxLength > 0 && document.BookNumber != null && document.BookNumber.Length > maxLength)
            {
                newBookNumber = document.BookNumber.Substring(0, maxLength);
                int overage = document.BookNumber.Length - maxLength;

                bookNumberErrorDescription = $"Book Number for {string.Format("[{0}. {1}]", document.DocumentSequence.GetValueOrDefault(), document.DocType == null ? string.Empty : document.DocType.Description)} exceeded the maximum length of {maxLength} by {overage}{(overage == 1 ? " character" : " characters")} and will be truncated to {maxLength} characters.{Environment.NewLine}Result: {newBookNumber}";
                document.BookNumber = newBookNumber;
            }

            return bookNumberErrorDescription;
        }

        private string ValidateTalnofenPageNumberForDocument(Document document)
        {
            string pageNumberErrorDescription = null;
            int maxLength = 0;
            string newPageNumber = null;

            // Both branches allow 4 characters, so the book type does not change the page limit.
            if (document.BookType.NullSafeTrimToLower() == "p")
            {
                maxLength = 4;
            }
            else
            {
                maxLength = 4;
            }

            // E.g. PageNumber "12345" exceeds 4 by 1, becomes "1234", and the message uses the
            // singular "character"; a null PageNumber is left alone.
            if (maxLength > 0 && document.PageNumber != null && document.PageNumber.Length > maxLength)
            {
                newPageNumber = document.PageNumber.Substring(0, maxLength);
                int overage = document.PageNumber.Length - maxLength;

                pageNumberErrorDescription = $"Page Number for {string.Format("[{0}. {1}]", document.DocumentSequence.GetValueOrDefault(), document.DocType == null ? string.Empty : document.DocType.Description)} exceeded the maximum length of {maxLength} by {overage}{(overage == 1 ? " character" : " characters")} and will be truncated to {maxLength} characters.{Environment.NewLine}Result: {newPageNumber}";
                document.PageNumber = newPageNumber;
            }

            return pageNumberErrorDescription;
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
                // The dispatcher is pumped only when becoming busy; clearing the flag just raises
                // the change.
                if (value) DoEvents();
            }
        }

        public static void DoEvents()
        {
            // Invoke at Background priority blocks until the dispatcher has processed pending work
            // of higher priority, such as rendering, and then runs the empty delegate.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }

        public string ProcessingMessage
        {
            get
            {
                return _processingMessage;
            }
            set
            {
                _processingMessage = value;
                RaisePropertyChanged(() => ProcessingMessage);
            }
        }

        /// <summary>
        /// Set to true before navigating back; it is not reset here.
        /// </summary>
        public bool NavigatingBack { get; set; }

        public ICommand BackPreviousViewCommand
        {
            get
            {
                // A new command is built on each read, unlike the cached save commands.
                return new SimpleDelegateCommand(BackPreviousView);
            }
        }
        public void BackPreviousView()
        {
            NavigatingBack = true;
            NavigationController.NavigateBack();
            // Exceptions from SynchRow, including a DataContext that is not a ViewModelSearch, are
            // swallowed, so they do not propagate after the navigation has happened.
            try
            {
                if (SearchView.Getinstance() == null) return;
                (SearchView.Getinstance().DataContext as ViewModelSearch).SynchRow();
            }
            catch
            {
                //pass
            }
        }

        /// <summary>
        /// Swaps names in the index-field view model first, then mirrors the swap on the document's
        /// own name records.
        /// </summary>
        public void SwapNames()
        {
            if (MyView.IndexFieldsView != null)
            {
                MyView.IndexFieldsView.ViewModel.SwapNames();
                // NameType 0 and 1 are exchanged (null counts as 0, so it becomes 1); any other
                // value is left unchanged.
                foreach (var docName in SearchResult.DocumentInfo.DocumentNames)
                {
                    if (docName.NameType.GetValueOrDefault() == 0)
                        docName.NameType = 1;
                    else if (docName.NameType.GetValueOrDefault() == 1)
                        docName.NameType = 0;
                }
                RaisePropertyChanged(() => SearchResult.DocumentInfo);
            }
        }
        public void CopyNames()
        {
            if (MyView.IndexFieldsView != null)
            {
                MyView.IndexFieldsView.ViewModel.CopyNames();
                RaisePropertyChanged(() => SearchResult.DocumentInfo);
            }
        }

        /// <summary>
        /// The stamp is tagged floatingStamp, the same tag that is removed first, so each call
        /// replaces the stamp placed by the previous one.
        /// </summary>
        private void PlaceFloatingStamp(CustomStamp stamp)
        {
            CustomStampImage cimg = stamp.GetImage();

            // remove any existing floating stamps
            MyImageViewer.RemoveFloatingMarks("floatingStamp");
             
            // add this floating stamp
            MyImageViewer.ViewModel.AddFloatingStamp(cimg.Image, cimg.Width, cimg.Height, cimg.X, cimg.Y, 1, "floatingStamp", stamp.Code);
        }
    }
}

/*
 * Handles the search-detail side of an image viewer: it tracks the current page's flags, cycles a
 * document's RbelmeTro status, switches document security or its override, and reacts to viewer
 * events for replace, fill, image-type change, restore, image change and delete. Handlers with a
 * ViewerGUID first check that it equals MyImageViewer.GUID, and the restore, change and delete
 * handlers also need SearchResult.DocumentInfo to have a positive Id, so that other open viewers
 * are ignored. They change the document through its own methods or the order service, then reload
 * the viewer. Security changes refetch the four image sets (indexes 0 to 3), then reload index
 * fields and viewer images in that order. The image-change and delete handlers end by refreshing
 * the page count.
 */
using Atalasoft.Imaging;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Properties;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Models;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Views.Reports;
using Landmark.Wpf.Client.Views.Search;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using ComboItem = Landmark.Wpf.Client.Models.ComboItem;
using Keys = System.Windows.Forms.Keys;
using MessageBox = System.Windows.MessageBox;
using ViewModelMessageBox = Landmark.Wpf.Client.GenericMessageBox;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public partial class ViewModelSearchDetail : Landmark.Wpf.Client.ViewModel.ViewModelBase
    {
        /// <summary>
        /// Builds four label strings from CurrentImage flags, each empty when the flag is off or
        /// there is no image. It pushes them, with the signature and legal-page flags, to the
        /// viewer only when MyImageViewer's DataContext is a ViewModelImageViewer. SignatureVisible
        /// and LegalPageVisible are raised even when there is no viewer, so those bindings still
        /// re-read.
        /// </summary>
        public void SetHiddenText()
        {

            string hiddenText = string.Empty;
            if (CurrentImage != null && CurrentImage.HideFromWeb == true)
            {
                hiddenText = "Image is hidden from web";
            }
            string bestCopyText = "";
            if (CurrentImage != null && CurrentImage.BestCopyPossible == true)
            {
                bestCopyText = "Best Copy Possible";
            }
            string transferFormText = "";
            if (CurrentImage != null && CurrentImage.IsTransferForm)
            {
                transferFormText = "Transfer Form";
            }
            string originalText = "";
            if (CurrentImage != null && CurrentImage.IsOriginalImage)
            {
                originalText = "Original Image";
            }
            if (MyImageViewer != null)
            {
                var vm = MyImageViewer.DataContext as ViewModelImageViewer;
                if (vm != null)
                {
                    vm.HiddenText = hiddenText;
                    vm.BestCopyText = bestCopyText;
                    vm.TransferFormText = transferFormText;
                    vm.OriginalText = originalText;
                    // With no current image both page flags become false rather than keeping their
                    // previous values.
                    vm.IsSignaturePage = CurrentImage != null && CurrentImage.SignaturePage == true;
                    vm.IsLegalPage = CurrentImage != null && CurrentImage.LegalPage == true;
                }
            }
            RaisePropertyChanged(() => SignatureVisible);
            RaisePropertyChanged(() => LegalPageVisible);
        }

        public DocumentImage CurrentImage
        {
            get
            {
                return _currentImage;
            }
            set
            {
                // The field is stored before SetHiddenText runs, because that method reads
                // CurrentImage and would otherwise see the previous image.
                _currentImage = value;
                SetHiddenText();
                if (_currentImage != null && SearchResult.DocumentInfo != null && MyImageViewer != null)
                {
                    // A null ImageSequence becomes 0 through GetValueOrDefault, so the lookups
                    // then run for sequence 0.
                    MyImageViewer.CurrentImageHasOriginalImage = SearchResult.DocumentInfo.HasOriginalImage(_currentImage.ImageSequence.GetValueOrDefault());
                    MyImageViewer.CurrentImageHasPureOriginalImage = SearchResult.DocumentInfo.HasPureOriginalImage(_currentImage.ImageSequence.GetValueOrDefault());
                    MyImageViewer.CurrentImageHasOriginalTransferFormImage = SearchResult.DocumentInfo.HasOriginalTransferFormImage(_currentImage.ImageSequence.GetValueOrDefault());
                    MyImageViewer.CurrentImageDeleted = _currentImage.Deleted.GetValueOrDefault();
                }
                else if (MyImageViewer != null)
                {
                    MyImageViewer.CurrentImageHasOriginalImage = false;
                    MyImageViewer.CurrentImageHasPureOriginalImage = false;
                    MyImageViewer.CurrentImageHasOriginalTransferFormImage = false;
                }
            }
        }
        public bool FromVerify
        {
            get
            {
                return _fromVerify;
            }
            set
            {                
                // Both notifications are raised because FromVerifyVisibility is computed from the
                // same field and has no setter of its own.
                _fromVerify = value;
                RaisePropertyChanged(() => FromVerify);
                RaisePropertyChanged(() => FromVerifyVisibility);
            }
        }

        public Visibility FromVerifyVisibility
        {
            get
            {
                // Collapsed rather than Hidden, so bound elements give up their layout space when
                // opened from verify.
                return _fromVerify ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public ICommand RbelmeTroCommand
        {
            get
            {
                // A new command object is created on every get, bound to ChangeRbelmeTro.
                return new SimpleDelegateCommand(ChangeRbelmeTro);
            }
        }

        public void ChangeRbelmeTro()
        {
            // With no document the press does nothing, and no notifications are raised.
            if (CurrentDoc != null)
            {
                switch (CurrentDoc.RbelmeTroCorrectedStatus)
                {
                    case DocumentRbelmeTroCorrectedStatus.Normal:
                        // The status cycles Normal, then RbelmeTro, then Corrected, then back to
                        // Normal on each press; any other value leaves it unchanged.
                        CurrentDoc.RbelmetroCorrection = (int)DocumentRbelmeTroCorrectedStatus.RbelmeTro;
                        break;
                    case DocumentRbelmeTroCorrectedStatus.RbelmeTro:
                        CurrentDoc.RbelmetroCorrection = (int)DocumentRbelmeTroCorrectedStatus.Corrected;
                        break;
                    case DocumentRbelmeTroCorrectedStatus.Corrected:
                        CurrentDoc.RbelmetroCorrection = (int)DocumentRbelmeTroCorrectedStatus.Normal;
                        break;
                }
                // The icon and tooltip are both derived from the status, so both must be re-read
                // after each change.
                RaisePropertyChanged(() => GetRbelmeTroImage);
                RaisePropertyChanged(() => GetRbelmeTroToolTip);
            }
        }

        public string GetRbelmeTroImage
        {
            get
            {
                if (CurrentDoc != null)
                {
                    // The path is built from the enum name, e.g. Corrected gives
                    // "/Images/16/Corrected.png", so each status name needs a png of the same name
                    // in that folder.
                    return "/Images/16/" + CurrentDoc.RbelmeTroCorrectedStatus.ToString() + ".png";
                }
                return "/Images/16/Normal.png";
            }
        }
        public string GetRbelmeTroToolTip
        {
            get
            {
                if (CurrentDoc != null)
                {
                    // For example, the RbelmeTro status gives "RbelmeTro Document".
                    return CurrentDoc.RbelmeTroCorrectedStatus.ToString() + " Document";
                }
                return "Normal Document";
            }
        }
        private Document CurrentDoc
        {
            get
            {
                // Null when either SearchResult or its DocumentInfo is missing; every member below
                // checks for that before using it.
                return SearchResult == null ? null : SearchResult.DocumentInfo;
            }
        }

        public Visibility DocSecurityEnabled
        {
            get
            {
                if (CurrentDoc != null)
                {
                    // Any positive Security value shows the control. Zero, a negative value or no
                    // document uses Hidden, which keeps the layout space.
                    if (CurrentDoc.Security > 0)
                        return Visibility.Visible;
                    else
                        return Visibility.Hidden;
                }
                return Visibility.Hidden;
            }
        }
        public string GetSecurityImage
        {
            get
            {
                if (CurrentDoc != null)
                {
                    // The icon shows the current state: locked unless the override is active, and
                    // locked when no document is loaded.
                    if (!CurrentDoc.OverrideSecurity)
                        return "/Images/16/Locked.png";
                    else
                        return "/Images/16/UnLocked.png";
                }
                return "/Images/16/Locked.png";
            }
        }
        public string GetSecurityToolTip
        {
            get
            {
                if (CurrentDoc != null)
                {
                    // The tooltip names the action the button would perform, so it reads as the
                    // opposite of the current state.
                    if (!CurrentDoc.OverrideSecurity)
                        return "Override Document Security";
                    else
                        return "Secure Document";
                }
                return "Override Document Security";
            }
        }

        public List<ComboItem> DocumentSecurityItems
        {
            get
            {
                // The list is built once and cached. The permission check for PermanentlyDeleted
                // therefore runs only on the first get, and later permission changes are not seen
                // by this instance.
                if (_documentSecurityItems == null)
                {
                    _documentSecurityItems = new List<ComboItem>();
                    List<DocumentSecurity> lst = (Enum.GetValues(typeof(DocumentSecurity)) as DocumentSecurity[]).ToList();
                    foreach (DocumentSecurity f in lst)
                    {
                        // Any enum member whose name, lowercased and trimmed, is "null" is left
                        // out of the list.
                        if (f.ToString().ToLower().Trim() != "null")
                        {
                            // PermanentlyDeleted is offered only to users with the
                            // Override_Permanent_Delete right; every other value is always listed.
                            if (f != DocumentSecurity.PermanentlyDeleted || (f == DocumentSecurity.PermanentlyDeleted && Main.Instance().RightService.DoesHavePermission(RightConstants.Override_Permanent_Delete.ToString(), Main.Instance().CurrentLoggedInUserID())))
                                _documentSecurityItems.Add(new ComboItem(Convert.ToInt32(f).ToString(), f.ToString()));
                        }
                    }
                }
                return _documentSecurityItems;
            }
        }
        public ComboItem DocSecurityCombo
        {
            get
            {
                if (CurrentDoc != null)
                {
                    foreach (ComboItem i in DocumentSecurityItems)
                    {
                        // The match is by display name, so a security value that was left out of
                        // the list (PermanentlyDeleted without the right) makes the getter return
                        // null.
                        if (i.Display == CurrentDoc.DocSecurity.ToString())
                            return i;
                    }
                }
                return null;
            }
            set
            {
                if (CurrentDoc != null)
                {
                    // value.Value is the numeric string, and Enum.Parse accepts numeric text, so
                    // "3" parses to the member whose value is 3.
                    DocumentSecurity newDocSecurity = (DocumentSecurity)Enum.Parse(typeof(DocumentSecurity), value.Value, true);
                    if (CurrentDoc.DocSecurity != newDocSecurity)
                    {
                        // The change goes ahead only when it differs from the current value and
                        // the user has the right or completes the override. If refused, the
                        // document keeps its old security.
                        if (ViewModelOverride.CurrentUserHasRightsOrCompletedOverride("Override EditDocumentSecurity", "EditDocumentSecurity", CurrentDoc.Id, 0))
                        {
                            bool proceed = false;
                            // proceed is true only when crossing the Voided boundary: any other
                            // value to Voided, or Voided to any other value. A change between two
                            // non-Voided values skips the void processing.
                            if (CurrentDoc.DocSecurity != DocumentSecurity.Voided && newDocSecurity == DocumentSecurity.Voided)
                                proceed = true;
                            if (CurrentDoc.DocSecurity == DocumentSecurity.Voided && newDocSecurity != DocumentSecurity.Voided)
                                proceed = true;
                            // The new security is assigned before the void processing so that the
                            // order service sees the new state.
                            CurrentDoc.DocSecurity = newDocSecurity;
                            if (proceed)
                                Main.Instance().OrderService.ProcessVoidedOrUnVoidedDocument(CurrentDoc);
                            // Indexes 0 to 3 map to the normal, original, transferform and
                            // originaltransferform sets; all four are refetched because a new
                            // security setting may change what each returns.
                            CurrentDoc.UpdateDocumentImageBytes(Main.Instance().OrderService.GetDocumentImagePages(CurrentDoc, 0, ImageRequestLocation.Client, 0, 0), ViewerImageType.normal.ToString());
                            CurrentDoc.UpdateDocumentImageBytes(Main.Instance().OrderService.GetDocumentImagePages(CurrentDoc, 1, ImageRequestLocation.Client, 0, 0), ViewerImageType.original.ToString());
                            CurrentDoc.UpdateDocumentImageBytes(Main.Instance().OrderService.GetDocumentImagePages(CurrentDoc, 2, ImageRequestLocation.Client, 0, 0), ViewerImageType.transferform.ToString());
                            CurrentDoc.UpdateDocumentImageBytes(Main.Instance().OrderService.GetDocumentImagePages(CurrentDoc, 3, ImageRequestLocation.Client, 0, 0), ViewerImageType.originaltransferform.ToString());
                            // Index fields are reloaded before the viewer images, the same order
                            // OverrideDocumentSecurity uses.
                            LoadCurrentDocumentIndexFieldsAndImages();
                            LoadImagesIntoViewer();
                        }
                    }
                }
            }
        }
        public ICommand ViewOriginalCommand
        {
            get
            {
                // The view-original button toggles the security override rather than only
                // switching the image type.
                return new SimpleDelegateCommand(OverrideDocumentSecurity);
            }
        }

        public void OverrideDocumentSecurity()
        {
            if (CurrentDoc != null)
            {
                // The right checked comes from the document's own DocSecurityRight, so it depends
                // on its current security level; the reason label is that right prefixed with
                // "Override ".
                if (ViewModelOverride.CurrentUserHasRightsOrCompletedOverride("Override " + CurrentDoc.DocSecurityRight, CurrentDoc.DocSecurityRight, CurrentDoc.Id, 0))
                {
                    // The flag is flipped before the image sets are refetched so that the fetched
                    // pages match the new override state.
                    CurrentDoc.OverrideSecurity = !CurrentDoc.OverrideSecurity;
                    CurrentDoc.UpdateDocumentImageBytes(Main.Instance().OrderService.GetDocumentImagePages(CurrentDoc, 1, ImageRequestLocation.Client, 0, 0), ViewerImageType.original.ToString());
                    CurrentDoc.UpdateDocumentImageBytes(Main.Instance().OrderService.GetDocumentImagePages(CurrentDoc, 0, ImageRequestLocation.Client, 0, 0), ViewerImageType.normal.ToString());
                    CurrentDoc.UpdateDocumentImageBytes(Main.Instance().OrderService.GetDocumentImagePages(CurrentDoc, 2, ImageRequestLocation.Client, 0, 0), ViewerImageType.transferform.ToString());
                    CurrentDoc.UpdateDocumentImageBytes(Main.Instance().OrderService.GetDocumentImagePages(CurrentDoc, 3, ImageRequestLocation.Client, 0, 0), ViewerImageType.originaltransferform.ToString());
                    LoadCurrentDocumentIndexFieldsAndImages();
                    LoadImagesIntoViewer();
                }
            }
        }

        private void RaiseSecurityEvents()
        {
            // Raises every security-dependent binding in one call, for use once CurrentDoc or its
            // security has changed.
            RaisePropertyChanged(() => DocSecurityEnabled);
            RaisePropertyChanged(() => DocSecurityCombo);
            RaisePropertyChanged(() => GetSecurityImage);
            RaisePropertyChanged(() => GetSecurityToolTip);
            RaisePropertyChanged(() => DocumentIndexFormVisible);
        }

        public void LoadCurrentDocumentIndexFieldsAndImages()
        {
            if (CurrentDoc != null)
            {
                 // Reloads the index fields and images for the document, passing false; without a
                 // document nothing is reloaded.
                 SetIndex(CurrentDoc, false);
            }
        }

        private void CheckReplaceAll(ReplaceAllCheckEventArgs e)
        {
            // The viewer reads e.Proceed to decide whether to replace. When any guard here fails,
            // e.Proceed is left as it came in.
            if (e != null && MyImageViewer != null)
            {
                if (e.ViewerGUID == MyImageViewer.GUID)
                {
                    if (SearchResult != null && SearchResult.DocumentInfo != null && SearchResult.DocumentInfo.Id > 0)
                    {
                        Document doc = SearchResult.DocumentInfo;
                        if (e != null)
                        {
                            // With the mismatch warning turned off in settings, replacement
                            // proceeds without comparing page counts.
                            if (!Main.Instance().GetSettingValue.GetShowRescanCountMismatchWarning())
                            {
                                e.Proceed = true;
                                return;
                            }
                            if (doc == null)
                            {
                                e.Proceed = false;
                                return;
                            }

                            StringBuilder sb = new StringBuilder();
                            // Only Normal images are counted, with the false argument, to compare
                            // against the incoming scan.
                            int currentPageCount = doc.DocumentImagesCount(DocumentImageType.Normal, false);
                            // Plurals come from the counts: 1 gives "page" and any other count,
                            // including 0, gives "pages".
                            sb.AppendFormat("You are about to replace {0} page{1} with {2} page{3}.{4}", currentPageCount, currentPageCount != 1 ? "s" : "", e.ReplacePageCount, e.ReplacePageCount != 1 ? "s" : "", Environment.NewLine);
                            sb.AppendLine("");
                            // For example, replacing 5 current pages with 3 warns that pages
                            // beyond page 3 will be marked deleted and asks Yes/No; only Yes lets
                            // it proceed.
                            if (e.ReplacePageCount < currentPageCount)
                            {
                                sb.AppendFormat("Current pages greater than page {0} will be marked as deleted.{1}", e.ReplacePageCount, Environment.NewLine);
                                sb.AppendLine("");
                                sb.AppendLine("Proceed?");
                                e.Proceed = ViewModelMessageBox.Show(sb.ToString(), "Pagecount Mismatch", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.Yes;
                            }
                            else if (e.ReplacePageCount > currentPageCount)
                            {
                                // For example, replacing 2 current pages with 4 warns that scanned
                                // pages beyond page 2 become A pages.
                                sb.AppendFormat("Scanned pages greater than page {0} will be added as A pages.{1}", currentPageCount, Environment.NewLine);
                                sb.AppendLine("");
                                sb.AppendLine("Proceed?");
                                e.Proceed = ViewModelMessageBox.Show(sb.ToString(), "Pagecount Mismatch", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.Yes;
                            }
                            else
                            {
                                // Equal counts need no confirmation.
                                e.Proceed = true;
                            }
                        }
                    }
                }
            }
        }

        private void KeyPressedHandler(KeyPressedEventArgs keyEvent)
        {
            // Only the search detail that is the active workspace reacts, so other open instances
            // ignore the same Ctrl+F5.
            if (NavigationController.workspaceView == MyView)
            {
                if (keyEvent._keys == Keys.F5 && keyEvent._modifierKeys == ModifierKeys.Control)
                {
                    SetFocusToFieldGrid();
                }
            }
        }

        /// <summary>
        /// Appends blank pages for every page between the scanned count and the document's
        /// PageCount. For example, PageCount 5 with 3 scanned images appends pages 4 and 5. A null
        /// PageCount becomes 0, and any case where scanned pages already reach PageCount appends
        /// nothing.
        /// </summary>
        public void FillPages(FillPagesEventArgs e)
        {
            if (e != null && MyImageViewer != null)
            {
                if (e.ViewerGUID == MyImageViewer.GUID)
                {
                    if (SearchResult != null && SearchResult.DocumentInfo != null && SearchResult.DocumentInfo.Id > 0)
                    {
                        Document doc = SearchResult.DocumentInfo;
                        if (doc != null)
                        {
                            int pageCount = doc.PageCount.GetValueOrDefault();
                            int scannedCount = doc.DocumentImagesCount(DocumentImageType.Normal, false);
                            int lastTo = pageCount;
                            for (int i = scannedCount + 1; i <= lastTo; i++)
                            {
                                // Each append goes through the normal image-change handler, using
                                // ImageViewerGUID so it passes that handler's viewer check. i ==
                                // lastTo marks only the final page, so the viewer reloads once.
                                DocumentImageChangedEventHandler(
                                    new DocumentImageChangedEventArgs(ImageViewerGUID, e.ImageType, i, SelectImageAction.Append, Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.Annotation.BlankPage, i == lastTo, false,
                                    false, MyImageViewer.ViewModel.SelectedSaveFormat, false));
                            }
                        }
                    }
                }
            }
        }

        public void ChangeImageType(ImageTypeChangedEventArgs e)
        {
            if (e != null && MyImageViewer != null)
            {
                if (e.ViewerGUID == MyImageViewer.GUID)
                {
                    if (SearchResult != null && SearchResult.DocumentInfo != null && SearchResult.DocumentInfo.Id > 0)
                    {
                        Document doc = SearchResult.DocumentInfo;
                        if (doc != null)
                        {
                            // The current page is kept so the viewer returns to it after the
                            // switch; a negative page number is clamped to 0.
                            int pg = MyImageViewer.PageNumber();
                            if (pg < 0) pg = 0;
                            // Transfer-form sets always open at their first page instead of the
                            // remembered one.
                            if (e.NewImageType == ViewerImageType.transferform || e.NewImageType == ViewerImageType.originaltransferform)
                                pg = 0;
                            // The new image type's numeric value picks the image set, matching the
                            // 0 to 3 indexes used by the security code.
                            MyImageViewer.LoadDocument(Main.Instance().OrderService.GetDocumentImagePages(doc, (int)e.NewImageType, ImageRequestLocation.Client, 0, 0), doc.ImagesSaveFormat);
                            MyImageViewer.DocRecorded = doc.IsRecorded();
                            MyImageViewer.CurrentDocument = doc;
                            // The document type is looked up again before AllowTransferForm is
                            // copied to the viewer.
                            doc.DocType = Main.GetDocumentTypeByID(doc.DocumentTypeId);
                            MyImageViewer.AllowTransferForm = doc.AllowTransferForm;
                            // Navigation comes after loading, so it targets a page of the newly
                            // loaded set.
                            MyImageViewer.NavigateToPage(pg);
                        }
                    }
                }
            }
        }

        public void HandleRestoreOriginalImage(RestoreOriginalImageEventArgs e)
        {
            if (e != null && MyImageViewer != null)
            {
                if (e.ViewerGUID == MyImageViewer.GUID)
                {
                    if (SearchResult != null && SearchResult.DocumentInfo != null && SearchResult.DocumentInfo.Id > 0)
                    {
                        Document doc = SearchResult.DocumentInfo;
                        if (doc != null)
                        {
                            // When restoring all pages, each original and pure-original image is
                            // fetched from the order service, but only when its bytes are not
                            // already held in memory. Every distinct sequence is then collected
                            // and restored.
                            if (e.RestoreAllPages)
                            {
                                List<int> allSequences = new List<int>();

                                foreach (Domain.MainModule.Entities.DocumentImage docImg in doc.OriginalImages)
                                {
                                    if (docImg != null)
                                    {
                                        if (docImg.TempImageBytes == null)
                                            docImg.TempImageBytes = Main.Instance().OrderService.GetImage(docImg);
                                    }
                                    allSequences.Add(docImg.ImageSequence.GetValueOrDefault());
                                }

                                foreach (DocumentImage docImg in doc.OriginalPureImages)
                                {
                                    if (docImg != null)
                                    {
                                        if (docImg.TempImageBytes == null)
                                            docImg.TempImageBytes = Main.Instance().OrderService.GetImage(docImg);
                                    }
                                    // Contains keeps the list distinct when a page has both an
                                    // original and a pure original image.
                                    if (!allSequences.Contains(docImg.ImageSequence.GetValueOrDefault()))
                                        allSequences.Add(docImg.ImageSequence.GetValueOrDefault());
                                }
                                TraceLogging.LogInfo("RestoreOriginalImages - SearchDetail", null, null, null);
                                // The event's own sequence is restored first, then every collected
                                // sequence. It is restored again if it is also in the list.
                                doc.RestoreOriginalImage(e.ImageSequence, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs));
                                foreach (int seq in allSequences)
                                {
                                    doc.RestoreOriginalImage(seq, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs));
                                }
                            }
                            else
                            {
                                // For a single page, both the Original and PureOriginal images at
                                // that sequence are fetched if present, then only that sequence is
                                // restored.
                                DocumentImage orgImg = doc.DocumentImages.Where(x => x.ImageSequence == e.ImageSequence && x.ImageType == DocumentImageType.Original.ToString()).FirstOrDefault();
                                if (orgImg != null)
                                {
                                    if (orgImg.TempImageBytes == null)
                                    {
                                        orgImg.TempImageBytes = Main.Instance().OrderService.GetImage(orgImg);
                                    }
                                }
                                DocumentImage pureImg = doc.DocumentImages.Where(x => x.ImageSequence == e.ImageSequence && x.ImageType == DocumentImageType.PureOriginal.ToString()).FirstOrDefault();
                                if (pureImg != null)
                                {
                                    if (pureImg.TempImageBytes == null)
                                    {
                                        pureImg.TempImageBytes = Main.Instance().OrderService.GetImage(pureImg);
                                    }
                                }
                                TraceLogging.LogInfo("RestoreOriginalImage - SearchDetail", null, doc, null);
                                doc.RestoreOriginalImage(e.ImageSequence, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs));
                            }
                        }
                        // The viewer reloads even when no original image was found. Navigation is
                        // zero-based, so sequence 3 goes to page index 2, and IsImageSave is set
                        // afterwards.
                        LoadImagesIntoViewer();
                        MyImageViewer.NavigateToPage(e.ImageSequence - 1);
                        IsImageSave = true;
                    }
                }
            }
        }
        private void DocumentImageChangedEventHandler(DocumentImageChangedEventArgs e)
        {
            if (e != null && MyImageViewer != null)
            {
                if (e.ViewerGUID == MyImageViewer.GUID)
                {
                    if (SearchResult != null && SearchResult.DocumentInfo != null && SearchResult.DocumentInfo.Id > 0)
                    {
                        Document doc = SearchResult.DocumentInfo;
                        bool proceed = true;

                        // The viewer's action is cast by numeric value, so the two action enums
                        // must keep matching values; the using block disposes the document-level
                        // args.
                        using (DocDocumentImageChangedEventArgs de = new DocDocumentImageChangedEventArgs(e.ImageType, e.PageSequence, (DocSelectImageAction)e.Action, e.ImageBytes,
                            new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs), proceed, doc, false, default(SaveFormat)))
                        {
                            DocumentType dt = Main.GetDocumentTypeByID(doc.DocumentTypeId);
                            if (dt != null)
                            {
                                // A document type with no BookId gives a null book to the
                                // endorsement info.
                                Book b = dt.BookId != null ? Main.GetBookByID(dt.BookId.Value) : null;
                                de.CreateEndorsementIfo(Main.Endorsements.ToList(), b, dt);
                            }
                            doc.DocumentImageChanged(de);
                            // Add actions skip both restamping and the reload below.
                            if (de.Action != DocSelectImageAction.Add)
                            {
                                if (!e.Rotation) //if imagewasReplaced we still need to restamp. ImageWasReplacedSoDoNotTryToRemoveStamp will take care of removing old images.
                                {
                                    Order order = GetOrder(doc.OrderId);
                                    // Every image at the changed sequence is visited, whatever its
                                    // type, so two unendorsed images at sequence 2 cause two stamp
                                    // calls.
                                    List<DocumentImage> imgs = doc.DocumentImages.Where(x => x.ImageSequence == e.PageSequence).ToList();
                                    if (imgs != null && imgs.Count > 0)
                                    {
                                        foreach (DocumentImage im in imgs)
                                        {
                                            im.ImageWasReplacedSoDoNotTryToRemoveStamp = e.ImageWasReplacedSoDoNotTryToRemoveStamp;
                                            // Unendorsed images are stamped. Endorsed ones marked
                                            // for restamping have the old stamp removed first, and
                                            // doc is replaced with the service's returned document
                                            // each time.
                                            if (im.Endorsed == false)
                                            {//stamp
                                                doc = Main.Instance().OrderService.StampDocumentImage(order, doc, e.PageSequence);
                                            }
                                            else if (im.Endorsed == true && im.ReStampImage == true)
                                            {//unstamp and stamp
                                                doc = Main.Instance().OrderService.RemoveStamp(order, doc, e.PageSequence);
                                                doc = Main.Instance().OrderService.StampDocumentImage(order, doc, e.PageSequence);
                                            }
                                        }
                                    }

                                    order = null;
                                }
                                // Only the last page of a batch reloads the viewer, so a
                                // multi-page change reloads once.
                                if (e.LastPageChanged)
                                {
                                    LoadImagesIntoViewer();
                                }
                            }

                        }
                        // The viewer args are disposed here, so a caller cannot use them after
                        // this returns.
                        e.Dispose();
                        UpdatePageCount();
                    }
                }
            }
        }

        private void UpdatePageCount()
        {
            // Page counts are pushed to the index fields only when auto-populate is on and the
            // index fields view exists.
            if (Main.Instance().GetSettingValue.AutoPopulatePageCount)
            {
                ViewModelIndexFields mil = GetIndexFieldsView()?.DataContext as ViewModelIndexFields;
                if (mil != null)
                    mil.UpdatePageCounts();
            }
        }

        public void BeforeDeletePageHandler(BeforeDeletePageEventArgs e)
        {
            if (SearchResult.DocumentInfo != null && e != null && ImageViewerGUID == e.ViewerGUID && e.ActionAfter != null)
            {
                // Unrecorded documents delete freely. Recorded ones need an override whose reason
                // label is the delete option plus " Page Reason", e.g. "Delete Page Reason".
                // Without it ActionAfter never runs and nothing is deleted.
                if (!SearchResult.DocumentInfo.IsRecorded() || ViewModelOverride.GetOverride(e.DeleteOption + " Page Reason", "DeletePageAfterRecording", SearchResult.DocumentInfo.OrderId, 0))
                {
                    e.ActionAfter();
                }
            }
        }
        public static bool HasPermission(String rightName)
        {
            // Checks the right for the currently logged-in user.
            return Main.DoesHavePermission(rightName, Main.Instance().CurrentLoggedInUserID());
        }

        public void DeletePageHandler(DeletePageEventArgs e)
        {
            if (e != null && MyImageViewer != null)
            {
                if (e.ViewerGUID == MyImageViewer.GUID)
                {
                    if (SearchResult != null && SearchResult.DocumentInfo != null && SearchResult.DocumentInfo.Id > 0)
                    {
                        Document doc = SearchResult.DocumentInfo;
                        bool proceed = true;
                        if (doc != null)
                        {
                            // The viewer's image type is cast by numeric value into the document's
                            // image type enum.
                            DocDeletePageEventArgs de = new DocDeletePageEventArgs(e.PageSequence, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs), (DocumentImageType)e.ImageType, proceed, doc, false, e.IsCoverPage);
                            DocumentType dt = Main.GetDocumentTypeByID(doc.DocumentTypeId);
                            de.DeleteAll = e.DeleteAll;
                            if (dt != null)
                            {
                                Book b = dt.BookId != null ? Main.GetBookByID(dt.BookId.Value) : null;
                                // The endorsement info is attached from the document type and its
                                // book, as in the image-change handler.
                                de.CreateEndorsementInfo(Main.Endorsements.ToList(), b, dt);
                            }
                            if (CurrentImage != null && CurrentImage.Deleted == true && de.OrderIsPosted && HasPermission(RightConstants.Delete_permanently_after_backup.ToString()))
                            {
                                //Page is already deleted and user does have Right to 'Delete_permanently_after_backup'. Proceed with permanently delete prompt logic.
                            }
                            else
                            {
                                // Posted orders with the permanent-delete right get a three-way
                                // prompt. Orders without that right, or that are not posted, go
                                // straight to a standard delete.
                                if (de.OrderIsPosted && HasPermission(RightConstants.Delete_permanently_after_backup.ToString()))
                                {
                                    string auxMsg = "this Page";
                                    string auxMsg2 = "";
                                    if (e.DeleteAll)
                                    {
                                        auxMsg = "these Pages";
                                        auxMsg2 = "s";
                                    }
                                    switch (ViewModelMessageBox.Show("Do you want to Permanently Delete " + auxMsg + "?\n\nClick 'Yes' to Permanently Delete\n(If you haven't exported the image" + auxMsg2 + " for backup, please cancel, perform the backup, then delete)\n\nClick 'No' to perform standard delete\n(This can be un-done using Restore Page option)\n\nClick Cancel to not Delete",
                                        "Delete Option", GenericMessageBoxButton.YesNoCancel))

                                    {
                                        case GenericMessageBoxResult.Yes:
                                            // Yes clears OrderIsPosted on the args, which is how
                                            // this handler passes the permanent choice to
                                            // doc.DeletePage. No leaves the args unchanged, which
                                            // gives the standard delete.
                                            de.OrderIsPosted = false;
                                            break;
                                        case GenericMessageBoxResult.Cancel:
                                            // Cancel reloads the viewer, returns to the zero-based
                                            // page of the sequence and leaves before DeletePage
                                            // runs.
                                            LoadImagesIntoViewer();
                                            MyImageViewer.NavigateToPage(e.PageSequence - 1);
                                            return;
                                    }
                                }
                            }
                            doc.DeletePage(de);
                            if (e.LastPageChanged)
                                LoadImagesIntoViewer();
                            // The viewer goes to zero-based index PageSequence - 1 when the
                            // remaining Normal count is at least that. For example, deleting
                            // sequence 3 needs at least 2 pages left. Otherwise it goes to the
                            // first page if any remain, and does not move if none remain.
                            if (doc.DocumentImagesCount(DocumentImageType.Normal, false) >= e.PageSequence - 1)
                                MyImageViewer.NavigateToPage(e.PageSequence - 1);
                            else if (doc.DocumentImagesCount(DocumentImageType.Normal, false) > 0)
                                MyImageViewer.NavigateToPage(0);
                            e.Dispose();
                            UpdatePageCount();
                        }
                    }
                }
            }
        }
    }
}

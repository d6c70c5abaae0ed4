/*
 * Serves the indexing screen's view model: legal-field properties for binding, a date-of-birth
 * check for passport applications, forwarding of image-viewer commands, and copying index data
 * from another document in the same order. Image commands all go through
 * ProcessImageControlAction, so they do nothing until ImageView is set. CopyFromPrevious resolves
 * the order's documents through OrderDocuments, lets the user pick one in a modal
 * DocumentSwitcherDialog, and copies the field group named by its control key from that document's
 * index field. Names and document links are copied by removing the entity rows, marking them
 * Deleted, and adding fresh copies to the bound lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Chat;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.ViewModel;
using FENRIZA.Domain.Core.Entities;
using Landmark.Wpf.Client.Models.Index;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Gives the header for the legal group: the single field's prompt when the group has one
        /// real field, otherwise "Legals". With ShowTownSetting on and fields [Town, Lot], the
        /// count is 2, so Lot's prompt is returned; with [Town, Lot, Block] the result is "Legals".
        /// </summary>
        public string FirstGroupLegalField
        {
            get
            {
                // An unset or empty group falls back to the generic caption.
                if (_groupLegalFields == null || _groupLegalFields.Count == 0)
                    return "Legals";


                // The town field is matched by trimmed, lower-cased name, so " Town " counts. With
                // ShowTownSetting on but no town field, the else branch applies and a lone field's
                // prompt is used.
                if (ShowTownSetting && _groupLegalFields.Any(t => t.FieldName.NullSafeTrimToLower() == "town"))
                {
                    if (_groupLegalFields.Count == 2)
                        return _groupLegalFields.Where(t => t.FieldName.NullSafeTrimToLower() != "town").FirstOrDefault().Prompt;
                    else
                        return "Legals";
                }
                else
                {
                    if (_groupLegalFields.Count == 1)
                        return _groupLegalFields.FirstOrDefault().Prompt;
                    else
                        return "Legals";

                }
                
            }
        }

        /// <summary>
        /// First legal entry carrying a parcel id, or null when none has one. It reads Doc.Legals,
        /// so Doc must be set.
        /// </summary>
        public IndexLegalField ParcelLegal => Doc.Legals.Where(x => x.ParcelId != null).FirstOrDefault();
        public IndexLegalField CaseNumberLegal => Doc.Legals.Where(x => x.CaseNumber != null).FirstOrDefault();

        /// <summary>
        /// CopyFromPrevious and UpdateLegalWithAbbreviations both act on this entry, the first one
        /// whose Legal text is non-null.
        /// </summary>
        public IndexLegalField LegalDescriptionLegal => Doc.Legals.Where(x => x.Legal != null).FirstOrDefault();

        // CA8168_6_6
        public IndexLegalField OwnerLegal => Doc.OwnerLegal;

        //CA8168_6_7
        public IndexLegalField AddressLegal => Doc.AddressLegal;

        /// <summary>
        /// Returns the Visibility member names as strings for the view's binding.
        /// </summary>
        public string DocLegalFieldsVisible => _docLegalFieldsVisible ? "Visible" : "Collapsed";
        /// <summary>
        /// Each read builds a new command object.
        /// </summary>
        public ICommand UpdateLegalWithAbbreviationsCommand => new SimpleDelegateCommand(UpdateLegalWithAbbreviations);
        /// <summary>
        /// Rewrites the legal description through ProcessAbbreviationsOnInputLegal and notifies the
        /// binding. If a TextBox was passed, it then schedules a move of the caret to the end of
        /// the rewritten text through UIHelper.SetTimeout instead of moving it at once.
        /// </summary>
        public void UpdateLegalWithAbbreviations(object txtbox)
        {
            // Without a legal-description entry there is nothing to rewrite, and the caret is left
            // alone.
            if (LegalDescriptionLegal == null)
                return;

            LegalDescriptionLegal.Legal = ProcessAbbreviationsOnInputLegal(LegalDescriptionLegal.Legal);
            RaisePropertyChanged(() => LegalDescriptionLegal);

            if (txtbox != null && txtbox is TextBox)
            {
                UIHelper.SetTimeout(20, () => ((TextBox)txtbox).CaretIndex = LegalDescriptionLegal.Legal.Length);
            }
        }

        /// <summary>
        /// True only when all hold: a Vital document, an order view model, a document type whose
        /// trimmed, upper-cased code starts with "PA" (so " pa-01" qualifies), and the Passport
        /// order type. Any exception on the way, such as from a null SelectedOrderType, gives
        /// false.
        /// </summary>
        public bool IsPassportApplicationDocument()
        {
            try
            {
                if (Doc == null)
                    return false;

                if (Doc.Category != DocCategory.Vital)
                    return false;

                if (OrderVM == null)
                    return false;

                // An id not found in _documentTypes gives a null docType, which is treated as not
                // a passport application.
                var docType = _documentTypes.Where(x => x.Id == Doc.DocumentTypeID).FirstOrDefault();
                if (docType == null || !docType.Code.NullSafeTrim().ToUpper().StartsWith("PA"))
                    return false;

                if (OrderVM.SelectedOrderType.Id != (int)OrderTransactionType.Passport)
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        public ICommand DocChangedCommand => new SimpleDelegateCommand(DocChanged);
        /// <summary>
        /// Notifies the Doc binding first, then has the order view model revalidate when there is
        /// one.
        /// </summary>
        public void DocChanged()
        {
            RaisePropertyChanged(() => Doc);

            if (OrderVM != null)
                OrderVM.DoValidate();
        }

        public ICommand DocValidateCommand => new SimpleDelegateCommand(DocValidate);
        public void DocValidate()
        {
            if (OrderVM != null)
                OrderVM.DoValidate();
        }

        /// <summary>
        /// Non-passport documents and a missing Doc always pass. For passport applications only
        /// PassportDOB is checked: it must be set, later than 1 Jan 1800, and not after the current
        /// local time. A null date or exactly 1800-01-01 fails; 1950-06-01 passes.
        /// </summary>
        public bool IndexFieldsValidate()
        {
            if (Doc == null)
                return true;

            if (IsPassportApplicationDocument() == false)
                return true;

            // Right now, we only check date of birth
            if (IsPassportApplicationDocument())
            {
                var dateOfBirthValid = Doc.PassportDOB.HasValue && (Doc.PassportDOB.Value > new DateTime(1800, 01, 01) &&
                                                     Doc.PassportDOB.Value <= DateTime.Now);
                return dateOfBirthValid;

            }
            return true;
        }

        /// <summary>
        /// Every image command is routed here; while ImageView is null the requested action is
        /// silently skipped.
        /// </summary>
        private void ProcessImageControlAction(Action<ImageViewerView> action)
        {
            if (ImageView != null)
            {
                action(ImageView);
            }
        }

        public void ImageControlGoToPreviousPage()
            => ProcessImageControlAction(x => x.PreviousDocumentPage());

        public void ImageControlGoToNextPage()
            => ProcessImageControlAction(x => x.NextDocumentPage());
        /// <summary>
        /// The sign of the step count sets the direction: -3 scrolls up and +3 scrolls down.
        /// </summary>
        public void ImageControlMovePageUp()
            => ProcessImageControlAction(x => x.ScrollVertically(-3));

        public void ImageControlMovePageDown()
            => ProcessImageControlAction(x => x.ScrollVertically(3));

        /// <summary>
        /// bMoveLeft true scrolls by -3 and false by +3, the same step size as the vertical page
        /// moves.
        /// </summary>
        public void ImageControlMoveLeftRight(bool bMoveLeft)
        {
            short moveBy = 3;
            if (bMoveLeft)
                moveBy = -3;

            ProcessImageControlAction(x => x.ScrollHorizontal(moveBy));
   
        }
            
        public void ImageShowTransferFormImageType()
            => ProcessImageControlAction(x => x.ImageShowTransferFormImageType());

        public void ImageShowNormalImageType()
            => ProcessImageControlAction(x => x.ImageShowNormalImageType());

        public void ImageControlGoToLastPage()
            => ProcessImageControlAction(x => x.LastDocumentPage());

        public void ImageControlGoToFirstPage()
            => ProcessImageControlAction(x => x.FirstDocumentPage());

        public void ImageControlFitWidth()
            => ProcessImageControlAction(x => x.FitWidth());


        public void ImageControlFitHeight()
            => ProcessImageControlAction(x => x.FitHeight());

        public void ImageControlRotateImageLeft()
            => ProcessImageControlAction(x => x.RotateImageLeft());

        public void ImageControlRotateImageRight()
            => ProcessImageControlAction(x => x.RotateImageRight());

        public void ImageControlSaveRotate()
            => ProcessImageControlAction(x => x.SaveRotate());

        /// <summary>
        /// A step of 100, against 3 for a normal move, carries the view to the top or the bottom.
        /// </summary>
        public void ImageControlMoveTop()
            => ProcessImageControlAction(x => x.ScrollVertically(-100));
            
        public void ImageControlMoveBottom()
            => ProcessImageControlAction(x => x.ScrollVertically(100));

        public void ImageControlZoomInOut(bool directionZoomIn)
            => ProcessImageControlAction(x => x.ZoomInOut(directionZoomIn));

        public void ChangeBrightness()
            => ProcessImageControlAction(x => x.ChangeBrightness());

        public void PrintDocument()
            => ProcessImageControlAction(x => x.PrintDocument());


        public void PrintDocumentCurrentPage()
          => ProcessImageControlAction(x => x.PrintDocumentCurrentPage());


        public void PrintDocumentMailLabel()
              => ProcessImageControlAction(x => x.PrintDocumentMailLabel());

        public void PrintDocumentLabel()
          => ProcessImageControlAction(x => x.PrintDocumentLabel());

        public void PrintDocumentTransferFromLabel()
          => ProcessImageControlAction(x => x.PrintDocumentTransferFromLabel());

        public void PrintAllDocuments()
         => ProcessImageControlAction(x => x.PrintAllDocuments());

        public void ToggleShowOptions()
         => ProcessImageControlAction(x => x.ToggleShowOptions());

        /// <summary>
        /// Unlike the routed commands this reads ImageView directly, so ImageView must be set
        /// before the property is read.
        /// </summary>
        public bool IsOptionsMenuOpen => ImageView.OptionsMenuOpen;
        public void BurnInAnnotations()
         => ProcessImageControlAction(x => x.BurnInAllPages());

        // Ca8168_Image_Options
        public void ToggleShowImageOptions()
           => ProcessImageControlAction(x => x.ToggleShowImageOptions());

        public bool IsImageOptionsMenuOpen => ImageView.ImageOptionsMenuOpen;


        /// <summary>
        /// The four focus and view methods hand the IndexFieldsView to the viewer, guarded against
        /// a null ImageView as the routed commands are.
        /// </summary>
        public void FocusImageOptions(Views.Index.IndexFieldsView source)
        {
            if (ImageView != null)
                ImageView.FocusImageOptions(source);
        }

        public void FocusOptions(Views.Index.IndexFieldsView source)
        {
            if (ImageView != null)
                ImageView.FocusOptions(source);

        }

        public void SetProperFocus(Views.Index.IndexFieldsView source)
        {
            if (ImageView != null)
                ImageView.SetProperFocus(source);
        }

        public void SetIndexFieldView (Views.Index.IndexFieldsView source)
        {
            if (ImageView != null)
                ImageView.SetIndexFieldView(source);
        }

        public void ScanDuplex()
            => ProcessImageControlAction(x => x.ScanDuplex());

        public void MutiScanDuplex()
           => ProcessImageControlAction(x => x.MutiScanDuplex());

        /// <summary>
        /// Cached list of the order's documents. It is reloaded when empty or when it no longer
        /// holds the current document's id, preferring CurrentDocuments and otherwise fetching the
        /// order when OrderId is positive. If neither source yields documents, the previous cache,
        /// possibly null, is returned.
        /// </summary>
        public ObservableCollection<Document> OrderDocuments
        {
            get
            {
                // Once a cache exists, this test reads Doc.Document.Id, so Doc and its Document
                // must be set.
                if (_orderDocuments == null || _orderDocuments.Select(x => x.Id).Contains(Doc.Document.Id) == false)
                {
                    if (CurrentDocuments != null)
                    {
                        _orderDocuments = CurrentDocuments;
                    }
                    else
                    {
                        if (Doc != null && Doc.Document != null && Doc.Document.OrderId > 0)
                        {
                            var order = Main.Instance().OrderService.GetOrder(Doc.Document.OrderId, false);
                            if (order != null)
                                _orderDocuments = order.Documents;
                        }
                            
                    }
                }

                return _orderDocuments;
            }
        }

        /// <summary>
        /// Sequence numbers, as strings, of the other legal or system documents that have
        /// transfer-form images. A missing sequence is shown as "0"; null when no order documents
        /// are known.
        /// </summary>
        public List<string> DocumentsForDeedSVQShare
        {
            get
            {
                if (OrderDocumentsExceptCurrent == null)
                    return null;
                return OrderDocumentsExceptCurrent.Where(x => x.TransferFormImages.Count > 0).Select(x => x.DocumentSequence.GetValueOrDefault().ToString()).ToList();
            }
        }

        /// <summary>
        /// Builds a new collection on every read, holding the order's Legal and System documents
        /// without the current one. A null category becomes 0 before the cast to DocCategory.
        /// </summary>
        public ObservableCollection<Document> OrderDocumentsExceptCurrent
        {
            get { 
                    if (OrderDocuments == null)
                        return null;

                    // Except uses Document's default equality and also drops duplicates from the
                    // result.
                    return new ObservableCollection<Document>(OrderDocuments.Where(t => (DocCategory)t.Category.GetValueOrDefault() == DocCategory.Legal || (DocCategory)t.Category.GetValueOrDefault() == DocCategory.System).Except(new[] { Doc.Document }));
            }
        }

        public string CopyPreview { get; set; }

        /// <summary>
        /// Copies one field group, chosen by the control key, from a document the user picks.
        /// CopyPreview is set before the dialog opens, and the dialog receives this view model.
        /// Nothing happens when indexing is disabled or no order documents are known; closing the
        /// dialog without a selection changes nothing.
        /// </summary>
        public void CopyFromPrevious(string control, object element)
        {
            if (IndexingIsEnabled && OrderDocuments != null)
            {
                CopyPreview = control;

                // Documents missing a DocType get it filled in from their type id before the
                // switcher is shown.
                foreach (var d in OrderDocuments)
                {
                    if (d.DocType == null)
                    {
                        d.DocType = Main.GetDocumentTypeByID(d.DocumentTypeId);
                    }
                }
                var dlg = new Views.Orders.DocumentSwitcherDialog(this, Doc.Document);
                dlg.ShowDialog();
                var tempSelectedDoc = (Document) dlg.TileList1.SelectedItem;
                if (tempSelectedDoc != null)
                {
                    IndexField sourceIndex;
                    // A picked document that has a Source document supplies that source's index
                    // field instead of its own.
                    if (tempSelectedDoc.Source() != null)
                    {
                        sourceIndex = tempSelectedDoc.Source().GetIndexField();
                    }
                    else
                        sourceIndex = tempSelectedDoc.GetIndexField();

                    // Keys: DirectName, ReverseName, Legal, ParcelLegal, Group, Return, TaxPayer,
                    // DocLink. Any other key copies nothing, but the Doc and NumAbstracts
                    // notifications below still fire.
                    if (control == "DirectName")
                    {
                        // The first argument is the NameType of the entity rows to delete: 0 for
                        // direct names, 1 for reverse names.
                        DeleteAndAddNames(0, sourceIndex.DirectNames, Doc.DirectNames, UpdateCurrentDirectName);
                    }
                    else if (control == "ReverseName")
                    {
                        DeleteAndAddNames(1, sourceIndex.ReverseNames, Doc.ReverseNames, UpdateCurrentReverseName);
                    }
                    else if (control == "Legal")
                    {
                        // Only the first entry with legal text on each side takes part. If either
                        // side lacks one, the target is left unchanged, though the binding is
                        // still notified.
                        IndexLegalField sourceLegal = sourceIndex.Legals.FirstOrDefault(x => x.Legal != null);
                        IndexLegalField targetLegal = Doc.Legals.FirstOrDefault(x => x.Legal != null);
                        if (targetLegal != null && sourceLegal != null)
                        {
                            targetLegal.Legal = sourceLegal.Legal;
                        }
                        RaisePropertyChanged(() => LegalDescriptionLegal);
                    }
                    else if (control == "ParcelLegal")
                    {
                        IndexLegalField sourceLegal = sourceIndex.Legals.FirstOrDefault(x => x.ParcelId != null);
                        IndexLegalField targetLegal = Doc.Legals.FirstOrDefault(x => x.ParcelId != null);
                        if (targetLegal != null && sourceLegal != null)
                        {
                            targetLegal.ParcelId = sourceLegal.ParcelId;
                        }
                        RaisePropertyChanged(() => ParcelLegal);
                    }
                    else if (control == "Group")
                    {
                        if (sourceIndex.Legals != null && Doc.Legals != null)
                        {
                            // The whole Legals collection of the current document is replaced by
                            // the source's, but only when both are non-null.
                            Doc.Legals = sourceIndex.Legals;
                        }
                        RaisePropertyChanged(() => GroupLegal);
                    }
                    else if (control == "Return")
                    {
                        // Every return-address field is overwritten, so empty source values clear
                        // the current ones.
                        Doc.ReturnName = sourceIndex.ReturnName;
                        Doc.ReturnAddress1 = sourceIndex.ReturnAddress1;
                        Doc.ReturnAddress2 = sourceIndex.ReturnAddress2;
                        Doc.ReturnCity = sourceIndex.ReturnCity;
                        Doc.ReturnState = sourceIndex.ReturnState;
                        Doc.ReturnZip = sourceIndex.ReturnZip;
                    }
                    else if (control == "TaxPayer")
                    {
                        // Taxpayer fields are replaced as a set, in the same way as the return
                        // address.
                        Doc.ETAX_TaxName = sourceIndex.ETAX_TaxName;
                        Doc.ETAX_TaxAddress1 = sourceIndex.ETAX_TaxAddress1;
                        Doc.ETAX_TaxAddress2 = sourceIndex.ETAX_TaxAddress2;
                        Doc.ETAX_TaxCity = sourceIndex.ETAX_TaxCity;
                        Doc.ETAX_TaxState = sourceIndex.ETAX_TaxState;
                        Doc.ETAX_TaxZip = sourceIndex.ETAX_TaxZip;
                    }
                    else if (control == "DocLink")
                        DeleteAndAddDocLinks(sourceIndex.DocLinks, Doc.DocLinks, UpdateCurrentDirectName);

                    // Raised after every copy so bound totals and fields refresh.
                    RaisePropertyChanged(() => Doc);
                    RaisePropertyChanged(() => NumAbstracts);
                }
            }
        }

        /// <summary>
        /// Replaces one kind of name. Entity rows of the given NameType are removed from
        /// DocumentNames and marked Deleted, the bound list is cleared, and copies of fieldNames
        /// are added. names is a lazy query that is re-evaluated on each Count and ElementAt, so
        /// walking from the end keeps each index valid as rows disappear; a forward walk would skip
        /// rows.
        /// </summary>
        public void DeleteAndAddNames(int type, BindingList<IndexNameField> fieldNames, BindingList<IndexNameField> docNames,
            Action update)
        {
            // Delete
            IEnumerable<DocumentName> names = Doc.Document.DocumentNames.Where(x => x.NameType == type);
            for (int i = names.Count() - 1; i >= 0; i--)
            {
                DocumentName name = names.ElementAt(i);
                Doc.Document.DocumentNames.Remove(name);
                name.ChangeTracker.State = ObjectState.Deleted;
            }

            docNames.Clear();

            // Add
            AddNames(fieldNames, docNames, update);
        }

        /// <summary>
        /// Copies only FullName, NameSequence and GroupNumber into new fields flagged NewlyCreated.
        /// NumNames is raised and the callback runs even when fieldNames is empty.
        /// </summary>
        private void AddNames(IEnumerable<IndexNameField> fieldNames, BindingList<IndexNameField> docNames, Action update)
        {
            foreach (IndexNameField name in fieldNames)
            {
                var newName = new IndexNameField();
                newName.FullName = name.FullName;
                newName.NameSequence = name.NameSequence;
                newName.GroupNumber = name.GroupNumber;
                newName.NewlyCreated = true;

                docNames.Add(newName);
            }

            RaisePropertyChanged(() => NumNames);

            update();
        }

        /// <summary>
        /// Same pattern as DeleteAndAddNames, but every document reference is removed, with no type
        /// filter. refs is the live collection, walked from the end so removals keep indices valid.
        /// Each new link copies eleven properties of its source, including the jump command, and
        /// the callback runs afterwards.
        /// </summary>
        public void DeleteAndAddDocLinks(BindingList<IndexDocLinkField> fieldLinks, BindingList<IndexDocLinkField> docLinks, Action update)
        {
            // Delete
            var refs = Doc.Document.DocumentReferences;
            for (int i = refs.Count() - 1; i >= 0; i--)
            {
                var @ref = refs.ElementAt(i);
                Doc.Document.DocumentReferences.Remove(@ref);
                @ref.ChangeTracker.State = ObjectState.Deleted;
            }

            docLinks.Clear();

            // Add
            foreach (IndexDocLinkField link in fieldLinks)
            {
                var newLink = new IndexDocLinkField();
                newLink.BookKeyPunch = link.BookKeyPunch;
                newLink.BookTypeKeyPunch = link.BookTypeKeyPunch;
                newLink.CFNKeyPunch = link.CFNKeyPunch;
                newLink.DisplayText = link.DisplayText;
                newLink.DocLinkJumpCommand = link.DocLinkJumpCommand;
                newLink.DocumentTypeReferenced = link.DocumentTypeReferenced;
                newLink.PageKeyPunch = link.PageKeyPunch;
                newLink.ReceiptIdKeyPunch = link.ReceiptIdKeyPunch;
                newLink.RefCFN = link.RefCFN;
                newLink.RefDocId = link.RefDocId;
                newLink.GroupNumber = link.GroupNumber;

                docLinks.Add(newLink);
            }

            update();
        }


        /// <summary>
        /// Each read wraps CheckLegalsForExciseFees in a new DelegateCommand.
        /// </summary>
        public ICommand CheckLegalsForExciseFeesCommand => new DelegateCommand(CheckLegalsForExciseFees);

        /// <summary>
        /// Passes the reset to the order view model found as the view's DataContext. A null MyView
        /// or DataContext does nothing; a DataContext of another type throws InvalidCastException
        /// because of the explicit cast.
        /// </summary>
        public void ResetLegalExciseFees()
        {
            ViewModelOrder vm = (ViewModelOrder)MyView?.DataContext;
            vm?.ResetLegalExciseFees();
        }
    }
}

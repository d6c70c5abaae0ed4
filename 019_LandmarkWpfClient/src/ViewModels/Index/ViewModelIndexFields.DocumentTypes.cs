/*
 * Builds the document-type list offered by the index screen's drop-down. The list is filtered by
 * user right, active flag, document category, book and selected order type, then cached in
 * _documentTypes until UpdateDocTypeList clears it and raises change notifications. The rest of
 * the file holds three indexing-mode flags that notify on change, and a command that, for
 * excise-tax document types, copies buyer fields into tax-payer fields and then recalculates fees.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Application = System.Windows.Application;
using Type = System.Type;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Telerik.Windows.Controls.DataFormFields;
using Telerik.Windows.Controls.GridView;
using Landmark.Wpf.Client.Views.Orders;
using SimpleDelegateCommand = Landmark.Wpf.Client.ViewModel.SimpleDelegateCommand;
using ViewModelBase = Landmark.Wpf.Client.ViewModel.ViewModelBase;
using Landmark.Wpf.Client.ViewModels.Index;
using static Landmark.Domain.MainModule.Entities.Book;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Built lazily on the first read that finds the cache null and _doc set; later reads reuse
        /// the cached list. Every branch filters Main.DocumentTypes, keeps only the first entry for
        /// each Code, and sorts by Code.
        /// </summary>
        public ObservableCollection<DocumentType> DocumentTypes
        {
            get
            {
                if (_documentTypes == null && _doc != null)
                {
                    // Set on the type, not on an instance, before the list is built; it also picks
                    // the final sort order below.
                    DocumentType.DisplayDescriptionOnly = Main.Instance().GetSettingValue.ClientDocumentTypeDropDownDescriptionOnly;

                    // With no view attached, the filter depends on chronicle mode and on whether
                    // the document belongs to a back-post batch (BackPostBatchId > 0).
                    if (MyView == null)
                    {
                        if (Main.InChronicleMode)
                        {
                            // Back-post documents are limited to NORMAL-category types, in
                            // chronicle mode and outside it.
                            if (_doc.Document.BackPostBatchId > 0)
                            {
                                _documentTypes = Main.DocumentTypes
                                                     .Where(t =>
                                                           (t.RightName.IsEmpty() || Main.DoesHavePermission(t.RightName.NullSafeTrim()))
                                                           && t.DocCategory == DocTypeCategory.NORMAL
                                                           && (_showInActiveDocTypes || t.Active.HasValue && t.Active.Value))
                                                     .GroupBy(c => c.Code)
                                                     .Select(grp => grp.First())
                                                     .OrderBy(x => ((DocumentType)x).Code)
                                                     .ToList();
                            }
                            else
                            {
                                // In chronicle mode, a document outside a back-post batch gets
                                // every permitted, active type, with no category filter.
                                _documentTypes = Main.DocumentTypes
                                                     .Where(t =>
                                                           (t.RightName.IsEmpty() || Main.DoesHavePermission(t.RightName.NullSafeTrim()))
                                                           && (_showInActiveDocTypes || t.Active.HasValue && t.Active.Value))
                                                     .GroupBy(c => c.Code)
                                                     .Select(grp => grp.First())
                                                     .OrderBy(x => x.Code)
                                                     .ToList();
                            }
                        }
                        else
                        {
                            if (_doc.Document.BackPostBatchId > 0)
                            {
                                _documentTypes = Main.DocumentTypes
                                                     .Where(t =>
                                                           (t.RightName.IsEmpty() || Main.DoesHavePermission(t.RightName.NullSafeTrim()))
                                                           && t.DocCategory == DocTypeCategory.NORMAL
                                                           && (_showInActiveDocTypes || t.Active.HasValue && t.Active.Value))
                                                     .GroupBy(c => c.Code)
                                                     .Select(grp => grp.First())
                                                     .OrderBy(x => ((DocumentType)x).Code)
                                                     .ToList();
                            }
                            else
                            {
                                // A type is kept in either of two cases. The first is when it is
                                // the document's current type, its category is DEED_OTHER and the
                                // user holds its right (or it has none). The second is when it has
                                // a BookId that resolves to a book whose Code equals the
                                // document's BookType and it is active (or inactive types are
                                // shown). The right check sits only inside the first case.
                                _documentTypes = Main.DocumentTypes
                                                     .Where(t =>
                                                           (((t.RightName.IsEmpty() || Main.DoesHavePermission(t.RightName.NullSafeTrim())) && _doc.Document.DocumentTypeId == t.Id && t.DocCategory == DocTypeCategory.DEED_OTHER)
                                                            || (t.BookId != null && Main.GetBookByID(((long)t.BookId)) != null && (_showInActiveDocTypes || t.Active.HasValue && t.Active.Value)))
                                                           && ((_doc.Document.DocumentTypeId == t.Id && t.DocCategory == DocTypeCategory.DEED_OTHER) || Main.GetBookByID(((long)t.BookId)).Code == _doc.Document.BookType))
                                                     .GroupBy(c => c.Code)
                                                     .Select(grp => grp.First())
                                                     .OrderBy(x => ((DocumentType)x).Code)
                                                     .ToList();
                            }
                        }
                    }
                    else
                    {
                        //Only show deeds for deed category.
                        DocTypeCategory category = DocTypeCategory.NORMAL;
                        // NEW_RECORDING documents use NORMAL types; any other document category is
                        // cast to a DocTypeCategory by its underlying enum value.
                        if (_doc.Category != DocCategory.NEW_RECORDING)
                        {
                            category = (DocTypeCategory)_doc.Category;
                        }

                        if (Main.InChronicleMode)
                        {
                            // A DEED category also admits DEED_OTHER types.
                            _documentTypes = Main.DocumentTypes
                                                 .Where(t =>
                                                        (t.RightName.IsEmpty() || Main.DoesHavePermission(t.RightName.NullSafeTrim()))
                                                        && (t.DocCategory == category || (category == DocTypeCategory.DEED && t.DocCategory == DocTypeCategory.DEED_OTHER))
                                                        && (_showInActiveDocTypes || t.Active.HasValue && t.Active.Value))
                                                 .GroupBy(c => c.Code)
                                                 .Select(grp => grp.First())
                                                 .OrderBy(x => ((DocumentType)x).Code)
                                                 .ToList();
                        }
                        else
                        {
                            // Outside chronicle mode, NORMAL also admits PERMIT types, and DEED
                            // also admits DEED_OTHER.
                            _documentTypes = Main.DocumentTypes
                                                 .Where(t =>
                                                        (t.DocCategory == category || (category == DocTypeCategory.NORMAL && t.DocCategory == DocTypeCategory.PERMIT) || (category == DocTypeCategory.DEED && t.DocCategory == DocTypeCategory.DEED_OTHER))
                                                         && (t.RightName.IsEmpty() || Main.DoesHavePermission(t.RightName.NullSafeTrim()))
                                                         && (_showInActiveDocTypes || t.Active.HasValue && t.Active.Value))
                                                 .GroupBy(c => c.Code)
                                                 .Select(grp => grp.First())
                                                 .OrderBy(x => ((DocumentType)x).Code)
                                                 .ToList();
                        }
                        // Deed lists are trimmed by the selected order type, comparing codes
                        // case-insensitively. For order type 2, only codes starting "PAS" and the
                        // default payment code remain. For order type 4, only codes starting
                        // "MARRIAGE" and that code remain. In both cases the later steps still
                        // remove "DEFER" codes, because neither id is 5. For order type 5, "PAS"
                        // and "MARRIAGE" codes are removed and "DEFER" codes stay.
                        if (category == DocTypeCategory.DEED && MyView != null)
                        {
                            if (OrderVM.SelectedOrderType.Id == 2)
                            {
                                // The prefix test uses the untrimmed code, while the default-code
                                // comparison uses the trimmed code.
                                _documentTypes.RemoveAll(x => !x.Code.ToUpper().StartsWith("PAS") && x.Code.NullSafeTrim().ToUpper() != Main.Instance().GetSettingValue.GetDefaultPaymentDocumentCode().ToUpper());
                            }

                            if (OrderVM.SelectedOrderType.Id == 4)
                            {
                                _documentTypes.RemoveAll(x => !x.Code.ToUpper().StartsWith("MARRIAGE") && x.Code.NullSafeTrim().ToUpper() != Main.Instance().GetSettingValue.GetDefaultPaymentDocumentCode().ToUpper());
                            }

                            if (OrderVM.SelectedOrderType.Id != 2)
                            {
                                _documentTypes.RemoveAll(x => x.Code.ToUpper().StartsWith("PAS"));
                            }

                            if (OrderVM.SelectedOrderType.Id != 4)
                            {
                                _documentTypes.RemoveAll(x => x.Code.ToUpper().StartsWith("MARRIAGE"));
                            }

                            // removes defer doc types from index screen
                            if (OrderVM.SelectedOrderType.Id != 5)
                            {
                                // Of the order types handled here, only type 5 keeps types whose
                                // code starts "DEFER".
                                _documentTypes.RemoveAll(x => x.Code.ToUpper().StartsWith("DEFER"));
                            }
                        }
                    }
                    // When the setting shows descriptions only, the list is re-sorted by
                    // Description so it follows what the user reads; otherwise the Code order from
                    // the filter stays.
                    if (DocumentType.DisplayDescriptionOnly)
                        _documentTypes = _documentTypes.OrderBy(x => x.Description).ToList();
                }
                ObservableCollection<DocumentType> xType = null;
                // A new ObservableCollection is made on every read, so changes a caller makes to
                // the returned collection never reach the cached list. The getter returns null
                // while no list has been built, for example when _doc is null.
                if (_documentTypes != null) xType = new ObservableCollection<DocumentType>(_documentTypes);

                return xType;
            }
        }

        public bool Search { get; internal set; }

        /// <summary>
        /// Clearing the cache makes the next DocumentTypes read rebuild the list from the current
        /// document, view and order type. The notification prompts bound controls to make that
        /// read.
        /// </summary>
        public void UpdateDocTypeList()
        {
            _documentTypes = null;
            RaisePropertyChanged(() => DocumentTypes);

            // Doc is re-announced only when set, so bindings on the document refresh against the
            // rebuilt list.
            if (Doc != null)
                RaisePropertyChanged(() => Doc);
        }

        /// <summary>
        /// Each of the three mode setters raises a change notification even when the new value
        /// equals the old one.
        /// </summary>
        public bool Indexing1Mode
        {
            get { return _Indexing1Mode; }
            set
            {
                _Indexing1Mode = value;
                RaisePropertyChanged(() => Indexing1Mode);
            }
        }

        public bool Indexing2Mode
        {
            get { return _Indexing2Mode; }
            set
            {
                _Indexing2Mode = value;
                RaisePropertyChanged(() => Indexing2Mode);
            }
        }

        public bool Indexing3Mode
        {
            get { return _Indexing3Mode; }
            set
            {
                _Indexing3Mode = value;
                RaisePropertyChanged(() => Indexing3Mode);
            }
        }

        /// <summary>
        /// Each read of this property creates a new command object that wraps
        /// CopyBuyerFieldsToTaxPayer.
        /// </summary>
        public ICommand CopyBuyerFieldsToTaxPayerCommand => new SimpleDelegateCommand(CopyBuyerFieldsToTaxPayer);

        private void CopyBuyerFieldsToTaxPayer()
        {
            try
            {
                // Copying runs only when BitField21 is true (null counts as false), the document
                // has a positive type id, that type resolves to an entry with a positive Id, and
                // its ProgramControl is "excisetax" after NullSafeTrimToLower. Any failed check
                // returns early, but the finally block still recalculates fees.
                if (!Doc.BitField21.GetValueOrDefault()) return;
                if (Doc.DocumentTypeID <= 0) return;

                DocumentType docType = Main.GetDocumentTypeByID(Doc.DocumentTypeID);
                if (docType == null || docType.Id <= 0) return;
                if (docType.ProgramControl.NullSafeTrimToLower() != "excisetax") return;

                // there may be multiple grantees, so just use the first one in the list.

                if (Doc.ReverseNames != null && Doc.ReverseNames.Count > 0)
                    Doc.TextField68 = Doc.ReverseNames[0].FullName;

                // Fields 42 and 43 are joined with one space and passed through NullSafeTrim. With
                // 42 = "Ann" and 43 = "" the joined text is "Ann ", which NullSafeTrim then
                // receives.
                Doc.TextField67 = (Doc.TextField42 + " " + Doc.TextField43).NullSafeTrim();
                // Three more buyer fields are copied one to one: 44 to 61, 45 to 60 and 46 to 59.
                Doc.TextField61 = Doc.TextField44;
                Doc.TextField60 = Doc.TextField45;
                Doc.TextField59 = Doc.TextField46;

                // Raising the Doc notification makes bound fields show the copied values.
                RaisePropertyChanged(() => Doc);
            }
            finally
            {
                // Running in finally means fees are recalculated on every exit path, including the
                // early returns and any exception from the copy.
                RecalcFees();
            }
        }
    }
}

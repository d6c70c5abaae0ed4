/*
 * Holds the state flags, mode properties and field-change handlers of the index-fields view model,
 * plus lookup helpers that open modal dialogs and write the chosen value into Doc. Each
 * consideration handler may check a setting and the user's rights, ask for an override, and
 * restore the previous amount if the override is refused. If the change is allowed, it forwards to
 * RaiseDocumentChangedEvent, which asks the order view model to refresh fields and fees for the
 * document's order. The POETA handlers copy related values from Main.ProjectAccounts into the
 * document, using a shared flag to stop re-entry, and then raise the same notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Landmark.Wpf.Client.ViewModels.Orders;
using Telerik.Windows.Documents.Model;
using Landmark.Wpf.Client.Views;
using System.Net;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Views.Orders;
using System.Windows.Threading;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.Views.Main;
using System.Runtime.CompilerServices;
using Landmark.Wpf.Client.ImageViewer;
using Telerik.Windows.Controls.Charting;
using OCREventArgs = Landmark.Wpf.Client.ImageViewer.OCREventArgs;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        public enum DocLegalAddEditDuplicateWorkflow
        { eNone, eAdd, eProcessDups, eEdit, eDuplicateNew, eDuplicateExisiting };

        /// <summary>
        /// Starts at eNone. The field is public, so other code can read and set it directly.
        /// </summary>
        public DocLegalAddEditDuplicateWorkflow _DocLegalAddEditDuplicateWorkflow = DocLegalAddEditDuplicateWorkflow.eNone;

        bool _showDocTypeCombo = true;
        bool _searchDetailsScreen = false;
        bool _searchMode = false;
        bool _enabled = true;
        ICommand _raiseETAXPenaltyWaivedChangedEventCommand = null;
        ICommand _raiseETAXInterestWaivedChangedEventCommand = null;
        ICommand _raiseETAXForestLandOrCurrentUseChangedEventCommand = null;
        ICommand _raiseETAXPartialSaleChangedEventCommand = null;
        ICommand _raiseETAXLandUseCodeChangedEventCommand = null;
        ICommand _raisePOETAAccountNumberChangedEventCommand = null;
        ICommand _raisePOETAProjectChangedEventCommand = null;
        ICommand _raiseDocumentChangedEventCommand = null;
        ICommand _raiseConsideration1ChangedEventCommand = null;
        ICommand _raiseConsideration2ChangedEventCommand = null;
        ICommand _raiseConsideration3ChangedEventCommand = null;
        ICommand _raiseConsideration4ChangedEventCommand = null;
        ICommand _raiseConsideration5ChangedEventCommand = null;

        bool _allowEditing = false;

        CookieContainer _cookies = new CookieContainer();

        IndexField _doc;

        /// <summary>
        /// Builds a new list on every get, sorted ascending. Duplicates are kept: two accounts
        /// under one project give that project twice.
        /// </summary>
        public List<string> POETA_Projects
        {
            get { return Main.ProjectAccounts.Select(x => x.Project).OrderBy(y => y).ToList(); }
        }

        /// <summary>
        /// Builds a new sorted list on every get. Duplicate account numbers are kept, as in
        /// POETA_Projects.
        /// </summary>
        public List<string> POETA_AccountNumbers
        {
            get { return Main.ProjectAccounts.Select(x => x.AccountNumber).OrderBy(y => y).ToList(); }
        }



        /// <summary>
        /// Combo lists cached by their full ComboList string, including the first character, which
        /// GetComboItems strips before fetching.
        /// </summary>
        Dictionary<string, List<LookupListComboItem>> _lookups = new Dictionary<string, List<LookupListComboItem>>();
        /// <summary>
        /// When RequestClose fires, DialogResult is set to true and the window is closed. Closing
        /// any other way leaves DialogResult false or null, so the callback ignores the street.
        /// </summary>
        private void DistrictStreetSearch()
        {
            var view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.LookupStreetDialog);
            var viewModel = new ViewModelLookupStreet();
            viewModel.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };

            _modalDialogService.ShowDialog(view, viewModel,
                (p) =>
                {
                    if (view.DialogResult.HasValue && view.DialogResult.Value)
                    {
                        Street i = p.Result;
                        if (i != null)
                        {
                            // A street with no tax district code gives GetValueOrDefault() = 0, so
                            // CityDistrict becomes "0".
                            Doc.CityDistrict = i.TaxDistrictCode.GetValueOrDefault().ToString();
                            // Raises the change for the whole Doc so that every binding on it
                            // re-reads, not just CityDistrict.
                            RaisePropertyChanged(() => Doc);
                        }
                    }
                }
            );
        }

        /// <summary>
        /// Uses the same close pattern as DistrictStreetSearch. Only a confirmed, non-null
        /// jurisdiction writes its Code into Doc.Jurisdiction.
        /// </summary>
        private void JurisdictionSearch()
        {
            var view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.LookupJurisdictionDialog);
            var viewModel = new ViewModelLookupJurisdiction();
            viewModel.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };

            _modalDialogService.ShowDialog(view, viewModel,
                (p) =>
                {
                    if (view.DialogResult.HasValue && view.DialogResult.Value)
                    {
                        Jurisdiction i = p.Result;
                        if (i != null)
                        {
                            Doc.Jurisdiction = i.Code;
                            RaisePropertyChanged(() => Doc);
                        }
                    }
                }
            );
        }

        /// <summary>
        /// The command parameter must be a DocumentTypeField, and any other value is ignored.
        /// FieldName must name a public property of Doc's runtime type, because the chosen value is
        /// written by reflection. The property change is raised even when the dialog is cancelled.
        /// </summary>
        private void GetLookup(object param)
        {
            DocumentTypeField field = param as DocumentTypeField;
            if (field == null)
                return;

            List<LookupListComboItem> items = GetComboItems(field);
            var dlg = new LookupLookupListDialog(items, true);
            if (dlg.ShowDialog() == true)
                Doc.GetType().GetProperty(field.FieldName).SetValue(Doc, dlg.ViewModel.Result.Value);

            RaisePropertyChanged(() => Doc);
        }

        private List<LookupListComboItem> GetComboItems(DocumentTypeField field)
        {
            if (String.IsNullOrWhiteSpace(field.ComboList))
                return new List<LookupListComboItem>();

            List<LookupListComboItem> items = null;
            if (_lookups.ContainsKey(field.ComboList))
                items = _lookups[field.ComboList];
            else
            {
                items = LookupListRetriever.GetComboObjectItems(field.ComboList.Substring(1), "");
                _lookups.Add(field.ComboList, items);
            }

            return items;
        }

        /// <summary>
        /// Convert.ToString turns a null property value into "", which leads to null here.
        /// Otherwise this returns the first cached item whose Value equals the text exactly, which
        /// is a case-sensitive match, or null if none matches.
        /// </summary>
        private LookupListComboItem GetSelectedComboItem(DocumentTypeField field)
        {
            string listValue = Convert.ToString(Doc.GetType().GetProperty(field.FieldName).GetValue(Doc));
            if (!String.IsNullOrWhiteSpace(listValue))
            {
                var items = GetComboItems(field);
                return items.FirstOrDefault(x => x.Value == listValue);
            }

            return null;
        }

        /// <summary>
        /// Non-DocumentTypeField parameters are ignored. The value written comes from GetDefault,
        /// which is given Doc's own runtime type, not the property's type.
        /// </summary>
        private void ClearLookup(object param)
        {
            DocumentTypeField field = param as DocumentTypeField;
            if (field == null)
                return;

            Doc.GetType().GetProperty(field.FieldName).SetValue(Doc, GetDefault(Doc.GetType()));
            RaisePropertyChanged(() => Doc);
        }

        /// <summary>
        /// A value type gives its zeroed instance (int gives 0, bool gives false), and a reference
        /// type gives null.
        /// </summary>
        private object GetDefault(Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }


        /// <summary>
        /// Does nothing while defaults are being set for a doc-type change, or while _triggering is
        /// set. The order view model is notified only outside verifying and index modes, and only
        /// when Doc, its Document and MyView all exist.
        /// </summary>
        public void RaiseDocumentChangedEvent()
        {
            if (_settingDefaultsWhenDocTypeChanging || _triggering)
                return;

            if (!VerifyingMode && !IndexMode && Doc != null && Doc.Document != null && MyView != null)
                MyView.GetViewModelInstance().UpdateCurrentDocumentFieldsAndFeesEventListener(Doc.Document.OrderId);
        }

        /// <summary>
        /// The check runs only for queue or search work, or for a recorded document, and not during
        /// a rollback or a doc change. A setting above 0 turns it on. With the setting at 2, every
        /// change needs an override; with 1, only users lacking eChangeConsiderationAmount need
        /// one. A refused override restores _prevConsideration1 and returns without notifying.
        /// </summary>
        public void RaiseConsideration1ChangedEvent()
        {
            if ((Queue || Search || _doc?.Document?.IsRecorded() == true) && !_changingConsideration1 && !_changingDoc)
            {
                if (Main.Instance().GetSettingValue.CheckRightsWhenChangingConsiderationAfterDocRecorded > 0 && _doc != null && _doc.Consideration1 != _doc._prevConsideration1)
                {
                    if (Main.Instance().GetSettingValue.CheckRightsWhenChangingConsiderationAfterDocRecorded == 2 || ViewModelOrder.HasPermission(RightConstants.eChangeConsiderationAmount.ToString()) == false)
                    {
                        if (ViewModelOverride.GetOverride("Change Consideration", RightConstants.eChangeConsiderationAmount.ToString(), _doc.Document?.OrderId ?? 0) == false)
                        {
                            // The flag is set around the restore so that any re-entrant call
                            // caused by the assignment skips the rights check. It is cleared right
                            // after.
                            _changingConsideration1 = true;
                            _doc.Consideration1 = _doc._prevConsideration1;
                            _changingConsideration1 = false;
                            return;
                        }
                    }
                }
            }

            // Reached when no check applies, the amount is unchanged, or the override was granted.
            RaiseDocumentChangedEvent();
        }

        /// <summary>
        /// Same rules as RaiseConsideration1ChangedEvent, applied to Consideration2 and its own
        /// rollback flag.
        /// </summary>
        public void RaiseConsideration2ChangedEvent()
        {
            if ((Queue || Search || _doc?.Document?.IsRecorded() == true) && !_changingConsideration2 && !_changingDoc)
            {
                if (Main.Instance().GetSettingValue.CheckRightsWhenChangingConsiderationAfterDocRecorded > 0 && _doc != null && _doc.Consideration2 != _doc._prevConsideration2)
                {
                    if (Main.Instance().GetSettingValue.CheckRightsWhenChangingConsiderationAfterDocRecorded == 2 || ViewModelOrder.HasPermission(RightConstants.eChangeConsiderationAmount.ToString()) == false)
                    {
                        if (ViewModelOverride.GetOverride("Change Consideration", RightConstants.eChangeConsiderationAmount.ToString(), _doc.Document?.OrderId ?? 0) == false)
                        {
                            _changingConsideration2 = true;
                            _doc.Consideration2 = _doc._prevConsideration2;
                            _changingConsideration2 = false;
                            return;
                        }
                    }
                }
            }

            RaiseDocumentChangedEvent();
        }

        /// <summary>
        /// Same rules as RaiseConsideration1ChangedEvent, applied to Consideration3 and its own
        /// rollback flag.
        /// </summary>
        public void RaiseConsideration3ChangedEvent()
        {
            if ((Queue || Search || _doc?.Document?.IsRecorded() == true) && !_changingConsideration3 && !_changingDoc)
            {
                if (Main.Instance().GetSettingValue.CheckRightsWhenChangingConsiderationAfterDocRecorded > 0 && _doc != null && _doc.Consideration3 != _doc._prevConsideration3)
                {
                    if (Main.Instance().GetSettingValue.CheckRightsWhenChangingConsiderationAfterDocRecorded == 2 || ViewModelOrder.HasPermission(RightConstants.eChangeConsiderationAmount.ToString()) == false)
                    {
                        if (ViewModelOverride.GetOverride("Change Consideration", RightConstants.eChangeConsiderationAmount.ToString(), _doc.Document?.OrderId ?? 0) == false)
                        {
                            _changingConsideration3 = true;
                            _doc.Consideration3 = _doc._prevConsideration3;
                            _changingConsideration3 = false;
                            return;
                        }
                    }
                }
            }

            RaiseDocumentChangedEvent();
        }

        /// <summary>
        /// Same rules as RaiseConsideration1ChangedEvent, applied to Consideration4 and its own
        /// rollback flag.
        /// </summary>
        public void RaiseConsideration4ChangedEvent()
        {
            if ((Queue || Search || _doc?.Document?.IsRecorded() == true) && !_changingConsideration4 && !_changingDoc)
            {
                if (Main.Instance().GetSettingValue.CheckRightsWhenChangingConsiderationAfterDocRecorded > 0 && _doc != null && _doc.Consideration4 != _doc._prevConsideration4)
                {
                    if (Main.Instance().GetSettingValue.CheckRightsWhenChangingConsiderationAfterDocRecorded == 2 || ViewModelOrder.HasPermission(RightConstants.eChangeConsiderationAmount.ToString()) == false)
                    {
                        if (ViewModelOverride.GetOverride("Change Consideration", RightConstants.eChangeConsiderationAmount.ToString(), _doc.Document?.OrderId ?? 0) == false)
                        {
                            _changingConsideration4 = true;
                            _doc.Consideration4 = _doc._prevConsideration4;
                            _changingConsideration4 = false;
                            return;
                        }
                    }
                }
            }
            RaiseDocumentChangedEvent();
        }

        /// <summary>
        /// Same rules as RaiseConsideration1ChangedEvent, applied to Consideration5 and its own
        /// rollback flag.
        /// </summary>
        public void RaiseConsideration5ChangedEvent()
        {
            if ((Queue || Search || _doc?.Document?.IsRecorded() == true) && !_changingConsideration5 && !_changingDoc)
            {
                if (Main.Instance().GetSettingValue.CheckRightsWhenChangingConsiderationAfterDocRecorded > 0 && _doc != null && _doc.Consideration5 != _doc._prevConsideration5)
                {
                    if (Main.Instance().GetSettingValue.CheckRightsWhenChangingConsiderationAfterDocRecorded == 2 || ViewModelOrder.HasPermission(RightConstants.eChangeConsiderationAmount.ToString()) == false)
                    {
                        if (ViewModelOverride.GetOverride("Change Consideration", RightConstants.eChangeConsiderationAmount.ToString(), _doc.Document?.OrderId ?? 0) == false)
                        {
                            _changingConsideration5 = true;
                            _doc.Consideration5 = _doc._prevConsideration5;
                            _changingConsideration5 = false;
                            return;
                        }
                    }
                }
            }
            RaiseDocumentChangedEvent();
        }


        /// <summary>
        /// The ETAX handlers only recalculate fees. They do not call RaiseDocumentChangedEvent.
        /// </summary>
        public void RaiseETAXInterestWaivedChangedEvent()
        {
            RecalcFees();
        }

        public void RaiseETAXPenaltyWaivedChangedEvent()
        {
            RecalcFees();
        }

        public void RaiseETAXForestLandOrCurrentUseChangedEvent()
        {
            RecalcFees();
        }

        public void RaiseETAXPartialSaleChangedEvent()
        {
            RecalcFees();
        }

        public void RaiseETAXLandUseCodeChangedEvent()
        {
            RecalcFees();
        }

        /// <summary>
        /// _doc must be non-null. The match is the first account whose number equals the entry,
        /// ignoring case under the current culture. A blank entry or no match leaves the other
        /// POETA fields as they are. If setting those fields re-enters either POETA handler,
        /// _changingPOETA makes it return at once. The finally clears the flag even if an exception
        /// is thrown.
        /// </summary>
        public void RaisePOETAAccountNumberChangedEvent()
        {
            if (!_changingPOETA)
            {
                try
                {
                    _changingPOETA = true;
                    if (!String.IsNullOrWhiteSpace(_doc.POETA_AccountNumber))
                    {
                        ProjectAccount pa = Main.ProjectAccounts.FirstOrDefault(x => String.Equals(x.AccountNumber, _doc.POETA_AccountNumber, StringComparison.CurrentCultureIgnoreCase));
                        if (pa != null)
                        {
                            _doc.POETA_AccountName = pa.AccountName;
                            _doc.POETA_Award = pa.Award;
                            _doc.POETA_Expenditure = pa.Expenditure;
                            _doc.POETA_Organization = pa.Organization;
                            _doc.POETA_Project = pa.Project;
                            _doc.POETA_Task = pa.Task;
                        }
                    }
                }
                finally
                {
                    _changingPOETA = false;
                }
                this.RaiseDocumentChangedEvent();
            }
        }

        /// <summary>
        /// Works like the account-number handler, but matches on project. Several accounts can
        /// share a project, so the first one in Main.ProjectAccounts order supplies every field,
        /// including the account number.
        /// </summary>
        public void RaisePOETAProjectChangedEvent()
        {
            if (!_changingPOETA)
            {
                try
                {
                    _changingPOETA = true;
                    if (!String.IsNullOrWhiteSpace(_doc.POETA_Project))
                    {
                        ProjectAccount pa = Main.ProjectAccounts.FirstOrDefault(x => String.Equals(x.Project, _doc.POETA_Project, StringComparison.CurrentCultureIgnoreCase));
                        if (pa != null)
                        {
                            _doc.POETA_AccountName = pa.AccountName;
                            _doc.POETA_AccountNumber = pa.AccountNumber;
                            _doc.POETA_Award = pa.Award;
                            _doc.POETA_Expenditure = pa.Expenditure;
                            _doc.POETA_Organization = pa.Organization;
                            _doc.POETA_Task = pa.Task;
                        }
                    }
                }
                finally
                {
                    _changingPOETA = false;
                }
                this.RaiseDocumentChangedEvent();
            }
        }


        bool _triggeringCheckExciseFees = false;


        /// <summary>
        /// Runs the parameterless constructor first, so the event subscriptions exist before
        /// IndexView is set.
        /// </summary>
        public ViewModelIndexFields(IndexFieldsView view)
            : this()
        {
            IndexView = view;
        }

        /// <summary>
        /// The OCR subscription is skipped in design mode, but the doc-type subscription is always
        /// made. NameSequenceDelimiter is set on the IndexNameField type itself, so each
        /// construction overwrites it for all instances.
        /// </summary>
        public ViewModelIndexFields()
            : base(false)
        {
            if (!NavigationController.IsInDesignMode)
            {
                this.GetEvent<OCRSelection>().Subscribe(OCRRaised);
            }
            IndexNameField.NameSequenceDelimiter = Main.Instance().GetSettingValue.GetNameListDelimiter();
            this.GetEvent<DocTypesChanged>().Subscribe(RefreshDocTypes);
        }

        /// <summary>
        /// The flag argument is ignored. Clearing the cache makes the next DocumentTypes read
        /// rebuild the list.
        /// </summary>
        private void RefreshDocTypes(bool value)
        {
            _documentTypes = null;
            RaisePropertyChanged(() => DocumentTypes);
        }

        /// <summary>
        /// Null when there is no view. A DataContext that is not a ViewModelOrder throws on the
        /// cast.
        /// </summary>
        public ViewModelOrder OrderVM
        {
            get
            {
                return MyView != null ? (ViewModelOrder)MyView.DataContext : null;
            }
        }

        /// <summary>
        /// IndexView must be non-null. A null or other Tag is compared upper-cased, so any view not
        /// tagged "orderview" in any case is always enabled. In the order view, editing needs an
        /// unverified, unlocked doc or AllowEditing.
        /// </summary>
        public bool IndexingIsEnabled
        {
            get
            {
                return Convert.ToString(IndexView.Tag).ToUpper() != "ORDERVIEW" || DocNotVerifiedAndNotLockedDown || AllowEditing;
            }
        }

        /// <summary>
        /// True when there is no document. A recordable doc whose order item is posted returns
        /// false while the setting is on. Otherwise the result is the opposite of IsVerified(): for
        /// example, a verified, unposted doc gives false.
        /// </summary>
        public bool DocNotVerifiedAndNotLockedDown
        {
            get
            {
                if (Doc == null || Doc.Document == null)
                    return true;

                if (Doc.Document.IsARecordableDoc && Main.Instance().GetSettingValue.PreventDocChangesInTransactionAfterPostIfNotRevised && OrderVM != null)
                {
                    if (OrderVM.CurrentItem.IsPosted())
                        return false;
                }

                return !Doc.Document.IsVerified();
            }
        }

        public bool DocLinkOpen { get; set; }

        public bool SkipAutoPopulatePageCount = false;

        string _test = "start";
        bool _showtown = true;
        bool _showLegal = true;
        bool _docLegalFieldsVisible = true;

        public bool BackPostMode
        {
            get
            {
                return _backPostMode;
            }
            set
            {
                _backPostMode = value;
                RaisePropertyChanged(() => BackPostMode);
            }
        }

        bool _backPostMode = false;

        /// <summary>
        /// These are public fields, so assigning them directly skips the change notifications that
        /// the mode properties raise.
        /// </summary>
        public bool _recordingMode = true;
        public bool _indexingMode = false;
        public bool _verifyingMode = false;
        public bool _readonlyMode = false;

        #region Mode
        /// <summary>
        /// Also raises ValidationVisible so that its bindings re-read when the mode changes.
        /// </summary>
        public bool VerifyingMode
        {
            get
            {
                return _verifyingMode;
            }
            set
            {
                _verifyingMode = value;
                RaisePropertyChanged(() => VerifyingMode);
                RaisePropertyChanged(() => ValidationVisible);
            }
        }

        /// <summary>
        /// Also raises ValidationVisible, like VerifyingMode.
        /// </summary>
        public bool IndexMode
        {
            get
            {
                return _indexingMode;
            }
            set
            {
                _indexingMode = value;
                RaisePropertyChanged(() => IndexMode);
                RaisePropertyChanged(() => ValidationVisible);
            }
        }
        #endregion

        long _doctypeBlindChanging = 0;
        bool _isVerifyConfirmationDocTypesOpen = false;
        string _displayText = "";
        string _importMessage = "Importing Names...";

        bool _importDNNamesRunning = false;
        bool _importRNNamesRunning = false;
        bool _isVerifyConfirmationDirectNamesOpen = false;
        bool _isVerifyConfirmationReverseNamesOpen = false;
        bool _isAutoWordOpen = false;
        bool _isAutoWordReverseOpen = false;


        string directSearchName = string.Empty;
        string reverseSearchName = string.Empty;

        string _dNFullName = "";
        IndexNameField _currentDirectName = null;

        string _docLinkFull = null;
        IndexDocLinkField _currentDocLink = null;
        bool _isVerifyConfirmationDocLinksOpen = false;

        string _RNFullName = "";
        IndexNameField _currenReverseName = null;

        IndexLegalField _currentLegal = null;

        bool _hasErrors = false;
        public bool HasErrors
        {
            get
            {
                return _hasErrors;
            }
            set
            {
                _hasErrors = value;
                RaisePropertyChanged(() => HasErrors);
            }
        }

        /// <summary>
        /// While set, the consideration handlers skip their rights check.
        /// </summary>
        private bool _changingDoc = false;

        private bool _settingGroup = false;

        /// <summary>
        /// While set, RaiseDocumentChangedEvent returns without notifying.
        /// </summary>
        private bool _settingDefaultsWhenDocTypeChanging = false;


        bool _itemContainerGeneratorStatusListen = false;
        bool _listenForContainerLoaded = false;

        /// <summary>
        /// Only replacing the collection through this setter raises ErrorsToDisplayVisible here.
        /// Adding to the existing collection does not.
        /// </summary>
        public ObservableCollection<string> ErrorsToDisplay
        {
            get
            {
                return _errorsToDisplay;
            }
            set
            {
                _errorsToDisplay = value;
                RaisePropertyChanged(() => ErrorsToDisplay);
                RaisePropertyChanged(() => ErrorsToDisplayVisible);
            }
        }

        /// <summary>
        /// Collapsed for a null or empty collection, Visible otherwise.
        /// </summary>
        public Visibility ErrorsToDisplayVisible
        {
            get
            {
                return _errorsToDisplay != null && _errorsToDisplay.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }


        public ObservableCollection<string> TransactionAlertToDisplay
        {
            get
            {
                return _transactionAlertToDisplay;
            }
            set
            {
                _transactionAlertToDisplay = value;
                RaisePropertyChanged(() => TransactionAlertToDisplay);
                RaisePropertyChanged(() => TransactionAlertDisplayVisible);
            }
        }

        /// <summary>
        /// Collapsed for a null or empty collection. It is refreshed only through the
        /// TransactionAlertToDisplay setter.
        /// </summary>
        public Visibility TransactionAlertDisplayVisible
        {
            get
            {
                return _transactionAlertToDisplay != null && _transactionAlertToDisplay.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }



        bool _showInActiveDocTypes = false;


        List<string> _verifyItems = null;
        List<string> _indexItems = null;

        Document _document = null;

        bool _Indexing1Mode = false;
        bool _Indexing2Mode = false;
        bool _Indexing3Mode = false;
    }
}

/*
 * Holds the index-entry view model's logic for setting parcel and case numbers on legal rows,
 * picking default current rows, gathering validation state and deciding which document-type
 * selector the view shows. ValidationChanged merges the view's own error check with two view-model
 * conditions: a missing document type, or a blind-key combo still visible. It then publishes the
 * result through the event aggregator. The visibility properties read the global DocumentTypes
 * list, and the toggle command flips _showInActiveDocTypes, raises change notices and rebuilds the
 * type list.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Practices.Prism.Events;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Wpf.Client.Views.Index;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    using Application = System.Windows.Application;
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        #region Properties

        void DeleteGroup()
        {
            foreach (IndexNameField row in Doc.DirectNames)
            {
            }

            foreach (IndexNameField row in Doc.ReverseNames)
            {
            }

            foreach (IndexLegalField row in Doc.Legals)
            {
            }

            foreach (IndexDocLinkField row in Doc.DocLinks)
            {
            }
        }

        public bool ShowIndexGrouping
        {
            get
            {
                // Declaration-category documents never show grouping, whatever the setting;
                // otherwise grouping needs no search mode, the setting on and the doc-type combo
                // shown.
                if (Doc != null && Doc.Document != null && Doc.Document.DocType != null
                    && Doc.Document.DocType.Category == (int)DocCategory.Declaration)
                {
                    return false;
                }

                return !SearchMode && Main.Instance().GetSettingValue.ShowIndexGrouping && ShowDocTypeCombo;
            }
        }

        public void SetParcelID(string value)
        {
            // Defaults to true, so with no document type or no field list the value goes to the
            // legal row whose SUBID is "1". It stays true only if some field name containing
            // "parcelid" has a LegalGroup above zero.
            var refreshLegals = true;
            var docType = GetDocumentType();
            if (docType != null && docType.DocumentTypeFields != null)
                refreshLegals = docType.DocumentTypeFields.Any(t => t.FieldName.NullSafeTrimToLower().Contains("parcelid") && t.LegalGroup.GetValueOrDefault() > 0);

            if (refreshLegals)
            {
                // When exactly one legal row has SUBID "1" and it isn't already current, it
                // becomes current; with zero or several such rows, the current selection must
                // already be one.
                if ((CurrentLegal == null || CurrentLegal.SUBID != "1") && Doc.Legals.Count(t => t.SUBID == "1") == 1)
                    CurrentLegal = Doc.Legals.First(t => t.SUBID == "1");
                if (CurrentLegal != null && CurrentLegal.SUBID == "1")
                    CurrentLegal.ParcelId = value;
                else
                    adr.Show("A Legal row in the grid must be selected before this can be set.", "Legal Not Selected");
            }
            else
            {
                // Without a legal group, the value goes to the dedicated ParcelLegal row rather
                // than the grid selection.
                if (ParcelLegal != null)
                    ParcelLegal.ParcelId = value;
                else
                    adr.Show("ParcelID is not configured for this doctype.", "ParcelID Not Configured");
            }
        }

        public void SetCaseNumber(string value)
        {
            // Same routing as SetParcelID, keyed on field names containing "casenumber"; for
            // example, a "CaseNumber" field with LegalGroup 2 keeps the legal-grid path.
            var refreshLegals = true;
            var docType = GetDocumentType();
            if (docType != null && docType.DocumentTypeFields != null)
                refreshLegals = docType.DocumentTypeFields.Any(t => t.FieldName.NullSafeTrimToLower().Contains("casenumber") && t.LegalGroup.GetValueOrDefault() > 0);

            if (refreshLegals)
            {
                if ((CurrentLegal == null || CurrentLegal.SUBID != "1") && Doc.Legals.Count(t => t.SUBID == "1") == 1)
                    CurrentLegal = Doc.Legals.First(t => t.SUBID == "1");
                if (CurrentLegal != null && CurrentLegal.SUBID == "1")
                    CurrentLegal.CaseNumber = value;
                else
                    adr.Show("A Legal row in the grid must be selected before this can be set.", "Legal Not Selected");
            }
            else
            {
                if (CaseNumberLegal != null)
                    CaseNumberLegal.CaseNumber = value;
                else
                    adr.Show("Case Number is not configured for this doctype.", "Case Number Not Configured");
            }
        }

        public void UpdateCurrentDocLink()
        {
            // Selects the first link when there is one; an empty list or no document clears the
            // selection.
            if (_doc != null && _doc.DocLinks.Count > 0)
                CurrentDocLink = _doc.DocLinks[0];
            else
                CurrentDocLink = null;
        }

        public void UpdateCurrentDirectName()
        {
            if (_doc != null && _doc.DirectNames.Count > 0)
                CurrentDirectName = _doc.DirectNames[0];
            else
                CurrentDirectName = null;
        }

        public void UpdateCurrentReverseName()
        {
            if (_doc != null && _doc.ReverseNames.Count > 0)
                CurrentReverseName = _doc.ReverseNames[0];
            else
                CurrentReverseName = null;
        }

        private void UpdateCurrentLegalText()
        {
            if (_doc != null && _doc.Legals.Count > 0)
                CurrentLegal = _doc.Legals[0];
            else
                CurrentLegal = null;
        }

        public void ValidationChanged(object sender, bool e, string validationMessage = "")
        {
            if (!string.IsNullOrEmpty(validationMessage))
            {
                // Invoke blocks until the UI thread has shown the message and refreshed the
                // bindings, so the checks below run after the user dismisses it.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    adr.Show(validationMessage, "Field Validation");
                    RaisePropertyChanged(() => Doc);
                    RaisePropertyChanged(() => LegalDescriptionLegal);
                }));
            }

            if (e)
            {
                IndexView.UpdateDisplayNameValidation();
            }

            // Computed before the overrides below, so the displayed error list reflects only the
            // view's own errors.
            HasErrors = IndexView.HasErrors();

            if (HasErrors)
            {
                // Only this exact message and messages starting with "Enter" are surfaced to the
                // user; other view errors still count toward HasErrors.
                var valid = new[] { "Number of Names doesn't match actual count." };
                ErrorsToDisplay = new ObservableCollection<string>(IndexView.GetErrors().Where(x => (valid.Contains(x)) || x.StartsWith("Enter")));
            }
            else
            {
                ErrorsToDisplay = new ObservableCollection<string>();
            }

            // A document with type ID 0, or one still awaiting a blind-key type choice, is always
            // reported as invalid even if every field passes.
            if (_doc != null && _doc.DocumentTypeID == 0)
                HasErrors = true;

            if (BlindKeyDocumentTypesComboVisibility == Visibility.Visible)
                HasErrors = true;

            EventAggregator.GetEvent<IndexValidationChangedEvent>().Publish(HasErrors);
        }

        public bool VerifyNames(string names)
        {
            // Returns true only when no row has a blank full name, and in verify mode also no
            // blank verifier action; an empty list returns true, and any other key returns false.
            switch (names)
            {
                case "DirectNames":
                    return
                        !Doc.DirectNames.Any(x => string.IsNullOrWhiteSpace(x.FullName) || (_doc.IsVerifyMode && string.IsNullOrWhiteSpace(x.VerifierAction))) ;
                case "ReverseNames":
                    return
                        !Doc.ReverseNames.Any(x => string.IsNullOrWhiteSpace(x.FullName) || (_doc.IsVerifyMode && string.IsNullOrWhiteSpace(x.VerifierAction)));
                default:
                    return false;
            }
        }

        public string BackColor
        {
            get
            {
                // With no view attached the colour is transparent; otherwise null documents and
                // the listed categories get white, and every other category gets light gray.
                if (MyView == null)
                {
                    return "Transparent";
                }
                return _doc == null || _doc.Category == DocCategory.DocumentType || _doc.Category == DocCategory.Subsequent || _doc.Category == DocCategory.Misc || _doc.Category == DocCategory.Film || _doc.Category == DocCategory.Error ? "White" : "LightGray";
            }
        }

        public List<Abbreviation> Abbreviations
        {
            get { return Main.Abbreviations; }
        }

        public static LookupListRetriever LookupListRetriever
        {
            get
            {
                // Note that, for performance, there really should only ever be 1 instance of LookupListRetreiver.
                if (_lookupListsRetriever == null)
                {
                    // Built lazily from the shared lookup lists on first access and reused by
                    // every instance afterwards.
                    _lookupListsRetriever = new LookupListRetriever(Main.LookupLists);
                }
                return _lookupListsRetriever;
            }
        }

        public Visibility BlindKeyDocumentTypesComboVisibility
        {
            get
            {
                // Shown only while verifying a document that has a type but no blind-key type yet
                // and no verify date. A null date reads as MinValue here. The document's type must
                // also be flagged for blind-key verification.
                if (VerifyingMode && Doc != null && Doc.Document != null
                    && Doc.DocumentTypeID != 0 && Doc.Document.BlindKeyDocumentTypeID == 0 && Doc.Document.VerifyDate.GetValueOrDefault() == DateTime.MinValue)
                {
                    DocumentType docType = Main.DocumentTypes.FirstOrDefault(x => x.Id == Doc.DocumentTypeID);
                    if (docType != null)
                        return docType.BlindKeyVerifyDocType.GetValueOrDefault() == true ? Visibility.Visible : Visibility.Collapsed;
                }
                return Visibility.Collapsed;
            }
        }

        public Visibility NotBlindKeyDocumentTypesComboVisibility
        {
            get
            {
                // Always the opposite of the blind-key combo, so exactly one of the two is shown.
                return BlindKeyDocumentTypesComboVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility DocumentTypesComboVisibility
        {
            get
            {
                // An unset type, the show-inactive toggle, or a type missing from the list all
                // show the combo. Only a known inactive type hides it in favour of plain text.
                if (Doc == null || Doc.DocumentTypeID == 0)
                    return Visibility.Visible;

                return _showInActiveDocTypes ? Visibility.Visible : Main.DocumentTypes.FirstOrDefault(x => x.Id == Doc.DocumentTypeID) == null ? Visibility.Visible :
                                                                Main.DocumentTypes.FirstOrDefault(x => x.Id == Doc.DocumentTypeID).Active.GetValueOrDefault() == true ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility DocumentTypesTextVisibility
        {
            get
            {
                // Mirrors DocumentTypesComboVisibility case by case, so the text and the combo are
                // never shown together.
                if (Doc == null || Doc.DocumentTypeID == 0)
                    return Visibility.Collapsed;

                return _showInActiveDocTypes ? Visibility.Collapsed : Main.DocumentTypes.FirstOrDefault(x => x.Id == Doc.DocumentTypeID) == null ? Visibility.Collapsed :
                                                                Main.DocumentTypes.FirstOrDefault(x => x.Id == Doc.DocumentTypeID).Active.GetValueOrDefault() == true ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public ICommand ToggleDocTypeComboVisibilityCommand
        {
            // Each read returns a new command instance bound to the toggle method.
            get { return new DelegateCommand(ToggleDocTypeComboVisibility); }
        }

        void ToggleDocTypeComboVisibility()
        {
            try
            {
                // The flag stays raised while visibility notices fire and the type list is
                // rebuilt; the finally block clears it even if the rebuild throws.
                _changingDoc = true;
                _showInActiveDocTypes = !_showInActiveDocTypes;
                RaisePropertyChanged(() => DocumentTypesTextVisibility);
                RaisePropertyChanged(() => DocumentTypesComboVisibility);
                UpdateDocTypeList();
            }
            finally
            {
                _changingDoc = false;
            }
        }

        #endregion Properties
    }
}

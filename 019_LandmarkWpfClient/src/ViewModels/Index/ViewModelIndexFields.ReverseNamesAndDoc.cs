/*
 * Manages the reverse-name entry box of the index screen and the document-level state around it.
 * Text typed in the box passes through RNFullName. Outside verify mode it edits the selected
 * reverse name directly. In verify mode it is held in _RNFullName until AddNewReverseName commits
 * it, which adds or updates a name, runs duplicate checks and marks names verified. Assigning Doc
 * rewires validation handlers, resets per-document state and calls UpdateGroups, which builds the
 * group list from the group numbers on names, legals and doc links. The remaining properties
 * derive visibility, read-only state and doc-link pulling from the modes, the document type and
 * application settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.ObjectModel;
using System.Windows;
using Telerik.Windows.Data;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.Views.Index;
using IndexNameField = Landmark.Domain.MainModule.Entities.Business.IndexNameField;
using System.ComponentModel;
using System.Windows.Controls;
using Newtonsoft.Json;
using System.Data;
using Telerik.Windows.Controls;
using Landmark.Infrastructure.CrossCutting.Utility;
using Telerik.Windows.Controls.Data.ValueFilter;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Normalises spacing around commas in a typed name. Whitespace trimmed from either end is
        /// counted and re-appended as trailing spaces, so the result keeps the input's length
        /// change visible to the caller.
        /// </summary>
        private string TrimNamesWithCommas(string name)
        {
            // Null, empty or all-blank input always yields an empty string rather than padding.
            if (String.IsNullOrWhiteSpace(name))
                return string.Empty;
            var result = name;
            var paddingToApply = "";

            //If the name has leading or trailing spaces, pad the result we will evenutally return. 
            if(name.Trim()!= name)
            {
                // Counts the leading and trailing spaces together. For example, "  Jones " trims
                // to "Jones", giving a padding of 3.
                var paddingLength = name.Length - name.Trim().Length;
                paddingToApply = paddingToApply.PadRight(paddingLength, ' ');
            }

            // The name is returned untouched only when TrimNamesBetweenComas is off and the name
            // contains a comma. Otherwise every comma-separated part is trimmed and the padding is
            // appended. For example, "Smith , John " becomes "Smith,John ", and "  Jones" (no
            // comma) becomes "Jones  ".
            result = !(TrimNamesBetweenComas || name.Contains(',') == false) 
                ? name 
                : string.Join(",", name.Split(new char[] { ',' }).Select(x => x.Trim())) + paddingToApply;

            return result;
        }

        #region Lookups
        /// <summary>
        /// Commits the reverse-name box to Doc. The argument is a bool false when triggered by the
        /// box losing focus, a ListBox when triggered from the name list, or something else. With
        /// no current name it adds a new name to the selected group. Outside verify mode it
        /// finishes editing the current name. In verify mode it compares the typed text with the
        /// stored name and marks the name verified.
        /// </summary>
        public void AddNewReverseName(object notLostFocus)
        {
            //if dealing with the confidential text box, we want to wait a second or so before processing
            if (_FocusingConfRV.AddSeconds(1) > DateTime.Now)
                return;

            // Nothing to commit for a blank box, so neither new nor edited names are ever saved
            // empty.
            if (string.IsNullOrWhiteSpace(RNFullName))
                return;

            // A lost-focus event is ignored while a name is selected outside verify mode, where
            // the name has already been edited live by the setter. In verify mode it is also
            // ignored when the box still matches the selected name after trimming, so leaving an
            // unchanged box does not mark it verified.
            if (notLostFocus != null && notLostFocus.GetType() == typeof(bool) && Convert.ToBoolean(notLostFocus) == false
                && ((CurrentReverseName != null && VerifyingMode == false) || (VerifyingMode == true && CurrentReverseName != null && CurrentReverseName.FullName.NullSafeTrim() == RNFullName.NullSafeTrim())))
            {
                return;
            }

            // The abbreviated-duplicate check applies only to documents with a verify date. A true
            // result aborts the whole commit before anything is added or changed.
            if (Doc?.Document?.VerifyDate > DateTime.MinValue)
            {
                if (CheckReverseNameAbbreviatedDuplicates(RNFullName))
                    return;
            }

            DoubleCommaCheck();

            var addedNewName = false;
            var currentName = CurrentReverseName;
            if (currentName == null)//new name
            {
                addedNewName = true;
                // The raw _RNFullName buffer is used here, since with no current name the
                // RNFullName getter returns the same buffer. The new name goes into SelectedGroup,
                // and the returned entity becomes the name worked on below.
                currentName = Doc.AddReverseName(ProcessAbbreviationsOnInput(_RNFullName), SelectedGroup);
                ProcessNewNameForVerifyIndex(currentName);
                //check dupes
                CheckReverseNameDuplicates(currentName.FullName);
                if (VerifyingMode == false)
                {
                    // In verify mode the text is kept so the verify step below can still see it.
                    RNFullName = "";
                }
            }
            else if (VerifyingMode == false)
            {
                // Outside verify mode the setter writes the processed text straight into
                // CurrentReverseName.FullName, so this assignment is the actual edit of the
                // selected name.
                RNFullName = ProcessAbbreviationsOnInput(RNFullName);
                CheckReverseNameDuplicates(RNFullName);
                // Deselecting must happen before the box is cleared. Otherwise the setter would
                // write the cleared text into the selected name's FullName.
                CurrentReverseName = null;
                RNFullName = "";
            }

            bool verifySelectNext = false;
            if (VerifyingMode == true)
            {
                if (!addedNewName)
                {
                    // In verify mode the getter returns the buffer, so this compares the typed
                    // text with the name as currently stored.
                    if (RNFullName != currentName.FullName)
                        RNFullName = ProcessAbbreviationsOnInput(RNFullName);
                    // When the re-keyed text matches the name's RealFullName and no user has
                    // verified it yet, selection moves to the next name after the commit instead
                    // of staying put.
                    verifySelectNext = RNFullName == currentName.RealFullName && !currentName.VerifiedByUserId.HasValue;
                    if (!verifySelectNext)
                    {
                        // A mismatch raised from the list box goes through the confirmation path
                        // for reverse names.
                        if (notLostFocus?.GetType() == typeof(System.Windows.Controls.ListBox))
                        {
                            VerifyConfirmationReverseNames(notLostFocus);
                        }
                    }
                    if (currentName.FullName != RNFullName)
                    {
                        // The re-keyed text replaces the stored name, and the duplicate check is
                        // repeated on the new spelling.
                        currentName.FullName = RNFullName;
                        //check dupes
                        CheckReverseNameDuplicates(RNFullName);
                    }
                    else
                        currentName.FullName = RNFullName;
                }
                else
                {
                    // A new name added while verifying gets the same verify-index processing that
                    // already ran when it was created above.
                    ProcessNewNameForVerifyIndex(currentName);
                }
                //marked verified
                MarkNameVerified(currentName);
            }
            // Both properties are raised even when nothing was added, so the count and the
            // selection binding refresh after every commit.
            RaisePropertyChanged(() => NumNames);
            RaisePropertyChanged(() => CurrentReverseName);
            if (verifySelectNext)
            {
                SelectReverseNameDown();
            }
            // Uses the backing field, so a name selected by SelectReverseNameDown keeps its text
            // in the box. Only an empty selection clears the box.
            if (_currenReverseName == null)
            {
                RNFullName = string.Empty;
            }
            ScrollIntoView("ReverseNames");
        }

        /// <summary>
        /// Shows a fading warning when the given name appears more than once among the reverse
        /// names visible to the current group. The check is case-sensitive and matches the full
        /// name exactly.
        /// </summary>
        private void CheckReverseNameDuplicates(string nameToCheck)
        {
            // Group 1 is the default when no group is selected or the selected entry is the
            // all-groups entry.
            var group = 1;
            if (SelectedGroup != null && !SelectedGroup.AllGroup) group = SelectedGroup.GroupNumber;

            // With one name or fewer there can be no duplicate, so the count is skipped.
            if (Doc.ReverseNames != null && Doc.ReverseNames.Count > 1)
            {
                // Names with group 0 count toward every group, and names flagged
                // DeletedAfterVerify are ignored. For example, "SMITH JOHN" in group 0 and again
                // in group 2, checked with group 2 selected, gives a count of 2.
                var count = Doc.ReverseNames.Count(t => !t.DeletedAfterVerify && (t.GroupNumber == 0 || t.GroupNumber == group) && t.FullName == nameToCheck);
                // The threshold is more than one because the name being checked is itself in the
                // collection.
                if (count > 1)
                {
                    if (OrderVM == null)
                    {
                        FadeMessage.ShowFadeMessage("Duplicate name found: " + nameToCheck + ".", 6000);
                    }
                    else
                    {
                        // When the view model has an order attached, the message also says the
                        // process cannot be completed while the duplicate remains.
                        FadeMessage.ShowFadeMessage("Duplicate name found: " + nameToCheck + ". You will not be able to complete this process with a duplicate name present.", 6000);
                    }
                }
            }
        }

        public string RNFullName
        {
            get
            {
                // Verify mode, or having no selected name, reads from the local buffer. Otherwise
                // the box shows and edits the selected name's FullName directly.
                if (CurrentReverseName == null || VerifyingMode == true)
                {
                    return _RNFullName;
                }
                else
                    return CurrentReverseName.FullName;
            }
            set
            {
                // Equal values, or a change between two blank values such as null to "", do
                // nothing and raise no notification.
                if (value == _RNFullName || (String.IsNullOrWhiteSpace(value) && String.IsNullOrWhiteSpace(_RNFullName)))
                    return;
                // Text is stored raw when the buffer was blank or when the new value is the old
                // one minus its last character (a backspace, as in "SMITH" to "SMIT"). Any other
                // change goes through SetAsPreviousReverseLastName and TrimNamesWithCommas.
                if (string.IsNullOrWhiteSpace(_RNFullName) || _RNFullName.Substring(0, _RNFullName.Length - 1) == value) _RNFullName = value;
                else
                    _RNFullName = TrimNamesWithCommas(SetAsPreviousReverseLastName(value));//lastname changed
                // Outside verify mode every keystroke is written through to the selected name. In
                // verify mode the name changes only when AddNewReverseName commits.
                if (VerifyingMode == false && CurrentReverseName != null)
                {
                    CurrentReverseName.FullName = _RNFullName;
                }
                RaisePropertyChanged(() => RNFullName);
                if (VerifyingMode == false)
                {
                    RaisePropertyChanged(() => CurrentReverseName);
                }
            }
        }

        /// <summary>
        /// Selected reverse name. In verify mode, selecting a name loads its FullName into the
        /// buffer that the box edits.
        /// </summary>
        public IndexNameField CurrentReverseName
        {
            get { return _currenReverseName; }
            set
            {
                _currenReverseName = value;
                if (VerifyingMode == true)
                {
                    // Clearing the selection in verify mode also empties the buffer, so the box
                    // shows nothing.
                    _RNFullName = CurrentReverseName == null ? string.Empty : CurrentReverseName.FullName;
                }
                // Selecting a name moves focus to the entry box, except while groups are being
                // set. The timestamp opens a one-second window in which AddNewReverseName ignores
                // commits, such as the lost-focus event caused by the focus change itself.
                if (_currenReverseName != null && !_settingGroup)
                {
                    _FocusingConfRV = DateTime.Now;
                    // The confidential text box is focused when the user is not allowed to see the
                    // confidential field.
                    FocusReverseNameBox(_currenReverseName.UserCanNotSeeConfidentialField);
                }
                RaisePropertyChanged(() => CurrentReverseName);
                RaisePropertyChanged(() => RNFullName);
                // All three are raised because the box text and the confidential box visibility
                // both depend on the selected name.
                RaisePropertyChanged(() => ShowConfidentialReverseNameField);
            }
        }

        /// <summary>
        /// Gets the visibility of the reverse names confidential field
        /// </summary>
        public Visibility ShowConfidentialReverseNameField
        {
            get
            {
                // With no selected name the confidential box is hidden rather than following a
                // name's setting.
                if (CurrentReverseName == null)
                    return Visibility.Collapsed;
                else
                    return CurrentReverseName.ConfidentialVisible;
            }
        }

        /// <summary>
        /// Finds the reverse-names text box inside the generated container of the field template
        /// named "ReverseNames" and focuses it after a 50 timeout through UIHelper.SetTimeout. When
        /// the view, template, container or named child is missing, nothing is focused.
        /// </summary>
        private void FocusReverseNameBox(bool confidential = false)
        {
            var controlToFocus = "ReverseNamesTextBox";
            if (confidential) controlToFocus = "ReverseNamesConfTextBox";

            if (IndexView != null)
            {
                var idxView = IndexView.IndexFieldPresenter;
                var templateView = DocumentTypeFieldView.FirstOrDefault(x => x.FieldName == "ReverseNames");
                if (templateView != null)
                {
                    // The container is looked up from IndexFieldPresenter's generator, so the
                    // field must already have been realised by the view for a box to be found.
                    var cp = idxView.ItemContainerGenerator.ContainerFromItem(templateView) as ContentPresenter;
                    var txt = UIHelper.FindVisualChildByName<TextBox>(cp, controlToFocus);
                    if (txt != null)
                    {
                        UIHelper.SetTimeout(50, () => txt.Focus());
                    }
                }
            }
        }

    
        
        /// <summary>
        /// Same lookup as FocusReverseNameBox, applied to the TransferTaxNumber field and its
        /// regular or confidential text box.
        /// </summary>
        private void FocusTransferTaxNumberBox(bool confidential = false)
        {
            var controlToFocus = "TransferTaxTextBox";
            if (confidential) controlToFocus = "TransferTaxConfTextBox";

            if (IndexView != null)
            {
                var idxView = IndexView.IndexFieldPresenter;
                var templateView = DocumentTypeFieldView.FirstOrDefault(x => x.FieldName == "TransferTaxNumber");
                if (templateView != null)
                {
                    var cp = idxView.ItemContainerGenerator.ContainerFromItem(templateView) as ContentPresenter;
                    var txt = UIHelper.FindVisualChildByName<TextBox>(cp, controlToFocus);
                    if (txt != null)
                    {
                        UIHelper.SetTimeout(50, () => txt.Focus());
                    }
                }
            }
        }

        public TextWrapping LegalTextWrapping
        {
            get
            {
                // Read from settings on every get. No property-changed notification is raised for
                // it in this code.
                return Main.Instance().GetSettingValue.IndexLegalGroupGridTextWrapping ? TextWrapping.Wrap : TextWrapping.NoWrap;
            }
        }

        public IndexLegalField CurrentLegal
        {
            get { return _currentLegal; }
            set
            {
                _currentLegal = value;

                RaisePropertyChanged(() => CurrentLegal);
            }
        }
        /// <summary>
        /// Prepares and returns the current document itself, not a copy, or null when there is
        /// none. Before returning, it refreshes legal formulas and group flags.
        /// </summary>
        public IndexField GetIndexField()
        {
            if (_doc != null)
            {
                var docLegal = "";
                var docType = GetDocumentType();
                // Stays empty when the document type cannot be found, and that empty formula is
                // what UpdateCollectionItems receives.
                if (docType != null) docLegal = docType.DocLegalFormula;
                // Only legals with a positive TemplateId are linked to their own document type. A
                // legal whose type lookup returns null keeps its previous formula and type.
                foreach (var item in _doc.Legals.Where(t => t.TemplateId > 0))
                {
                    docType = Main.GetDocumentTypeByID(item.TemplateId);
                    if (docType != null)
                    {
                        item.TemplateFormula = docType.DocLegalFormula;
                        item.TemplateDocType = docType;
                    }
                }

                _doc.UpdateCollectionItems(docLegal, Main.Instance().GetSettingValue.EmptyLegalRule);
                _doc.ShowAllGroups = SelectedGroup != null ? SelectedGroup.AllGroup : false;
                // Groups has more than two entries only when there are several positive groups.
                // For example, groups 1 and 2 produce three entries: the extra first entry plus 1
                // and 2. A single group produces one entry.
                _doc.HasMultipleGroups = Groups.Count > 2;
            }
            var indexField = _doc;
            return indexField;
        }
        /// <summary>
        /// Looks up the current document's type by its DocumentTypeID, returning null when no
        /// document is loaded.
        /// </summary>
        public DocumentType GetDocumentType()
        {
            if (_doc == null) return null;
            return Main.GetDocumentTypeByID(_doc.DocumentTypeID);
        }

        public DocLinkNamePull DocLinkNamePull
        {
            get
            {
                // When pulling in verify is not allowed, verify mode or an already verified
                // document blocks pulling before the document type is consulted. Doc is only read
                // inside this branch.
                if (Main.Instance().GetSettingValue.AllowPullingDocLinkNamesAndLegalsInVerify == false)
                {
                    if (Doc.IsVerifyMode || (Doc.Document != null && Doc.Document.IsVerified()))
                        return DocLinkNamePull.DontPullNames; //never pull names in verify mode
                }

                DocumentType docType = GetDocumentType();
                if (docType == null) return DocLinkNamePull.DontPullNames;
                // Maps the document type's stored code to the pull option. Codes outside 0 to 6,
                // and a missing document type, both mean no pulling.
                switch (docType.DocLinkNamePull)
                {
                    case 0: return DocLinkNamePull.DontPullNames;        
                    case 1: return DocLinkNamePull.BothNamesAndSwap;      
                    case 2: return DocLinkNamePull.BothNames;             
                    case 3: return DocLinkNamePull.DirectNamesAndSwap;    
                    case 4: return DocLinkNamePull.DirectNames;           
                    case 5: return DocLinkNamePull.ReverseNamesAndSwap;   
                    case 6: return DocLinkNamePull.ReverseNames;
                    default:
                        return DocLinkNamePull.DontPullNames;
                }

            }
        }

        public bool DocLinkPullLegal
        {
            get
            {
                // Same verify gate as DocLinkNamePull, applied to legals.
                if (Main.Instance().GetSettingValue.AllowPullingDocLinkNamesAndLegalsInVerify == false)
                {
                    if (Doc.IsVerifyMode || (Doc.Document != null && Doc.Document.IsVerified()))
                        return false; //never pull legals in verify mode
                }
                DocumentType docType = GetDocumentType();
                if (docType == null) return false;
                // Legals are pulled only when the document type's flag is exactly true.
                return docType.DocLinkPullLegal == true;
            }
        }

        /// <summary>
        /// Builds a new list snapshot of the field view on every get.
        /// </summary>
        public List<DocumentTypeField> ComboValues { get { return DocumentTypeFieldView.ToList(); } }
        #endregion

        #region Properties
        public bool ReadOnlyOverride
        {
            // An unset override counts as not read-only.
            get { return _readOnlyOverride != null ? _readOnlyOverride.Value : false; }
            set
            {
                _readOnlyOverride = value;
                RaisePropertyChanged(() => EnabledOverride);
                RaisePropertyChanged(() => ReadOnly);
                RaisePropertyChanged(() => IsEnabled);
                // Raising Self forces bindings that take the whole view model, usually through a
                // converter, to re-evaluate after the override changes.
                RaisePropertyChanged(() => Self);
                RaisePropertyChanged(() => ConfidentialVisibility);
            }
        }
        public ViewModelIndexFields Self { get { return this; } }
        public bool EnabledOverride { get { return !ReadOnlyOverride; } }
        /// <summary>
        /// Gets whether controls are editable.
        /// </summary>
        public bool IsEnabled => !ReadOnly;

        /// <summary>
        /// Returns the visibility of the validation error buttons
        /// </summary>
        public Visibility ValidationVisible => !(!VerifyingMode && !IndexMode) ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Returns the visibility of the controls in index which are marked as visible in verify.
        /// If not fancy queue mode, show them always. PageCount.
        /// </summary>
        public Visibility NotValidationVisiblePageCount
        {
            get
            {
                // Back-post mode always shows the field, ahead of both the setting and the mode
                // check.
                if (BackPostMode)
                {
                    return Visibility.Visible;
                }

                if (Main.Instance().GetSettingValue.ShowInIndexVerifyQueuePageCount)
                    return Visibility.Visible;
                // Without the setting, the field is shown exactly when the validation buttons are
                // hidden.
                return ValidationVisible == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns the visibility of the controls in index which are marked as visible in verify.
        /// If not fancy queue mode, show them always. AbstractCount.
        /// </summary>
        public Visibility NotValidationVisibleAbstractCount
        {
            get
            {
                if (BackPostMode)
                {
                    return Visibility.Visible;
                }

                // Same order as the page count field: back-post mode first, then this field's own
                // setting, then the inverse of ValidationVisible.
                if (Main.Instance().GetSettingValue.ShowInIndexVerifyQueueAbstractCount)
                    return Visibility.Visible;
                return ValidationVisible == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns the visibility of the controls in index which are marked as visible in verify.
        /// If not fancy queue mode, show them always. ItemCount1.
        /// </summary>
        public Visibility NotValidationVisibleItemCount1
        {
            get
            {
                if (BackPostMode)
                {
                    return Visibility.Visible;
                }

                // Each NotValidationVisible property differs only in the setting it reads, here
                // the one for ItemCount1.
                if (Main.Instance().GetSettingValue.ShowInIndexVerifyQueueItemCount1)
                    return Visibility.Visible;
                return ValidationVisible == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns the visibility of the controls in index which are marked as visible in verify.
        /// If not fancy queue mode, show them always. ItemCount2.
        /// </summary>
        public Visibility NotValidationVisibleItemCount2
        {
            get
            {
                if (BackPostMode)
                {
                    return Visibility.Visible;
                }

                if (Main.Instance().GetSettingValue.ShowInIndexVerifyQueueItemCount2)
                    return Visibility.Visible;
                return ValidationVisible == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns the visibility of the controls in index which are marked as visible in verify.
        /// If not fancy queue mode, show them always. TransferFormPageCount.
        /// </summary>
        public Visibility NotValidationVisibleTransferFormPageCount
        {
            get
            {
                if (BackPostMode)
                {
                    return Visibility.Visible;
                }

                // With the setting off and verify or index mode on, the transfer form page count
                // is collapsed.
                if (Main.Instance().GetSettingValue.ShowInIndexVerifyQueueTransferFormPageCount)
                    return Visibility.Visible;
                return ValidationVisible == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns the visibility of the controls in index which are marked as visible in verify.
        /// If not fancy queue mode, show them always. NumberField75.
        /// </summary>
        public Visibility NotValidationVisibleNumberField75
        {
            get
            {
                if (BackPostMode)
                {
                    return Visibility.Visible;
                }

                if (Main.Instance().GetSettingValue.ShowInIndexVerifyQueueNumberField75)
                    return Visibility.Visible;
                return ValidationVisible == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns the visibility of the controls in index which are marked as visible in verify.
        /// If not fancy queue mode, show them always. NumberField76.
        /// </summary>
        public Visibility NotValidationVisibleNumberField76
        {
            get
            {
                if (BackPostMode)
                {
                    return Visibility.Visible;
                }

                // NumberField76 follows the same three-step order as the other
                // NotValidationVisible fields.
                if (Main.Instance().GetSettingValue.ShowInIndexVerifyQueueNumberField76)
                    return Visibility.Visible;
                return ValidationVisible == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns the visibility of the controls in index which are marked as visible in verify.
        /// If not fancy queue mode, show them always. NumberField80.
        /// </summary>
        public Visibility NotValidationVisibleNumberField80
        {
            get
            {
                if (BackPostMode)
                {
                    return Visibility.Visible;
                }

                if (Main.Instance().GetSettingValue.ShowInIndexVerifyQueueNumberField80)
                    return Visibility.Visible;
                return ValidationVisible == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Read-only when there is no document, when the document is an image, or when the override
        /// is set.
        /// </summary>
        public bool ReadOnly => (_doc == null || _doc.Category == DocCategory.Image) || ReadOnlyOverride;
        public Visibility HasDocument => Doc == null ? Visibility.Collapsed : Visibility.Visible;


        /// <summary>
        /// Gets or sets the doc.
        /// </summary>
        public IndexField Doc
        {
            get { return _doc; }
            set
            {
                // _changingDoc stays true for the whole swap, so handlers that check it can tell
                // the document is being replaced.
                _changingDoc = true;
                if (_doc != null)
                {
                    // Handlers are detached from the old document and from each legal, direct
                    // name, reverse name and doc link. Without this, a discarded document would
                    // still call ValidationChanged.
                    _doc.ValidationChanged -= ValidationChanged;
                    foreach (var item in _doc.Legals)
                    {
                        item.ValidationChanged -= ValidationChanged;
                    }
                    foreach (var item in _doc.DirectNames)
                    {
                        item.ValidationChanged -= ValidationChanged;
                    }
                    foreach (var item in _doc.ReverseNames)
                    {
                        item.ValidationChanged -= ValidationChanged;
                    }
                    foreach (var item in _doc.DocLinks)
                        item.ValidationChanged -= ValidationChanged;
                    _dNFullName = "";
                    // Both name buffers are cleared so typed text does not carry over to the next
                    // document.
                    _RNFullName = "";
                }

                if (value != null)
                {
                    // Only the items present at this moment are subscribed by this setter.
                    value.ValidationChanged += ValidationChanged;
                    foreach (var item in value.Legals)
                    {
                        item.ValidationChanged += ValidationChanged;
                    }
                    foreach (var item in value.DirectNames)
                    {
                        item.ValidationChanged += ValidationChanged;
                    }
                    foreach (var item in value.ReverseNames)
                    {
                        item.ValidationChanged += ValidationChanged;
                    }
                    foreach (var item in value.DocLinks)
                        item.ValidationChanged += ValidationChanged;
                }
                if (_doc == null || value == null || _doc.Category != value.Category)
                {
                    _documentTypes = null;
                }
                _doc = value;
                if (_doc != null)
                {
                    // The new document takes on the view model's current modes and edit permission
                    // before the selections are refreshed.
                    _doc.IsVerifyMode = VerifyingMode;
                    _doc.IsIndexMode = IndexMode;
                    _doc.AllowEditing = Enabled;
                }
                UpdateCurrentDirectName();
                UpdateCurrentReverseName();
                UpdateCurrentLegalText();
                // The first doc link becomes current, or none when the document has no links.
                if (_doc != null && _doc.DocLinks.Count > 0) CurrentDocLink = _doc.DocLinks[0];
                else CurrentDocLink = null;
                _documentTypes = null;
                RaisePropertyChanged(() => DocumentTypes);
                TriggerUpdateDoc();
                RaisePropertyChanged(() => HasDocument);
                RaisePropertyChanged(() => ReadOnly);
                RaisePropertyChanged(() => IsEnabled);
                // The field template view is rebuilt for the new document. The focus helpers
                // search this view by field name.
                DocumentTypeFieldView = GetDocumentTypeFieldView(0);
                RaisePropertyChanged(() => BackColor);
                RaisePropertyChanged(() => IndexingIsEnabled);
                RaisePropertyChanged(() => DocumentTypesComboVisibility);
                RaisePropertyChanged(() => DocumentTypesTextVisibility);
                RaisePropertyChanged(() => BlindKeyDocumentTypesComboVisibility);
                RaisePropertyChanged(() => NotBlindKeyDocumentTypesComboVisibility);
                RaisePropertyChanged(() => GroupLegal);
                RaisePropertyChanged(() => ShowIndexGrouping);
                _orderDocuments = null;
                // Passport age acknowledgements are reset so their prompts apply afresh to the new
                // document.
                _hasPassportDOBUnder16BeenAcknowledged = false;
                _hasPassportDOBUnder18BeenAcknowledged = false;
                _hasPassportDOBOver18BeenAcknowledged = false;
                _hasPassportDOBOver65BeenAcknowledged = false;

                // Groups are rebuilt after every property above has been updated, and the
                // transaction alert is added last.
                UpdateGroups();
                AddTransactionAlert();
                _changingDoc = false;
            }
        }
        #endregion
        #region Validation
        public void UpdateEditability()
        {
            RaisePropertyChanged(() => IndexingIsEnabled);
        }

        /// <summary>
        /// Called after doc is assigned, build the group collection from the indexfield for indextype child multiple = false.
        /// </summary>
        private void UpdateGroups()
        {
            // Nothing is rebuilt without a document or when grouping is not shown, so Groups then
            // keeps its previous contents.
            if (Doc == null || !ShowIndexGrouping) return;

            // Collects the distinct group numbers used by direct names, reverse names, legals and
            // doc links. Group 0 is collected here but dropped from the list further down.
            var groupsList = new List<int>();
            foreach (var item in Doc.DirectNames)
            {
                if (!groupsList.Contains(item.GroupNumber)) groupsList.Add(item.GroupNumber);
            }
            foreach (var item in Doc.ReverseNames)
            {
                if (!groupsList.Contains(item.GroupNumber)) groupsList.Add(item.GroupNumber);
            }
            foreach (var item in Doc.Legals)
            {
                if (!groupsList.Contains(item.GroupNumber)) groupsList.Add(item.GroupNumber);
            }
            foreach (var item in Doc.DocLinks)
            {
                if (!groupsList.Contains(item.GroupNumber)) groupsList.Add(item.GroupNumber);
            }
            Groups.Clear();
            // The collection is cleared, then its backing field is reset and a new collection
            // assigned, so bindings pick up a fresh instance.
            _groups = null;
            Groups = new ObservableCollection<IndexGroup>();
            //add the "all" item
            if (groupsList.Count(t => t > 0) == 0) //no groups we will start at group 1, key in gets added to group 1
            {
                // With no positive group numbers the list gets group 1 alone, so new entries have
                // a group to go into.
                Groups.Add(new IndexGroup() { GroupNumber = 1 });
            }
            else if (groupsList.Count(t => t > 0) > 1) //has groups and we are to show all
            {
                // Added first when more than one positive group exists. A single positive group
                // gets no extra entry.
                Groups.Add(new IndexGroup() { GroupNumber = 8675309 });
            }
            // Positive group numbers are added in ascending order. For example, {0, 3, 1} gives
            // the extra first entry, then 1, then 3.
            foreach (var g in groupsList.Where(t => t > 0).OrderBy(t => t).ToList())
            {
                Groups.Add(new IndexGroup() { GroupNumber = g });
            }
            // Every case above adds at least one entry, and the first entry is selected, which is
            // the extra entry whenever there are several groups.
            if (Groups.Count == 1) SelectedGroup = Groups[0];
            else if (Groups.Count > 1)
            {
                SelectedGroup = Groups[0];
            }
            else SelectedGroup = null;
        }

        /// <summary>
        /// Group columns in the legal grid are shown only while the selected group is the
        /// all-groups entry.
        /// </summary>
        public bool ShowLegalGroupColumns => SelectedGroup != null && SelectedGroup.AllGroup;

        #endregion
    }
}

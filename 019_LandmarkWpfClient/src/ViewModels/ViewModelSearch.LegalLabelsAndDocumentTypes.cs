/*
 * Supplies the search screen's bindable state for legal-description inputs, document-type filters,
 * paging and the image preview, as one part of the search view model. The legal-field visibility
 * properties return the strings "Visible" or "Collapsed". Each one tests DocLegalFields, a lazily
 * built lower-cased list of the client's search fields, so the screen shows only the legal inputs
 * that are configured, and chronicle mode hides whole search sections. Document-type lists,
 * checkbox selections, groups and books are built once on first read from the shared Main catalogs
 * and cached in fields. Choosing a type in SelectedDocumentType rebuilds SearchDocument's index
 * field and pushes it into the index-fields view model hosted by the search view. Choosing a group
 * rewrites which items of DocTypeSelected are checked and the SelectedDocTypes summary text.
 */
namespace Landmark.Wpf.Client.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business;
    using Landmark.Wpf.Client;
    using Landmark.Wpf.Client.ImageViewer;
    using Landmark.Wpf.Client.Services;
    using Landmark.Wpf.Client.ViewModel;
    using Landmark.Wpf.Client.ViewModels.Index;
    using Landmark.Wpf.Client.Views;
    using Landmark.Wpf.Client.Views.Index;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;

    using static Landmark.Domain.MainModule.Entities.StringExtensions;

    public partial class ViewModelSearch : ViewModelBase
    {
        // =================================================================================
        // VARIABLES
        #region VARIABLES

        private DocumentType _selectedDocumentType;

        #endregion VARIABLES

        // =================================================================================
        // Search "UI" Custom functions

        string GetRandomImage()
        {
            String basePath = @"S:\Software\Landmark\Sample Images\";
            String imgFile = "";

            // _lastimg walks 0 to 4 and wraps: at 5 or more it is reset to 0 before the switch, so
            // successive calls return deed, mortgage, aff, export2, the blank multi-page sample,
            // then deed again. A negative value falls through to the default name.
            if (_lastimg > 4) _lastimg = 0;

            switch (_lastimg)
            {
                case 0:
                    imgFile = "deed.tif";
                    break;

                case 1:
                    imgFile = "mortgage.tif";
                    break;

                case 2:
                    imgFile = "aff.tif";
                    break;

                case 3:
                    imgFile = "export2.tif";
                    break;

                default:
                    imgFile = "multisample_blank.tif";
                    break;

            }

            // Incremented after the choice so the next call moves to the following file; the check
            // above wraps it once it passes 4.
            _lastimg++;

            // Plain concatenation, which works because basePath already ends in a backslash.
            return basePath + imgFile;
        }

        public void SearchRowIsSelected(long docID)
        {
            // Nothing is fetched while the preview pane is hidden, so selecting rows costs no
            // service calls in that state.
            if (ImagePreviewNotVisible) return;

            if (ImageViewer != null)
            {
                // IsBusy is set around the service calls and cleared in finally, so the busy
                // indicator (see BusyVisible) drops even when GetDocumentById or the page fetch
                // throws.
                IsBusy = true;
                try
                {
                    Document doc = Main.Instance().OrderService.GetDocumentById(docID);
                    // An id that returns no document leaves the viewer showing whatever it already
                    // had.
                    if (doc != null)
                    {
                        // Pages are requested in the viewer's current image type from the index
                        // location, with the remaining arguments passed as zeros, an empty string
                        // and null; the document's own save format goes to the viewer alongside
                        // the pages.
                        ImageViewer.LoadDocument(
                                    Main.Instance().OrderService.GetDocumentImagePages(doc, (int)ImageViewer.ImageType, ImageRequestLocation.Index, 0, 0, "", null),
                                    doc.ImagesSaveFormat);
                    }
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        private void UnSelectAll()
        {
            // Clears the Selected flag on every result row; SearchResult has to be assigned before
            // this runs, since iterating a null collection throws.
            foreach (var s in this.SearchResult)
                s.Selected = false;
        }

        /// <summary>
        /// Result rows shown in the grid; SearchGridVisible and DataPagerVisibility both read its
        /// Count.
        /// </summary>
        public ObservableCollection<SearchResult> SearchResult { get; set; }

        // =================================================================================
        // Search "UI" Custom public properties

        public int PageIndex
        {
            get
            {
                return _pageIndex;
            }
            set
            {
                // The setter raises the change notification on every assignment, even when the
                // value is unchanged.
                _pageIndex = value;
                RaisePropertyChanged(() => PageIndex);
            }
        }

        public ICommand GoHomeCommand
        {
            // A new command object is created on each read; it only wraps GoHome.
            get { return new SimpleDelegateCommand(GoHome); }
        }
        public void GoHome()
        {
            Main.LogInfo("GoHome");
            // The target view is named by its full type-name string rather than by a type
            // reference.
            NavigationController.NavigateToView(NavigationController.Workspace.Home, "Landmark.Wpf.Client.Views.HomeView");
        }

        public string DocLegalSearchVisible
        {
            get
            {
                // Chronicle mode hides this section regardless of the settings check; otherwise
                // ShowDocLegalSearch decides. The strings "Visible" and "Collapsed" convert to
                // Visibility when bound.
                return ChronicleMode ? "Collapsed" : ShowDocLegalSearch() ? "Visible" : "Collapsed";
            }
        }
        public string BasicLegalSearchVisible
        {
            get
            {
                // Same rule as DocLegalSearchVisible, with ShowBasicLegalSearch deciding outside
                // chronicle mode.
                return ChronicleMode ? "Collapsed" : ShowBasicLegalSearch() ? "Visible" : "Collapsed";
            }
        }
        public string MarriageSearchVisible
        {
            get
            {
                // Same rule again, with ShowMariageSearch deciding outside chronicle mode.
                return ChronicleMode ? "Collapsed" : ShowMariageSearch() ? "Visible" : "Collapsed";
            }
        }
        public bool ShowClientCaseNumberSearch
        {
            get
            {
                // In chronicle mode the client case number search is off whatever the setting
                // says.
                return ChronicleMode ? false : Main.Instance().GetSettingValue.ShowClientCaseNumberSearch;
            }
        }
        public List<string> DocLegalFields
        {
            get
            {
                // Built once and cached, so a later change to the client search fields setting is
                // not seen until _docLegalFields is cleared.
                if (_docLegalFields == null)
                {
                    _docLegalFields = new List<string>();

                    foreach (string s in Main.Instance().GetSettingValue.GetClientSearchFields())
                    {
                        // Lower-cased so the LV* properties can test with lower-case literals;
                        // only letter case is ignored, so spacing and punctuation in the setting
                        // names must match the literals exactly.
                        _docLegalFields.Add(s.ToLower());
                    }
                }
                return _docLegalFields;
            }
        }

        public string LVLotStatus
        {
            get
            {
                // Lot status needs three things at once: the setting enabling it in advanced legal
                // search, the "lot" field being configured, and LotStatus holding text. For
                // example, the setting on and "lot" present but LotStatus blank gives Collapsed.
                var dspl = Main.Instance().GetSettingValue.ShowLotStatusInAdvancedLegalSearch && DocLegalFields.Contains("lot") && !string.IsNullOrWhiteSpace(LotStatus);
                return dspl && !string.IsNullOrWhiteSpace(LotStatus) ? "Visible" : "Collapsed";
            }
        }
        public string LVLot
        {
            get
            {
                // Each LV* property follows this pattern: Visible exactly when its lower-case key
                // is in DocLegalFields, so a legal input appears only for clients whose settings
                // list it.
                return DocLegalFields.Contains("lot") ? "Visible" : "Collapsed";
            }
        }
        public string LVBlock
        {
            get
            {
                return DocLegalFields.Contains("block") ? "Visible" : "Collapsed";
            }
        }
        public string LVBuilding
        {
            get
            {
                return DocLegalFields.Contains("building") ? "Visible" : "Collapsed";
            }
        }
        public string LVComment
        {
            get
            {
                return DocLegalFields.Contains("comment") ? "Visible" : "Collapsed";
            }
        }
        public string LVUnit
        {
            get
            {
                return DocLegalFields.Contains("unit") ? "Visible" : "Collapsed";
            }
        }
        public string LVSubdivision
        {
            get
            {
                return DocLegalFields.Contains("subdivision") ? "Visible" : "Collapsed";
            }
        }
        public string LVSection
        {
            get
            {
                return DocLegalFields.Contains("section") ? "Visible" : "Collapsed";
            }
        }
        public string LVTownship
        {
            get
            {
                return DocLegalFields.Contains("township") ? "Visible" : "Collapsed";
            }
        }
        public string LVRange
        {
            get
            {
                // List.Contains compares whole strings with ordinal equality, so a stored entry
                // such as " range" with a leading space would leave this input collapsed.
                return DocLegalFields.Contains("range") ? "Visible" : "Collapsed";
            }
        }
        public string LVQuarter
        {
            get
            {
                return DocLegalFields.Contains("quarter") ? "Visible" : "Collapsed";
            }
        }
        public string LVAddressLine1
        {
            get
            {
                return DocLegalFields.Contains("addressline1") ? "Visible" : "Collapsed";
            }
        }
        public string LVFolioNumber
        {
            get
            {
                return DocLegalFields.Contains("folionumber") ? "Visible" : "Collapsed";
            }
        }
        public string LVAddressLine2
        {
            get
            {
                return DocLegalFields.Contains("addressline2") ? "Visible" : "Collapsed";
            }
        }
        public string LVFolioType
        {
            get
            {
                return DocLegalFields.Contains("foliotype") ? "Visible" : "Collapsed";
            }
        }
        public string LVStreetNumber
        {
            get
            {
                return DocLegalFields.Contains("streetnumber") ? "Visible" : "Collapsed";
            }
        }
        public string LVLandLot
        {
            get
            {
                return DocLegalFields.Contains("landlot") ? "Visible" : "Collapsed";
            }
        }
        public string LVStreetName
        {
            get
            {
                return DocLegalFields.Contains("streetname") ? "Visible" : "Collapsed";
            }
        }
        public string LVDistrict
        {
            get
            {
                return DocLegalFields.Contains("district") ? "Visible" : "Collapsed";
            }
        }
        public string LVStreetSuffix
        {
            get
            {
                return DocLegalFields.Contains("streetsuffix") ? "Visible" : "Collapsed";
            }
        }
        public string LVPropertySection
        {
            get
            {
                return DocLegalFields.Contains("propertysection") ? "Visible" : "Collapsed";
            }
        }
        public string LVStreetDirection
        {
            get
            {
                return DocLegalFields.Contains("streetdirection") ? "Visible" : "Collapsed";
            }
        }
        public string LVCondo
        {
            get
            {
                return DocLegalFields.Contains("condo") ? "Visible" : "Collapsed";
            }
        }
        public string LVCity
        {
            get
            {
                return DocLegalFields.Contains("city") ? "Visible" : "Collapsed";
            }
        }
        public string LVSUBID
        {
            get
            {
                // The lookup key is the lower-case "subid"; the upper-case property name plays no
                // part in the match.
                return DocLegalFields.Contains("subid") ? "Visible" : "Collapsed";
            }
        }
        public string LVState
        {
            get
            {
                return DocLegalFields.Contains("state") ? "Visible" : "Collapsed";
            }
        }
        public string LVPeriod
        {
            get
            {
                return DocLegalFields.Contains("period") ? "Visible" : "Collapsed";
            }
        }
        public string LVZip
        {
            get
            {
                return DocLegalFields.Contains("zip") ? "Visible" : "Collapsed";
            }
        }
        public string LVWeek
        {
            get
            {
                return DocLegalFields.Contains("week") ? "Visible" : "Collapsed";
            }
        }
        public string LVLegal
        {
            get
            {
                // Only the exact key "legal" counts here; "legaltitle" is a separate key checked
                // by LVLegalTitle, since Contains does not match prefixes.
                return DocLegalFields.Contains("legal") ? "Visible" : "Collapsed";
            }
        }
        public string LVApt
        {
            get
            {
                return DocLegalFields.Contains("apt") ? "Visible" : "Collapsed";
            }
        }

        public string LVDescription
        {
            get
            {
                return DocLegalFields.Contains("description") ? "Visible" : "Collapsed";
            }
        }

        public string LVTract
        {
            get
            {
                return DocLegalFields.Contains("tract") ? "Visible" : "Collapsed";
            }
        }
        public string LVPlatBook
        {
            get
            {
                return DocLegalFields.Contains("platbook") ? "Visible" : "Collapsed";
            }
        }
        public string LVPhase
        {
            get
            {
                return DocLegalFields.Contains("phase") ? "Visible" : "Collapsed";
            }
        }

        public string LVPlatPage
        {
            get
            {
                return DocLegalFields.Contains("platpage") ? "Visible" : "Collapsed";
            }
        }
        public string LVOwnerName
        {
            get
            {
                return DocLegalFields.Contains("ownername") ? "Visible" : "Collapsed";
            }
        }

        public string LVJurisdiction
        {
            get
            {
                return DocLegalFields.Contains("jurisdiction") ? "Visible" : "Collapsed";
            }
        }
        public string LVLevyCode
        {
            get
            {
                return DocLegalFields.Contains("levycode") ? "Visible" : "Collapsed";
            }
        }
        public string LVShortPlatNumber
        {
            get
            {
                return DocLegalFields.Contains("shortplatnumber") ? "Visible" : "Collapsed";
            }
        }
        public string LVRightOfWay
        {
            get
            {
                return DocLegalFields.Contains("rightofway") ? "Visible" : "Collapsed";
            }
        }
        public string LVEasement
        {
            get
            {
                return DocLegalFields.Contains("easement") ? "Visible" : "Collapsed";
            }
        }
        public string LVLegalTitle
        {
            get
            {
                return DocLegalFields.Contains("legaltitle") ? "Visible" : "Collapsed";
            }
        }
        public string LVOwnerAddress1
        {
            get
            {
                // Owner-address keys are distinct from the property-address keys above, so one
                // group can be shown without the other.
                return DocLegalFields.Contains("owneraddress1") ? "Visible" : "Collapsed";
            }
        }
        public string LVOwnerAddress2
        {
            get
            {
                return DocLegalFields.Contains("owneraddress2") ? "Visible" : "Collapsed";
            }
        }
        public string LVOwnerStreetNumber
        {
            get
            {
                return DocLegalFields.Contains("ownerstreetnumber") ? "Visible" : "Collapsed";
            }
        }
        public string LVOwnerStreetName
        {
            get
            {
                return DocLegalFields.Contains("ownerstreetname") ? "Visible" : "Collapsed";
            }
        }
        public string LVOwnerStreetSuffix
        {
            get
            {
                return DocLegalFields.Contains("ownerstreetsuffix") ? "Visible" : "Collapsed";
            }
        }
        public string LVOwnerStreetDirection
        {
            get
            {
                return DocLegalFields.Contains("ownerstreetdirection") ? "Visible" : "Collapsed";
            }
        }
        public string LVOwnerCity
        {
            get
            {
                return DocLegalFields.Contains("ownercity") ? "Visible" : "Collapsed";
            }
        }
        public string LVOwnerState
        {
            get
            {
                return DocLegalFields.Contains("ownerstate") ? "Visible" : "Collapsed";
            }
        }
        public string LVOwnerZip
        {
            get
            {
                return DocLegalFields.Contains("ownerzip") ? "Visible" : "Collapsed";
            }
        }
        public string LVTextField1
        {
            get
            {
                // The five generic text fields are toggled independently by the keys textfield1
                // through textfield5.
                return DocLegalFields.Contains("textfield1") ? "Visible" : "Collapsed";
            }
        }
        public string LVTextField2
        {
            get
            {
                return DocLegalFields.Contains("textfield2") ? "Visible" : "Collapsed";
            }
        }
        public string LVTextField3
        {
            get
            {
                return DocLegalFields.Contains("textfield3") ? "Visible" : "Collapsed";
            }
        }
        public string LVTextField4
        {
            get
            {
                return DocLegalFields.Contains("textfield4") ? "Visible" : "Collapsed";
            }
        }
        public string LVTextField5
        {
            get
            {
                return DocLegalFields.Contains("textfield5") ? "Visible" : "Collapsed";
            }
        }
        public string SearchGridVisible
        {
            get
            {
                // The grid is shown once there is at least one result row; this property also
                // reads SearchResult.Count, so SearchResult must be assigned first.
                return SearchResult.Count > 0 ? "Visible" : "Collapsed";
            }
        }

        public int FetchPages
        {
            get
            {
                // A positive _fetchPages wins; otherwise the filter's MaxResults is used, and with
                // no filter the result is 0. Example: _fetchPages 0 with MaxResults 500 gives 500,
                // while _fetchPages 25 gives 25 whatever the filter holds.
                return _fetchPages > 0 ? _fetchPages : _filter?.MaxResults ?? 0;
            }
            set
            {
                // The three visibility properties below are derived from _fetchPages, so their
                // notifications are raised here with FetchPages; without them those bindings would
                // keep their old values.
                _fetchPages = value;
                RaisePropertyChanged(() => FetchPages);
                RaisePropertyChanged(() => MaxResultsVisiblity);
                RaisePropertyChanged(() => DataPagerVisibility);
                RaisePropertyChanged(() => NotDataPagerVisible);
            }
        }

        public Visibility MaxResultsVisiblity
        {
            get
            {
                // The max-results input is offered only when paging is off, that is when
                // _fetchPages is 0 or less.
                return _fetchPages > 0 ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility DataPagerVisibility
        {
            get
            {
                // The pager needs both paging turned on and at least one result row; 25 pages with
                // an empty result still gives Collapsed.
                return _fetchPages > 0 && SearchResult.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public bool NotDataPagerVisible
        {
            get
            {
                // The inverse of DataPagerVisibility, exposed as a bool for bindings that want
                // true or false.
                return DataPagerVisibility != Visibility.Visible;
            }
        }

        public string BusyVisible
        {
            get
            {
                // Mirrors IsBusy as a visibility string.
                return IsBusy ? "Visible" : "Collapsed";
            }
        }

        public List<Query> Searches
        {
            get
            {
                if (_searches == null)
                {
                    // Keeps only queries whose QueryType is exactly the lower-case "search"; the
                    // list is cached after the first read.
                    _searches = Main.Queries.Where(t => t.QueryType == "search").ToList();
                }
                return _searches;
            }
        }

        public ObservableCollection<DocumentType> DocumentTypesM
        {
            get
            {
                // Cached miscellaneous-category types from the accessible set; DocTypeSelectedM
                // builds its checkbox list from this.
                if (_documentTypesM == null)
                    _documentTypesM = new ObservableCollection<DocumentType>(Main.AccessableDocumentTypes.Where(t => t.DocCategory == DocTypeCategory.Miscellaneous));

                return _documentTypesM;
            }
        }

        public ObservableCollection<DocumentType> DocumentTypes
        {
            get
            {
                // Includes the Land, Miscellaneous, Legal and Marriage categories but not Project,
                // so Project types never reach DocTypeSelected.
                if (_documentTypes == null)
                    _documentTypes = new ObservableCollection<DocumentType>(
                        Main.AccessableDocumentTypes.Where(t => t.DocCategory == DocTypeCategory.Land || t.DocCategory == DocTypeCategory.Miscellaneous || t.DocCategory == DocTypeCategory.Legal || t.DocCategory == DocTypeCategory.Marriage));

                return _documentTypes;
            }
        }

        public ObservableCollection<DocumentType> ActiveDocumentTypes
        {
            get
            {
                if (_activeDocumentTypes == null)
                {

                    // The mode is read only when the list is first built; a later switch of
                    // chronicle mode keeps the cached list.
                    if (Main.InChronicleMode)
                    {
                        // Chronicle mode offers active Land and Project types. A type with an
                        // empty RightName is open to every user; otherwise the user must hold that
                        // permission, with the name trimmed first. A null Active counts as
                        // inactive through GetValueOrDefault.
                        _activeDocumentTypes = new ObservableCollection<DocumentType>(
                                            Main
                                            .AccessableDocumentTypes
                                            .Where(t =>
                                                (t.Active.GetValueOrDefault() && (t.RightName.IsEmpty() || Main.DoesHavePermission(t.RightName.NullSafeTrim())) && (t.DocCategory == DocTypeCategory.Land || t.DocCategory == DocTypeCategory.Project)
                                                ))
                                            .OrderBy(t => t.Description)
                                            );
                    }
                    else
                    {
                        // Outside chronicle mode only active, permitted Project types are listed,
                        // ordered by description.
                        _activeDocumentTypes = new ObservableCollection<DocumentType>(
                                            (Main.AccessableDocumentTypes.Where(t => t.Active.GetValueOrDefault() && (t.RightName.IsEmpty() || Main.DoesHavePermission(t.RightName.NullSafeTrim())) && t.DocCategory == DocTypeCategory.Project))
                                            .OrderBy(t => t.Description)
                                            );
                    }
                }

                return _activeDocumentTypes;
            }
        }

        public DocumentType SelectedDocumentType
        {
            get
            {
                // With nothing chosen, the getter falls back to the first active type without
                // raising a change and without running the setter's index-field work.
                if (_selectedDocumentType == null && ActiveDocumentTypes != null && ActiveDocumentTypes.Count > 0)
                {
                    _selectedDocumentType = ActiveDocumentTypes[0];
                }

                return _selectedDocumentType;
            }
            set
            {
                _selectedDocumentType = value;
                RaisePropertyChanged(() => SelectedDocumentType);

                // If the view or its DataContext is null, vmIndex is null and only the field and
                // notification change; a DataContext of any other type makes the cast throw.
                ViewModelIndexFields vmIndex = (ViewModelIndexFields)GetIndexFieldsView()?.DataContext;
                if (vmIndex != null)
                {
                    // A cleared selection stores type id 0 on the search document.
                    if (_selectedDocumentType == null)
                        SearchDocument.DocumentTypeId = 0;
                    else
                        SearchDocument.DocumentTypeId = _selectedDocumentType.Id;

                    SearchDocument.DocumentType = _selectedDocumentType;
                    // SearchField is rebuilt from the search document using the project-search
                    // multi and text defaults from settings, and it then replaces the document
                    // held by the index view model.
                    SearchField = SearchDocument.GetIndexField(null, null, true, Main.Instance().GetSettingValue.ProjectSearchMultiDefault, Main.Instance().GetSettingValue.ProjectSearchTextDefault);
                    // ShowDocTypeCombo is turned off while Doc is swapped, turned on for the focus
                    // step below, and turned off again at the end.
                    vmIndex.ShowDocTypeCombo = false;
                    vmIndex.Doc = SearchField;

                    if (_selectedDocumentType != null)
                    {
                        foreach (var item in vmIndex.Doc.Legals)
                        {
                            // A legal row that points at a template type gets that type loaded
                            // when its TemplateDocType is missing or stale (its Id differs from
                            // TemplateId), and its formula is copied from that type; rows with
                            // TemplateId 0 or less are left as they are.
                            if (item.TemplateId > 0 && (item.TemplateDocType == null || item.TemplateDocType.Id != item.TemplateId))
                            {
                                item.TemplateDocType = Main.GetDocumentTypeByID(item.TemplateId);
                                item.TemplateFormula = item.TemplateDocType.DocLegalFormula;
                            }
                        }
                        // The collection items are then refreshed from the selected type's legal
                        // formula and the EmptyLegalRule setting.
                        vmIndex.Doc.UpdateCollectionItems(_selectedDocumentType.DocLegalFormula, Main.Instance().GetSettingValue.EmptyLegalRule);
                            
                    }
                    Main.SetDocTypeDescriptionInDoclinks(vmIndex.Doc);
                    vmIndex.SearchMode = true;
                    vmIndex.ShowDocTypeCombo = true;
                    // The combo box is focused and, if focus actually took, a Tab press and
                    // release are sent through keybd_event so focus moves on to the next control.
                    GetIndexFieldsView().cboDocumentTypes.Focus();
                    if (GetIndexFieldsView().cboDocumentTypes.IsFocused)
                    {
                        keybd_event(VK_TAB, 0x45, 0, (UIntPtr)0);
                        keybd_event(VK_TAB, 0x45, KEYEVENTF_KEYUP, (UIntPtr)0);
                    }
                    vmIndex.ShowDocTypeCombo = false;

                }
            }
        }

        public Document SearchDocument
        {
            get
            {
                // Created with Document.CreateNew on first read, so the getter returns null only
                // if null is assigned through the setter.
                if (_searchDocument == null)
                    _searchDocument = Document.CreateNew();

                return _searchDocument;
            }
            set
            {
                _searchDocument = value;
                RaisePropertyChanged(() => SearchDocument);
            }
        }

        public IndexField SearchField
        {
            get
            {
                return _searchField;
            }
            set
            {
                _searchField = value;
                RaisePropertyChanged<IndexField>(() => SearchField);
            }
        }

        IndexFieldsView GetIndexFieldsView()
        {
            // Looked up afresh at each use in SelectedDocumentType rather than held in a field.
            return SearchView.Getinstance().IndexFieldsView;
        }

        public ObservableCollection<Book> BookTypes
        {
            get
            {
                // Accessible books ordered by description, cached on first read.
                if (_bookTypes == null)
                    _bookTypes = new ObservableCollection<Book>(
                                    Main.AccessableBooks.OrderBy(t => t.Description));

                return _bookTypes;
            }
        }

        public Book SelectedBook
        {
            get
            {
                return _selectedBook;
            }
            set
            {
                _selectedBook = value;
                RaisePropertyChanged(() => SelectedBook);
            }
        }

        public DocumentGroup SelectedDocumentGroup
        {
            get
            {

                return _selectedDocumentGroup;
            }
            set
            {
                _selectedDocumentGroup = value;
                if (value != null)
                {
                    // DocumentTypeIds is a comma-separated id list, and its pieces are compared
                    // exactly to each Id.ToString(). For example, "12, 15" splits into "12" and "
                    // 15", so only type 12 is checked.
                    string[] groupTypeIds = _selectedDocumentGroup.DocumentTypeIds.Split(',');
                    // All checks are cleared first so that the group replaces the earlier
                    // selection instead of adding to it.
                    foreach (var item in DocTypeSelected)
                    {
                        item.IsChecked = false;
                    }

                    foreach (var item in DocTypeSelected)
                    {
                        foreach (var groupTypeId in groupTypeIds)
                        {
                            if (item.Id.ToString() == groupTypeId)
                                item.IsChecked = true;
                        }
                    }

                    // Codes of the checked types are joined with ", " in list order, so checked
                    // codes D and M give "D, M". With none checked the summary becomes "ALL",
                    // which ResetVisible treats as no filter.
                    string selectedCodes = "";
                    foreach (var item in DocTypeSelected)
                    {
                        if (item.IsChecked)
                        {
                            if (selectedCodes != "") selectedCodes += ", ";
                            selectedCodes += item.Code;
                        }
                    }
                    if (selectedCodes == "") selectedCodes = "ALL";
                    SelectedDocTypes = selectedCodes;
                }
                // Both notifications are raised even when value is null; in that case the checks
                // and the summary stay as they were.
                RaisePropertyChanged(() => SelectedDocumentGroup);
                RaisePropertyChanged(() => DocTypeSelected);
            }
        }

        public ObservableCollection<DocumentGroup> DocumentGroups
        {
            get
            {
                if (_documentGroup == null)
                {
                    _documentGroup = new ObservableCollection<DocumentGroup>(
                                Main.DocumentGroups.OrderBy(t => t.Description));

                    foreach (var item in _documentGroup)
                    {
                        // The first group whose description is null, empty or whitespace becomes
                        // the selected group, which runs the setter and checks that group's types.
                        if ((item.Description ?? "").Trim().ToLower() == "")
                        {
                            SelectedDocumentGroup = item;
                            break;
                        }
                    }
                }
                return _documentGroup;
            }
        }

        public ICommand ResetSelectedDocTypesMCommand
        {
            get { return new SimpleDelegateCommand(ResetSelectedDocTypesM); }
        }

        public void ResetSelectedDocTypesM()
        {
            // Clears every miscellaneous check and sets the summary back to "ALL"; the
            // SelectedDocTypesM notification is raised before that assignment.
            foreach (var item in DocTypeSelectedM)
            {
                item.IsChecked = false;                
            }
            RaisePropertyChanged(() => SelectedDocTypesM);
            SelectedDocTypesM = "ALL";
        }
        public ICommand ResetSelectedDocTypesCommand
        {
            get { return new SimpleDelegateCommand(ResetSelectedDocTypes); }
        }
        public void ResetSelectedDocTypes()
        {
            // Unchecks every type, then selects the blank-description group if one exists, which
            // re-checks its types through the setter. It then sets the group to null, which leaves
            // the checks untouched, and finally sets the summary to "ALL".
            foreach (var item in DocTypeSelected)
            {
                item.IsChecked = false;                    
            }
            foreach (var item in DocumentGroups)
            {
                if ((item.Description ?? "").Trim().ToLower() == "")
                {
                    SelectedDocumentGroup = item;
                    break;
                }
            }
            SelectedDocumentGroup = null;
            RaisePropertyChanged(() => SelectedDocTypes);
            SelectedDocTypes = "ALL";

        }

        public string ResetVisibleM
        {
            get
            {
                // "ALL" marks the absence of a miscellaneous type filter; any other summary shows
                // the reset control.
                return SelectedDocTypesM != "ALL" ? "Visible" : "Collapsed";
            }
        }

        public string ResetVisible
        {
            get
            {
                // Same rule for the main type summary: the reset control is visible whenever
                // SelectedDocTypes is anything other than "ALL".
                return SelectedDocTypes != "ALL" ? "Visible" : "Collapsed";
            }
        }

        public ObservableCollection<DocTypeSelection> DocTypeSelected
        {
            get
            {
                if (_docTypeSelected == null)
                {
                    _docTypeSelected = new ObservableCollection<DocTypeSelection>();
                    // Built once from DocumentTypes and ordered by code with hyphens ignored, so
                    // "A-B" sorts as "AB"; each item starts with Selected false.
                    foreach (var d in DocumentTypes.OrderBy(t => t.Code.Replace("-", string.Empty)))
                    {
                        _docTypeSelected.Add(new DocTypeSelection { Description = d.Description, Code = d.Code, Selected = false, Id = d.Id });
                    }
                }
                return _docTypeSelected;
            }
        }

        public ObservableCollection<DocTypeSelection> DocTypeSelectedM
        {
            get
            {
                if (_docTypeSelectedM == null)
                {
                    _docTypeSelectedM = new ObservableCollection<DocTypeSelection>();
                    // DocumentTypesM is already limited to miscellaneous types by DocCategory;
                    // this also requires the numeric Category to equal the Miscellaneous value,
                    // then orders by CodeDesc.
                    foreach (var d in DocumentTypesM.Where(t => t.Category == (int)DocTypeCategory.Miscellaneous).OrderBy(t => t.CodeDesc))
                    {
                        _docTypeSelectedM.Add(new DocTypeSelection { Description = d.Description, Code = d.Code, Selected = false, Id = d.Id });
                    }
                }
                return _docTypeSelectedM;
            }
        }
    }
}

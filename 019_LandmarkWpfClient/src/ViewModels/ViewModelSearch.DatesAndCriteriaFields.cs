/*
 * Backs the search form with its date range, document-type filters, criteria fields and
 * image-preview layout. Date shortcuts set StartDate and EndDate, and also the nullable StartMDate
 * and EndMDate when TabIndex is 10. The two document-type dialogs store the list they return and
 * show the checked codes as one comma-joined string, or "ALL" when none is checked.
 * SelectDocTypesByHand goes the other way and parses a typed string back into checked flags.
 * Setting CurrentItem marks the selected row, publishes SearchRowSelected and calls
 * SearchRowIsSelected; ShowImagePreview also calls SearchRowIsSelected for the current item after
 * it reshapes the layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Properties;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Search;
using Landmark.Wpf.Client.Views;

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelSearch : ViewModelBase
    {
        #region DateFields

        /// <summary>
        /// Sets the end to the current moment and the start 30 days earlier, keeping the time of
        /// day. For example, an end of 10:15 on one day gives a start of 10:15 thirty days before
        /// it.
        /// </summary>
        public void ThirtyDays()
        {
            EndDate = DateTime.Now;
            // Derived from the EndDate just assigned, so both ends of the range come from one
            // reading of the clock.
            StartDate = EndDate.AddDays(-30);

            // Only when TabIndex is 10 do the M dates follow the shortcut; on any other tab they
            // keep their values.
            if (TabIndex == 10)
            {
                EndMDate = DateTime.Now;
                // StartMDate is computed from EndDate rather than EndMDate, so it equals StartDate
                // exactly.
                StartMDate = EndDate.AddDays(-30);
            }
        }

        /// <summary>
        /// The expression body builds a new command object every time the property is read.
        /// </summary>
        public ICommand NinetyDaysCommand => new SimpleDelegateCommand(NinetyDays);

        public void NinetyDays()
        {
            EndDate = DateTime.Now;
            StartDate = EndDate.AddDays(-90);

            // As in ThirtyDays, the M dates change only when TabIndex is 10, and StartMDate is
            // taken from EndDate.
            if (TabIndex == 10)
            {
                EndMDate = DateTime.Now;
                StartMDate = EndDate.AddDays(-90);
            }
        }

        public ICommand TodayCommand => new SimpleDelegateCommand(Today);

        /// <summary>
        /// Moves only the start of the range to now and leaves the end date as it was.
        /// </summary>
        public void Today()
        {
            StartDate = DateTime.Now;
            if (TabIndex == 10) StartMDate = DateTime.Now;
        }

        public ICommand OldestDateCommand => new SimpleDelegateCommand(OldestDate);

        /// <summary>
        /// Copies _oldestDate into the start date and, when TabIndex is 10, into StartMDate; the
        /// end date is not touched.
        /// </summary>
        public void OldestDate()
        {
            StartDate = _oldestDate;
            if (TabIndex == 10) StartMDate = _oldestDate;
        }

        public ICommand YesterdayECommand => new SimpleDelegateCommand(YesterdayE);

        /// <summary>
        /// Sets the end date to exactly one day before now, keeping the current time of day rather
        /// than the end of that day.
        /// </summary>
        public void YesterdayE()
        {
            EndDate = DateTime.Now.AddDays(-1);
            if (TabIndex == 10) EndMDate = DateTime.Now.AddDays(-1);
        }

        public ICommand TodayECommand => new SimpleDelegateCommand(TodayE);

        /// <summary>
        /// Moves only the end of the range to now, and the M end as well when TabIndex is 10.
        /// </summary>
        public void TodayE()
        {
            EndDate = DateTime.Now;
            if (TabIndex == 10) EndMDate = DateTime.Now;
        }

        /// <summary>
        /// Holds the display text built by the dialog or typed by hand. Every change also raises
        /// ResetVisible, so bindings re-read it whenever the selection text changes.
        /// </summary>
        public string SelectedDocTypes
        {
            get => _selectedDocTypes;
            set
            {
                _selectedDocTypes = value;
                RaisePropertyChanged(() => SelectedDocTypes);
                RaisePropertyChanged(() => ResetVisible);
            }
        }

        /// <summary>
        /// The M counterpart of SelectedDocTypes, raising ResetVisibleM on each change.
        /// </summary>
        public string SelectedDocTypesM
        {
            get => _selectedDocTypesM;
            set
            {
                _selectedDocTypesM = value;
                RaisePropertyChanged(() => SelectedDocTypesM);
                RaisePropertyChanged(() => ResetVisibleM);
            }
        }

        public bool UseMarriageDate
        {
            get
            {
                return _useMarriageDate;
            }
            set
            {
                _useMarriageDate = value;
                RaisePropertyChanged(() => UseMarriageDate);
            }
        }
        #endregion DateFields

        #region Common Start Click Commands

        public ICommand SelectDocTypesMCommand => new SimpleDelegateCommand(SelectDocTypesM);

        /// <summary>
        /// Resolves the shared doc-type dialog window from the service locator and gives it a view
        /// model seeded with DocTypeSelectedM. RequestClose sets DialogResult to true before
        /// closing, which is what lets the callback below accept the result.
        /// </summary>
        public void SelectDocTypesM()
        {
            var view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.SelectDocTypesDialog);
            var viewModelSelectDocTypes = new ViewModelSelectDocTypes(DocTypeSelectedM);
            viewModelSelectDocTypes.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };

            _modalDialogService.ShowDialog(
                view,
                viewModelSelectDocTypes,
                (p) =>
                {
                    // Acts only on an accepted dialog. Closing it any other way leaves both the
                    // stored list and the text unchanged.
                    if (view.DialogResult.HasValue && view.DialogResult.Value)
                    {
                        var selected = p.Result;

                        // A null result also leaves the previous selection in place.
                        if (selected != null)
                        {
                            // The returned list replaces the stored one, so DocTypeIdsM reads from
                            // it from now on.
                            _docTypeSelectedM = selected;

                            // Joins the codes of checked items in list order. For example, A
                            // checked, B unchecked and C checked gives "A, C".
                            var selectedDocTypes = "";
                            foreach (var dt in _docTypeSelectedM)
                            {
                                if (dt.IsChecked)
                                {
                                    if (selectedDocTypes != "") selectedDocTypes += ", ";
                                    selectedDocTypes += dt.Code;
                                }
                            }

                            // When nothing is checked the text becomes "ALL", which matches an
                            // empty DocTypeIdsM.
                            if (selectedDocTypes == "") selectedDocTypes = "ALL";
                            SelectedDocTypesM = selectedDocTypes;
                        }
                    }
                });
        }

        public ICommand SelectDocTypesCommand => new SimpleDelegateCommand(SelectDocTypes);

        /// <summary>
        /// Works like SelectDocTypesM but on DocTypeSelected and SelectedDocTypes. An accepted,
        /// non-null result also resets the document group.
        /// </summary>
        public void SelectDocTypes()
        {
            var view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.SelectDocTypesDialog);
            var viewModelSelectDocTypes = new ViewModelSelectDocTypes(DocTypeSelected);
            viewModelSelectDocTypes.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };

            _modalDialogService.ShowDialog(
                view,
                viewModelSelectDocTypes,
                (p) =>
                {
                    // Cancelled or null results leave everything as it was, including the document
                    // group.
                    if (view.DialogResult.HasValue && view.DialogResult.Value)
                    {
                        var selected = p.Result;

                        if (selected != null)
                        {
                            _docTypeSelected = selected;

                            // Same joining rule as the M dialog: checked codes separated by ", ",
                            // or "ALL" when none is checked.
                            var selectedDocTypes = "";
                            foreach (var dt in _docTypeSelected)
                            {
                                if (dt.IsChecked)
                                {
                                    if (selectedDocTypes != "") selectedDocTypes += ", ";
                                    selectedDocTypes += dt.Code;
                                }
                            }

                            if (selectedDocTypes == "") selectedDocTypes = "ALL";
                            SelectedDocTypes = selectedDocTypes;

                            // Set Document Group to NONE
                            SelectedDocumentGroup = null;
                            // Picks the first group whose description is null, empty or
                            // whitespace. It writes the backing field and raises the change
                            // directly, so the SelectedDocumentGroup setter does not run a second
                            // time. If no group has a blank description, the null assigned above
                            // remains.
                            foreach (var dg in _documentGroup)
                            {
                                if ((dg.Description ?? "").Trim().ToLower() == "")
                                {
                                    _selectedDocumentGroup = dg;
                                    RaisePropertyChanged(() => SelectedDocumentGroup);
                                    break;
                                }
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Rebuilds the checked flags on DocTypeSelected from the SelectedDocTypes text. Every item
        /// is unchecked first, so codes absent from the text end up unchecked. Pieces that match no
        /// code are collected in _docTypesNotFound.
        /// </summary>
        void SelectDocTypesByHand()
        {
            foreach (var d in DocTypeSelected)
            {
                d.IsChecked = false;
            }

            _docTypesNotFound = "";

            // "all" in any case, with surrounding spaces, returns with every item unchecked, which
            // DocTypeIds reports as an empty list.
            if (SelectedDocTypes.NullSafeTrimToLower() == "all") return;
            // Text that IsEmpty reports as empty is normalised to "ALL", and again nothing is
            // checked.
            if (SelectedDocTypes.IsEmpty()) SelectedDocTypes = "ALL";
            else
            {
                // Splits on bare commas. Each piece is compared trimmed and lower-cased, so "a, B
                // ,zz" tries "a", "b" and "zz".
                var docTypeList = SelectedDocTypes.Split(',');

                foreach (var docType in docTypeList)
                {
                    var matchingType = DocTypeSelected.FirstOrDefault
                    (
                        t =>
                            t.Code.NullSafeTrimToLower() == docType.NullSafeTrimToLower()
                    );

                    // The second comparison repeats the lookup's predicate, so in effect this
                    // branch runs whenever some item's code matches.
                    if (matchingType != null && matchingType.Code.NullSafeTrimToLower() == docType.NullSafeTrimToLower())
                    {
                        // Checks every item carrying the matching code, not only the first, so
                        // duplicate codes are all selected.
                        foreach (var d in DocTypeSelected)
                        {
                            if (d.Code.NullSafeTrimToLower() == docType.NullSafeTrimToLower())
                            {
                                d.IsChecked = true;
                            }
                        }
                    }
                    else
                    {
                        // Unmatched pieces are joined with ", ". A piece that IsEmpty reports as
                        // empty, as from "A,,B", is recorded as "," so the report still shows that
                        // an empty entry was there.
                        if (!_docTypesNotFound.IsEmpty()) _docTypesNotFound += ", ";
                        if (docType.IsEmpty()) _docTypesNotFound += ",";
                        else _docTypesNotFound += docType;
                    }
                }
            }
        }

        #endregion Common Start Click Commands

        /// <summary>
        /// Every assignment, even of the same value, raises the change, may clear the criteria and
        /// may schedule the SelectedDocumentType re-assignment.
        /// </summary>
        public int TabIndex
        {
            get { return _tabIndex; }
            set
            {
                _tabIndex = value;
                RaisePropertyChanged(() => TabIndex);

                // With the ClearSearchType setting on, switching tabs wipes the criteria through
                // ClearCriteria(false).
                if (Main.Instance().GetSettingValue.ClearSearchType) ClearCriteria(false);

                // The Index Projects tab re-assigns SelectedDocumentType to itself after a delay so
                // its setter runs again once the page is built.
                if (CurrentSearchType == SearchTypeEnum.Index)
                {
                    // Let Xaml build page first.......
                    if (_firstTime)
                    {
                        // The first time, the re-assignment is scheduled twice, at one and at two
                        // seconds, to cover a slow first build of the page.
                        UIHelper.SetTimeout(1000, () => SelectedDocumentType = SelectedDocumentType);
                        UIHelper.SetTimeout(2000, () => SelectedDocumentType = SelectedDocumentType);
                        // Clearing _firstTime means later switches use a single 200 ms delay.
                        _firstTime = false;
                    }
                    else
                    {
                        UIHelper.SetTimeout(200, () => SelectedDocumentType = SelectedDocumentType);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new list on every read, holding the Ids of checked items in list order. It is
        /// empty when nothing is checked, the case the text shows as "ALL".
        /// </summary>
        public List<long> DocTypeIds
        {
            get
            {
                var dtids = new List<long>();

                foreach (var dt in DocTypeSelected)
                {
                    if (dt.IsChecked) dtids.Add(dt.Id);
                }

                return dtids;
            }
        }

        /// <summary>
        /// Same as DocTypeIds, over DocTypeSelectedM.
        /// </summary>
        public List<long> DocTypeIdsM
        {
            get
            {
                var dtids = new List<long>();

                foreach (var dt in DocTypeSelectedM)
                {
                    if (dt.IsChecked) dtids.Add(dt.Id);
                }

                return dtids;
            }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
            }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged(() => EndDate);
            }
        }

        /// <summary>
        /// Unlike StartDate and EndDate, the M dates are nullable, so they can hold no value.
        /// </summary>
        public DateTime? StartMDate
        {
            get { return _startMDate; }
            set
            {
                _startMDate = value;
                RaisePropertyChanged(() => StartMDate);
            }
        }

        public DateTime? EndMDate
        {
            get { return _endMDate; }
            set
            {
                _endMDate = value;
                RaisePropertyChanged(() => EndMDate);
            }
        }

        public string FullName
        {
            get { return _fullName; }
            set
            {
                _fullName = value;
                RaisePropertyChanged(() => FullName);
            }
        }

        public string Legal
        {
            get { return _legal; }
            set
            {
                _legal = value;
                RaisePropertyChanged(() => Legal);
            }
        }

        /// <summary>
        /// After raising the change, CheckToSetLotStatus runs; Block and Subdivision trigger the
        /// same call.
        /// </summary>
        public string Lot
        {
            get { return _lot; }
            set
            {
                _lot = value;
                RaisePropertyChanged(() => Lot);
                CheckToSetLotStatus();
            }
        }

        /// <summary>
        /// Also raises LVLotStatus, so bindings to it refresh whenever the lot status changes.
        /// </summary>
        public string LotStatus
        {
            get { return _lotStatus; }
            set
            {
                _lotStatus = value;
                RaisePropertyChanged(() => LotStatus);
                RaisePropertyChanged(() => LVLotStatus);
            }
        }

        public string LotStatusCode
        {
            get { return _lotStatusCode; }
            set
            {
                _lotStatusCode = value;
                RaisePropertyChanged(() => LotStatusCode);
            }
        }

        public string Block
        {
            get { return _block; }
            set
            {
                _block = value;
                RaisePropertyChanged(() => Block);
                CheckToSetLotStatus();
            }
        }

        public string Unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                RaisePropertyChanged(() => Unit);
            }
        }

        public string Building
        {
            get { return _building; }
            set
            {
                _building = value;
                RaisePropertyChanged(() => Building);
            }
        }

        public string Subdivision
        {
            get { return _subdivision; }
            set
            {
                _subdivision = value;
                RaisePropertyChanged(() => Subdivision);
                CheckToSetLotStatus();
            }
        }

        public string Comment
        {
            get { return _comment; }
            set
            {
                _comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        public string Section
        {
            get { return _section; }
            set
            {
                _section = value;
                RaisePropertyChanged(() => Section);
            }
        }

        public string Township
        {
            get { return _township; }
            set
            {
                _township = value;
                RaisePropertyChanged(() => Township);
            }
        }

        public string Range
        {
            get { return _range; }
            set
            {
                _range = value;
                RaisePropertyChanged(() => Range);
            }
        }

        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        public string AddressLine1
        {
            get { return _AddressLine1; }
            set
            {
                _AddressLine1 = value;
                RaisePropertyChanged(() => AddressLine1);
            }
        }

        public string AddressLine2
        {
            get { return _AddressLine2; }
            set
            {
                _AddressLine2 = value;
                RaisePropertyChanged(() => AddressLine2);
            }
        }

        public string StreetNumber
        {
            get { return _StreetNumber; }
            set
            {
                _StreetNumber = value;
                RaisePropertyChanged(() => StreetNumber);
            }
        }

        public string StreetName
        {
            get { return _StreetName; }
            set
            {
                _StreetName = value;
                RaisePropertyChanged(() => StreetName);
            }
        }

        public string StreetSuffix
        {
            get { return _StreetSuffix; }
            set
            {
                _StreetSuffix = value;
                RaisePropertyChanged(() => StreetSuffix);
            }
        }

        public string StreetDirection
        {
            get { return _StreetDirection; }
            set
            {
                _StreetDirection = value;
                RaisePropertyChanged(() => StreetDirection);
            }
        }

        public string City
        {
            get { return _City; }
            set
            {
                _City = value;
                RaisePropertyChanged(() => City);
            }
        }

        public string State
        {
            get { return _State; }
            set
            {
                _State = value;
                RaisePropertyChanged(() => State);
            }
        }

        public string Zip
        {
            get { return _Zip; }
            set
            {
                _Zip = value;
                RaisePropertyChanged(() => Zip);
            }
        }

        public string PlatBook
        {
            get { return _PlatBook; }
            set
            {
                _PlatBook = value;
                RaisePropertyChanged(() => PlatBook);
            }
        }

        public string PlatPage
        {
            get { return _PlatPage; }
            set
            {
                _PlatPage = value;
                RaisePropertyChanged(() => PlatPage);
            }
        }

        public string FolioNumber
        {
            get { return _FolioNumber; }
            set
            {
                _FolioNumber = value;
                RaisePropertyChanged(() => FolioNumber);
            }
        }

        public string FolioType
        {
            get { return _FolioType; }
            set
            {
                _FolioType = value;
                RaisePropertyChanged(() => FolioType);
            }
        }

        public string Period
        {
            get { return _Period; }
            set
            {
                _Period = value;
                RaisePropertyChanged(() => Period);
            }
        }

        public string Week
        {
            get { return _Week; }
            set
            {
                _Week = value;
                RaisePropertyChanged(() => Week);
            }
        }

        public string Apt
        {
            get { return _Apt; }
            set
            {
                _Apt = value;
                RaisePropertyChanged(() => Apt);
            }
        }

        public string Phase
        {
            get { return _Phase; }
            set
            {
                _Phase = value;
                RaisePropertyChanged(() => Phase);
            }
        }

        public string LandLot
        {
            get { return _LandLot; }
            set
            {
                _LandLot = value;
                RaisePropertyChanged(() => LandLot);
            }
        }

        public string District
        {
            get { return _District; }
            set
            {
                _District = value;
                RaisePropertyChanged(() => District);
            }
        }

        public string PropertySection
        {
            get { return _PropertySection; }
            set
            {
                _PropertySection = value;
                RaisePropertyChanged(() => PropertySection);
            }
        }

        public string Condo
        {
            get { return _Condo; }
            set
            {
                _Condo = value;
                RaisePropertyChanged(() => Condo);
            }
        }

        public string SubID
        {
            get { return _SubID; }
            set
            {
                _SubID = value;
                RaisePropertyChanged(() => SubID);
            }
        }

        public string CaseNumber
        {
            get { return _caseNumber; }
            set
            {
                _caseNumber = value;
                RaisePropertyChanged(() => CaseNumber);
            }
        }

        public string ParcelID
        {
            get { return _parcelID; }
            set
            {
                _parcelID = value;
                RaisePropertyChanged(() => ParcelID);
            }
        }

        /// <summary>
        /// Read from settings on every access and never raised as changed. A blank setting falls
        /// back to "Lower Bound", and a colon is always appended, so "Min" shows as "Min:".
        /// </summary>
        public string LowConsiderationLabel
        {
            get
            {
                var lbl = Main.Instance().GetSettingValue.ConsiderationSearchLowerBoundLabel;
                if (string.IsNullOrWhiteSpace(lbl)) lbl = "Lower Bound";
                return lbl + ":";
            }
        }

        /// <summary>
        /// Same rule as LowConsiderationLabel, with "Upper Bound" as the fallback.
        /// </summary>
        public string HighConsiderationLabel
        {
            get
            {
                var lbl = Main.Instance().GetSettingValue.ConsiderationSearchUpperBoundLabel;
                if (string.IsNullOrWhiteSpace(lbl)) lbl = "Upper Bound";
                return lbl + ":";
            }
        }

        public decimal LowConsideration
        {
            get { return _lowConsideration; }
            set
            {
                _lowConsideration = value;
                RaisePropertyChanged(() => LowConsideration);
            }
        }

        public decimal HighConsideration
        {
            get { return _highConsideration; }
            set
            {
                _highConsideration = value;
                RaisePropertyChanged(() => HighConsideration);
            }
        }

        public string OwnerName
        {
            get { return _OwnerName; }
            set
            {
                _OwnerName = value;
                RaisePropertyChanged(() => OwnerName);
            }
        }

        public string Jurisdiction
        {
            get { return _Jurisdiction; }
            set
            {
                _Jurisdiction = value;
                RaisePropertyChanged(() => Jurisdiction);
            }
        }

        public string LevyCode
        {
            get { return _LevyCode; }
            set
            {
                _LevyCode = value;
                RaisePropertyChanged(() => LevyCode);
            }
        }

        public string ShortPlatNumber
        {
            get { return _ShortPlatNumber; }
            set
            {
                _ShortPlatNumber = value;
                RaisePropertyChanged(() => ShortPlatNumber);
            }
        }

        public string RightOfWay
        {
            get { return _RightOfWay; }
            set
            {
                _RightOfWay = value;
                RaisePropertyChanged(() => RightOfWay);
            }
        }

        public string Easement
        {
            get { return _Easement; }
            set
            {
                _Easement = value;
                RaisePropertyChanged(() => Easement);
            }
        }

        public string LegalTitle
        {
            get => _LegalTitle;
            set
            {
                _LegalTitle = value;
                RaisePropertyChanged(() => LegalTitle);
            }
        }

        public string OwnerAddress1
        {
            get { return _OwnerAddress1; }
            set
            {
                _OwnerAddress1 = value;
                RaisePropertyChanged(() => OwnerAddress1);
            }
        }

        public string OwnerAddress2
        {
            get { return _OwnerAddress2; }
            set
            {
                _OwnerAddress2 = value;
                RaisePropertyChanged(() => OwnerAddress2);
            }
        }

        public string OwnerStreetNumber
        {
            get { return _OwnerStreetNumber; }
            set
            {
                _OwnerStreetNumber = value;
                RaisePropertyChanged(() => OwnerStreetNumber);
            }
        }

        public string OwnerStreetName
        {
            get { return _OwnerStreetName; }
            set
            {
                _OwnerStreetName = value;
                RaisePropertyChanged(() => OwnerStreetName);
            }
        }

        public string OwnerStreetSuffix
        {
            get { return _OwnerStreetSuffix; }
            set
            {
                _OwnerStreetSuffix = value;
                RaisePropertyChanged(() => OwnerStreetSuffix);
            }
        }

        public string OwnerStreetDirection
        {
            get { return _OwnerStreetDirection; }
            set
            {
                _OwnerStreetDirection = value;
                RaisePropertyChanged(() => OwnerStreetDirection);
            }
        }

        public string OwnerCity
        {
            get { return _OwnerCity; }
            set
            {
                _OwnerCity = value;
                RaisePropertyChanged(() => OwnerCity);
            }
        }

        public string OwnerState
        {
            get { return _OwnerState; }
            set
            {
                _OwnerState = value;
                RaisePropertyChanged(() => OwnerState);
            }
        }

        public string OwnerZip
        {
            get { return _OwnerZip; }
            set
            {
                _OwnerZip = value;
                RaisePropertyChanged(() => OwnerZip);
            }
        }

        public string TextField1
        {
            get { return _TextField1; }
            set
            {
                _TextField1 = value;
                RaisePropertyChanged(() => TextField1);
            }
        }

        public string TextField2
        {
            get { return _TextField2; }
            set
            {
                _TextField2 = value;
                RaisePropertyChanged(() => TextField2);
            }
        }

        public string TextField3
        {
            get { return _TextField3; }
            set
            {
                _TextField3 = value;
                RaisePropertyChanged(() => TextField3);
            }
        }

        public string TextField4
        {
            get { return _TextField4; }
            set
            {
                _TextField4 = value;
                RaisePropertyChanged(() => TextField4);
            }
        }

        public string TextField5
        {
            get { return _TextField5; }
            set
            {
                _TextField5 = value;
                RaisePropertyChanged(() => TextField5);
            }
        }

        public string TextField6
        {
            get { return _TextField6; }
            set
            {
                _TextField6 = value;
                RaisePropertyChanged(() => TextField6);
            }
        }

        public string DocSearchName
        {
            get { return _docSearchName; }
            set
            {
                _docSearchName = value;
                RaisePropertyChanged(() => DocSearchName);
            }
        }

        public string DocSearch
        {
            get { return _docSearch; }
            set
            {
                _docSearch = value;
                RaisePropertyChanged(() => DocSearch);
            }
        }

        public string DocSearchDescription
        {
            get { return _docSearchDescription; }
            set
            {
                _docSearchDescription = value;
                RaisePropertyChanged(() => DocSearchDescription);
            }
        }

        /// <summary>
        /// The grid, image and splitter widths are strings in WPF GridLength form, such as ".5*",
        /// "*" or "0", stored through the base class's GetPropertyValue and SetPropertyValue.
        /// </summary>
        public string GridWidth
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string ImageWidth
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string SplitterWidth
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public void ShowImagePreview() => ShowImagePreview(false);

        /// <summary>
        /// Sizes the columns from the main window's width. Above 1200 the split is even; at 1200 or
        /// less, for example at 1000, the grid gets ".65*" and the image ".35*".
        /// </summary>
        public void ShowImagePreview(bool skipPreferenceSave)
        {
            if (MainWindow.GetInstance().Width > 1200)
            {
                GridWidth = ".5*";
                ImageWidth = ".5*";
            }
            else
            {
                GridWidth = ".65*";
                ImageWidth = ".35*";
            }

            // The splitter becomes 5 wide so the user can drag between the two panes.
            SplitterWidth = "5";
            ImagePreviewVisible = true;
            // Passing true changes only the layout and leaves the saved ImagePreview preference as
            // it was.
            if (!skipPreferenceSave)
            {
                Settings.Default.ImagePreview = true;
                Settings.Default.Save();
            }

            // Calls SearchRowIsSelected for the current row, so the newly shown pane gets that
            // row's document.
            if (CurrentItem != null)
                SearchRowIsSelected(CurrentItem.DocumentId);
        }

        public void ShowNoImagePreview() => ShowNoImagePreview(false);

        /// <summary>
        /// Collapses the image and splitter columns to 0 and gives the grid all the width. Unlike
        /// ShowImagePreview, it does not touch the current row.
        /// </summary>
        public void ShowNoImagePreview(bool skipPreferenceSave)
        {
            GridWidth = "*";
            ImageWidth = "0";
            SplitterWidth = "0";
            ImagePreviewVisible = false;
            if (!skipPreferenceSave)
            {
                Settings.Default.ImagePreview = false;
                Settings.Default.Save();
            }
        }

        public ICommand ToggleImagePreviewCommand => new SimpleDelegateCommand(ToggleImagePreview);

        /// <summary>
        /// Toggles from ImagePreviewVisible and always saves the new preference, because it calls
        /// the overloads that do not skip saving.
        /// </summary>
        void ToggleImagePreview()
        {
            if (ImagePreviewVisible)
                ShowNoImagePreview();
            else
                ShowImagePreview();
        }
        /// <summary>
        /// ImagePreviewNotVisible is derived from this value, so it is raised here as well.
        /// </summary>
        public bool ImagePreviewVisible
        {
            get => _imagePreviewVisible;
            set
            {
                _imagePreviewVisible = value;
                RaisePropertyChanged(() => ImagePreviewVisible);
                RaisePropertyChanged(() => ImagePreviewNotVisible);
            }
        }

        public bool ImagePreviewNotVisible => !ImagePreviewVisible;

        /// <summary>
        /// fireRowSelected is taken before the assignment, so setting the same item again re-marks
        /// it but does not publish. Setting null unselects every row and publishes nothing. A new
        /// non-null item is marked Selected, published as a SearchRowSelected event with its
        /// DocumentId, and passed to SearchRowIsSelected.
        /// </summary>
        public SearchResult CurrentItem
        {
            get => _currentItem;
            set
            {
                bool fireRowSelected = (_currentItem != value);
                _currentItem = value;
                UnSelectAll();
                if (_currentItem != null) _currentItem.Selected = true;
                RaisePropertyChanged(() => CurrentItem);
                if (fireRowSelected && CurrentItem != null)
                {
                    GetEvent<SearchRowSelected>().Publish(new RowResult(CurrentItem.DocumentId));
                    SearchRowIsSelected(CurrentItem.DocumentId);
                }
            }
        }

        public SearchView SearchView { get; set; }

        /// <summary>
        /// Null when SearchView has not been set.
        /// </summary>
        public ImageViewerView ImageViewer => SearchView?.Viewer;
    }
}

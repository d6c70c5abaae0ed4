/*
 * Provides an administration grid for document legal lookup records. It also offers commands to
 * add a subdivision, duplicate the selected record and pull records in from a legal search. The
 * constructor hands the base class delegates for creating items, building columns and loading
 * items. CreateColumns binds each grid column by name to a property of
 * DocumentLegalLookupAdminRow, which exposes the wrapped item's values read-only. The Subdivisions
 * and LotStatuses lists are loaded lazily from the active lookups and cached until set again.
 * AddSubdivision resets the subdivision cache and pushes the reloaded list into every existing
 * row's Subdivision column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Application.MainModule;
using Landmark.Domain.MainModule.Entities;
using FENRIZA.Domain.Core.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Windows.Input;
using Landmark.Wpf.Client.Views.Search;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    /// <summary>
    /// Specializes the generic administration base for DocumentLegalLookup items shown through
    /// DocumentLegalLookupAdminRow rows; the base owns AdministrationRows, CurrentItem,
    /// CreateNewRow and SaveCurrentItem used below.
    /// </summary>
    public class ViewModelDocumentLegalLookup : ViewModelAdministrationBase<DocumentLegalLookup,
        DocumentLegalLookupAdminRow>
    {

        /// <summary>
        /// Wires the three delegates the base class calls, so all of them are set before the base
        /// uses them for this screen.
        /// </summary>
        public ViewModelDocumentLegalLookup(string header)
            : base(header)
        {
            // Factory for a blank record when the base needs a new item.
            CreateItem = () => new DocumentLegalLookup();
            // The base. qualifier reaches the inherited delegate member, because this class
            // declares a method with the same name that would otherwise be picked; the lambda
            // forwards each row to that method.
            base.CreateColumns = row => CreateColumns(row);
            // The load delegate returns an empty collection, so this delegate puts no records in
            // the grid; rows arrive through Search or Duplicate.
            GetAdminItems = () => new TrackableCollection<DocumentLegalLookup>();
        }

        //Administration Column Setup
        public AdminColumns<DocumentLegalLookup> CreateColumns(DocumentLegalLookupAdminRow row)
        {
            // Each column name must equal a property name on DocumentLegalLookupAdminRow,
            // including the spelling FireDistrcit, so renaming one side alone breaks that column.
            // Columns appear in chain order, not in the row class's declaration order. The
            // Subdivision column passes ListValue for both of its trailing arguments, while
            // LotStatus pairs ListValue with StringValue. This matches the row properties, which
            // match Subdivision on ListValue but LotStatus on StringValue. The label "Subdivision"
            // must stay unchanged because AddSubdivision finds columns by that exact label.
            return new AdminColumns<DocumentLegalLookup>(row)
                .CreateNewColumn("Legal", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("CaseNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ParcelId", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("DocLegal", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Comment", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Section", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Township", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Range", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AddressLine1", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AddressLine2", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("StreetNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("StreetName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("StreetSuffix", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("StreetDirection", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("City", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("State", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Zip", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("PlatBook", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("PlatPage", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("FolioNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("FolioType", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Lot", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Block", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Unit", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Building", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Subdivision", AdminColumnTemplate.AdministrationComboBoxTemplate, Subdivisions, "Subdivision", "ListValue", "ListValue")
                .CreateNewColumn("Period", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Week", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Apt", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Tract", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Phase", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("LandLot", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("District", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("PropertySection", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Condo", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OwnerName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Jurisdiction", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("LevyCode", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ShortPlatNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("RightOfWay", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Easement", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("LegalTitle", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("RegisteredLand", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("NENE", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("NWNE", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("SENE", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("SWNE", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("NENW", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("NWNW", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("SENW", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("SWNW", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("NESE", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("NWSE", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("SESE", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("SWSE", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("NESW", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("NWSW", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("SESW", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("SWSW", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("OwnerAddress1", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OwnerAddress2", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OwnerStreetNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OwnerStreetName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OwnerStreetSuffix", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OwnerStreetDirection", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OwnerCity", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OwnerState", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OwnerZip", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("TextField1", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("TextField2", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("TextField3", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("TextField4", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("TextField5", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("FieldBook", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("RecordStatus", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("PropertyClass", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Exempt", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ExemptType", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("TaxDistrict", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("SidIndicator", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("FireDistrcit", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("StreetType", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ApartmentNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("PropertyArea", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("LastOwnerChangeDate", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OwnerDocNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("EffectiveYear", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ValueChangeDate", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("LandValue", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ImprovementValue", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("TotalValue", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("PartialValueIndicator", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ValueChangeReason", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ValueChangeNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AdditionNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("HomeSteadTY", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("HomeSteadCD", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("HomeSteadPCT", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("HomeSteadValue", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Over1AcreInd", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OverrideAmount", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("LotStatus", AdminColumnTemplate.AdministrationComboBoxTemplate, LotStatuses, "Lot Status", "ListValue", "StringValue");
        }

        #region Properties

        /// <summary>
        /// Cached lot status lookups; null means not loaded yet or reset.
        /// </summary>
        private List<LookupList> _lotStatuses;
        /// <summary>
        /// Supplies the LotStatus combo box list in CreateColumns.
        /// </summary>
        public List<LookupList> LotStatuses
        {
            get
            {
                // Lazy load: the retriever is queried only while the cache is null, so later reads
                // reuse the same list instance.
                if (_lotStatuses == null)
                {
                    // Only active lookups are fetched; the list stays fixed until the setter
                    // replaces it.
                    _lotStatuses = Main.LookupRetriever.GetActiveLookups(LookupListName.LotStatus.ToString());
                }
                return _lotStatuses;
            }
            set
            {
                // Setting null does not reload immediately; the next get performs the query again.
                _lotStatuses = value;
                // Raises change notification so bindings on LotStatuses refresh.
                RaisePropertyChanged(() => LotStatuses);
            }
        }

        /// <summary>
        /// Cached subdivision lookups; AddSubdivision sets this back to null to force a reload.
        /// </summary>
        private List<LookupList> _subdivisions;
        /// <summary>
        /// Supplies the Subdivision combo box list, both at column creation and when AddSubdivision
        /// refreshes existing columns.
        /// </summary>
        public List<LookupList> Subdivisions
        {
            get
            {
                // Same lazy pattern as LotStatuses: query only while the cache is null.
                if (_subdivisions == null)
                {
                    // Only active subdivision lookups are included, so a newly added lookup
                    // appears only after the cache is reset.
                    _subdivisions = Main.LookupRetriever.GetActiveLookups(LookupListName.Subdivision.ToString());
                }
                return _subdivisions;
            }
            set
            {
                // Accepts null, which defers the reload to the next get.
                _subdivisions = value;
                // Notifies bindings; a bound reader then triggers the lazy reload.
                RaisePropertyChanged(() => Subdivisions);
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Command for All tabs to Add a Subdivision
        /// </summary>
        public ICommand AddSubdivisionCommand => new DelegateCommand(AddSubdivision);        

        /// <summary>
        /// Prompts for a name, rejects blanks and duplicates, then stores a new Subdivision lookup.
        /// It then reloads the list and pushes it into existing grid columns.
        /// </summary>
        private void AddSubdivision()
        {
            var title = "Add Subdivision";
            var message = "Enter New Subdivision Name";
            var defaultUserName = "";
            // Uses the legal search view as the dialog owner only when it exists and is loaded;
            // otherwise passes null.
            var subdivision = Main.InputBox(title, message, defaultUserName, LegalSearchView.GetInstance()?.IsLoaded == true ? LegalSearchView.GetInstance() : null);
            // An empty entry or a cancelled prompt ends the command with no changes.
            if (subdivision.IsEmpty()) return;
            // Duplicate check ignores case and surrounding spaces, so input " oak park " matches
            // an existing "OAK PARK".
            var existing = Subdivisions.FirstOrDefault(t => t.ListValue.NullSafeTrimToLower() == subdivision.NullSafeTrimToLower());
            // A match is reported only when its ListValue is non-empty.
            if (existing != null && !existing.ListValue.IsEmpty())
            {
                // Shows the message and returns without adding anything.
                adr.Show($"This subdivision already exists, cannot add again.", "Subdivision Exists", GenericMessageBoxButton.Ok, LegalSearchView.GetInstance());
                return;
            }
            var newLookup = LookupList.CreateNew();
            newLookup.ListName = "Subdivision";
            // The value is stored upper-cased, so "oak park" is saved as "OAK PARK".
            newLookup.ListValue = subdivision.ToUpper();
            // Persists the lookup through the generic Add; the returned instance replaces the
            // local one.
            newLookup = Main<LookupList>.Add(newLookup);
            // ClearLookups runs before the local cache is reset, so the reload that follows
            // happens after it.
            Main.ClearLookups();
            // Going through the setter raises change notification; the next read of Subdivisions
            // queries the active lookups again.
            Subdivisions = null;

            // Existing rows keep the list reference they got when their columns were built, so
            // each Subdivision column is updated explicitly.
            foreach (var row in AdministrationRows)
            {
                foreach (var col in row.Columns.Where(t => t.Label == "Subdivision"))
                {
                    // The first read here performs the lazy reload; later iterations reuse that
                    // reloaded list.
                    col.List = Subdivisions;
                    // Tells the column its list was replaced so its combo box can refresh.
                    col.ListChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Exposes Duplicate to the view; a new command object is created on each read of the
        /// property.
        /// </summary>
        public ICommand DuplicateCommand => new SimpleDelegateCommand(Duplicate);

        /// <summary>
        /// Duplicate currently selected record
        /// </summary>
        private void Duplicate()
        {
            // Nothing selected means nothing to copy.
            if (CurrentItem == null) return;
            // Saves first so pending edits on the selected record are part of the copy.
            SaveCurrentItem(CurrentItem);
            // Copies the underlying item via CopyWithoutIDs rather than reusing the same instance.
            var dup = CurrentItem.Item.CopyWithoutIDs();
            // "Copy" is appended with no separator, so "Lot 5" becomes "Lot 5Copy"; a null
            // Description becomes just "Copy".
            dup.Description = dup.Description + "Copy";
            // Wraps the copy in a grid row through the base factory, which also uses the column
            // delegate.
            var newRow = CreateNewRow(dup);
            AdministrationRows.Add(newRow);
            // The duplicate becomes the selection before saving, so the second save applies to the
            // new row.
            CurrentItem = newRow;
            // Persists the duplicate, which is the only save in this method after the original.
            SaveCurrentItem(CurrentItem);
        }


        /// <summary>
        /// Exposes Search to the view; a new command object is created on each read of the
        /// property.
        /// </summary>
        public ICommand SearchCommand => new DelegateCommand(Search);
        /// <summary>
        /// Opens the legal search and appends each returned record that is not already in the grid.
        /// </summary>
        private void Search()
        {
            List<DocumentLegalLookup> legalLookups = null;

            // The braces after this line form a plain statement block, not an object initializer;
            // the assignments run in order on the new instance.
            var searchViewParams = new Search.LegalSearchParms();
            {
                // Configures the search for browsing with multi-select and the select control
                // hidden.
                searchViewParams.SearchModeOnly = true;
                searchViewParams.HideSelect = true;
                searchViewParams.AllowMultiSelect = true;
            }
            // The chosen records come back in the SearchResults property of the returned object.
            var results = NavigationController.ShowLegalSearch(searchViewParams);
            legalLookups = results.SearchResults;
            // Nothing selected or a null result leaves the grid untouched.
            if (legalLookups == null || legalLookups.Count == 0)
                return; //if base returns nothing, dont bother to run the rest

            foreach (var item in legalLookups)
            {
                // Rows are matched by Id, so selecting three results where one is already shown
                // adds two rows.
                if (AdministrationRows.Any(t => t.Id == item.Id))
                    continue; //already exists

                // Each new result gets its own row built by the base factory; these rows are not
                // saved here.
                var newRow = CreateNewRow(item);
                AdministrationRows.Add(newRow);
                // Selection moves with every addition, ending on the last row added.
                CurrentItem = newRow;
            }
        }
    }

    /// <summary>
    /// Grid row that exposes the wrapped item's fields as get-only properties named to match the
    /// column names in CreateColumns.
    /// </summary>
    public class DocumentLegalLookupAdminRow : AdminGridRow<DocumentLegalLookup>
    {
        /// <summary>
        /// Most properties pass the item's value through unchanged; only Subdivision and LotStatus
        /// transform it.
        /// </summary>
        public string Legal => Item.Legal;
        public string CaseNumber => Item.CaseNumber;
        public string ParcelId => Item.ParcelId;
        public string DocLegal => Item.DocLegal;
        public string Description => Item.Description;
        public string Comment => Item.Comment;
        public string Section => Item.Section;
        public string Township => Item.Township;
        public string Range => Item.Range;
        public string AddressLine1 => Item.AddressLine1;
        public string AddressLine2 => Item.AddressLine2;
        public string StreetNumber => Item.StreetNumber;
        public string StreetName => Item.StreetName;
        public string StreetSuffix => Item.StreetSuffix;
        public string StreetDirection => Item.StreetDirection;
        public string City => Item.City;
        public string State => Item.State;
        public string Zip => Item.Zip;
        public string PlatBook => Item.PlatBook;
        public string PlatPage => Item.PlatPage;
        public string FolioNumber => Item.FolioNumber;
        public string FolioType => Item.FolioType;
        public string Lot => Item.Lot;
        public string Block => Item.Block;
        public string Unit => Item.Unit;
        public string Building => Item.Building;
        /// <summary>
        /// Shows the subdivision only when an active lookup's ListValue equals it exactly; "OAK"
        /// shows "OAK", but "oak" or an inactive value shows null. This queries the retriever on
        /// every read rather than using the view model's cache.
        /// </summary>
        public string Subdivision => Item.Subdivision.IsEmpty() ? null : Main.LookupRetriever.GetActiveLookups(LookupListName.Subdivision.ToString())
            .FirstOrDefault(x => x.ListValue == Item.Subdivision)?.ListValue;
        public string Period => Item.Period;
        public string Week => Item.Week;
        public string Apt => Item.Apt;
        public string Tract => Item.Tract;
        public string Phase => Item.Phase;
        public string LandLot => Item.LandLot;
        public string District => Item.District;
        public string PropertySection => Item.PropertySection;
        public string Condo => Item.Condo;
        public string OwnerName => Item.OwnerName;
        public string Jurisdiction => Item.Jurisdiction;
        public string LevyCode => Item.LevyCode;
        public string ShortPlatNumber => Item.ShortPlatNumber;
        public string RightOfWay => Item.RightOfWay;
        public string Easement => Item.Easement;
        public string LegalTitle => Item.LegalTitle;
        /// <summary>
        /// Nullable, so the checkbox column can show an unset state as well as true or false.
        /// </summary>
        public bool? RegisteredLand => Item.RegisteredLand;
        public string OwnerAddress1 => Item.OwnerAddress1;
        public string OwnerAddress2 => Item.OwnerAddress2;
        public string OwnerStreetNumber => Item.OwnerStreetNumber;
        public string OwnerStreetName => Item.OwnerStreetName;
        public string OwnerStreetSuffix => Item.OwnerStreetSuffix;
        public string OwnerStreetDirection => Item.OwnerStreetDirection;
        public string OwnerCity => Item.OwnerCity;
        public string OwnerState => Item.OwnerState;
        public string OwnerZip => Item.OwnerZip;
        public string TextField1 => Item.TextField1;
        public string TextField2 => Item.TextField2;
        public string TextField3 => Item.TextField3;
        public string TextField4 => Item.TextField4;
        public string TextField5 => Item.TextField5;
        public string FieldBook => Item.FieldBook;
        public string RecordStatus => Item.RecordStatus;
        public string PropertyClass => Item.PropertyClass;
        public string Exempt => Item.Exempt;
        public string ExemptType => Item.ExemptType;
        public string TaxDistrict => Item.TaxDistrict;
        public string SidIndicator => Item.SidIndicator;
        public string FireDistrcit => Item.FireDistrcit;
        public string StreetType => Item.StreetType;
        public string ApartmentNumber => Item.ApartmentNumber;
        public string PropertyArea => Item.PropertyArea;
        public string LastOwnerChangeDate => Item.LastOwnerChangeDate;
        public string OwnerDocNumber => Item.OwnerDocNumber;
        public string EffectiveYear => Item.EffectiveYear;
        public string ValueChangeDate => Item.ValueChangeDate;
        public string LandValue => Item.LandValue;
        public string ImprovementValue => Item.ImprovementValue;
        public string TotalValue => Item.TotalValue;
        public string PartialValueIndicator => Item.PartialValueIndicator;
        public string ValueChangeReason => Item.ValueChangeReason;
        public string ValueChangeNumber => Item.ValueChangeNumber;
        public string AdditionNumber => Item.AdditionNumber;
        public string HomeSteadTY => Item.HomeSteadTY;
        public string HomeSteadCD => Item.HomeSteadCD;
        public string HomeSteadPCT => Item.HomeSteadPCT;
        public string HomeSteadValue => Item.HomeSteadValue;
        public string Over1AcreInd => Item.Over1AcreInd;
        public string OverrideAmount => Item.OverrideAmount;
        /// <summary>
        /// Stored LotStatus is matched against a lookup's StringValue, and the display is that
        /// lookup's ListValue. A stored code with no active match shows null.
        /// </summary>
        public string LotStatus => Item.LotStatus.IsEmpty() ? null : Main.LookupRetriever.GetActiveLookups(LookupListName.LotStatus.ToString())
            .FirstOrDefault(x => x.StringValue == Item.LotStatus)?.ListValue;
        /// <summary>
        /// Quarter-quarter flags are nullable booleans and back the checkbox columns of the same
        /// names.
        /// </summary>
        public bool? NENE => Item.NENE;
        public bool? NWNE => Item.NWNE;
        public bool? SENE => Item.SENE;
        public bool? SWNE => Item.SWNE;
        public bool? NENW => Item.NENW;
        public bool? NWNW => Item.NWNW;
        public bool? SENW => Item.SENW;
        public bool? SWNW => Item.SWNW;
        public bool? NESE => Item.NESE;
        public bool? NWSE => Item.NWSE;
        public bool? SESE => Item.SESE;
        public bool? SWSE => Item.SWSE;
        public bool? NWSW => Item.NWSW;
        public bool? NESW => Item.NESW;
        public bool? SESW => Item.SESW;
        public bool? SWSW => Item.SWSW;
                
    }



}

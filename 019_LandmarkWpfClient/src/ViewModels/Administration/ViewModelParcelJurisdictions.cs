/*
 * Manages records that move a parcel from one jurisdiction code to another as of an effective
 * date. The grid starts empty because GetAdminItems returns a new collection. SearchCommand asks
 * the order service for records matching a ParcelID and appends them as rows. The jurisdiction
 * list is fetched once and cached in two forms: as a list for the two combo box columns, and as a
 * dictionary keyed by Code. The constructor hands that dictionary to every row, so rows can show
 * descriptions instead of codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using System.ComponentModel.DataAnnotations;
using Landmark.Wpf.Client.ViewModel;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelParcelJurisdictions : ViewModelAdministrationBase<ParcelJurisdiction, ParcelJurisdictionAdminRow>
    {
        /// <summary>
        /// Caches for the jurisdiction lookups. Both stay null until first read and are then kept
        /// for the life of the view model.
        /// </summary>
        List<Jurisdiction> _jurisdictionsList;
        Dictionary<string, Jurisdiction> _jurisdictions;
        public ViewModelParcelJurisdictions(string header)
            : base(header)
        {
            CreateItem = () => ParcelJurisdiction.CreateNew();
            // Every row receives the same shared dictionary. Without it, the row's jurisdiction
            // getters have nothing to look codes up in.
            SetExtraLists = (row) => {
                row.Jurisdictions = Jurisdictions;
            };
            base.CreateColumns = (row) => CreateColumns(row);
            GetAdminItems = () => new TrackableCollection<ParcelJurisdiction>();
        }

        public AdminColumns<ParcelJurisdiction> CreateColumns(ParcelJurisdictionAdminRow row)
        {
            // Both jurisdiction columns use the cached list with Description and Code. This is the
            // same pair the row uses to turn a stored code into its description.
            return new AdminColumns<ParcelJurisdiction>(row)
                .CreateNewColumn("ParcelID", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("OldJurisdiction",
                                Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationComboBoxTemplate,
                                JurisdictionsList,
                                "Old Jurisdiction",
                                "Description",
                                "Code")
                .CreateNewColumn("NewJurisdiction",
                                Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationComboBoxTemplate,
                                JurisdictionsList,
                                "New Jurisdiction",
                                "Description",
                                "Code")                
                .CreateNewColumn("EffectiveDate", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationDateTemplate);
        }
        public System.Windows.Input.ICommand DuplicateCommand { get { return new SimpleDelegateCommand(Duplicate); } }
        /// <summary>
        /// Saves the selected row, copies it without IDs and appends Copy to ParcelID, so P100
        /// becomes P100Copy. It then adds, selects and saves the new row. It does nothing when no
        /// row is selected.
        /// </summary>
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var obj = CurrentItem.Item.CopyWithoutIDs();
            obj.ParcelID += "Copy";

            var row = CreateNewRow(obj);
            AdministrationRows.Add(row);
            CurrentItem = row;
            SaveCurrentItem(CurrentItem);
        }
        public System.Windows.Input.ICommand SearchCommand { get { return new DelegateCommand(Search); } }
        /// <summary>
        /// Prompts for a ParcelID and returns on an empty entry without querying. Otherwise each
        /// record found is added as a new row and made current in turn, so the last one ends up
        /// selected. Rows from earlier searches stay in the grid.
        /// </summary>
        void Search()
        {
            var valueStr = Main.InputBox("Search For ParcelID", "Enter ParcelID", "");
            if (valueStr.IsEmpty()) return;
            var parcels = Main.Instance().OrderService.GetParcelJurisdictions(new ParcelJurisdictionFilter() { ParcelID = valueStr });
            // A null result and an empty one are handled alike: both only show a message.
            if (parcels == null || parcels.Count == 0)
            {
                adr.Show("Nothing found for ParcelID = " + valueStr, "Nothing Found", null);
            }
            else
            {
                foreach(var parcel in parcels)
                {
                    var row = CreateNewRow(parcel);
                    AdministrationRows.Add(row);
                    CurrentItem = row;
                }
            }
        }
        List<Jurisdiction> JurisdictionsList
        {
            get
            {
                if (_jurisdictionsList == null) _jurisdictionsList = Main<Jurisdiction>.GetAll();
                return _jurisdictionsList;
            }
        }
        Dictionary<string, Jurisdiction> Jurisdictions
        {
            get
            {
                // ToDictionary throws if two jurisdictions share a Code, so codes must be unique
                // for the row lookups to work.
                if (_jurisdictions == null) _jurisdictions = JurisdictionsList.ToDictionary(x => x.Code);
                return _jurisdictions;
            }
        }
    }
    public class ParcelJurisdictionAdminRow : AdminGridRow<ParcelJurisdiction>
    {
        [Display(AutoGenerateField= false)]
        public Dictionary<string, Jurisdiction> Jurisdictions { get; set; }

        public String ParcelID
        {
            get
            {
                return Item.ParcelID;
            }
        }
        public String OldJurisdiction
        {
            get
            {
                // The stored code is trimmed before the lookup, so a padded code such as "01 "
                // still finds "01". A code missing from the dictionary shows as null.
                if(Jurisdictions.ContainsKey(Item.OldJurisdiction.NullSafeTrim()))
                {
                    return Jurisdictions[Item.OldJurisdiction.NullSafeTrim()].Description;
                }
                return null;
            }
        }
        public String NewJurisdiction
        {
            get
            {
                if (Jurisdictions.ContainsKey(Item.NewJurisdiction.NullSafeTrim()))
                {
                    return Jurisdictions[Item.NewJurisdiction.NullSafeTrim()].Description;
                }
                return null;
            }
        }
        public Nullable<DateTime> EffectiveDate
        {
            get
            {
                return Item.EffectiveDate;
            }
        }        
    }
}

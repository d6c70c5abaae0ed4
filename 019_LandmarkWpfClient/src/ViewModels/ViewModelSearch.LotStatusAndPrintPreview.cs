/*
 * Works out a lot status for the entered subdivision, lot and block, and exposes the
 * print-friendly grid and print-preview visibility to the search view. CheckToSetLotStatus clears
 * LotStatus and LotStatusCode, then, if the setting is on and a subdivision plus a lot or block
 * are entered, asks the order service for legal lookups. It narrows them by block, takes the most
 * recently modified one and maps its status through the active "LotStatus" lookups. The visibility
 * properties read the SearchResultsPrintPreview setting on every get.
 */
using System;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;
using System.Windows.Controls;
using Landmark.Wpf.Client.Views;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels;

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelSearch : ViewModelBase
    {
        private void CheckToSetLotStatus()
        {
            // Clearing first means a disabled setting, missing input or no match leaves both
            // values null rather than stale from an earlier search.
            LotStatus = null;
            LotStatusCode = null;
            if (Main.Instance().GetSettingValue.ShowLotStatusInAdvancedLegalSearch
                && !String.IsNullOrWhiteSpace(Subdivision)
                && (!String.IsNullOrWhiteSpace(Lot) || !String.IsNullOrWhiteSpace(Block)))
            {
                var lookup = new DocumentLegalSearchFilter()
                {
                    SearchType = DocumentLegalSearchType.LotBlockSubdivision,
                    ActiveOnly = false,
                    SubdivisionLikeSearch = false,
                    Subdivision = Subdivision
                };
                if (!String.IsNullOrWhiteSpace(Lot))
                    lookup.Lot = Lot;
                if (!String.IsNullOrWhiteSpace(Block))
                    lookup.Block = Block;

                // The subdivision must match exactly, since SubdivisionLikeSearch is false, and
                // inactive legals are included.
                var legals = Main.Instance().OrderService.GetLegalLookups(lookup).ToList();

                if (!String.IsNullOrWhiteSpace(Block))
                {
                    // The results are filtered again so the block must match case-insensitively
                    // under the current culture.
                    legals = legals.Where(x => String.Equals(Block, x.Block, StringComparison.CurrentCultureIgnoreCase)).ToList();
                }
                else
                {
                    // With no block entered, only legals whose block is blank or the literal "0"
                    // count, so lot 5 skips a record with block "A".
                    legals = legals.Where(x => String.IsNullOrWhiteSpace(x.Block) || String.Equals(x.Block, "0")).ToList();
                }

                // When several legals remain, the one with the latest ModifyDate wins.
                var legalLookup = legals.OrderByDescending(x => x.ModifyDate).FirstOrDefault();
                if (legalLookup != null)
                {
                    // The status is set only if its value matches an active lookup entry;
                    // otherwise both values stay null.
                    var code = Main.LookupRetriever.GetActiveLookups("LotStatus").FirstOrDefault(x => String.Equals(x.StringValue, legalLookup.LotStatus, StringComparison.CurrentCultureIgnoreCase));
                    if (code != null)
                    {
                        LotStatusCode = legalLookup.LotStatus;
                        LotStatus = code.ListValue;
                    }
                }
            }
        }

        public RadGridView PrintFriendlyGrid
        {
            get {
                // The grid is taken from the current SearchView instance at each read.
                return (RadGridView)PrintExtensions.ToPrintFriendlyGrid(SearchView.Getinstance().SearchGrid);
            }
        }

        /// <summary>
        /// Setting 0, 1, 2 or 4 shows preview 1, 2, 3 or 4 alone; 3 shows all four, and any other
        /// value hides them all.
        /// </summary>
        public Visibility PrintPreview1Visible
        {
            get {
                if(Main.Instance().GetSettingValue.SearchResultsPrintPreview == 0 || Main.Instance().GetSettingValue.SearchResultsPrintPreview ==3)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }
        public Visibility PrintPreview2Visible
        {
            get {
                if (Main.Instance().GetSettingValue.SearchResultsPrintPreview == 1 || Main.Instance().GetSettingValue.SearchResultsPrintPreview ==3)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

            public Visibility PrintPreview3Visible
            {
            get {
                if (Main.Instance().GetSettingValue.SearchResultsPrintPreview == 2 || Main.Instance().GetSettingValue.SearchResultsPrintPreview ==3)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }
            public Visibility PrintPreview4Visible
            {
            get {
                if (Main.Instance().GetSettingValue.SearchResultsPrintPreview == 4 || Main.Instance().GetSettingValue.SearchResultsPrintPreview == 3)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }
    }
}

/*
 * A settings object for a search view over document legal lookups. It holds the legal filter
 * values, the chosen lookup or lookups, the search results and the view itself. Several read-only
 * flags are derived from the settable ones so bindings can use them directly: multi-select becomes
 * a list selection mode, and HideSelect and SearchModeOnly are inverted.
 */
using Landmark.Wpf.Client.Views.Search;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public class AbstractSearchParms
    {
        /// <summary>
        /// With no lookup chosen, LegalSelected stays false. Choosing one makes it true without any
        /// other flag being set.
        /// </summary>
        public bool DocumentLegalMasterRecordings { get; set; } //Special Document legal type flag 
        public string DocumentLegalLegalCode { get; set; }
        public string DocumentLegalGroup { get; set; }
        public string DocumentLegalBlock { get; set; }
        public string DocumentLegalFromLot { get; set; }
        public string DocumentLegalToLot { get; set; }

        public bool LegalSelected
        {
            // This is true as soon as any lookup is assigned, whatever the legal code or lot
            // fields hold.
            get { return LegalLookup != null; }
        }

        public DocumentLegalLookup LegalLookup { get; set; }
        public List<DocumentLegalLookup> SelectedLegalLookups { get; set; }

        public bool AllowMultiSelect { get; set; }
        
        /// <summary>
        /// This maps the multi-select flag onto the WPF list setting. True gives Extended (click
        /// with Ctrl or Shift to pick several); false gives Single.
        /// </summary>
        public SelectionMode SelectionMode
        {
            get
            {
                if (AllowMultiSelect)
                    return SelectionMode.Extended;

                return SelectionMode.Single;
            }
        }

        #region ShowSelect

        public bool HideSelect { get; set; }

        /// <summary>
        /// The flag is stored inverted, so a new instance, where HideSelect defaults to false,
        /// shows the select control.
        /// </summary>
        public bool ShowSelect
        {
            get
            {
                return !HideSelect;
            }
        }

        #endregion

        public bool AllowFreeFloatingWindow { get; set; }

        public AbstractSearchView AbstractSearchView { get; set; }

        #region admin mode

        public bool AdminMode { get; set; }

        #endregion

        #region search mode only

        public bool SearchModeOnly { get; set; }

        /// <summary>
        /// This is the inverse of SearchModeOnly, so bindings can show or enable controls without a
        /// converter.
        /// </summary>
        public bool NotSearchMode
        {
            get { return !SearchModeOnly; }
        }

        #endregion

        public List<DocumentLegalLookup> SearchResults { get; set; }
    }
}

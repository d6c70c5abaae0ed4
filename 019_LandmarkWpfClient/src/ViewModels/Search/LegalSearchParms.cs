/*
 * Carries the settings and selections for a legal lookup search as settable properties, plus three
 * read-only properties worked out from flags: SelectionMode from AllowMultiSelect, ShowSelect from
 * HideSelect and NotSearchMode from SearchModeOnly. Nothing here reads or enforces these values,
 * and each derived value is recomputed on every read rather than stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.Services;
using Landmark.Wpf.Client.ViewModel;
using Unity;
using Telerik.Windows.Controls;
using Landmark.Wpf.Client.Views.Search;
using System.Collections.Generic;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public class LegalSearchParms
    {
        public DocumentLegalLookup LegalLookup { get; set; }
        /// <summary>
        /// Not initialised here, so the list stays null until a caller assigns one.
        /// </summary>
        public List<DocumentLegalLookup> SelectedLegalLookups { get; set; }
        public bool AllowMultiSelect { get; set; }
        /// <summary>
        /// Maps the flag to a selection mode: true gives Extended and false, the default, gives
        /// Single.
        /// </summary>
        public SelectionMode SelectionMode 
        { 
            get
            {
                if (AllowMultiSelect)
                    return SelectionMode.Extended;
                else 
                    return SelectionMode.Single;
            }
        }
        public bool HideSelect { get; set; }
        public bool ShowSelect 
        {
            get { return !HideSelect; }
        }
        public bool AllowFreeFloatingWindow { get; set; }
        public LegalSearchView LegalSearchView { get; set; }
        public bool AdminMode { get; set; }
        public bool SearchModeOnly { get; set; }
        public bool NotSearchMode { get { return !SearchModeOnly; } }
        public List<DocumentLegalLookup> SearchResults { get; set; }
    }
}

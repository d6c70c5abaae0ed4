using System.Collections.Generic;
using System.Windows;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// The current document's images on the order screen: scanning, annotating, burning
    /// annotations into the image, the merged form, and focus.
    /// </summary>
    public partial class ViewModelOrder
    {
        public void ShowScanDialog() => MyImageViewerView?.MutiScanUI();

        /// <summary>
        /// Visible while the viewer is annotating, when there are annotations to turn into image.
        /// </summary>
        public Visibility ConvertToImageVisibility =>
            MyImageViewerView?.ViewModel != null && MyImageViewerView.IsInAnnotateMode ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Burns the annotations into the pages.
        /// </summary>
        public void ConvertToImage()
        {
            MyImageViewerView?.BurnInAllPages();
            RaisePropertyChanged(() => ConvertToImageVisibility);
        }

        /// <summary>
        /// Turns annotate mode on or off; leaving it burns the annotations in and saves the order.
        /// </summary>
        public void AnnotateAndRecord()
        {
            if (MyImageViewerView == null) return;
            var wasAnnotating = MyImageViewerView.IsInAnnotateMode;
            MyImageViewerView.ChangeAnnoteMode();
            if (wasAnnotating)
            {
                MyImageViewerView.BurnInAllPagesOnPost();
                SaveCurrentItem(true);
            }
            RaisePropertyChanged(() => ConvertToImageVisibility);
        }

        /// <summary>
        /// Opens the merged form reports of the current document: the queries whose ProgramControl is
        /// formName, or "mergedform" when none is named.
        /// </summary>
        public void ShowMergedForm(string formName, bool saveFirst)
        {
            if (CurrentDocument == null) return;
            if (saveFirst) SaveCurrentItem(true);
            ShowReports(formName.IsEmpty() ? "mergedform" : formName.NullSafeTrim().ToLower(), new Dictionary<string, string>
            {
                { "documentid", CurrentDocument.Id.ToString() },
                { "orderid", (CurrentItem?.Id ?? 0).ToString() }
            });
        }

        public void SetFocusToindexGrid() => MyOrderView1?.IndexFieldsView?.SetProperFocus();
    }
}

// Stand-in for the SAP Crystal Reports WPF viewer (SAPBusinessObjects.WPF.Viewer), which is not
// served here. It renders nothing: the viewer is a ContentControl holding its ViewerCore, the
// toolbar switches are plain properties, no pages are laid out (TotalPageNumber stays 0, the
// page moves do nothing) and exporting throws NotSupportedException. ViewerCore keeps the
// non-public fields loadingAnimation and reportAlbum because the desk client reads them by name.
using System;
using System.Windows;
using System.Windows.Controls;

namespace SAPBusinessObjects.WPF.Viewer
{
    public static class Constants
    {
        public enum SidePanelKind
        {
            None
        }
    }

    public class CrystalReportsViewer : ContentControl
    {
        public CrystalReportsViewer()
        {
            ViewerCore = new ViewerCore();
            Content = ViewerCore;
        }

        public ViewerCore ViewerCore { get; }
        public Window Owner { get; set; }
        public Constants.SidePanelKind ToggleSidePanel { get; set; }
        public bool ShowToolbar { get; set; } = true;
        public bool ShowCopyButton { get; set; } = true;
        public bool ShowLogo { get; set; } = true;
        public bool ShowOpenFileButton { get; set; } = true;
        public bool ShowRefreshButton { get; set; } = true;
        public bool ShowToggleSidePanelButton { get; set; } = true;
        public bool ShowPrintButton { get; set; } = true;
        public bool ShowExportButton { get; set; } = true;
    }

    public class ViewerCore : Control
    {
        public static readonly DependencyProperty TotalPageNumberProperty =
            DependencyProperty.Register(nameof(TotalPageNumber), typeof(int), typeof(ViewerCore), new PropertyMetadata(0));

        private LoadingAnimation loadingAnimation;
        private readonly ReportAlbum reportAlbum = new ReportAlbum();

        public int TotalPageNumber
        {
            get => (int)GetValue(TotalPageNumberProperty);
            set => SetValue(TotalPageNumberProperty, value);
        }

        public int CurrentPageNumber { get; set; }

        public object ReportSource
        {
            get => reportAlbum.MainDoc;
            set => reportAlbum.MainDoc = value;
        }

        public void ShowFirstPage() { }
        public void ShowNextPage() { }
        public void ShowPreviousPage() { }
        public void ShowLastPage() { }
        public void ShowNthPage(int pageNumber) { }
        public void RefreshReport() { }

        public void ExportReport() =>
            throw new NotSupportedException("The Crystal Reports viewer is not available: reports cannot be exported.");
    }

    public class LoadingAnimation : Control
    {
    }

    public class ReportAlbum
    {
        public object MainDoc { get; set; }
    }
}

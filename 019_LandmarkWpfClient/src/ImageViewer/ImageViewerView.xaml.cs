/*
 * Hosts an ImageGear page view in a WPF user control and passes most of its public members
 * straight to the ViewModelImageViewer held in DataContext. The constructor creates a per-instance
 * GUID, sets the annotation drawing templates and applies the default mouse tool read from user
 * preferences. The first Loaded event hands the view to the view model, shows page 0 and finishes
 * the initial annotation load. Scrolling and zooming work directly on the page view's Display.
 * Focus is returned to a recorded IndexFieldsView after the option submenus close, and Dispose
 * detaches the event handlers and disposes the view model once.
 */
using System;
using ImageGear.Windows.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Shapes;
using ImageGear.Display;
using ImageGear.Core;
using Landmark.Wpf.Client.ViewModel;
using System.Linq;
using ImageGear.Barcode;
using ImageGear.ART;
using System.Windows.Markup;

using Landmark.Wpf.Client.Services;
using Landmark.Wpf.Client.Models;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Models.Image;
using Landmark.Wpf.Client.Views.Index;



namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Interaction logic for ImageViewerView.xaml
    /// </summary>
    public partial class ImageViewerView : UserControl, IDisposable
    {
        /// <summary>
        /// Index fields view that receives focus again after a submenu closes; set by FocusOptions,
        /// FocusImageOptions, SetIndexFieldView and SetProperFocus, and while it is null
        /// OnSubmenuClosed and PushFocusBack do nothing.
        /// </summary>
        private IndexFieldsView _indexFieldView = null;


        /// <summary>
        /// Yields null when DataContext is not a ViewModelImageViewer, which includes after Dispose
        /// has cleared it.
        /// </summary>
        public ViewModelImageViewer ViewModel { get { return this.DataContext as ViewModelImageViewer; } }

        /// <summary>
        /// Read-only; the value is fixed in the constructor and differs for each instance.
        /// </summary>
        public string GUID { get { return _guid; } }

        private string _guid = string.Empty;
        /// <summary>
        /// Holds the mouse tool parsed from the preference in the constructor.
        /// </summary>
        private ImGearMouseTool _defaultMouseTool;

        /// <summary>
        /// The annotation templates are set right after InitializeComponent, because InitAnn needs
        /// imGearPageView to exist.
        /// </summary>
        public ImageViewerView()
        {
            Main.LogInfo("ImageViewerView Constructor");
            InitializeComponent();
            // A new GUID string is made for every control instance, so two viewers never share an
            // identifier.
            _guid = Guid.NewGuid().ToString();

            InitAnn();
            // The handler detaches itself after its first run, so the setup it performs happens
            // only on the first load, not on every reload of the visual tree.
            this.Loaded += LoadedEventHandler;

            // Set up the moust tool here.
            string mouseTool = Main.Instance().GetSettingValue.GetPreference("DefaultImageViewerMouseCursor");
            // If the preference is missing or does not name an ImGearMouseTool member, TryParse
            // returns false and leaves mt at the enum's default value; the return value is not
            // checked, so that default becomes the page view's tool.
            ImGearMouseTool mt;
            Enum.TryParse<ImGearMouseTool>(mouseTool, out mt);
            this.imGearPageView.MouseTool = mt;
            _defaultMouseTool = mt;
        }

        // Flag: Has Dispose already been called? 
        bool disposed = false;
        // Protected implementation of Dispose pattern. 
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so handlers are not detached twice and the view
            // model is not disposed twice.
            if (disposed)
                return;

            // Managed cleanup runs only when disposing is true, which is the path taken by the
            // public Dispose.
            if (disposing)
            {
                // Free any other managed objects here.
                this.SmallToolBar.Loaded -= ToolBar_Loaded;
                // Each -= here removes a handler by delegate identity; a handler that was never
                // attached makes the removal a no-op rather than an error.
                this.BigToolBar.Loaded -= ToolBar_Loaded;

                this.ScanOptions.MouseEnter -= MouseEnter;
                this.ScanOptions.SubmenuClosed -= OnSubmenuClosed;

                this.Options.MouseEnter -= MouseEnter;
                this.Options.SubmenuClosed -= OnSubmenuClosed;

                this.ImageOptions.MouseEnter -= MouseEnter;
                this.ImageOptions.SubmenuClosed -= OnSubmenuClosed;

                this.btnSigs.Click -= btnSigs_Click;

                this.imGearPageView.MarkAdded -= PageView_MarkAdded;
                this.imGearPageView.MouseDoubleClick -= imGearPageView_DblClick;

                // The view model has to be disposed before DataContext is cleared, because the
                // ViewModel property reads DataContext and would return null afterwards. Once
                // DataContext is null, every forwarding member of this control throws.
                this.ViewModel.Dispose();
                this.DataContext = null;
            }

            // The flag is set even when disposing is false, so any later call returns at once.
            disposed = true;
         }


        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime that no finalizer needs to run for this object, since cleanup is
            // already done.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs once (see the constructor). When DataContext is not a ViewModelImageViewer, nothing
        /// is set up and the handler still detaches itself.
        /// </summary>
        public void LoadedEventHandler(object sender, System.EventArgs e)
        {
            ViewModelImageViewer vm = this.DataContext as ViewModelImageViewer;
            if (vm != null)
            {
                // Gives the view model a back reference to this view before any of the view model
                // calls below.
                vm.MyView = this;
                // Page navigation and annotation completion happen only when the view model
                // already holds an image, and page 0 is shown before annotation loading completes.
                if (vm.TheImage != null)
                {
                    vm.NavigateToPage(0); // If a delay is inserted here, transaction photo index will be out of sync multiple image/pages in certain situations.
                    vm.CompleteAnnotationLoadFromFirstLoad();
                }
                // These two calls run whether or not an image is loaded.
                vm.InitPopupIfNeeded();
                vm.FocusBack();
            }
            vm = null;

            this.Loaded -= LoadedEventHandler;
        }

        private void ToolBar_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Sets the annotation appearance once per control: a purple stroke for selection
        /// rectangles, black rectangle marks, and text marks with white fill and border and black
        /// text.
        /// </summary>
        private void InitAnn()
        {
            // RGB (100, 45, 175) gives the purple stroke used for selection outlines.
            System.Windows.Media.Color c = System.Windows.Media.Color.FromRgb(100, 45, 175);
            System.Windows.Media.Brush br = new SolidColorBrush(c);
            Style style = new Style(typeof(Rectangle));
            Setter setter = new Setter(Shape.StrokeProperty, br);
            style.Setters.Add(setter);



            // The style targets Rectangle shapes, so only selection outlines drawn as Rectangles
            // take the purple stroke.
            imGearPageView.MouseToolSettings.Annotation.SelectionStyle = style;

            IImGearRGBQuad white = new ImGearRGBQuad(255, 255, 255);
            IImGearRGBQuad black = new ImGearRGBQuad(0, 0, 0);

            // Holds the same black value as black; the rectangle fill and border both use it.
            IImGearRGBQuad transparentBlack = black;

            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.FillColor = transparentBlack;
            // Opacity takes a byte value here, and 255 is the top of that range.
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.Opacity = 255;
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.Border.Color = transparentBlack;

            imGearPageView.MouseToolSettings.Annotation.Templates.Text.Border.Color = white;
            imGearPageView.MouseToolSettings.Annotation.Templates.Text.FillColor = white;
            imGearPageView.MouseToolSettings.Annotation.Templates.Text.TextColor = black;
            imGearPageView.MouseToolSettings.Annotation.Templates.Text.Opacity = 255;
        }


        /// <summary>
        /// This member and the pass-through members below cast DataContext with as and use the
        /// result at once. They require DataContext to be a ViewModelImageViewer; otherwise they
        /// throw NullReferenceException.
        /// </summary>
        public bool ImageLoaded
        {
            get { return (this.DataContext as ViewModelImageViewer).ImageLoaded(); }
        }

        public void SetMessage(string message)
        {
            (this.DataContext as ViewModelImageViewer).SetMessage(message);
        }

        public bool IsInAnnotateMode
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).IsInAnnotateMode();
            }
        }

        public void ChangeAnnoteMode()
        {
            (this.DataContext as ViewModelImageViewer).ChangeAnnotateMode();
        }

        public void SetAnnotateModeOffFromPopupReturn()
        {
            (this.DataContext as ViewModelImageViewer).SetAnnotateModeOffFromPopupReturn();
        }

        /// <summary>
        /// Reads and writes go straight to the view model; the view keeps no value of its own.
        /// </summary>
        public bool SaveAllDocumentsVisible
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).SaveAllDocumentsVisible;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).SaveAllDocumentsVisible = value;
            }
        }

        //  Origional enhanced PDF show Alt Color.
        public bool ShowAltColor
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ShowAltColor;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ShowAltColor = value;
            }
        }

        // Flag whether to show the Page Security button or not; this acts as an override only
        public bool ShowPageSecurityOverride
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ShowPageSecurityOverride;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ShowPageSecurityOverride = value;
            }
        }

        // Flag to adjust the Page Security button's visibility
        public bool ShowPageSecurity
        {
            get
            {
                // Maps Visibility to bool: only Visible reads as true, so Hidden and Collapsed
                // both read false. The setter writes only Visible or Collapsed.
                return (this.DataContext as ViewModelImageViewer).PageSecurityVisibility == Visibility.Visible;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).PageSecurityVisibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        // Flag whether to show 'Normal' option in list of Page Security types
        public bool NormalPageSecuritySelected
        {
            // Same Visibility-to-bool mapping as ShowPageSecurity, applied to the 'Normal' entry
            // of the view model.
            get
            {
                return (this.DataContext as ViewModelImageViewer).NormalPageSecuritySelected == Visibility.Visible;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).NormalPageSecuritySelected = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        // Flag whether to show 'Expunged' option in list of Page Security types
        public bool ExpungedPageSecuritySelected
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ExpungedPageSecuritySelected == Visibility.Visible;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ExpungedPageSecuritySelected = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        // Flag whether to show 'Sealed' option in list of Page Security types
        public bool SealedPageSecuritySelected
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).SealedPageSecuritySelected == Visibility.Visible;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).SealedPageSecuritySelected = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }


        // Certified buttons per user and document
        public StampButtons CertifiedStamps
        {
            // Certified and floating stamp sets are separate StampButtons objects, each stored on
            // the view model.
            get
            {
                return (this.DataContext as ViewModelImageViewer).CertifiedStamps;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).CertifiedStamps = value;
            }
        }

        // Floating buttons per user and document
        public StampButtons FloatingStamps
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).FloatingStamps;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).FloatingStamps = value;
            }
        }

        public bool ShowFloatingInAnnotationMode
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ShowFloatingInAnnotationMode;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ShowFloatingInAnnotationMode = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ReadOnly;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ReadOnly = value;
            }
        }

        public bool DocRecorded
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).DocRecorded;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).DocRecorded = value;
            }
        }

        public Document CurrentDocument
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).CurrentDocument;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).CurrentDocument = value;
            }
        }

        public bool DocHasMailReturnFieldsPopulated
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).DocHasReturnMailFieldsPopulated;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).DocHasReturnMailFieldsPopulated = value;
            }
        }

        public bool AllowTransferForm
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).AllowTransferForm;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).AllowTransferForm = value;
            }
        }

        public bool AllowSaveRotate
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).AllowSaveRotate;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).AllowSaveRotate = value;
            }
        }

        public bool AllowOCR
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).AllowOCR;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).AllowOCR = value;
            }
        }

        /// <summary>
        /// Unlike the bool wrappers above, these three expose Visibility unchanged, so a caller may
        /// also set Hidden.
        /// </summary>
        public Visibility ShowHideFromWeb
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ShowHideFromWeb;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ShowHideFromWeb = value;
            }
        }

        public Visibility ShowSignaturePage
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ShowSignaturePage;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ShowSignaturePage = value;
            }
        }

        public Visibility ShowBestCopyPossible
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ShowBestCopyPossible;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ShowBestCopyPossible = value;
            }
        }

        /// <summary>
        /// Opening or closing the submenu through these toggles raises the same SubmenuClosed
        /// handling as closing it with the mouse.
        /// </summary>
        public void ToggleShowOptions() { Options.IsSubmenuOpen = !Options.IsSubmenuOpen; }
        public bool OptionsMenuOpen { get { return Options.IsSubmenuOpen; } }

        public void ToggleShowImageOptions() { ImageOptions.IsSubmenuOpen = !ImageOptions.IsSubmenuOpen; }
        public bool ImageOptionsMenuOpen { get { return ImageOptions.IsSubmenuOpen; } }

        // This is a helper property to PushFocusBack; this will prever setting focus on a SubmenuClosed event if an element has popped out
        public bool PoppedOutSticky { get; set; }

        /// <summary>
        /// Records where focus should return, then moves keyboard focus to the Options menu.
        /// </summary>
        public void FocusOptions(IndexFieldsView source)
        {
            _indexFieldView = source;
            this.Options.Focus();
        }
        public void FocusImageOptions(IndexFieldsView source)
        {
            _indexFieldView = source;
            this.ImageOptions.Focus();
        }

        public void SetIndexFieldView(IndexFieldsView source)
        {
            _indexFieldView = source;
        }

        /// <summary>
        /// source must be non-null: it is stored and used at once to set focus.
        /// </summary>
        public void SetProperFocus(IndexFieldsView source)
        {
            _indexFieldView = source;
            _indexFieldView.SetProperFocus();
        }

        /// <summary>
        /// Same Visibility-to-bool mapping as the page security flags.
        /// </summary>
        public bool AnnotateVisible
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).AnnotateVisible == Visibility.Visible;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).AnnotateVisible = value? Visibility.Visible: Visibility.Collapsed ;
            }
        }

        public bool DisplayedInTransactionScreen
        {
            get { return (this.DataContext as ViewModelImageViewer).DisplayedInTransactionScreen; }
            set { (this.DataContext as ViewModelImageViewer).DisplayedInTransactionScreen = value; }
        }

        public bool ImageOptionsVisible
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ImageOptionsVisible == Visibility.Visible;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ImageOptionsVisible = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Read-only here; only the view model changes it.
        /// </summary>
        public bool PopUpWindowOpen
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).PopUpWindowOpen;
            }
        }

        public bool PopOutMode
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).PopOutMode;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).PopOutMode = value;
            }
        }
        public bool ShowLargeTBIcons
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ShowLargeTBIcons;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ShowLargeTBIcons = value;
            }
        }
        /// <summary>
        /// The following flags are write-only: the view can push them into the view model but
        /// cannot read them back.
        /// </summary>
        public bool IsSearchDoc
        {
            set
            {
                (this.DataContext as ViewModelImageViewer).IsSearchDoc = value;
            }
        }
        public bool CurrentImageHasOriginalImage
        {
            set
            {
                (this.DataContext as ViewModelImageViewer).HasOriginalImage = value;
            }
        }

        public bool CurrentImageHasPureOriginalImage
        {
            set
            {
                (this.DataContext as ViewModelImageViewer).HasPureOriginalImage = value;
            }
        }

        public bool CurrentImageHasOriginalTransferFormImage 
        {
            set
            {
                (this.DataContext as ViewModelImageViewer).HasOriginalTransferFormImage = value;
            }
        }

        public bool CurrentImageDeleted
        {
            set
            {
                (this.DataContext as ViewModelImageViewer).CurrentImageDeleted = value;
            }
        }
        /// <summary>
        /// Cover page state is passed as a method argument, not as a property, so there is no
        /// matching getter.
        /// </summary>
        public void CoverPage(bool value)
        {
            (this.DataContext as ViewModelImageViewer).CoverPage(value);
        }
        public void CoverPageLastPage(bool value)
        {
            (this.DataContext as ViewModelImageViewer).CoverPageLastPage(value);
        }

        public bool RecordWindow
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).RecordWindow;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).RecordWindow = value;
            }
        }

        public bool SearchWindow
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).SearchWindow;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).SearchWindow = value;
            }
        }

        public bool ProcessWindow
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ProcessWindow;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ProcessWindow = value;
            }
        }

        public bool SearchDocWindow
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).SearchDocWindow;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).SearchDocWindow = value;
            }
        }

        public void NextDocumentPage()
        {
            (this.DataContext as ViewModelImageViewer).NextDocumentPage();
        }

        public void PreviousDocumentPage()
        {
            (this.DataContext as ViewModelImageViewer).PreviousDocumentPage();
        }

        public void FirstDocumentPage()
        {
            (this.DataContext as ViewModelImageViewer).FirstDocumentPage();
        }

        public void FitWidth()
        {
            (this.DataContext as ViewModelImageViewer).FitImageWidth();
        }

        public void FitHeight()
        {
            (this.DataContext as ViewModelImageViewer).FitImageHeight(true);
        }

        public void RotateImageLeft()
        {
            (this.DataContext as ViewModelImageViewer).RotateImageLeft();
        }

        public void RotateImageRight()
        {
            (this.DataContext as ViewModelImageViewer).RotateImageRight();
        }
        public void SaveRotate()
        {
            (this.DataContext as ViewModelImageViewer).SaveRotate();
        }
        public void ChangeBrightness()
        {
            (this.DataContext as ViewModelImageViewer).ChangeBrightness();
        }

        public void PrintDocument()
        {
            (this.DataContext as ViewModelImageViewer).PrintDocument();
        }

        public void PrintDocumentCurrentPage()
        {
            (this.DataContext as ViewModelImageViewer).PrintDocumentCurrentPage();
        }

        public void PrintDocumentMailLabel()
        {
            (this.DataContext as ViewModelImageViewer).PrintDocumentMailLabel();
        }

        public void PrintDocumentLabel()
        {
            (this.DataContext as ViewModelImageViewer).PrintDocumentLabel();
        }

        public void PrintDocumentTransferFromLabel()
        {
            (this.DataContext as ViewModelImageViewer).PrintDocumentTransferFromLabel();
        }

        public void PrintAllDocuments()
        {
            (this.DataContext as ViewModelImageViewer).PrintAllDocuments();
        }

        public void LastDocumentPage()
        {
            (this.DataContext as ViewModelImageViewer).LastDocumentPage();
        }

        /// <summary>
        /// The four scan entry points each forward to a distinct view model method and take no
        /// arguments.
        /// </summary>
        public void MutiScan()
        {
            (this.DataContext as ViewModelImageViewer).PerformMutiScan();
        }
        public void MutiScanUI()
        {
            (this.DataContext as ViewModelImageViewer).PerformMutiScanUI();
        }
        public void ScanDuplex()
        {
            (this.DataContext as ViewModelImageViewer).PerformScanDuplex();
        }
        public void MutiScanDuplex()
        {
            (this.DataContext as ViewModelImageViewer).PerformMutiScanDuplex();
        }

        /// <summary>
        /// Stamp text and size reach the view model unchanged; any scaling or placement is done
        /// there.
        /// </summary>
        public void AddClerkStamp(string text, int width, int height)
        {

            (this.DataContext as ViewModelImageViewer).AddClerkStamp(text, width, height);
        }

        /// <summary>
        /// The index is zero-based, so 0 is the first page, as used by LoadedEventHandler.
        /// </summary>
        public void NavigateToPage(int page_zeroBasedIndex)
        {
            (this.DataContext as ViewModelImageViewer).NavigateToPage(page_zeroBasedIndex);
        }

        public void ChangeReOrderMode()
        {
            (this.DataContext as ViewModelImageViewer).ChangeReorderMode();
        }

        /// <summary>
        /// PageNumber is a method on the view model while PageCount is a property; both values come
        /// from the view model, not from the page view.
        /// </summary>
        public int PageNumber()
        {
            return (this.DataContext as ViewModelImageViewer).PageNumber();
        }

        public int PageCount()
        {
            return (this.DataContext as ViewModelImageViewer).PageCount;
        }

        public void CloseDocument()
        {
            (this.DataContext as ViewModelImageViewer).CloseDocument();
        }



        public void BurnInAllPages()
        {
            (this.DataContext as ViewModelImageViewer).BurnIn();
        }

        /// <summary>
        /// When no page is given, -1 is passed through to BurnInOnPost as is.
        /// </summary>
        public void BurnInAllPagesOnPost(int page = -1)
        {
            (this.DataContext as ViewModelImageViewer).BurnInOnPost(page);
        }



        public void RemoveFloatingMarks(string type = "floatingStamp") // for one page - used when user removes a floating mark -----
        {
            (this.DataContext as ViewModelImageViewer).RemoveFloatingMarks(type);
        }

        public void RemoveFloatingMarksFromAllPages()
        {
            (this.DataContext as ViewModelImageViewer).RemoveFloatingMarksFromAllPages();
        }

        /// <summary>
        /// Overload for a given page number; the string overload above works without one.
        /// </summary>
        public void RemoveFloatingMarks(int pageNo, string type = "floatingStamp") // for one page - used when user removes a floating mark -----
        {
            (this.DataContext as ViewModelImageViewer).RemoveFloatingMarks(pageNo, type);
        }

        public void UpdateImageControlProperties2()
        {
            (this.DataContext as ViewModelImageViewer).UpdateImageControlProperties2();
        }

        /// <summary>
        /// Does nothing unless the page view is a scrollable view and has a Display.
        /// </summary>
        public void ScrollToTop()
        {
            var scrollable = this.imGearPageView as IImGearScrollableView;
            if (scrollable != null && this.imGearPageView != null && this.imGearPageView.Display != null)
                this.imGearPageView.Display.ScrollTo(scrollable, 0, -2220);
        }

        /// <summary>
        /// Any exception while reading the scroll state yields a default-constructed
        /// ImGearScrollInfo instead of propagating, so callers always receive a value to pass back
        /// to SetScrollPosition.
        /// </summary>
        public ImGearScrollInfo GetScrollPosition()
        {
            try
            {
                return this.imGearPageView.Display.GetScrollInfo(this.imGearPageView as IImGearScrollableView);
            }
            catch
            {
                return new ImGearScrollInfo(); // blank;
            }
        }

        /// <summary>
        /// Exceptions are swallowed, so restoring a saved position never throws, even when no page
        /// is displayed.
        /// </summary>
        public void SetScrollPosition(ImGearScrollInfo position)
        {
            try
            {
                this.imGearPageView.Display.UpdateScrollFrom(this.imGearPageView as IImGearScrollableView, position);
            }
            catch { }
        }

        /// <summary>
        /// Zoom in multiplies the current zoom by 1.25 and zoom out by 0.88, both through
        /// imGearPageView_DblClick_Zoom. The two steps are not inverses: at zoom 1.0, in then out
        /// gives 1.25 × 0.88 = 1.1.
        /// </summary>
        public void ZoomInOut(bool zoomIn = true)
        {
            var scrollable = this.imGearPageView as IImGearScrollableView;
            if (scrollable != null && this.imGearPageView != null && this.imGearPageView.Display != null)
            {
                double zoomCoef = 1.25;
                if (!zoomIn) { zoomCoef = 0.88; }
                imGearPageView_DblClick_Zoom(zoomCoef);
            }
        }

        /// <summary>
        /// scrollPercent is divided by 10.0, so each unit moves one tenth of the scroll range. With
        /// Max 1000, a value of 3 adds 300 to Pos and -1 subtracts 100. Rounding is away from zero,
        /// so with Max 5 a value of 1 gives 0.5, which becomes 1.
        /// </summary>
        public void ScrollVertically(short scrollPercent)
        {
            var scrollable = this.imGearPageView as IImGearScrollableView;
            if (scrollable != null && this.imGearPageView != null && this.imGearPageView.Display != null && this.imGearPageView.Display.ARTPage != null)
            {
                ImGearScrollInfo scrollInfo = this.imGearPageView.Display.GetScrollInfo(scrollable);
                // The offset is added to the current position; the result is not bounded here.
                scrollInfo.Vertical.Pos += Convert.ToInt32(Math.Round(scrollInfo.Vertical.Max * (scrollPercent / 10.0), 0, MidpointRounding.AwayFromZero));
                // Both the display and the vertical scroll bar are updated, so the image and the
                // bar stay in step.
                this.imGearPageView.Display.UpdateScrollFrom(scrollable, scrollInfo);
                scrollable.SetScrollParams(ImGearScrollBarType.Vertical, scrollInfo, true);
            }
        }

        /// <summary>
        /// Same arithmetic as ScrollVertically, applied to the horizontal axis and scroll bar.
        /// </summary>
        public void ScrollHorizontal(short scrollPercent)
        {
            var scrollable = this.imGearPageView as IImGearScrollableView;
            if (scrollable != null && this.imGearPageView != null && this.imGearPageView.Display != null && this.imGearPageView.Display.ARTPage != null)
            {
                ImGearScrollInfo scrollInfo = this.imGearPageView.Display.GetScrollInfo(scrollable);
                scrollInfo.Horizontal.Pos += Convert.ToInt32(Math.Round(scrollInfo.Horizontal.Max * (scrollPercent / 10.0), 0, MidpointRounding.AwayFromZero));
                this.imGearPageView.Display.UpdateScrollFrom(scrollable, scrollInfo);
                scrollable.SetScrollParams(ImGearScrollBarType.Horizontal, scrollInfo, true);
            }
        }

        public void ImageShowTransferFormImageType()
        {
            (this.DataContext as ViewModelImageViewer).ShowTransferFormImageType();
        }

        public void ImageShowNormalImageType()
        {
            (this.DataContext as ViewModelImageViewer).ShowNormalImageType();
        }

        /// <summary>
        /// Acts only in FitWidth mode and only while neither zoom axis is Fixed. Any zoom made
        /// through imGearPageView_DblClick_Zoom sets both axes Fixed, so after a double click or
        /// ZoomInOut this method leaves the view alone.
        /// </summary>
        public void AdjustToTopIfNeeded()
        {
            if ((this.DataContext as ViewModelImageViewer).FitMode == ImGearFitModes.FitWidth)
            {
                if (this.imGearPageView == null || this.imGearPageView.Display == null) return;
                // The check needs a Display to read zoom info from, so it returns early without
                // one.
                var zoomInfo = this.imGearPageView.Display.GetZoomInfo(this.imGearPageView);
                if (!zoomInfo.Vertical.Fixed && !zoomInfo.Horizontal.Fixed)
                {
                    (this.DataContext as ViewModelImageViewer).FitImageHeight(true);
                    (this.DataContext as ViewModelImageViewer).FitImageWidth();
                    (this.DataContext as ViewModelImageViewer).ScrollToTop();
                    // Fits height, then width, then scrolls to the top in the view model and again
                    // in this view. The width fit comes last, so the final zoom is the width fit.
                    this.ScrollToTop();
                }
            }
        }

        /// <summary>
        /// Scales both zoom axes by zoomCoef and marks them Fixed, which stops AdjustToTopIfNeeded
        /// from refitting. Starting at 1.0, two double clicks give 1.25, then 1.5625.
        /// </summary>
        private void imGearPageView_DblClick_Zoom(double zoomCoef)
        {
            if (this.imGearPageView.Display == null) return;
            ImGearZoomInfo zi = this.imGearPageView.Display.GetZoomInfo(this.imGearPageView);
            zi.Vertical.Value = zi.Vertical.Value * zoomCoef;
            zi.Horizontal.Value = zi.Horizontal.Value * zoomCoef;
            zi.Vertical.Fixed = zi.Horizontal.Fixed = true;
            // UpdateZoomFrom applies the new zoom to the display; Update then redraws the page
            // view.
            this.imGearPageView.Display.UpdateZoomFrom(zi);
            this.imGearPageView.Update();
        }

        /// <summary>
        /// Each double click zooms in by 25% around the current zoom.
        /// </summary>
        private void imGearPageView_DblClick(object sender, MouseButtonEventArgs e)
        {
            imGearPageView_DblClick_Zoom(1.25);
        }

        /// <summary>
        /// Saving and loading are done in the view model; these methods pass paths, prefixes, bytes
        /// and formats to it unchanged.
        /// </summary>
        public void SavePagesToDisk(string path, string filePrefix)
        {
            (this.DataContext as ViewModelImageViewer).SavePagesToDisk(path, filePrefix);
        }

        public void SaveDocumentToDisk(string path, string filePrefix)
        {
            (this.DataContext as ViewModelImageViewer).SaveDocumentToDisk(path, filePrefix);
        }

        /// <summary>
        /// The LoadDocument overloads accept a single file path, an ImGearDocument, an array of
        /// file paths, a single byte array, or one byte array per page, with a SaveFormat where
        /// bytes or a document are given.
        /// </summary>
        public void LoadDocument(string file)
        {
            (this.DataContext as ViewModelImageViewer).LoadDocument(file);
        }


        public void LoadDocument(ImGearDocument doc, SaveFormat format)
        {
            (this.DataContext as ViewModelImageViewer).LoadDocument(doc, format);
        }

        public void ShowPopOut()
        {
            (this.DataContext as ViewModelImageViewer).ShowPopOut();
        }

        public void InitPopupIfNeeded()
        {
            (this.DataContext as ViewModelImageViewer).InitPopupIfNeeded();
        }
        public void LoadDocument(string[] files)
        {
            (this.DataContext as ViewModelImageViewer).LoadDocument(files);
        }

        public void LoadDocument(byte[] ba, SaveFormat format)
        {
            (this.DataContext as ViewModelImageViewer).LoadDocument(ba, format);
        }

        public void UpdateImage(byte[] bas)
        {
            (this.DataContext as ViewModelImageViewer).UpdateImage(bas);
        }


        public void LoadDocument(byte[][] bas, SaveFormat format)
        {
            (this.DataContext as ViewModelImageViewer).LoadDocument(bas, format);
        }

        public void LoadAnnotations(List<string> annotations)
        {
            (this.DataContext as ViewModelImageViewer).LoadAnnotations(annotations);
        }

        /// <summary>
        /// GetDocumentBytes returns the document as one byte array; GetDocumentPages below returns
        /// one array per page.
        /// </summary>
        public byte[] GetDocumentBytes()
        {
            return (this.DataContext as ViewModelImageViewer).GetDocumentBytes();
        }

        public byte[][] GetDocumentPages()
        {
            return (this.DataContext as ViewModelImageViewer).GetDocumentPages();
        }

        public ViewerImageType ImageType
        {
            get
            {
                return (this.DataContext as ViewModelImageViewer).ImageType;
            }
            set
            {
                (this.DataContext as ViewModelImageViewer).ImageType = value;
            }
        }

        /// <summary>
        /// Every mark added on the page view is handed to the view model with its event arguments.
        /// </summary>
        private void PageView_MarkAdded(object sender, ImGearARTMarkEventArgs e)
        {
            (this.DataContext as ViewModelImageViewer).MarkAdded(e);
        }

        /// <summary>
        /// Stores the element that has keyboard focus on the Main singleton as the pointer enters a
        /// menu, so PushFocusBack can restore that element later.
        /// </summary>
        void MouseEnter(object sender, MouseEventArgs e)
        {
            Main.Instance().FocusedElement = Keyboard.FocusedElement;
        }

        /// <summary>
        /// Focus goes back only when an index fields view has been recorded, all three option menus
        /// are closed and PoppedOutSticky is false. The finally block resets PoppedOutSticky, so it
        /// suppresses only one submenu close.
        /// </summary>
        void OnSubmenuClosed(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_indexFieldView != null && !Options.IsSubmenuOpen && !ScanOptions.IsSubmenuOpen && !ImageOptions.IsSubmenuOpen && !PoppedOutSticky)
                {
                    PushFocusBack();
                }
            }
            finally
            {
                if (PoppedOutSticky) PoppedOutSticky = false; // reset to normal
            }
        }

        /// <summary>
        /// Focus is restored after a deferred call through UIHelper.SetTimeout with a delay of 200,
        /// not at once. When Main holds a recorded element, that element also becomes the focused
        /// element within the maincontainer focus scope.
        /// </summary>
        public void PushFocusBack()
        {
            if (_indexFieldView == null) return;
            UIHelper.SetTimeout(200, () =>
            {
                if (Main.Instance().FocusedElement != null)
                {
                    _indexFieldView.SetProperFocus();
                    FocusManager.SetFocusedElement(_indexFieldView.maincontainer, Main.Instance().FocusedElement);
                }
                else _indexFieldView.SetProperFocus();
            });
        }

        /// <summary>
        /// With zero or one signature file, Signature() is called with no path. With more, the
        /// shared signaturelist context menu is refilled with one item per file path and opened at
        /// the clicked button; with three files it shows three items.
        /// </summary>
        private void btnSigs_Click(object sender, RoutedEventArgs e)
        {
            if(this.ViewModel?.SignatureFiles.Count <= 1)
                this.ViewModel.Signature();
            else
            {
                List<string> svgPaths = this.ViewModel?.SignatureFiles;
                ContextMenu menu = this.FindResource("signaturelist") as ContextMenu;
                // The menu resource is reused, so its old items are cleared first to keep entries
                // from earlier clicks from piling up.
                menu.Items.Clear();
                foreach(string path in this.ViewModel?.SignatureFiles)
                {
                    System.Windows.Controls.MenuItem mi = new System.Windows.Controls.MenuItem();
                    mi.Header = path;
                    mi.Click += Mi_Click;
                    menu.Items.Add(mi);
                }

                menu.PlacementTarget = sender as Button;
                menu.IsOpen = true;
            }
        }

        /// <summary>
        /// The Header holds the file path string set in btnSigs_Click, and that path selects which
        /// signature the view model uses.
        /// </summary>
        private void Mi_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.Signature((sender as MenuItem).Header.ToString());
        }
        /// <summary>
        /// Forwards to the view model, which reloads the content for annotation use.
        /// </summary>
        public void ReloadForAnnotations()
        {
            (this.DataContext as ViewModelImageViewer).ReloadForAnnotations();
        }

        /// <summary>
        /// Forwards to the view model's label-copy print for all documents.
        /// </summary>
        public void PrintAllDocumentsLabelCopy()
        {
            (this.DataContext as ViewModelImageViewer).PrintAllDocumentsLabelCopy();
        }
    }
}

/*
 * Loads page images named in a parameter file into one ImageGear document shown in the viewer,
 * then prints them or, in manager mode, runs one print process per page file in turn.
 * Window_Loaded reads the parameter file from the command line and picks a mode. In print mode,
 * Print loads the pages and a one-second timer later calls PrintDocument or PrintLabel, then
 * closes the window. Loading merges every byte array into _igWordDocument and keeps _artPages, one
 * annotation page per document page, at matching indices; every print path depends on that
 * pairing. PrintDocument picks a printer, then prints through a collated dialog batch, per-page
 * XPS jobs or one fixed document per copy; closing the window deletes the parameter file.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Timers;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Xps.Serialization;
using System.Windows.Xps;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Printing;
using System.Collections.Generic;
using System.Linq;
using ImageGear.Core;
using ImageGear.ART;
using ImageGear.Windows;
using ImageGear.Display;
using ImageGear.Formats;
using System.Reflection;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.Printing;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Wpf.Client;

namespace PrintDoc
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Page most recently shown by NavigateToPage; it is assigned there and not read elsewhere
        /// in this window.
        /// </summary>
        ImGearPage imGearPage = null;
        ImGearPageDisplay imGearPageDisplay = null;
       
        public event PropertyChangedEventHandler PropertyChanged;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds every loaded page in one document. Pages from later byte arrays are moved into it
        /// by UpdateImage, and PageCount, navigation and each print path index into its Pages.
        /// </summary>
        private ImGearDocument _igWordDocument;
        /// <summary>
        /// Annotation pages kept index-aligned with _igWordDocument.Pages, so _artPages[i] is
        /// paired with Pages[i] for display and printing; InitArt rebuilds it for a new document
        /// and UpdateImage appends one entry per page it moves in.
        /// </summary>
        private System.Collections.Generic.List<ImGearARTPage> _artPages;
        /// <summary>
        /// Static running totals across every load in the process, used only for the log line in
        /// LoadDocument; each is reset before it could overflow.
        /// </summary>
        private static long _loadCount = 0;
        private static decimal _bytecount = 0;
        /// <summary>
        /// Zero-based index of the current page, set by NavigateToPage even when the index is
        /// negative or past the end.
        /// </summary>
        public int _pageNumber;
        /// <summary>
        /// Presentation display exposed to the viewer through TheImage. It is created once, on the
        /// first load, and navigation swaps its Page and ARTPage rather than creating a new
        /// display.
        /// </summary>
        private ImGearPresentationPageDisplay _page;
        /// <summary>
        /// Parameters read in Window_Loaded from the file named on the command line; Print,
        /// ManageDocs, PrintLabel, the timer handlers and PrintDocument's cleanup all read it, so
        /// it must be set before any of them runs.
        /// </summary>
        private PrintParm _parms;
        /// <summary>
        /// While false, the single-array LoadDocument drops a black-and-white request for documents
        /// whose first page is deeper than 1 bit.
        /// </summary>
        private bool _scanningOrImporting = false;
        
        /// <summary>
        /// Each timer gives a one-second delay after the window loads before printing or managing
        /// starts; each Tick handler stops its own timer first, so the work is not started again
        /// while it runs.
        /// </summary>
        DispatcherTimer dispatcherTimer = new DispatcherTimer();
        DispatcherTimer dispatcherTimerManage = new DispatcherTimer();
        /// <summary>
        /// Records that OKToRun moved the window down while waiting, so the shift is applied once
        /// and undone once.
        /// </summary>
        private bool _hadToWait = false;
        /// <summary>
        /// Path of the parameter file; Window_Closing deletes it when it is not empty.
        /// </summary>
        private string _path = "";

        public enum PrinterTypes : int
        {
            report = 0,
            image = 1,
            label = 2,
            checkendorsement = 3,
            plats = 4,
            largeCopies = 5,
            Receipt = 6,
        }

        /// <summary>
        /// Loads several pages, one byte array per page, into a single document. It checks every
        /// array first, replaces any earlier document, loads the first array through the
        /// single-array overload and appends the rest through UpdateImage. Any other exception,
        /// including licensing failures, is caught at the end and shown to the user rather than
        /// rethrown.
        /// </summary>
        public void LoadDocument(byte[][] bas, bool formatIsBlackAndWhite)
        {
            App.LogInfo("ViewModelImageViewer.LoadDocument byte START");

            try
            {
                // A null array, or an array whose only entry is null, returns quietly without a
                // message and leaves any earlier document loaded.
                if (bas == null || (bas.Length == 1 && bas[0] == null)) { return; }

                // This first pass checks every entry before anything is loaded, so a missing page
                // stops the whole load and is reported by its 1-based position; for example, a
                // null third entry shows "Page # 3".
                int i = 0;
                foreach (byte[] ba in bas)
                {
                    i++;
                    if (ba == null)
                    {
                        MessageBox.Show("Can Not Load Document, Page # " + i.ToString() + " was not found.");
                        return;
                    }
                }
             
                // Wraps the call counter back to 0 at long.MaxValue so the increment below cannot
                // overflow.
                if (_loadCount == long.MaxValue) _loadCount = 0;
                _loadCount++;                
                foreach (byte[] ba in bas)
                {
                    if (ba != null)
                    {
                        // Resets the byte total when adding this array would reach
                        // decimal.MaxValue; otherwise the total keeps growing across calls.
                        if (_bytecount + (decimal)ba.Length >= decimal.MaxValue) _bytecount = 0;
                        _bytecount += ba.Length;
                    }
                }
                // The "#" format rounds the megabyte total to a whole number, so 3,670,016 bytes
                // (3.5 MB) logs as 4, and a total under half a megabyte logs as an empty number.
                App.LogInfo("ViewModelImageViewer.LoadDocument (" + bas.Length  + " pages) call #:" + _loadCount + " byte count: " + (_bytecount / 1024.0M / 1024.0M).ToString("#") + "MB");

                int item = 0;
                ImageGear.Core.ImGearDocument idoc = null;
                // Drops the earlier document so that UpdateImage, called for the first array,
                // takes the new document as the main one and InitArt rebuilds the annotation list
                // for it.
                if (_igWordDocument != null)
                {
                    _igWordDocument.Pages.Clear();
                    _igWordDocument = null;
                }
                foreach (byte[] ba in bas)
                {
                    item++;
                    // Only the first array goes through the single-array overload, which applies
                    // the black-and-white handling and sets _igWordDocument; if that load failed,
                    // the document is still null and the method stops before appending anything.
                    if (item == 1)
                    {
                        LoadDocument(ba, formatIsBlackAndWhite);
                        if (_igWordDocument == null) return;
                    }
                    else
                    {
                        // Later arrays are loaded as they are, with no black-and-white conversion,
                        // and UpdateImage moves their pages onto the end of the main document.
                        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(ba))
                        {
                            try
                            {

                                App.LogInfo("ViewModelImageViewer.LoadDocument Before Load " + item);
                                idoc = ImageGear.Formats.ImGearFileFormats.LoadDocument(ms);
                                App.LogInfo("ViewModelImageViewer.LoadDocument After Load " + item);
                                UpdateImage(idoc);
                            }
                            catch (ImageGear.Core.ImGearException ex)
                            {
                                // Stops at the first array that fails to load; pages already
                                // appended stay in the document and the view is not reset to the
                                // first page.
                                MessageBox.Show("Byte Array cannot be loaded. " + ex, "Error");
                                return;
                            }
                        }
                    }
                }

                // Returns the view to the first page once all arrays have been merged.
                if (item > 1) NavigateToPage(0, true);
                App.LogInfo("ViewModelImageViewer.LoadDocument byte END");
            }
            catch (Exception ex)
            {
                // Any exception whose text contains "license", in any letter case, is handled
                // apart from other errors: on a fixed list of machine names it is ignored
                // silently, and everywhere else the user gets a licensing message.
                if (ex.ToString().ToLower().Trim().IndexOf("license") > -1)
                {
                    string comp = Environment.MachineName;
                    if (comp != null && ((comp.ToUpper().IndexOf("DEVHOST-A") > -1) || (comp.ToUpper().IndexOf("DEVHOST-B") > -1) || (comp.ToUpper().IndexOf("DEVHOST-C") > -1) || comp == "DEVHOST-D") || comp == "CONFROOM-PC")
                        return;
                    else
                        MessageBox.Show("The Imaging components are not licensed on your pc.");
                }
                else
                {
                    // Errors thrown by the handler itself are swallowed so the message box below
                    // is still shown.
                    try
                    {
                        App.HandleExcpetion(ex, false);
                    }
                    catch 
                    {}
                    MessageBox.Show("ImageGear Exception: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Loads one byte array and hands the result to UpdateImage, which makes it the main
        /// document when none exists or appends its pages otherwise. When black and white is
        /// requested, a TIFF whose first page is deeper than 1 bit is replaced with a 1-bit version
        /// before display. Only ImGearException is caught here; other exceptions go to the caller.
        /// </summary>
        public void LoadDocument(byte[] ba, bool formatIsBlackAndWhite)
        {
            App.LogInfo("ViewModelImageViewer.LoadDocument START");
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(ba))
            {
                // --------------------------------------------------------------------------------
                // Load image file into _igWordDocument
                try
                {
                    ImGearDocument doc = null;
                    App.LogInfo("ViewModelImageViewer.LoadDocument Before Load 1");
                    // The format and bit-depth checks below read this document's metadata and
                    // first page.
                    doc = ImageGear.Formats.ImGearFileFormats.LoadDocument(ms);
                    
                    // The check against TIF_JPG applies only when not scanning or importing, and
                    // it turns off the black-and-white request for that format.
                    if (!_scanningOrImporting)
                    {
                        // Outside scanning or importing, images deeper than 1 bit keep their depth.
                        if ((GetSaveFormat(doc) == ImGearSavingFormats.TIF_JPG) && formatIsBlackAndWhite)
                        {
                            formatIsBlackAndWhite = false;
                        }
                    }

                    // Convert a TIFF deeper than 1 bit to a 1 bit TIFF when black and white is requested.
                    if (doc.Metadata.Format == ImGearMetadataFormats.TIF && doc.Pages[0].DIB.BitDepth != 1 && formatIsBlackAndWhite)
                    {
                       
                        // Tiff.Get1BitTif is given the original bytes, not the loaded document,
                        // and the document is then loaded again from its result, replacing the
                        // deeper one.
                        using (Stream imgstream = new MemoryStream(Tiff.Get1BitTif(ba)))
                        {
                            
                            doc = ImageGear.Formats.ImGearFileFormats.LoadDocument(imgstream);
                        }
                    }
                    App.LogInfo("ViewModelImageViewer.LoadDocument After Load 1");
                    // After this call the document is shown; when it was appended to an existing
                    // document, its own page list is left empty.
                    UpdateImage(doc);
                    IImGearScrollableView img = GetImageHandle();
                }
                catch (ImageGear.Core.ImGearException ex)
                {
                    // A load failure shows the error and returns without touching the current
                    // document, so the caller's null check on _igWordDocument detects a failed
                    // first page.
                    MessageBox.Show("Byte Array cannot be loaded. " + ex, "Error");
                    return;
                }
                App.LogInfo("ViewModelImageViewer.LoadDocument END");
            }
        }


        /// <summary>
        /// Either adopts doc as the main document or moves all of its pages into the existing one,
        /// keeping one annotation page per document page, then shows the first page and binds the
        /// display to the viewer.
        /// </summary>
        void UpdateImage(ImGearDocument doc)
        {
            ImageGear.Core.ImGearPage page = null;
            if (_igWordDocument == null)
            {
                _igWordDocument = doc;
                // The display is created once and kept across loads, so the anti-aliasing settings
                // are applied only here.
                if (_page == null)
                {
                    _page = new ImGearPresentationPageDisplay();
                    _page.AntiAliasing.Method = ImGearAliasModes.SCALE_TO_GRAY;
                    _page.ColorAntiAliasing.Method = ImGearColorAliasModes.Bitmap;
                }
                // Sizes the annotation list to the newly adopted document.
                InitArt();
            }
            else
            {
                // Takes pages from the front of doc until it is empty, adding an empty annotation
                // page for each one; for example, 2 existing pages plus a 3-page doc give 5 pages
                // and 5 annotation pages.
                do
                {
                    page = doc.Pages[0];
                    doc.Pages.Remove(page);
                    _igWordDocument.Pages.Add(page);
                    _artPages.Add(new ImGearARTPage());
                } while (doc.Pages.Count > 0);
            }

            if (_igWordDocument.Pages.Count > 0)
                NavigateToPage(0, true);
            // Binds the viewer to the presentation display on every update.
            imGearPageView.Display = TheImage;
        }

        /// <summary>
        /// Shows one page by index. The index is stored before it is checked: a negative index
        /// returns with no refresh, while an index past the last page leaves the display unchanged
        /// but still refreshes. Callers rely on _page and _artPages already existing when the index
        /// is valid.
        /// </summary>
        void NavigateToPage(int pageNumber_zeroBasedIndex, bool firstTime, bool keepLocation = false)
        {
            int OldPageNumber = this._pageNumber;
            this._pageNumber = pageNumber_zeroBasedIndex;
            if (this._pageNumber < 0) { return; }
            if (this._igWordDocument != null && this._igWordDocument.Pages != null && this._igWordDocument.Pages.Count > this._pageNumber)
            {
                imGearPage = this._igWordDocument.Pages[this._pageNumber];
                this._page.Page = imGearPage;
                this._page.ARTPage = this._artPages[this._pageNumber];
                // Each navigation resets the fit mode to fit width, so zoom changes made on the
                // previous page are not kept.
                this._page.Layout.FitMode = ImGearFitModes.FIT_WIDTH;
                // With keepLocation false, the view is scrolled to the fixed coordinates passed to
                // ScrollTo; with true, the current scroll position is kept.
                if (!keepLocation)
                {
                    IImGearScrollableView imageHandle_scrollableView = GetImageHandle();
                    if (imageHandle_scrollableView != null)
                        this._page.ScrollTo(imageHandle_scrollableView, 0, -2220);
                }
            }
            // Runs whenever the index is not negative, even if the page could not be changed.
            RefreshImageDisplay();
        }

        /// <summary>
        /// Redraws the viewer control; a missing control is skipped and any exception from Update
        /// is ignored, so a failed redraw never interrupts loading or navigation.
        /// </summary>
        public void RefreshImageDisplay()
        {
            ImageGear.Windows.Controls.PageView imageHandle_scrollableView = GetImageHandle();
            if (imageHandle_scrollableView != null)
            {
                try
                {
                    imageHandle_scrollableView.Update();
                }
                catch 
                {
                }
            }
        }

        /// <summary>
        /// Discards the old annotation list and builds one empty annotation page per document page.
        /// With no document it returns and leaves the old list untouched.
        /// </summary>
        private void InitArt()
        {
            if (_igWordDocument == null) { return; }
            if (_artPages != null)
            {
                _artPages.Clear();
                _artPages = null;
            }
            _artPages = new System.Collections.Generic.List<ImageGear.ART.ImGearARTPage>(this.PageCount);
            for (int Index = 0; Index < this.PageCount; Index++)
            {
                _artPages.Add(new ImageGear.ART.ImGearARTPage());
            }
        }

        /// <summary>
        /// Reports 0 when no document or page list exists, so InitArt builds an empty list in that
        /// case.
        /// </summary>
        public int PageCount
        {
            get { if (_igWordDocument == null || _igWordDocument.Pages == null) return 0; else return _igWordDocument.Pages.Count; }
        }

        /// <summary>
        /// Display that the viewer is bound to; the setter accepts and ignores any value, so the
        /// display can only be changed through _page.
        /// </summary>
        public ImGearPresentationPageDisplay TheImage
        {
            get { return _page; }
            set { }
        }

        /// <summary>
        /// Chooses TIF_JPG when the first page is deeper than 1 bit and TIF_G4 otherwise; only the
        /// first page decides. A 24-bit first page gives TIF_JPG, while a 1-bit page, a null
        /// document or one with no pages gives TIF_G4.
        /// </summary>
        public ImGearSavingFormats GetSaveFormat(ImGearDocument doc)
        {
            if (doc != null && doc.Pages != null && doc.Pages.Count > 0 && doc.Pages[0].DIB != null && doc.Pages[0].DIB.BitDepth > 1)
                return ImGearSavingFormats.TIF_JPG;
            else
                    return ImGearSavingFormats.TIF_G4;

        }

        /// <summary>
        /// Prints the zero-based, inclusive page range as one collated job: every page is written
        /// to the same batch between BeginBatchWrite and EndBatchWrite. The single pageDisplay is
        /// pointed at each page and its annotations in turn before its canvas is built.
        /// </summary>
        private void PrintDocumentUsingDialog(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings, bool isCertifyCopy,
                                              PrintDialog dialog, SerializerWriterCollator batch, PrintQueue printQueue)
        {
            // Print outof dialog and print queue
            App.LogInfo("PrintDocumentUsingDialog - Before BeginBatchWrite");
            batch.BeginBatchWrite();
            App.LogInfo("PrintDocumentUsingDialog - After BeginBatchWrite");
            for (int index = startPage; index <= endPage; index++)
            {
                // The printable area of the dialog's printer minus the margin on both sides; for
                // example, a printable width of 816 with a margin of 24 leaves 768.
                Size pageSize = new Size(dialog.PrintableAreaWidth - 2 * margin, dialog.PrintableAreaHeight - 2 * margin);
                pageDisplay.Page = _igWordDocument.Pages[index];
                pageDisplay.ARTPage = _artPages[index];
                // configure the visual to send to the printer
                App.LogInfo("PrintDocumentUsingDialog - Before GetPrintCanvas");
                Canvas canvas = GetPrintCanvas(isCertifyCopy, pageDisplay, renderSettings, pageSize, margin);
                App.LogInfo("PrintDocumentUsingDialog - After GetPrintCanvas");

                // add the printvisual to the collator
                App.LogInfo("PrintDocumentUsingDialog - Before Write");
                try
                {
                    // If writing with the dialog's ticket fails, the page is written again with
                    // the queue's default ticket, and failing that with a new portrait,
                    // single-copy ticket.
                    batch.Write(canvas, dialog.PrintTicket);
                }
                catch (Exception ex)
                {
                    App.LogInfo("Failed To PrintDocument: " + ex.Message);
                    try
                    {
                        batch.Write(canvas, printQueue.DefaultPrintTicket);
                    }
                    catch
                    {
                        
                        try
                        {
                            System.Printing.PrintTicket pt = new System.Printing.PrintTicket();
                            pt.PageOrientation = System.Printing.PageOrientation.Portrait;
                            pt.CopyCount = 1;
                            batch.Write(canvas, pt);
                        }
                        catch (Exception ex3)
                        {
                            // The exception thrown carries the first failure as its inner
                            // exception; EndBatchWrite is then never reached, so the batch is not
                            // sent.
                            throw new Exception("Failied to Retry Printing without PrintTicket: " + ex3.Message, ex);
                        }
                    }
                }
            }
            App.LogInfo("PrintDocumentUsingDialog - After Write");
            // send the job to the printer
            App.LogInfo("PrintDocumentUsingDialog - Before EndBatchWrite");
            // The collated pages go to the printer only at this call.
            batch.EndBatchWrite();
            App.LogInfo("PrintDocumentUsingDialog - After EndBatchWrite");
        }

        /// <summary>
        /// Builds the canvas sent to the printer for the page currently set on pageDisplay,
        /// measured to pageSize and arranged at an offset of margin on both axes. A certified copy
        /// shrinks the page content and places a stamp image, loaded from the application's base
        /// directory, below it.
        /// </summary>
        private Canvas GetPrintCanvas(bool isCertifyCopy, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings, Size pageSize, double margin)
        {
            Canvas canvasWithPage = new Canvas() { Height = pageSize.Height, Width = pageSize.Width };
            // The canvas is made taller by the stamp's height, and the content is scaled by
            // pageHeight / (pageHeight + stampHeight); with a page height of 1008 and a stamp 100
            // tall, the scale is about 0.91.
            if (isCertifyCopy)
            {
                try // produce a certify copy
                {
                    // show a stamp on certify copy
                    var stampUri = new Uri(AppDomain.CurrentDomain.BaseDirectory + "certstamp.png");
                    var stampImage = new BitmapImage(stampUri);

                    // adjust the height of the print so there is room for the stamp as the last page on the print.
                    canvasWithPage.Height = pageSize.Height + stampImage.Height;

                    // create canvas to hold a scaled version of the actual page 
                    Canvas canvasScaled = new Canvas();
                    canvasScaled.Width = pageSize.Width;
                    canvasScaled.Height = pageSize.Height;

                    // draw actual content onto the total 
                    pageDisplay.DrawToCanvas(canvasScaled, renderSettings);
                    // The same factor is applied to width and height, so the content keeps its
                    // proportions and fits in the vertical space left after the stamp.
                    double scale = pageSize.Height / (pageSize.Height + stampImage.Height);
                    canvasScaled.LayoutTransform = new ScaleTransform(scale, scale);

                    // create a stack panel to hold the scaled visual and stamp and add the visual and stamp
                    StackPanel stackPanel = new StackPanel() { Orientation = Orientation.Vertical };
                    // create certify stamp
                    Image imageStamp = new Image() { Source = stampImage, Stretch = System.Windows.Media.Stretch.None, Width = stampImage.Width, Height = stampImage.Height };

                    stackPanel.Children.Add(canvasScaled);
                    stackPanel.Children.Add(imageStamp);

                    // add the visual and stamp to the canvas that will be printed
                    Canvas.SetLeft(stackPanel, 0);
                    Canvas.SetTop(stackPanel, 0);

                    // do the layout
                    stackPanel.Measure(pageSize);
                    stackPanel.Arrange(new Rect(0, 0, pageSize.Width, pageSize.Height));

                    canvasWithPage.Children.Add(stackPanel);
                    canvasWithPage.Measure(new Size(pageSize.Width, pageSize.Height));
                    canvasWithPage.Arrange(new Rect(margin, margin, pageSize.Width, pageSize.Height));
                }
                catch
                {
                    // Rethrows the original exception unchanged, so a missing or unreadable stamp
                    // stops the print path that called this method.
                    throw;
                }
            }
            else
            {
                // no certify copy
                canvasWithPage.Height = pageSize.Height;
                canvasWithPage.Width = pageSize.Width;
                // Without a certified copy, the page is drawn straight onto the page-sized canvas
                // with no scaling or stamp.
                pageDisplay.DrawToCanvas(canvasWithPage, renderSettings);
                canvasWithPage.Measure(pageSize);
                canvasWithPage.Arrange(new System.Windows.Rect(margin, margin, pageSize.Width, pageSize.Height));
            }

            return canvasWithPage;
        }
        
        /// <summary>
        /// Sends each page as its own XPS job with a media size and orientation worked out from
        /// that page's pixel size and resolution. Copies repeat the whole range, so a copy count of
        /// 2 over pages 0 to 2 sends six jobs in the order 0, 1, 2, 0, 1, 2.
        /// </summary>
        private void PrintPagesWithoutDialog(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings,
                                             PrintDialog dialog, bool isCertifyCopy)
        {
            // when selecting autoselect 11x17s will cause a 'printer fault' because the printer has trouble detecting it - so we set the size and print 
            // per page here using XpsDocumentWriter

            int copyCount = 1;
            // A ticket with no copy count is treated as one copy.
            if (dialog != null && dialog.PrintTicket != null)
                copyCount = dialog.PrintTicket.CopyCount ?? 1;

            for (int copyCounter = 0; copyCounter < copyCount; copyCounter++)
            {
                for (int pageCounter = startPage; pageCounter <= endPage; pageCounter++)
                {
                    // figure out orientation and size for the page
                    var pageResolution = _igWordDocument.Pages[pageCounter].DIB.ImageResolution;
                    // Integer division drops any fraction of the resolution: 300/1 gives 300 and
                    // 1001/10 gives 100.
                    int xPageResolution = pageResolution.XNumerator / pageResolution.XDenominator;
                    int yPageResolution = pageResolution.YNumerator / pageResolution.YDenominator;

                    var pagePixelHeight = _igWordDocument.Pages[pageCounter].DIB.Height;
                    var pagePixelWidth = _igWordDocument.Pages[pageCounter].DIB.Width;

                    // Converts pixels to inches; for example, 2550 by 3300 pixels at 300 dpi is
                    // 8.5 by 11 inches.
                    var pageInchHeight = (double)pagePixelHeight / yPageResolution;
                    var pageInchWidth = (double)pagePixelWidth / xPageResolution;

                    // A page whose height equals its width counts as landscape.
                    var orientation = (pageInchHeight > pageInchWidth) ? System.Printing.PageOrientation.Portrait : System.Printing.PageOrientation.Landscape;

                    var mediaSizeName = GetPageMediaSizeNameFromOrientationAndSize(orientation, pageInchHeight, pageInchWidth);

                    var pageMediaSize = GetPageMediaSizeForName(mediaSizeName, orientation);

                    pageDisplay.Page = _igWordDocument.Pages[pageCounter];
                    pageDisplay.ARTPage = _artPages[pageCounter];

                    // Media sizes are in WPF units, so the printable size is the media size minus
                    // twice the margin in those units.
                    Size pageSize = new Size(pageMediaSize.Width.Value - 2 * margin, pageMediaSize.Height.Value - 2 * margin);
                    Canvas canvasWithPage = GetPrintCanvas(isCertifyCopy, pageDisplay, renderSettings, pageSize, margin);

                    // wrap the canvas in a fixed page for printed output
                    var fixedPage = new FixedPage() { Height = pageSize.Height, Width = pageSize.Width };

                    // wrap the stack panel and stamp in the fixed page for printed output
                    fixedPage.Children.Add(canvasWithPage);

                    // do the layout
                    fixedPage.Measure(pageSize);
                    fixedPage.Arrange(new Rect(margin, margin, pageSize.Width, pageSize.Height));

                    // configure the print settings
                    var pageTicket = new PrintTicket() { PageMediaSize = pageMediaSize, PageOrientation = orientation };

                    // The page's size and orientation are merged into the queue's current user
                    // ticket at page scope, the dialog's duplex setting is copied back over the
                    // validated result, and that result is stored on the queue, so each later page
                    // merges with the ticket left by the previous one.
                    var result = dialog.PrintQueue.MergeAndValidatePrintTicket(dialog.PrintQueue.UserPrintTicket, pageTicket, PrintTicketScope.PageScope);
                    result.ValidatedPrintTicket.Duplexing = dialog.PrintTicket.Duplexing;
                    dialog.PrintQueue.UserPrintTicket = result.ValidatedPrintTicket;

                    // print the page
                    var pageWriter = PrintQueue.CreateXpsDocumentWriter(dialog.PrintQueue);
                    pageWriter.Write(fixedPage, dialog.PrintQueue.UserPrintTicket);
                }
            }
        }

        /// <summary>
        /// Sets the queue's user ticket for a batch job from the last page of the range only,
        /// merged at job scope with the dialog's duplex setting, and returns the dialog's queue. It
        /// also points pageDisplay at that last page and lays out a fixed page for it.
        /// </summary>
        private PrintQueue GetPrintQueueForBatch(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings,
                                                 PrintDialog dialog, bool isCertifyCopy)
        {
            // when selecting autoselect 11x17s will cause a 'printer fault' because the printer has trouble detecting it - so we set the size and print 
            // per page here using XpsDocumentWriter

            int copyCount = 1;
            if (dialog != null && dialog.PrintTicket != null)
                copyCount = dialog.PrintTicket.CopyCount ?? 1;

            // figure out orientation and size for the page
            var pageResolution = _igWordDocument.Pages[endPage].DIB.ImageResolution;
            int xPageResolution = pageResolution.XNumerator / pageResolution.XDenominator;
            int yPageResolution = pageResolution.YNumerator / pageResolution.YDenominator;

            var pagePixelHeight = _igWordDocument.Pages[endPage].DIB.Height;
            var pagePixelWidth = _igWordDocument.Pages[endPage].DIB.Width;

            var pageInchHeight = (double)pagePixelHeight / yPageResolution;
            var pageInchWidth = (double)pagePixelWidth / xPageResolution;

            var orientation = (pageInchHeight > pageInchWidth) ? System.Printing.PageOrientation.Portrait : System.Printing.PageOrientation.Landscape;

            var mediaSizeName = GetPageMediaSizeNameFromOrientationAndSize(orientation, pageInchHeight, pageInchWidth);

            var pageMediaSize = GetPageMediaSizeForName(mediaSizeName, orientation);

            pageDisplay.Page = _igWordDocument.Pages[endPage];
            pageDisplay.ARTPage = _artPages[endPage];

            Size pageSize = new Size(pageMediaSize.Width.Value - 2 * margin, pageMediaSize.Height.Value - 2 * margin);
            Canvas canvasWithPage = GetPrintCanvas(isCertifyCopy, pageDisplay, renderSettings, pageSize, margin);

            // wrap the canvas in a fixed page for printed output
            var fixedPage = new FixedPage() { Height = pageSize.Height, Width = pageSize.Width };

            // wrap the stack panel and stamp in the fixed page for printed output
            fixedPage.Children.Add(canvasWithPage);

            // do the layout
            fixedPage.Measure(pageSize);
            fixedPage.Arrange(new Rect(margin, margin, pageSize.Width, pageSize.Height));

            // configure the print settings
            var pageTicket = new PrintTicket() { PageMediaSize = pageMediaSize, PageOrientation = orientation };

            // Job scope applies the size and orientation to the whole job, unlike the page-scope
            // merge in PrintPagesWithoutDialog.
            System.Printing.ValidationResult result = dialog.PrintQueue.MergeAndValidatePrintTicket(dialog.PrintQueue.UserPrintTicket, pageTicket, PrintTicketScope.JobScope);
            result.ValidatedPrintTicket.Duplexing = dialog.PrintTicket.Duplexing;
            dialog.PrintQueue.UserPrintTicket = result.ValidatedPrintTicket;

            return dialog.PrintQueue;
        }

        /// <summary>
        /// Prints each copy as one fixed document containing every page in the range, through the
        /// dialog, using the job ticket built by GetPrintQueueForBatch. PrintDocument calls it only
        /// when AreAllPagesSameSize is true, so that single ticket matches every page; a copy count
        /// of 2 prints the whole document twice.
        /// </summary>
        private void PrintPagesWithoutDialogInBatch(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings,
                                                    PrintDialog dialog, bool isCertifyCopy)
        {
            // when selecting autoselect 11x17s will cause a 'printer fault' because the printer has trouble detecting it - so we set the size and print 
            // per page here using XpsDocumentWriter

            int copyCount = 1;
            if (dialog != null && dialog.PrintTicket != null)
                copyCount = dialog.PrintTicket.CopyCount ?? 1;

            var printQueue = GetPrintQueueForBatch(startPage, endPage, margin, pageDisplay, renderSettings, dialog, isCertifyCopy);

            for (int copyCounter = 0; copyCounter < copyCount; copyCounter++)
            {
                var fixedDoc = new FixedDocument();

                for (int pageCounter = startPage; pageCounter <= endPage; pageCounter++)
                {
                    // figure out orientation and size for the page
                    var pageResolution = _igWordDocument.Pages[pageCounter].DIB.ImageResolution;
                    int xPageResolution = pageResolution.XNumerator / pageResolution.XDenominator;
                    int yPageResolution = pageResolution.YNumerator / pageResolution.YDenominator;

                    var pagePixelHeight = _igWordDocument.Pages[pageCounter].DIB.Height;
                    var pagePixelWidth = _igWordDocument.Pages[pageCounter].DIB.Width;

                    var pageInchHeight = (double)pagePixelHeight / yPageResolution;
                    var pageInchWidth = (double)pagePixelWidth / xPageResolution;

                    var orientation = (pageInchHeight > pageInchWidth) ? System.Printing.PageOrientation.Portrait : System.Printing.PageOrientation.Landscape;

                    var mediaSizeName = GetPageMediaSizeNameFromOrientationAndSize(orientation, pageInchHeight, pageInchWidth);

                    var pageMediaSize = GetPageMediaSizeForName(mediaSizeName, orientation);

                    // set up a new presentation display for each page so their pages are not all the same
                    ImGearPresentationPageDisplay newPageDisplay = new ImGearPresentationPageDisplay(_igWordDocument.Pages[pageCounter], _artPages[pageCounter]);

                    Size pageSize = new Size(pageMediaSize.Width.Value - 2 * margin, pageMediaSize.Height.Value - 2 * margin);
                    Canvas canvasWithPage = GetPrintCanvas(isCertifyCopy, newPageDisplay, renderSettings, pageSize, margin);

                    // wrap the canvas in a fixed page for printed output
                    var fixedPage = new FixedPage() { Height = pageSize.Height, Width = pageSize.Width };
                    fixedPage.Children.Add(canvasWithPage);
                    fixedPage.Measure(pageSize);
                    fixedPage.Arrange(new Rect(margin, margin, pageSize.Width, pageSize.Height));

                    // add the fixed page to a page to serialize
                    var page = new PageContent();
                    page.Child = fixedPage;
                    fixedDoc.Pages.Add(page);
                }

                // The dialog's ticket is replaced with the queue's merged ticket before each copy,
                // so the dialog prints with the media size and duplex setting worked out above.
                dialog.PrintTicket = printQueue.UserPrintTicket;
                dialog.PrintDocument(fixedDoc.DocumentPaginator, "Print Document");
            }
        }

        /// <summary>
        /// Prints the loaded document: it may resolve a printer by name, may show the dialog, picks
        /// a page range and one of three print paths, then disposes the print objects and deletes
        /// the page files listed in the parameters. useStartPage and useEndPage are 1-based, and -1
        /// means the whole document. The page files are deleted whenever a document is loaded, even
        /// if the dialog is cancelled.
        /// </summary>
        public void PrintDocument(bool showDialog = true, int useStartPage = -1, int useEndPage = -1, string printerName = "", bool isCertifyCopy = false,
                                  double PrintMarginsForImages = 0, bool FavorDuplexPrintDocument = false, bool ipd = false)
        {
            App.LogInfo("PrintDocument - Start");
            // With nothing loaded, it returns before any printer objects are created and before
            // the page files are deleted.
            if (_igWordDocument == null) return;

            DateTime dtStart = DateTime.Now;

            LocalPrintServer printServer = new LocalPrintServer();
            PrintServer server = new PrintServer();
            PrintQueue printQueue = null;
            PrintDialog dialog = new PrintDialog();
            // The dialog's page range runs from 1 to the page count.
            dialog.MinPage = 1;
            dialog.MaxPage = (uint)_igWordDocument.Pages.Count;
            dialog.PageRangeSelection = System.Windows.Controls.PageRangeSelection.AllPages;
            dialog.UserPageRangeEnabled = true;

            // A given range is preselected only when the dialog will be shown and both ends are
            // positive.
            if (showDialog && useStartPage > 0 && useEndPage > 0)
            {
                dialog.PageRangeSelection = System.Windows.Controls.PageRangeSelection.UserPages;
                dialog.PageRange = new PageRange(useStartPage, useEndPage);
            }

            // A printer name is looked up only for silent printing; when the dialog is shown, the
            // user's choice wins.
            if (!printerName.IsEmpty() && !showDialog)
            {
                App.LogInfo("PrintDocument: " + printerName);
                try
                {
                    // Looks up the name on the local print server; a null result falls back to
                    // showing the dialog.
                    printQueue = printServer.GetPrintQueue(printerName);

                    if (printQueue != null)
                    {
                        dialog.PrintQueue = printQueue;
                        App.LogInfo("PrintDocument: " + printerName + " Local Found");
                    }
                    else
                    {
                        App.LogInfo("PrintDocument: " + printerName + " Local Not Found");
                        showDialog = true;
                    }
                }
                catch
                {
                    // Runs only when the local lookup threw.
                    try
                    {
                        bool found = false;
                        if (!found)
                        {
                            // These two searches only log when they find the printer and never set
                            // the queue; the server lookup runs whenever no queue has been set.
                            foreach(String prt in InstalledPrinters())
                            {
                                if (prt == printerName)
                                {
                                    found = true;
                                    App.LogInfo("PrintDocument:  printer=" + printerName + " Installed Printer Found");
                                    found = true;
                                    // we found it, move on.
                                }
                            }
                        }

                        if (!found)
                        {
                            foreach (PrintQueue p in printServer.GetPrintQueues())
                            {
                                if (p.FullName == printerName || p.Name == printerName)
                                {
                                    found = true;
                                    App.LogInfo("PrintDocument:  printer=" + printerName + " PrintQueue Found");
                                }
                            }
                        }

                        // printQueue is still null here whenever this point is reached, so the
                        // lookup on a new PrintServer always runs.
                        if (printQueue == null)
                        {
                            printQueue = server.GetPrintQueue(printerName);

                            if (printQueue != null)
                            {
                                dialog.PrintQueue = printQueue;
                                App.LogInfo("PrintDocument: " + printerName + " Server Found");
                            }
                            else
                            {
                                App.LogInfo("PrintDocument: " + printerName + " Server Not Found");
                                // Each failed lookup sets showDialog, so a silent request can turn
                                // into an interactive one.
                                showDialog = true;
                            }
                        }
                    }
                    catch (Exception pex)
                    {
                        App.LogInfo("PrintDocument: " + printerName + " Nothing Found: " + pex.Message);
                        showDialog = true;
                    }
                }
            }

            // Printing happens when no dialog is needed or the user confirms it; cancelling skips
            // straight to cleanup.
            if (!showDialog || dialog.ShowDialog() == true)
            {
                PrintQueue printQueueLocal = dialog.PrintQueue;

                XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(printQueueLocal);
                // The collator uses the dialog's ticket as it stands now, before the check below
                // may replace that ticket.
                SerializerWriterCollator collator = writer.CreateVisualsCollator(dialog.PrintTicket, dialog.PrintTicket);

                // get pages to print
                int printStartPage, printEndPage;
                // UserPages uses the dialog's 1-based range; anything else prints from 1 to the
                // page count.
                switch (dialog.PageRangeSelection)
                {
                    case PageRangeSelection.UserPages:
                        printStartPage = dialog.PageRange.PageFrom;
                        printEndPage = dialog.PageRange.PageTo;
                        break;
                    case PageRangeSelection.AllPages:
                    default:
                        printStartPage = 1;
                        printEndPage = (int)dialog.MaxPage;
                        break;
                }

                // overwrttite range if silent-margined
                if (!showDialog && useStartPage > 0 && useEndPage > 0)
                {
                    // In silent mode an explicit range overrides the dialog's range.
                    printStartPage = useStartPage;
                    printEndPage = useEndPage;
                }

                // The display handed to the print paths is obtained through Clone of the viewer's
                // display, then set up for printing below.
                ImGearPresentationPageDisplay pageDisplay = GetImageHandle().Display.Clone();

                // add some layout properties to the display to arrange for the pages that are printed
                ImGearRenderSettings renderSettings = new ImGearRenderSettings();
                renderSettings.ImageScaleSettings = new ImGearWpfDisplayScaleSettings();

                // make sure zoon and scroll are properly set
                SetupPageDisplayForPrinting(pageDisplay);

                double dynMargin = PrintMarginsForImages;

                // Reading the orientation tests whether the dialog's ticket can be used. If it
                // throws, the queue's default ticket is used instead, and failing that a new
                // portrait, single-copy ticket; if that also fails, the first error is thrown as
                // the inner exception.
                try
                {
                    var pt = dialog.PrintTicket;
                    var orientation = pt.PageOrientation;
                }
                catch (Exception ex)
                {
                    App.LogInfo("Failed To PrintDocument: " + ex.Message);
                    try
                    {
                        dialog.PrintTicket = printQueueLocal.DefaultPrintTicket;
                    }
                    catch
                    {
                        try
                        {
                            System.Printing.PrintTicket pt = new System.Printing.PrintTicket();
                            pt.PageOrientation = System.Printing.PageOrientation.Portrait;
                            pt.CopyCount = 1;
                            dialog.PrintTicket = pt;
                        }
                        catch (Exception ex3)
                        {
                            throw new Exception("Failied to Retry Printing without PrintTicket: " + ex3.Message, ex);
                        }
                    }
                }

                // Converts the 1-based range to zero-based indices: pages 2 to 4 become 1 to 3.
                printStartPage--;
                printEndPage--;

                if (string.IsNullOrEmpty(printerName) && dialog != null && dialog.PrintQueue != null)
                {
                    printerName = dialog.PrintQueue.FullName;
                }

                // Before any path runs, the loop below hides every margin-line mark in the range;
                // those marks stay hidden after printing.
                bool ignorePrintDialig = ipd;

                // hide all the margin lines
                for (int page = printStartPage; page <= printEndPage; page++)
                    HideMargins(page);

                // With ipd set, pages go straight to the queue: one fixed document per copy when
                // duplex is favoured and every page has the same media size, otherwise one job per
                // page. Without it, the collated dialog batch is used.
                if (ignorePrintDialig)
                {
                    if (FavorDuplexPrintDocument &&
                        AreAllPagesSameSize(printStartPage, printEndPage, dynMargin, pageDisplay, renderSettings, dialog, isCertifyCopy))
                        PrintPagesWithoutDialogInBatch(printStartPage, printEndPage, dynMargin, pageDisplay, renderSettings, dialog, isCertifyCopy);
                    else
                        PrintPagesWithoutDialog(printStartPage, printEndPage, dynMargin, pageDisplay, renderSettings, dialog, isCertifyCopy);
                        
                }
                else
                {
                    PrintDocumentUsingDialog(printStartPage, printEndPage, dynMargin, pageDisplay, renderSettings, isCertifyCopy, dialog, collator, printQueueLocal);
                }
            }
            App.LogInfo("PrintDocument - End");
            DateTime dtEnd = DateTime.Now;
            TimeSpan ts = dtEnd.Subtract(dtStart);
            string m = String.Format("  PrintDocument Time: {1} Miliseconds  ({0} Seconds)", ts.TotalSeconds, ts.TotalMilliseconds);
            App.LogInfo(m);
            // Only a queue found by name is held in printQueue; a queue chosen in the dialog is
            // not disposed here.
            if (printQueue != null)
                printQueue.Dispose();
            printQueue = null;
            if (printServer != null)
                printServer.Dispose();
            printServer = null;
            if (server != null)
                server.Dispose();
            server = null;

            // Deletes every path in the semicolon-separated PageFiles list; an exception from a
            // delete propagates to the caller.
            foreach (string fname in _parms.PageFiles.Split(';'))
                System.IO.File.Delete(fname);
        }

        /// <summary>
        /// Returns the machine name, or the error text in place of a name if reading it throws, so
        /// callers always get a string.
        /// </summary>
        public static string ComputerName()
        {
            try
            {
                return Environment.MachineName;
            }
            catch (Exception ex)
            {
                return "Exception Finding ComputerName: " + ex.Message;
            }
        }

        /// <summary>
        /// Copies the viewer's current page and annotations into pageDisplay and clears its device
        /// and clip rectangles. With resetDisplay true, it also sets zoom to 1 on both axes,
        /// unfixed, restores the default scroll and turns off fitting, so the printed page is not
        /// shaped by the on-screen zoom or scroll.
        /// </summary>
        private void SetupPageDisplayForPrinting(ImGearPresentationPageDisplay pageDisplay, bool resetDisplay = true)
        {
            // set up the display so the page will print like the document viewer
            pageDisplay.Page = GetImageHandle().Display.Page;
            pageDisplay.ARTPage = GetImageHandle().Display.ARTPage;
            pageDisplay.Layout.DeviceRect.Empty();
            pageDisplay.Layout.ClipRect.Empty();

            // default the display for printing
            if (resetDisplay)
            {
                ImGearZoomInfo newZoom = pageDisplay.GetZoomInfo(GetImageHandle());
                newZoom.Vertical.Value = newZoom.Horizontal.Value = 1;
                newZoom.Vertical.Fixed = newZoom.Horizontal.Fixed = false;
                pageDisplay.UpdateZoomFrom(newZoom);

                ImGearScrollInfo newScroll = pageDisplay.GetScrollInfo(GetImageHandle());
                newScroll.InitToDefault();
                pageDisplay.UpdateScrollFrom(GetImageHandle(), newScroll);

                pageDisplay.Layout.FitMode = ImGearFitModes.FIT_NONE;
            }
        }

        /// <summary>
        /// Returns the page view control declared in the window's markup; the display, navigation
        /// and print setup all go through it.
        /// </summary>
        public ImageGear.Windows.Controls.PageView GetImageHandle()
        {
            return imGearPageView;
        }

        /// <summary>
        /// Works out each page's media size the same way the print paths do and reports whether
        /// they all match the first page's size, returning false at the first mismatch. Orientation
        /// counts: letter portrait is 816 by 1056 and letter landscape is 1056 by 816, so a mix of
        /// the two gives false. An empty range gives true.
        /// </summary>
        private bool AreAllPagesSameSize(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings,
                                         PrintDialog dialog, bool isCertifyCopy)
        {
            PageMediaSize pageMediaSizeBase = null;

            for (int pageCounter = startPage; pageCounter <= endPage; pageCounter++)
            {
                // figure out orientation and size for the page
                var pageResolution = _igWordDocument.Pages[pageCounter].DIB.ImageResolution;
                int xPageResolution = pageResolution.XNumerator / pageResolution.XDenominator;
                int yPageResolution = pageResolution.YNumerator / pageResolution.YDenominator;

                var pagePixelHeight = _igWordDocument.Pages[pageCounter].DIB.Height;
                var pagePixelWidth = _igWordDocument.Pages[pageCounter].DIB.Width;

                var pageInchHeight = (double)pagePixelHeight / yPageResolution;
                var pageInchWidth = (double)pagePixelWidth / xPageResolution;

                var orientation = (pageInchHeight > pageInchWidth) ? System.Printing.PageOrientation.Portrait : System.Printing.PageOrientation.Landscape;
                
                var mediaSizeName = GetPageMediaSizeNameFromOrientationAndSize(orientation, pageInchHeight, pageInchWidth);

                var pageMediaSize = GetPageMediaSizeForName(mediaSizeName, orientation);

                if (pageMediaSizeBase == null)
                    pageMediaSizeBase = pageMediaSize;
                else if (pageMediaSize.Width != pageMediaSizeBase.Width || pageMediaSize.Height != pageMediaSizeBase.Height)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a page to Letter or Legal only. Legal is chosen when the long side (height for
        /// portrait, width for landscape) lies between 13.5 and 14.5 inches; every other size,
        /// including 8.5 by 13 or 11 by 17, is treated as Letter.
        /// </summary>
        private System.Printing.PageMediaSizeName GetPageMediaSizeNameFromOrientationAndSize(System.Printing.PageOrientation orientation, double height, double width)
        {
            var pageSizeName = System.Printing.PageMediaSizeName.NorthAmericaLetter;
            switch (orientation)
            {
                case System.Printing.PageOrientation.Portrait:
                    if (height >= (14.0 - 0.50) && height <= (14.0 + 0.50))
                        pageSizeName = System.Printing.PageMediaSizeName.NorthAmericaLegal;
                    break;
                case System.Printing.PageOrientation.Landscape:
                    if (width >= (14.0 - 0.50) && width <= (14.0 + 0.50))
                        pageSizeName = System.Printing.PageMediaSizeName.NorthAmericaLegal;
                    break;
            }

            return pageSizeName;
        }

        /// <summary>
        /// Builds a media size in WPF units of 96 per inch: Letter is 816 by 1056 (8.5 by 11
        /// inches) and Legal is 816 by 1344 (8.5 by 14 inches), with width and height swapped for
        /// landscape. Any other name gives 0 by 0.
        /// </summary>
        private System.Printing.PageMediaSize GetPageMediaSizeForName(System.Printing.PageMediaSizeName pageMediaSizeName, System.Printing.PageOrientation orientation)
        {
            int height = 0, width = 0;
            switch (pageMediaSizeName)
            {
                case System.Printing.PageMediaSizeName.NorthAmericaLetter:
                    height = (orientation == System.Printing.PageOrientation.Portrait || orientation == System.Printing.PageOrientation.ReversePortrait) ? 1056 : 816;
                    width = (orientation == System.Printing.PageOrientation.Portrait || orientation == System.Printing.PageOrientation.ReversePortrait) ? 816 : 1056;
                    break;
                case System.Printing.PageMediaSizeName.NorthAmericaLegal:
                    height = (orientation == System.Printing.PageOrientation.Portrait || orientation == System.Printing.PageOrientation.ReversePortrait) ? 1344 : 816;
                    width = (orientation == System.Printing.PageOrientation.Portrait || orientation == System.Printing.PageOrientation.ReversePortrait) ? 816 : 1344;
                    break;
            }

            return new System.Printing.PageMediaSize(pageMediaSizeName, width, height);
        }

        /// <summary>
        /// Lists installed printer names in enumeration order, skipping duplicates.
        /// </summary>
        public static List<string> InstalledPrinters()
        {
            List<string> lPrinters = new List<string>();
            foreach (string prt in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                if(!lPrinters.Contains(prt)) lPrinters.Add(prt);
            }
            return lPrinters;
        }

        /// <summary>
        /// Hides every annotation mark on one page whose user data converts to the string
        /// "marginline"; other marks keep their visibility. A page with no annotation entry, or a
        /// missing list, is skipped.
        /// </summary>
        private void HideMargins(int page)
        {
            if (_artPages == null || _artPages.Count <= page) return;
            foreach (ImageGear.ART.ImGearARTMark m in _artPages[page])
                if (Convert.ToString(m.UserData) == "marginline")
                    m.Visible = false;
        }
        /// <summary>
        /// Prints the parameter file's annotation lines to its named printer using the annotation
        /// settings; no page images are involved. The PrintItem is disposed when printing ends.
        /// </summary>
        public void PrintLabel()
        {
            using (PrintItem LabelPrint = new PrintItem(_parms.AnnotationLines, _parms.PrinterName))
            {
                LabelPrint.SetParameters(_parms.GetAnnotationSetings());
                LabelPrint.PrintToPrinter();
            }

        }
        /// <summary>
        /// Moves the window 225 units left, the reverse of Print's shift, and starts a one-second
        /// timer whose tick waits for earlier instances and then runs ManageDocs. A handler is
        /// attached on each call.
        /// </summary>
        public void Manage()
        {
            this.Left -= 225;
            dispatcherTimerManage.Tick += new EventHandler(dispatcherTimerManage_Tick);
            dispatcherTimerManage.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimerManage.Start();
        }

        /// <summary>
        /// Starts PrintDoc.exe from this assembly's directory once per page file, passing the path
        /// in quotes, and waits up to 30 seconds for each before starting the next, so jobs run one
        /// after another. For three files, the label shows "Job #1 of 3" through "Job #3 of 3".
        /// </summary>
        public void ManageDocs()
        {
            string _currentAssemblyDirectoryName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!_currentAssemblyDirectoryName.EndsWith("\\"))
                _currentAssemblyDirectoryName += "\\";

            string[] files = _parms.PageFiles.Split(';');
            int jobNumber = 0;
            foreach (var sFile in files)
            {
                jobNumber++;
                this.lblMessage.Content = String.Format("Print Manager - Job #{0} of {1}...", jobNumber, files.Count());
                // Lets the label repaint before the blocking wait below.
                MainWindow.DoEvents();
                var process = System.Diagnostics.Process.Start(_currentAssemblyDirectoryName + "PrintDoc.exe", "\"" + sFile + "\"");
                // Blocks the UI thread for up to 30 seconds; after that, the next job starts
                // whether or not this one has finished.
                process.WaitForExit(30000);
            }
        }

        /// <summary>
        /// Moves the window 225 units right, swaps the manager icon for the printer icon and loads
        /// the pages, then starts a one-second timer whose tick prints and closes the window.
        /// </summary>
        public void Print()
        {
            this.Left += 225;
            imgManager.Visibility = Visibility.Hidden;
            imgPrinter.Visibility = Visibility.Visible;

            this.lblMessage.Content = "Loading " + _parms.Info + " ...";

            // Lets the "Loading" label render before the long synchronous load.
            DoEvents();

            LoadDocument(_parms.Pages, _parms.FormatIsBlackAndWhite);

            this.lblMessage.Content = "Printing " + _parms.Info + " ...";

            DoEvents();

            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();
        }
        

        /// <summary>
        /// Stops the timer first so the print runs once, prints either a label or the document
        /// according to the parameters, then closes the window, which deletes the parameter file.
        /// </summary>
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            dispatcherTimer.Stop();

            if (_parms.PrintLabel)
            {
                PrintLabel();
            }
            else
            {
                PrintDocument(_parms.ShowDialog, _parms.StartPage, _parms.EndPage, _parms.PrinterName, _parms.CertifyCopy, _parms.PrintMarginsForImages,
                              _parms.FavorDuplexPrintDocument, _parms.IgnorePrintDialog);
            }
            this.Close();
        }
        /// <summary>
        /// Synchronously invokes an empty delegate at Background priority; Invoke returns only
        /// after dispatcher work of higher priority, such as layout and rendering, has run, so
        /// pending UI updates show.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                                    new System.Threading.ThreadStart(delegate { }));
        }

        /// <summary>
        /// The loop body runs only once: if an earlier instance is still running, the timer is
        /// restarted and the check repeats a second later. Once clear, it runs ManageDocs and
        /// closes the window.
        /// </summary>
        void dispatcherTimerManage_Tick(object sender, EventArgs e)
        {
            dispatcherTimerManage.Stop();

            bool okay = false;
            while (!okay)
            {
                okay = OKToRun();
                
                if (!okay)
                {
                    DoEvents();
                    dispatcherTimerManage.Start();
                    return;
                }
            }
            ManageDocs();
            this.Close();
        }

        /// <summary>
        /// Returns false while any other PrintDoc process started earlier than this one, so
        /// instances take turns by start time; processes whose start time cannot be read are
        /// skipped, and an equal start time does not block. The first wait moves the window 200
        /// units down and shows a waiting message; a clear check moves it back up once.
        /// </summary>
        private bool OKToRun()
        {
            System.Diagnostics.Process myProcess = System.Diagnostics.Process.GetCurrentProcess();
            foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName("PrintDoc"))
            {
                if (p.Id == myProcess.Id) continue;

                DateTime otherStartTime;
                try { otherStartTime = p.StartTime; }
                catch (Win32Exception) { continue; }
                if (otherStartTime < myProcess.StartTime )
                {
                    if (!_hadToWait) this.Top += 200;
                    _hadToWait = true;
                    this.lblMessage.Content = "Waiting to Print...";
                    return false;       

                }
                
            }
            if (_hadToWait) this.Top -= 200;
            return true;        }

        /// <summary>
        /// The first command-line argument after the executable is the parameter file path. Without
        /// it, the window only shows a message and nothing else runs; with it, the parameters
        /// choose manager mode or print mode.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string fileLocation = "";

            string[] args = System.Environment.GetCommandLineArgs();
            if (args != null && args.Count() > 1) fileLocation = args[1];
            if (fileLocation == "")
            {
                lblMessage.Content = "Nothing Found To Print";
            }
            else
            {
                _path = fileLocation;
                _parms = PrintParm.GetPrintParm(fileLocation);
                if (_parms.PrintManager)
                    Manage();
                else
                    Print();
            }
        }

        /// <summary>
        /// Deletes the parameter file when the window closes, ignoring any failure; with no file
        /// argument, _path stays empty and nothing is deleted.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_path != null && _path != "")
            {
                try
                {
                    System.IO.File.Delete(_path);
                }
                catch { }
            }
        }
    }
}

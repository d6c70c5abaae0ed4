/*
 * Turns annotation marks into stamp records, burns annotations into page images, publishes label
 * and detail print requests as events, and prints either the visible image or ranges of document
 * pages through WPF printing. Page printing indexes _igWordDocument.Pages and _artPages with the
 * same page number. It derives each page's size in inches from its pixel size and resolution, maps
 * that to Letter or Legal media in 96-per-inch units, and draws the page onto a canvas, optionally
 * stacked above a certification stamp. Canvases are then written through a batch collator with
 * fallback tickets, gathered into one FixedDocument per copy, or sent one page per XPS writer.
 * Burn-in entry points set _useNativeBurnMethod first, because GetBurnedInPage reads it to choose
 * between library burn-in and exporting the on-screen display.
 */
using ImageGear.ART;
using ImageGear.Core;
using ImageGear.Display;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using Landmark.Wpf.Client.Events;
using Microsoft.Practices.Prism.Events;
using System;
using System.ComponentModel;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps;
using Image = System.Windows.Controls.Image;
using ValidationResult = System.Printing.ValidationResult;

namespace Landmark.Wpf.Client.ImageViewer
{
   public partial class ViewModelImageViewer : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Builds a stamp record from a mark, or returns null. UserData text is read as
        /// "type:imageFile", and the type part may itself hold "type|code"; only the first two
        /// pieces of each split are kept. Example: "memo|A1:seal.png" gives ImageFile "seal.png",
        /// Type "memo" and CustomTypeCode "A1". Because the colon split runs first, a bar placed
        /// after the colon ends up inside ImageFile rather than in the code, as with
        /// "memo:seal|A1".
        /// </summary>
        private AnnotationStamp GetAnnotationStampForArtMark(ImGearARTMark igARTMark)
        {
            AnnotationStamp result = null;
            object userData = igARTMark.UserData;
            // Null UserData leaves the type empty, which makes the method return null further
            // down.
            string stampType = "";
            if (userData != null)
            {
                stampType = userData.ToString();
            }
            var imageFile = "";
            if(stampType.Contains(":"))
            {
                imageFile = stampType.Split(':')[1];
                stampType = stampType.Split(':')[0];
            }
            string customTypeCode = null;
            if (stampType.Contains("|"))
            {
                var data = stampType.Split('|');
                stampType = data[0];
                customTypeCode = data[1];
            }
            // Empty types and types ending in "_pt" in any letter case produce no record, and
            // StoreAnnotation must also accept the type before anything is built.
            if (!stampType.IsEmpty() && !stampType.ToLower().EndsWith("_pt"))
            {
                if (StoreAnnotation(stampType))
                {
                    result = new AnnotationStamp();
                    result.Type = stampType;
                    // Bounds are copied in the mark's own coordinates, with no conversion applied
                    // here.
                    result.Left = igARTMark.Bounds.Left;
                    result.Top = igARTMark.Bounds.Top;
                    result.Width = igARTMark.Bounds.Width;
                    result.Height = igARTMark.Bounds.Height;
                    result.CustomTypeCode = customTypeCode;

                    if (igARTMark is ImGearARTText)
                    {
                        var igText = (ImGearARTText)igARTMark;
                        result.Text = igText.Text;
                        result.FontSize = igText.FontSize;
                        result.FontName = igText.FontName;
                        // Any exception while reading the text color is swallowed, so the R, G and
                        // B fields keep the new AnnotationStamp's defaults and the record is still
                        // returned.
                        try
                        {
                            result.TextColorR = igText.TextColor.Red;
                            result.TextColorG = igText.TextColor.Green;
                            result.TextColorB = igText.TextColor.Blue;
                        }
                        catch { }
                        // Font style and orientation are stored as the integer values of their
                        // enums.
                        result.FontStyle = (int)igText.FontStyleART;
                        result.Orientation = (int)igText.Orientation;
                    }
                    else if (igARTMark is ImGearARTImage)
                    {
                        result.Orientation = (int)((ImGearARTImage)igARTMark).Orientation;
                    }

                    // The "signaturepad" check is case-sensitive while the "paste" check below
                    // ignores case; each copies the stored image attribute only when that key
                    // exists on the mark.
                    if (stampType == "signaturepad")
                    {
                        if(igARTMark.UserDataAttributes.ContainsKey("SignatureImage"))
                        {
                            result.Image = igARTMark.UserDataAttributes["SignatureImage"];
                        }
                    }
                    if (string.Equals(stampType, "paste", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (igARTMark.UserDataAttributes.ContainsKey("PasteImage"))
                        {
                            result.Image = igARTMark.UserDataAttributes["PasteImage"];
                        }
                    }
                    // ImageFile stays empty unless the UserData held a colon.
                    result.ImageFile = imageFile;
                }
            }
            return result;
        }

        /// <summary>
        /// Takes a one-based page number and passes the zero-based index to BurnInPage. The page
        /// shown before the call is saved and navigated back to at the end, then the view is
        /// scrolled to the top. Annotate mode is switched off and a FloatingVisible change is
        /// raised so bound views re-read that property.
        /// </summary>
        public void BurnInPageOnPost(int pageNumber)
        {
            int currentDisplayPage = _pageNumber;
            _useNativeBurnMethod = false;
            BurnInPage(pageNumber - 1, true);
            _annotateMode = false;
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("FloatingVisible"));
            }
            NavigateToPage(currentDisplayPage, false);
            this.ScrollToTop();
        }

        /// <summary>
        /// Display-export burn-in of all pages with the first flag true; the default page of -1 is
        /// passed through to BurnInAllPages unchanged.
        /// </summary>
        public void BurnInOnPost(int page = -1)
        {
            _useNativeBurnMethod = false;
            BurnInAllPages(true, page);
        }

        /// <summary>
        /// Same burn as BurnIn, but passes -2 as the page and does not call
        /// SetRedactionStatusToRedacted afterwards.
        /// </summary>
        public void BurnInWithoutRedactStatusUpdate()
        {
            _useNativeBurnMethod = false;
            BurnInAllPages(false, -2);
        }
        /// <summary>
        /// Marks the redaction status as redacted only after BurnInAllPages returns without
        /// throwing.
        /// </summary>
        public void BurnIn()
        {
            _useNativeBurnMethod = false;
            BurnInAllPages(false, -1);

            SetRedactionStatusToRedacted();
        }

        /// <summary>
        /// Returns an image of the zero-based page with its annotations merged in. With
        /// _useNativeBurnMethod set, ImGearART.BurnIn combines the page with its ART page.
        /// Otherwise the viewer is moved to that page if it is not current and its display is
        /// exported, so the viewer's current page can change as a side effect. Both results go
        /// through ChangeColorDepth before being returned.
        /// </summary>
        private ImGearPage GetBurnedInPage(int pageNumber)
        {          
            ImGearPage page = _igWordDocument.Pages[pageNumber];
            ImGearARTPage _artPage = _artPages[pageNumber];
            ImGearPage ret;
            if (_useNativeBurnMethod)
            {                
                ret = ImGearART.BurnIn(page, _artPage, ImGearARTBurnInOptions.ALL, null);
                ChangeColorDepth(ret as ImGearRasterPage);
            }
            else
            {
                if (_pageNumber != pageNumber)
                    NavigateToPage(pageNumber, false);
                ImGearRasterPage ret2 = this.GetImageHandle().Display.Export();
                ChangeColorDepth(ret2);
                ret = ret2;
            }       
            return ret;
        }

        /// <summary>
        /// These print methods only publish events carrying the view's GUID and do no printing
        /// themselves.
        /// </summary>
        public void PrintDocumentEndorsement(long endorsementId)
        {            
            this.GetEvent<PrintEndorsementForDocumentEvent>().Publish(new PrintEndorsementParam() { GUID = this.MyView.GUID, EndorsementId = endorsementId });
        }

        public void PrintDocumentLabel()
        {            
            // The label methods differ only in the arguments to PrintLabelParam.CreateNew: the
            // copy variants pass the configured PrintLabelCopyText and true as the fourth
            // argument, the all-documents variant also passes true last, and the transfer-from
            // variant passes true second.
            this.GetEvent<PrintLabelForDocumentEvent>().Publish(PrintLabelParam.CreateNew(MyView.GUID, false, "", false, false));
        }

        public void PrintDocumentLabelCopy()
        {            
            this.GetEvent<PrintLabelForDocumentEvent>().Publish(PrintLabelParam.CreateNew(MyView.GUID, false, Main.Instance().GetSettingValue.PrintLabelCopyText, true, false));
        }
        
        public void PrintAllDocumentsLabelCopy()
        {            
            this.GetEvent<PrintLabelForDocumentEvent>().Publish(PrintLabelParam.CreateNew(MyView.GUID, false, Main.Instance().GetSettingValue.PrintLabelCopyText, true, true));
        }

        public void PrintDocumentTransferFromLabel()
        {            
            this.GetEvent<PrintLabelForDocumentEvent>().Publish(PrintLabelParam.CreateNew(MyView.GUID, true, "", false, false));
        }

        public void PrintBulkMailLabel()
        {
            this.GetEvent<PrintBulkMailLabelEvent>().Publish(MyView.GUID);
        }

        public void PrintDocumentMailLabel()
        {
            this.GetEvent<PrintMailLabelForDocumentEvent>().Publish(MyView.GUID);
        }

        public ICommand PrintDocumentDetailCommand
        {
            // A new DelegateCommand is created on every get, so two reads of the property return
            // different instances.
            get { return new ViewModel.DelegateCommand(PrintDocumentDetail); }
        }

        public void PrintDocumentDetail()
        {
            this.GetEvent<PrintDocumentDetail>().Publish(MyView.GUID);
        }

        public void PrintView()
        {
            // Prints only the first Image child of the viewer canvas, resized to the printable
            // area, and the dialog offers a single range of page 1 to 1. Nothing is printed if the
            // dialog is cancelled or the canvas holds no Image.
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            printDialog.MinPage = 1;
            printDialog.MaxPage = 1; //print one page
            printDialog.PageRangeSelection = System.Windows.Controls.PageRangeSelection.AllPages;
            printDialog.UserPageRangeEnabled = true;
            if (printDialog.ShowDialog() == true)
            {
                Canvas myCanvas = this.GetImageHandle().Canvas;
                Image image = null;
                foreach (Object viewerObject in myCanvas.Children)
                {
                    if (viewerObject is Image)
                    {
                        image = (Image)viewerObject;
                        break;
                    }
                }
                if (image != null)
                {
                    // Explicit sizes are saved so image and canvas can be put back after printing;
                    // if they were never set these read NaN, and restoring NaN returns the
                    // elements to automatic sizing.
                    double canvasHeight = myCanvas.Height;
                    double canvasWidth = myCanvas.Width;
                    double imageHeight = image.Height;
                    double imageWidth = image.Width;
                    // determine if scaling is required to fit on printed page
                    double heightDifference = printDialog.PrintableAreaHeight - image.ActualHeight;
                    double widthDifference = printDialog.PrintableAreaWidth - image.ActualWidth;
                    // The ratio is the width over the height of the displayed image. One side is
                    // filled to the printable area and the other follows from the ratio.
                    double ratio = image.ActualWidth / image.ActualHeight;
                    // This branch sets the image to the printable height with the width following
                    // the ratio; the else branch sets the printable width with the height
                    // following.
                    if ((heightDifference < 0 && widthDifference > 0) || (widthDifference < 0 && heightDifference < widthDifference) || heightDifference > widthDifference) // scale to fit on printable area
                    {
                        image.Height = printDialog.PrintableAreaHeight;
                        image.Width = printDialog.PrintableAreaHeight * ratio;
                    }
                    else // scale to fit on printable area
                    {
                        image.Width = printDialog.PrintableAreaWidth;
                        image.Height = printDialog.PrintableAreaWidth / ratio;
                    }
                    // The canvas is sized to the rescaled image and laid out again before
                    // PrintVisual, so the image prints at its new size rather than its on-screen
                    // size.
                    myCanvas.Width = image.Width;
                    myCanvas.Height = image.Height;
                    myCanvas.Measure(new Size((double)printDialog.PrintableAreaWidth, (double)printDialog.PrintableAreaHeight));
                    myCanvas.Arrange(new Rect(myCanvas.DesiredSize));
                    printDialog.PrintVisual(image, "Landmark");
                    //restore original dimentions
                    myCanvas.Width = canvasWidth;
                    myCanvas.Height = canvasHeight;
                    image.Width = imageWidth;
                    image.Height = imageHeight;
                }
            }
        }

        /// <summary>
        /// Hands off to PrintDocument with the dialog shown and -1 for both page bounds.
        /// </summary>
        public void PrintDocumentWithDialog()
        {
            PrintDocument(true, -1, -1, "", false);
        }

        public ICommand PrintDocumentCurrentPageCommand
        {
            // Enabled only while ImageLoaded allows it; a new instance is built on every read.
            get { return new ViewModel.DelegateCommand(PrintDocumentCurrentPage, ImageLoaded); }
        }

        public void PrintDocumentCurrentPage()
        {
            // Passes _pagenumber + 1 as both start and end, so a single page is requested.
            PrintDocument(true, _pagenumber + 1, _pagenumber + 1, "", false);
        }

        /// <summary>
        /// Picks Letter or Legal from a page size in inches. The long side (height in Portrait,
        /// width in Landscape) selects Legal when it lies from 13.5 to 14.5 inclusive; every other
        /// size, and any orientation other than Portrait or Landscape, stays Letter. Example: 8.5
        /// by 14 portrait gives Legal, while 8.5 by 11 and 8.5 by 13 both give Letter.
        /// </summary>
        private PageMediaSizeName GetPageMediaSizeNameFromOrientationAndSize(PageOrientation orientation, double height, double width)
        {
            PageMediaSizeName pageSizeName = PageMediaSizeName.NorthAmericaLetter;

            switch (orientation)
            {
                case PageOrientation.Portrait:
                    if (height >= 13.5 && height <= 14.5)
                    {
                        pageSizeName = PageMediaSizeName.NorthAmericaLegal;
                    }
                    break;                    
                case PageOrientation.Landscape:
                    if (width >= 13.5 && width <= 14.5)
                    {
                        pageSizeName = PageMediaSizeName.NorthAmericaLegal;
                    }
                    break;
            }


            return pageSizeName;
        }

        /// <summary>
        /// Returns media dimensions in units of 1/96 inch, swapping width and height unless the
        /// orientation is Portrait or ReversePortrait. Letter portrait is 816 wide by 1056 high,
        /// from (int)(8.5 * 96) and 11 * 96; Legal uses 816 and 112 * 12 = 1344. Any other name
        /// leaves both sides at 0.
        /// </summary>
        private PageMediaSize GetPageMediaSizeForName(PageMediaSizeName pageMediaSizeName, PageOrientation orientation)
        {
            int height = 0, width = 0;

            switch (pageMediaSizeName)
            {
                case PageMediaSizeName.NorthAmericaLegal:
                    height = (orientation == PageOrientation.Portrait || orientation == PageOrientation.ReversePortrait) ? 112 * 12 : (int)(8.5 * 96);
                    width = (orientation == PageOrientation.Portrait || orientation == PageOrientation.ReversePortrait) ? (int)(8.5 * 96) : 112 * 12;
                    break;
                case PageMediaSizeName.NorthAmericaLetter:
                    height = (orientation == PageOrientation.Portrait || orientation == PageOrientation.ReversePortrait) ? 11 * 96 : (int)(8.5 * 96);
                    width = (orientation == PageOrientation.Portrait || orientation == PageOrientation.ReversePortrait) ? (int)(8.5 * 96) : 11 * 96;
                    break;
            }
            PageMediaSize mediaSize = new PageMediaSize(pageMediaSizeName, width, height);
            return mediaSize;
        }

       

        /// <summary>
        /// Returns the stamp from GetLocalCertifiedImage for every page number.
        /// </summary>
        private BitmapImage GetCertifiedImage(int page)
        {
            return GetLocalCertifiedImage();
        }

        /// <summary>
        /// Loads certstamp.png from the application base directory into a new BitmapImage on each
        /// call; its Height and Width are in device-independent units.
        /// </summary>
        private BitmapImage GetLocalCertifiedImage()
        {
            return new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "certstamp.png"));
        }

        /// <summary>
        /// Draws one page onto a canvas sized to pageSize and arranges it offset by margin on both
        /// axes. For a certified copy the page is drawn into an inner canvas, shrunk by a layout
        /// transform and stacked above the stamp image in a vertical panel, and the outer canvas
        /// grows by the stamp height. Measure and Arrange run here because the canvas is printed
        /// without ever being shown, so no layout pass would otherwise size it.
        /// </summary>
        private Canvas GetPrintCanvas(bool isCertifyCopy, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings, Size pageSize, double margin, int page)
        {
            Canvas newCanvas = new Canvas() { Height = pageSize.Height, Width = pageSize.Width };            

            if (isCertifyCopy)
            {
                var certifyImage = GetCertifiedImage(page);
                newCanvas.Height = pageSize.Height + certifyImage.Height;

                //smaller
                Canvas certifyEmbossCanvas = new Canvas() { Width = pageSize.Width, Height = pageSize.Height };
                pageDisplay.DrawToCanvas(certifyEmbossCanvas, renderSettings);
                // Scale is page height over page height plus stamp height; a 1000-unit page with a
                // 200-unit stamp gives 1000 / 1200, about 0.83, applied to both axes so the page
                // keeps its shape.
                double scale = pageSize.Height / (pageSize.Height + certifyImage.Height);
                certifyEmbossCanvas.LayoutTransform = new ScaleTransform(scale, scale);

                StackPanel combinePanel = new StackPanel() { Orientation = Orientation.Vertical };
                Image certifyImageWpf = new Image() { Source = certifyImage, Stretch = Stretch.None, Width = certifyImage.Width, Height = certifyImage.Height };
                combinePanel.Children.Add(certifyEmbossCanvas);
                combinePanel.Children.Add(certifyImageWpf);

                Canvas.SetLeft(combinePanel, 0);
                Canvas.SetTop(combinePanel, 0);
                combinePanel.Measure(pageSize);
                combinePanel.Arrange(new Rect(0, 0, pageSize.Width, pageSize.Height));

                newCanvas.Children.Add(combinePanel);
                newCanvas.Measure(new Size(pageSize.Width, pageSize.Height));
                newCanvas.Arrange(new Rect(margin, margin, pageSize.Width, pageSize.Height));
            }
            else
            {
                newCanvas.Height = pageSize.Height;
                newCanvas.Width = pageSize.Width;
                pageDisplay.DrawToCanvas(newCanvas, renderSettings);
                newCanvas.Measure(pageSize);
                newCanvas.Arrange(new Rect(margin, margin, pageSize.Width, pageSize.Height));
            }
            return newCanvas;
        }

        /// <summary>
        /// Returns false at the first page whose computed media size differs from the previous
        /// page's, and true otherwise, including a single page or an empty range where startPage
        /// exceeds endPage.
        /// </summary>
        private bool AreAllPagesSameSize(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings, PrintDialog dialog, bool isCertifyCopy)
        {
            PageMediaSize lastMediaSize = null;
            for (int pageNumber = startPage; pageNumber <= endPage; pageNumber++)
            {
                // Resolution is truncated to whole dots per inch by integer division of the
                // rational parts. Example: 2550 by 3300 pixels at 300/1 gives 8.5 by 11 inches,
                // portrait Letter, 816 by 1056. A square page counts as Landscape, since Portrait
                // needs height strictly greater than width.
                IImGearResolution iRes = _igWordDocument.Pages[pageNumber].DIB.ImageResolution;
                int iHorzRes = iRes.XNumerator / iRes.XDenominator;
                int iVertRes = iRes.YNumerator / iRes.YDenominator;

                double heightInches = _igWordDocument.Pages[pageNumber].DIB.Height / (double)iVertRes;
                double widthInches = _igWordDocument.Pages[pageNumber].DIB.Width / (double)iHorzRes;

                PageOrientation orientation = (heightInches > widthInches) ? PageOrientation.Portrait : PageOrientation.Landscape;
                PageMediaSizeName sizeName = GetPageMediaSizeNameFromOrientationAndSize(orientation, heightInches, widthInches);
                PageMediaSize mediaSize = GetPageMediaSizeForName(sizeName, orientation);
                if(lastMediaSize != null && (mediaSize.Width != lastMediaSize.Width || mediaSize.Height != lastMediaSize.Height))
                {
                    return false;
                }
                lastMediaSize = mediaSize;
            }
            return true;
        }

        private void PrintPagesWithoutDialogInBatch(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings, PrintDialog dialog, bool isCertifyCopy)
        {
            // Copy count comes from the dialog ticket and is 1 when unset; each copy is its own
            // FixedDocument sent as a separate job.
            int nCopies = 1;
            if (dialog != null && dialog.PrintTicket != null)
                nCopies = dialog.PrintTicket.CopyCount.GetValueOrDefault(1);

            // GetPrintQueueForBatch sets the queue's UserPrintTicket from the size of endPage
            // alone. That ticket is given to the dialog before each PrintDocument call, so the job
            // carries the last page's media and orientation, while each FixedPage still takes its
            // own page's size.
            PrintQueue queue = GetPrintQueueForBatch(startPage, endPage, margin, pageDisplay, renderSettings, dialog, isCertifyCopy);
            for (int i = 0; i < nCopies; i++)
            {
                FixedDocument doc = new FixedDocument();
                for (int pageNumber = startPage; pageNumber <= endPage; pageNumber++)
                {
                    IImGearResolution iRes = _igWordDocument.Pages[pageNumber].DIB.ImageResolution;
                    int iHorzRes = iRes.XNumerator / iRes.XDenominator;
                    int iVertRes = iRes.YNumerator / iRes.YDenominator;

                    double heightInches = _igWordDocument.Pages[pageNumber].DIB.Height / (double)iVertRes;
                    double widthInches = _igWordDocument.Pages[pageNumber].DIB.Width / (double)iHorzRes;

                    PageOrientation orientation = (heightInches > widthInches) ? PageOrientation.Portrait : PageOrientation.Landscape;
                    PageMediaSizeName sizeName = GetPageMediaSizeNameFromOrientationAndSize(orientation, heightInches, widthInches);
                    PageMediaSize mediaSize = GetPageMediaSizeForName(sizeName, orientation);
                    // A new page display is created for each page here, replacing the one passed
                    // in.
                    pageDisplay = new ImGearPresentationPageDisplay(_igWordDocument.Pages[pageNumber], _artPages[pageNumber]);
                    // Margins come off both sides: Letter portrait with a margin of 48 gives 720
                    // by 960.
                    Size newPageSize = new Size(mediaSize.Width.Value - 2 * margin, mediaSize.Height.Value - 2 * margin);
                    Canvas canvas = GetPrintCanvas(isCertifyCopy, pageDisplay, renderSettings, newPageSize, margin, pageNumber);

                    FixedPage fixedPage = new FixedPage() { Height = newPageSize.Height, Width = newPageSize.Width };
                    fixedPage.Children.Add(canvas);
                    fixedPage.Measure(newPageSize);
                    fixedPage.Arrange(new Rect(margin, margin, newPageSize.Width, newPageSize.Height));

                    PageContent page = new PageContent { Child = fixedPage };
                    doc.Pages.Add(page);
                }
                dialog.PrintTicket = queue.UserPrintTicket;
                dialog.PrintDocument(doc.DocumentPaginator, "Print Document");
            }
        }

        /// <summary>
        /// Writes the pages through the caller's collator inside one BeginBatchWrite/EndBatchWrite
        /// pair. Each canvas is sized to the dialog's printable area less the margins, and all
        /// pages are drawn through the one shared pageDisplay whose Page and ARTPage are swapped
        /// per page. A failed write is retried with the queue's default ticket, then with a bare
        /// portrait one-copy ticket; if that fails too, an exception wrapping the first error is
        /// thrown and EndBatchWrite is not reached.
        /// </summary>
        private void PrintDocumentUsingDialogChangePaperSize(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings, bool isCertifyCopy, PrintDialog dialog, SerializerWriterCollator batch, PrintQueue printQueue)
        {
          
            batch.BeginBatchWrite();

            for (int pageNumber = startPage; pageNumber <= endPage; pageNumber++)
            {

                Size newPageSize = new Size(dialog.PrintableAreaWidth - 2 * margin, dialog.PrintableAreaHeight - 2 * margin);
                pageDisplay.Page = _igWordDocument.Pages[pageNumber];
                pageDisplay.ARTPage = _artPages[pageNumber];
                Canvas canvas = GetPrintCanvas(isCertifyCopy, pageDisplay, renderSettings, newPageSize, margin, pageNumber);
                try
                {
                    batch.Write(canvas, dialog.PrintTicket);
                }
                catch (Exception err)
                {
                    TraceLogging.LogInfo("Failed To PrintDocument: " + err.Message);
                    try
                    {
                        batch.Write(canvas, printQueue.DefaultPrintTicket);
                    }
                    catch
                    {
                        try
                        {
                            PrintTicket ptTicket = new PrintTicket();
                            ptTicket.PageOrientation = PageOrientation.Portrait;
                            ptTicket.CopyCount = 1;
                            batch.Write(canvas, ptTicket);
                        }
                        catch (Exception err3)
                        {
                            throw new Exception("Failied to Retry Printing without PrintTicket: " + err3.Message, err);
                        }
                    }
                }
            }
            batch.EndBatchWrite();
        }

        /// <summary>
        /// Builds a ticket with the media size and orientation of endPage, merges it into the
        /// queue's user ticket at job scope, copies the dialog ticket's duplex setting onto the
        /// result and stores it as the queue's UserPrintTicket. The returned queue is the dialog's
        /// own, now carrying that ticket, and pageDisplay is left pointing at endPage.
        /// </summary>
        private PrintQueue GetPrintQueueForBatch(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings, PrintDialog dialog, bool isCertifyCopy)
        {
            int nCopies = 1;
            if (dialog != null && dialog.PrintTicket != null)
                nCopies = dialog.PrintTicket.CopyCount.GetValueOrDefault(1);

            IImGearResolution iRes = _igWordDocument.Pages[endPage].DIB.ImageResolution;
            int iHorzRes = iRes.XNumerator / iRes.XDenominator;
            int iVertRes = iRes.YNumerator / iRes.YDenominator;

            double heightInches = _igWordDocument.Pages[endPage].DIB.Height / (double)iVertRes;
            double widthInches = _igWordDocument.Pages[endPage].DIB.Width / (double)iHorzRes;

            PageOrientation orientation = (heightInches > widthInches) ? PageOrientation.Portrait : PageOrientation.Landscape;
            PageMediaSizeName sizeName = GetPageMediaSizeNameFromOrientationAndSize(orientation, heightInches, widthInches);
            PageMediaSize mediaSize = GetPageMediaSizeForName(sizeName, orientation);

            pageDisplay.Page = _igWordDocument.Pages[endPage];
            pageDisplay.ARTPage = _artPages[endPage];
            Size newPageSize = new Size(mediaSize.Width.Value - 2 * margin, mediaSize.Height.Value - 2 * margin);
            Canvas canvas = GetPrintCanvas(isCertifyCopy, pageDisplay, renderSettings, newPageSize, margin, endPage);

            FixedPage fixedPage = new FixedPage() { Height = newPageSize.Height, Width = newPageSize.Width };
            fixedPage.Children.Add(canvas);
            fixedPage.Measure(newPageSize);
            fixedPage.Arrange(new Rect(margin, margin, newPageSize.Width, newPageSize.Height));

            PrintTicket ticket = new PrintTicket { PageMediaSize = mediaSize, PageOrientation = orientation };
            ValidationResult res = dialog.PrintQueue.MergeAndValidatePrintTicket(dialog.PrintQueue.UserPrintTicket, ticket, PrintTicketScope.JobScope);
            // Duplexing is assigned after validation, so the dialog's duplex choice is kept as it
            // is rather than passed through the merge.
            res.ValidatedPrintTicket.Duplexing = dialog.PrintTicket.Duplexing;
            dialog.PrintQueue.UserPrintTicket = res.ValidatedPrintTicket;

            return dialog.PrintQueue;
        }
        /// <summary>
        /// Sends each page as its own XPS write with a page-scope ticket for that page's media and
        /// orientation, so mixed Letter and Legal pages each get matching media. Copies repeat the
        /// whole range: two copies of pages 0 to 2 go out as 0, 1, 2, 0, 1, 2. Each merged ticket
        /// is stored as the queue's UserPrintTicket and stays on that queue object after the method
        /// returns.
        /// </summary>
        private void PrintPagesWithoutDialog(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings, PrintDialog dialog, bool isCertifyCopy)
        {
            int nCopies = 1;
            if (dialog != null && dialog.PrintTicket != null)
                nCopies = dialog.PrintTicket.CopyCount.GetValueOrDefault(1);

            for (int i = 0; i < nCopies; i++)
                for (int pageNumber = startPage; pageNumber <= endPage; pageNumber++)
                {
                    IImGearResolution iRes = _igWordDocument.Pages[pageNumber].DIB.ImageResolution;
                    int iHorzRes = iRes.XNumerator / iRes.XDenominator;
                    int iVertRes = iRes.YNumerator / iRes.YDenominator;

                    double heightInches = _igWordDocument.Pages[pageNumber].DIB.Height / (double)iVertRes;
                    double widthInches = _igWordDocument.Pages[pageNumber].DIB.Width / (double)iHorzRes;

                    PageOrientation orientation = (heightInches > widthInches) ? PageOrientation.Portrait : PageOrientation.Landscape;
                    PageMediaSizeName sizeName = GetPageMediaSizeNameFromOrientationAndSize(orientation, heightInches, widthInches);
                    PageMediaSize mediaSize = GetPageMediaSizeForName(sizeName, orientation);

                    pageDisplay.Page = _igWordDocument.Pages[pageNumber];
                    pageDisplay.ARTPage = _artPages[pageNumber];
                    Size newPageSize = new Size(mediaSize.Width.Value - 2 * margin, mediaSize.Height.Value - 2 * margin);
                    Canvas canvas = GetPrintCanvas(isCertifyCopy, pageDisplay, renderSettings, newPageSize, margin, pageNumber);

                    FixedPage fixedPage = new FixedPage() { Height = newPageSize.Height, Width = newPageSize.Width };
                    fixedPage.Children.Add(canvas);
                    fixedPage.Measure(newPageSize);
                    fixedPage.Arrange(new Rect(margin, margin, newPageSize.Width, newPageSize.Height));

                    PrintTicket ticket = new PrintTicket { PageMediaSize = mediaSize, PageOrientation = orientation };
                    ValidationResult res = dialog.PrintQueue.MergeAndValidatePrintTicket(dialog.PrintQueue.UserPrintTicket, ticket, PrintTicketScope.PageScope);
                    res.ValidatedPrintTicket.Duplexing = dialog.PrintTicket.Duplexing;
                    dialog.PrintQueue.UserPrintTicket = res.ValidatedPrintTicket;

                    XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(dialog.PrintQueue);
                    writer.Write(fixedPage, dialog.PrintQueue.UserPrintTicket);
                }
        }

        /// <summary>
        /// Uses the same three-step write fallback as PrintDocumentUsingDialogChangePaperSize, with
        /// trace logs around each step. A first write failure whose message exactly equals the
        /// spooler's "file waiting to be printed was deleted" cancellation text returns at once,
        /// with no retry and without EndBatchWrite.
        /// </summary>
        private void PrintDocumentUsingDialog(int startPage, int endPage, double margin, ImGearPresentationPageDisplay pageDisplay, ImGearRenderSettings renderSettings, bool isCertifyCopy, PrintDialog dialog, SerializerWriterCollator batch, PrintQueue printQueue)
        {
            TraceLogging.LogInfo("PrintDocumentUsingDialog - Before BeginBatchWrite");
            batch.BeginBatchWrite();

            TraceLogging.LogInfo("PrintDocumentUsingDialog - After BeginBatchWrite");

            for (int pageNumber = startPage; pageNumber <= endPage; pageNumber++)
            {

                // Every page is fitted to the same dialog printable area, whatever its own size.
                Size newPageSize = new Size(dialog.PrintableAreaWidth - 2 * margin, dialog.PrintableAreaHeight - 2 * margin);
                pageDisplay.Page = _igWordDocument.Pages[pageNumber];
                pageDisplay.ARTPage = _artPages[pageNumber];
                TraceLogging.LogInfo("PrintDocumentUsingDialog - Before GetPrintCanvas");
                Canvas canvas = GetPrintCanvas(isCertifyCopy, pageDisplay, renderSettings, newPageSize, margin, pageNumber);
                TraceLogging.LogInfo("PrintDocumentUsingDialog - After GetPrintCanvas");
                TraceLogging.LogInfo("PrintDocumentUsingDialog - Before Write");
                try
                {
                    batch.Write(canvas, dialog.PrintTicket);
                }
                catch (Exception err)
                {
                    TraceLogging.LogInfo("Failed To PrintDocument: " + err.Message);
                    if (err.Message == "Printing was canceled. Win32 error: Your file waiting to be printed was deleted.\r\n")
                        return;
                    try
                    {
                        batch.Write(canvas, printQueue.DefaultPrintTicket);
                    }
                    catch
                    {
                        try
                        {
                            PrintTicket ptTicket = new PrintTicket();
                            ptTicket.PageOrientation = PageOrientation.Portrait;
                            ptTicket.CopyCount = 1;
                            batch.Write(canvas, ptTicket);
                        }
                        catch (Exception err3)
                        {
                            throw new Exception("Failied to Retry Printing without PrintTicket: " + err3.Message, err);
                        }
                    }
                }
            }
            TraceLogging.LogInfo("PrintDocumentUsingDialog - After Write");
            TraceLogging.LogInfo("PrintDocumentUsingDialog - Before EndBatchWrite");
            batch.EndBatchWrite();
            TraceLogging.LogInfo("PrintDocumentUsingDialog - After EndBatchWrite");
        }
        /// <summary>
        /// Returns the IgnorePrintDialog setting, except when that setting is on and printerName
        /// equals the configured LegalDocument printer. Then the result becomes false if any other
        /// printer type is configured with the same name; and when GetPlattDocCodes returns codes
        /// and the current document has a type, the result is instead true only when that type's
        /// code is not in the list, overriding the shared-name check. Example: setting on, names
        /// match, current code listed gives false; code not listed gives true.
        /// </summary>
        private bool IgnorePrintDialog(string printerName)
        {
            bool ignorePrintDialog = Main.Instance().GetSettingValue.IgnorePrintDialog;
            bool isAskPlatPrinter = ignorePrintDialog;
            string printerNamePlat = Main.GetPrinterName(PrinterTypes.LegalDocument);
            if (ignorePrintDialog && !string.IsNullOrEmpty(printerNamePlat) && string.Equals(printerName, printerNamePlat))
            {                
                var printerTypeList = ((PrinterTypes[])Enum.GetValues(typeof(PrinterTypes))).Where(x => x != PrinterTypes.LegalDocument
                    && string.Equals(printerNamePlat, Main.GetPrinterName(x))).ToList();
                if (printerTypeList.Count > 0)
                {
                    isAskPlatPrinter = false;
                }
                var plattDocCodes = Main.Instance().GetSettingValue.GetPlattDocCodes();
                if (plattDocCodes != null && plattDocCodes.Count() > 0 && CurrentDocument != null && CurrentDocument.DocType != null)
                {
                    isAskPlatPrinter = !plattDocCodes.Contains(CurrentDocument.DocType.Code);
                }
            }
            return isAskPlatPrinter;
        }
    }
}

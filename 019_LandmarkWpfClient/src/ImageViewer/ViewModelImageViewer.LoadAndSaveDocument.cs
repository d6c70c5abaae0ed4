/*
 * Manages the image viewer's documents: it loads pages from files, byte arrays or ImageGear
 * documents, imports TIFF and PDF files picked in a dialog, moves between pages, closes the
 * document and saves pages or the whole document as streams, bytes or files. The loaded document
 * lives in _igWordDocument. _artPages holds one annotation page per document page, and both are
 * indexed by the zero-based page number that NavigateToPage stores in _pageNumber. Navigation
 * points the shared display object _page at the current page and its annotation page, then
 * RefreshImageDisplay raises property changes so bindings re-read the state. Page saves hide
 * annotation marks tagged "marginline" for the length of the save. Split and join commands check
 * an override right before they publish events that carry this view's GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ImageGear.Core;
using Atalasoft.Imaging.Drawing;
using System.Windows;
using System.Drawing;
using ImageGear.Formats;
using ImageGear.Display;
using ImageGear.ART;
using ImageGear.Windows.Controls;

using Microsoft.Win32;

using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Media.Effects;
using System.ComponentModel;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.ImageProcessing;


using System.Windows.Input;
using System.Linq.Expressions;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Domain.MainModule.Entities;


using System.Windows.Threading;
using Landmark.Wpf.Client.Events;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using Landmark.Wpf.Client.Resources;
using System.Windows.Controls;
using System.Windows.Shapes;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels;
using System.Printing;
using ExpressMath;
using Atalasoft.Imaging.Codec.Pdf;
using Atalasoft.Imaging.ImageSources;

using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;


using System.DirectoryServices;
using System.Windows.Controls.Primitives;
using Landmark.Infrastructure.CrossCutting.Utility.PDFToTif;


namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// ViewModel of ImageViewer.
    /// </summary>
    public partial class ViewModelImageViewer : INotifyPropertyChanged, IDisposable
    {
        #region  Image Display

        /// <summary>
        /// Update image display.
        /// </summary>
        public void RefreshImageDisplay()
        {
            // Bound-property notifications and the redaction confidence update happen only while a
            // handler is attached. The page view redraw below runs either way.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("TheImage"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ReOrderModeCommand"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ReOrderMode"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("PageInfo"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("AnnotateMode"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("NotAnnotateMode"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ImageTypeNotOriginal"));
                if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs("FloatingVisible"));
                UpdateRedactionConfidence();
            }
            // Any exception from Update is caught and dropped, so a failed redraw does not stop
            // the caller.
            PageView pageView = GetImageHandle();
            if (pageView != null)
            {
                try
                {
                    pageView.Update();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// A synchronous Invoke of an empty delegate at Background priority returns only after the
        /// dispatcher has run the higher-priority work already queued, such as layout and
        /// rendering. This lets a message set just before it appear during a long operation on the
        /// UI thread.
        /// </summary>
        public static void DoEvents()
        {
            // Update the form's display  
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new System.Threading.ThreadStart(delegate { }));
        }
        #endregion

        #region Basic properties

     

        /// <summary>
        /// Lets the user pick one or more TIFF or PDF files and imports them. A single non-PDF file
        /// goes straight to LoadFile. Any other selection is split into single-page TIFF buffers,
        /// which are joined into one multipage TIFF in a temp file and loaded from there.
        /// _scanningOrImporting stays true for the whole call, which makes LoadDocument keep the
        /// selected format instead of switching binary TIFFs to BlackAndWhite.
        /// </summary>
        public void OpenFile()
        {
            System.Windows.Forms.OpenFileDialog dlg = null;
            try
            {
                _scanningOrImporting = true;

                // When an image is already shown, the user chooses how the new pages combine with
                // it. The choice is kept in _selectedImageAction for the later load. Cancel ends
                // the call, but the outer finally still restores focus and clears the flag.
                if (ImageLoaded())
                {
                    _selectedImageAction = GetSelectImageOption();
                    if (_selectedImageAction == SelectImageAction.Cancel)
                        return;
                }
                else
                {
                    // With nothing loaded, the import is treated as an append.
                    _selectedImageAction = SelectImageAction.Append;
                }
                dlg = new System.Windows.Forms.OpenFileDialog();
                dlg.Multiselect = true;
                dlg.Filter = "Tiffs (*.tif;*.tiff)|*.tif;*.tiff|PDFs (*.pdf)|*.pdf";

                if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
                {
                    try
                    {
                        _message = "Importing...";
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Message"));
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("MessageVisible"));
                        // Pumps the dispatcher so "Importing..." is painted before the blocking
                        // conversion starts.
                        DoEvents();

                        if (dlg.FileNames.Count() == 1)
                        {
                            string fullFileName = dlg.FileNames[0];
                            // For a single selection dlg.FileName is the same file as
                            // FileNames[0]. A single PDF is not returned here and falls through to
                            // the conversion path below.
                            if (StringExtensions.NullSafeTrim(System.IO.Path.GetExtension(dlg.FileName)).ToLower() != ".pdf")
                            {
                                LoadFile(fullFileName);
                                // This return still runs the inner finally, which clears the
                                // message, drops the busy indicator and disposes the dialog.
                                return;
                            }
                        }

                        MainWindow.GetInstance().radBusyIndicator.IsBusy = true;


                        byte[] ba = null;
                        List<byte[]> singles = new List<byte[]>();
                        foreach (string fileName in dlg.FileNames)
                        {
                            // Only .tif, .tiff and .pdf extensions add pages. A file with any
                            // other extension adds nothing to the result.
                            switch (StringExtensions.NullSafeTrimToLower(System.IO.Path.GetExtension(fileName)))
                            {
                                case ".tiff":
                                case ".tif":
                                    foreach (byte[] temp in TiffUtility.SinglePageFromMultiPage(fileName, (int)SelectedSaveFormat))
                                    {
                                        singles.Add(temp);
                                    }
                                    break;
                                case ".pdf":
                                    {
                                        // The setting chooses how PDFs are converted. 1 uses
                                        // ConvertTifToPDF.PDFToSeperateTiffPages on the file
                                        // bytes. 2 renders through ConvertPdfToTiff into a temp
                                        // multipage TIFF and then splits it. Any other value
                                        // converts with PDFConverter.GetTifFromPDF at 300 and
                                        // splits the result.
                                        switch (Main.Instance().GetSettingValue.UseABCPDFToConvertPDFsToTiffs)
                                        {
                                            case 1:
                                                foreach (byte[] temp in ConvertTifToPDF.PDFToSeperateTiffPages(File.ReadAllBytes(fileName), (int)SelectedSaveFormat))
                                                {
                                                    singles.Add(temp);
                                                }
                                                break;
                                            case 2:
                                                // A random name under the temp folder is deleted if
                                                // it already exists, so the converter writes a fresh
                                                // file.
                                                string tifTempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
                                                if (File.Exists(tifTempFilePath))
                                                {
                                                    File.Delete(tifTempFilePath);
                                                }
                                                ConvertPdfToTiff(fileName, tifTempFilePath);

                                                foreach (byte[] temp in TiffUtility.SinglePageFromMultiPage(tifTempFilePath, (int)SelectedSaveFormat))
                                                {
                                                    singles.Add(temp);
                                                }
                                                break;
                                            default:
                                                foreach (byte[] temp in TiffUtility.SinglePageFromMultiPage(PDFConverter.GetTifFromPDF(File.ReadAllBytes(fileName), (int)SelectedSaveFormat, 300), (int)SelectedSaveFormat))
                                                {
                                                    singles.Add(temp);
                                                }

                                                break;
                                        }
                                        break;
                                    }
                            }
                        }
                        // Pages from every chosen file are joined in dialog order into one
                        // multipage TIFF in the selected save format. For example, a 2-page TIFF
                        // followed by a 3-page PDF gives 5 pages.
                        ba = Tiff.FromSinglePagesToMultiPageALT(singles, (int)SelectedSaveFormat);

                        string tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
                        if (File.Exists(tempFilePath))
                        {
                            File.Delete(tempFilePath);
                        }
                        // LoadFile takes a path, so the combined document is written to a temp
                        // file first.
                        File.WriteAllBytes(tempFilePath, ba);
                        LoadFile(tempFilePath);
                    }
                    finally
                    {
                        SetMessage("");
                        MainWindow.GetInstance().radBusyIndicator.IsBusy = false;
                        if (dlg != null)
                            dlg.Dispose();
                    }
                }
            }
            finally
            {
                // Runs on every exit, including Cancel and exceptions.
                FocusBack();
                this._scanningOrImporting = false;
            }
        }

        /// <summary>
        /// Renders each page of the PDF at 300 dpi, leaving PDF annotations out, and writes the
        /// pages as one multipage TIFF at outFile. tiffEnc_SetEncoderCompression picks the
        /// compression for each page.
        /// </summary>
        private static void ConvertPdfToTiff(string inFile, string outFile)
        {
            if (File.Exists(outFile))
            {
                File.Delete(outFile);
            }
            TiffEncoder enc = new TiffEncoder();
            // The quality of 80 matters only for pages the handler gives JPEG compression, which
            // are the 8-bit grayscale ones.
            enc.JpegQuality = 80;
            // The handler has to be attached before Save so that every page gets its compression
            // assigned.
            enc.SetEncoderCompression += new EncoderCompressionEventHandler(tiffEnc_SetEncoderCompression);
            using (FileStream fs = new FileStream(inFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {

                PdfImageSource imageSource = new PdfImageSource(fs) { Resolution = 300, RenderSettings = new RenderSettings() { AnnotationSettings = AnnotationRenderSettings.RenderNone } };

                // The input file stream stays open through the whole save because the image source
                // reads from it.
                using (PdfImageSource src = imageSource)
                {
                    using (FileStream outS = new FileStream(outFile, FileMode.Create))
                    {
                        enc.Save(outS, src, null);
                    }
                }
            }
            enc = null;
        }

        /// <summary>
        /// Picks a TIFF compression from each page's pixel format. 1-bit indexed pages get CCITT
        /// Group 4, 8-bit grayscale pages get JPEG, 24-bit BGR pages get LZW and any other format
        /// gets Deflate. For example, a bilevel scan is stored as Group 4 and a colour page as LZW.
        /// </summary>
        private static void tiffEnc_SetEncoderCompression(object sender, EncoderCompressionEventArgs e)
        {
            if (e.Image.PixelFormat == Atalasoft.Imaging.PixelFormat.Pixel1bppIndexed)
            {
                e.Compression = new TiffCodecCompression(TiffCompression.Group4FaxEncoding);
            }
            else if (e.Image.PixelFormat == Atalasoft.Imaging.PixelFormat.Pixel8bppGrayscale)
            {
                e.Compression = new TiffCodecCompression(TiffCompression.JpegCompression);
            }
            else if (e.Image.PixelFormat == Atalasoft.Imaging.PixelFormat.Pixel24bppBgr)
            {
                e.Compression = new TiffCodecCompression(TiffCompression.Lzw);
            }
            else
            {
                e.Compression = new TiffCodecCompression(TiffCompression.Deflate);
            }
        }
        #endregion

        #region ART

        /// <summary>
        /// Rebuilds _artPages with one empty annotation page per document page, so index i matches
        /// page i. When no document is loaded, the existing list is left as it is. The old list is
        /// emptied before it is replaced, so anything else holding it also sees it empty.
        /// </summary>
        void InitArt()
        {
            if (_igWordDocument == null)
                return;

            if (_artPages != null)
                _artPages.Clear();

            _artPages = new List<ImGearARTPage>(PageCount);
            for (int i = 0; i < PageCount; i++)
                _artPages.Add(new ImGearARTPage());
        }
        #endregion

        #region Close Document

        /// <summary>
        /// Puts the viewer into its empty state. It loads the blank page image so the control still
        /// has something to show, fits it by height, and then clears the document, the annotation
        /// pages and annotation mode. It also sets the page number to -1 and gives _page a fresh
        /// display object.
        /// </summary>
        public void CloseDocument()
        {
            LoadDocument(Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.Annotation.BlankPage,Domain.MainModule.Entities.SaveFormat.All);
            // The fit mode is saved around FitImageHeight and restored, so the blank page is
            // fitted by height without changing the mode used for the next document.
            ImGearFitModes ft = _fitMode;
            FitImageHeight(true);
            _fitMode = ft;
            _reorderMode = false;
            _igWordDocument = null;
            _artPages = null;
            // -1 means no page. With no document, PageInfo then reads "0 of 0".
            _pageNumber = -1;
            _annotateMode = false;
            // TheImage returns _page, so the next two lines clear the fresh display object's page
            // and annotation page.
            _page = new ImGearPresentationPageDisplay();
            TheImage.Page = null;
            TheImage.ARTPage = null;
            RefreshImageDisplay();
            HiddenText = "";
            BestCopyText = "";
            IsSignaturePage = false;
            // ShowAltColor is switched off only when it is currently on.
            if (this._showAltColor)
                ShowAltColor = false;
        }
        #endregion

        #region Page Navigation
       

        /// <summary>
        /// Returns the zero-based index of the shown page, or -1 when nothing is shown.
        /// </summary>
        public int PageNumber()
        {
            return _pageNumber;
        }

        public void NavigateToPage(int pageNumber_zeroBasedIndex, bool keepLocation = false)
        {
            NavigateToPage(pageNumber_zeroBasedIndex, false, keepLocation);
        }
        /// <summary>
        /// Publishes ReloadImagesForAnnotationMode with this view's GUID, the one-based current
        /// page, the image type and the annotation mode. It does so only when the
        /// StoreAllAnnotations setting is on and no reload, burn-in, skip request or clerk stamp
        /// change is in progress. ReloadingForAnnotations is set during the publish so that a
        /// handler calling back here cannot start a nested reload, and the finally clears it even
        /// if publishing throws.
        /// </summary>
        public void ReloadForAnnotations()
        {
            if (MyView != null)
            {
                if (Main.Instance().GetSettingValue.StoreAllAnnotations &&
                    !ReloadingForAnnotations && !BurningInPages && !SkipReloadForAnnotations && !_addingremovingclerkstamp)
                {
                    try
                    {
                        ReloadingForAnnotations = true;
                        using (ReloadImagesForAnnotationModeEventArgs temp = new ReloadImagesForAnnotationModeEventArgs(MyView.GUID, null, null, _pageNumber + 1, null, ImageType, _annotateMode))
                        {
                            this.GetEvent<ReloadImagesForAnnotationMode>().Publish(temp);
                        }
                    }
                    finally
                    {
                        ReloadingForAnnotations = false;
                    }
                }
            }
        }
        /// <summary>
        /// A negative index closes the document. Moving to a different page while annotating first
        /// leaves annotation mode, and if the user cancels that step, navigation stops with
        /// _pageNumber unchanged. An index past the last page still updates _pageNumber, but the
        /// previously shown page stays on screen.
        /// </summary>
        void NavigateToPage(int pageNumber_zeroBasedIndex, bool firstTime, bool keepLocation = false, bool callReloadForAnnotations = true)
        {
            int lastPageNumber = _pageNumber;
            Rotated = -1;
            if (pageNumber_zeroBasedIndex < 0)
            {
                _pageNumber = pageNumber_zeroBasedIndex;
                CloseDocument();
            }
            else
            {
                // Annotation mode is left only on a real page change. It is kept during burn-in
                // and clerk stamp changes.
                if (lastPageNumber != pageNumber_zeroBasedIndex)
                {
                    if (_annotateMode && !BurningInPages && !_addingremovingclerkstamp)
                    {
                        ChangeAnnotateMode();
                        if (_cancelledChangeAnnotateMode)
                            return;
                    }
                }

                _pageNumber = pageNumber_zeroBasedIndex;
                // Reading _artPages[_pageNumber] assumes the annotation list has at least as many
                // entries as the document has pages.
                if (_igWordDocument != null && _igWordDocument.Pages != null && _igWordDocument.Pages.Count > _pageNumber)
                {
                    imGearPage = _igWordDocument.Pages[_pageNumber];
                    UpdateImageControlProperties();
                    _page.Page = imGearPage;
                    _page.ARTPage = _artPages[_pageNumber];
                    _page.Layout.FitMode = _fitMode;
                    // Unless keepLocation is set, ScrollTo is called with the same fixed offsets
                    // for every newly shown page, so each one opens at the same position.
                    if (!keepLocation)
                    {
                        IImGearScrollableView view = GetImageHandle();


                        if (view != null)
                            _page.ScrollTo(view, 0, -2220);
                    }
                    DocumentAddMargin();
                }
                UpdateImageControlProperties2();

                // The refresh runs even when the index is past the end, so PageInfo shows the new
                // number.
                RefreshImageDisplay();
                // Subscribers receive the page number one-based: index 2 is published as 3.
                if (MyView != null)
                    this.GetEvent<PageChanged>().Publish(new PageChangedEventArgs(MyView.GUID, _pageNumber + 1));
            }
        }
        /// <summary>
        /// Builds a one-based "current of total" label. For example, _pageNumber 2 in a 5-page
        /// document gives "3 of 5".
        /// </summary>
        public string PageInfo
        {
            get
            {
                int pageCount = 0;
                if (_igWordDocument != null && _igWordDocument.Pages != null)
                    pageCount = PageCount;
                return (_pageNumber + 1).ToString() + " of " + pageCount.ToString();
            }
        }

        public string FileInfo
        {
            get { return _fileInfo; }
            set
            {
                _fileInfo = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("FileInfo"));
            }
        }

        /// <summary>
        /// The setter ignores the value. Bindings learn of changes through the "TheImage"
        /// notification raised by RefreshImageDisplay.
        /// </summary>
        public ImGearPresentationPageDisplay TheImage
        {
            get { return _page; }
            set
            {
            }
        }

        /// <summary>
        /// Setting a path loads that file with ReplaceAll and raises the change notification only
        /// after the load finishes.
        /// </summary>
        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;
                _selectedImageAction =    SelectImageAction.ReplaceAll;
                LoadFile(_source);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Source"));
                }
            }
        }
		#endregion
        #region save picture
        /// <summary>
        /// page is one-based and becomes zero-based for GetPage and the margin toggles. Margin line
        /// marks are hidden during the save and shown again afterwards. The stream is returned
        /// after its using block has disposed it, and GetPageBytes reads it with ToArray, which a
        /// MemoryStream still supports after disposal.
        /// </summary>
        public MemoryStream GetPageStream(int page)
        {
            var pageDwv = GetPage(page - 1);
            using (var outStream = new MemoryStream())
            {
                
                HideMargins(page - 1);
                ImGearFileFormats.SavePage(pageDwv, outStream, 0, ImGearSavingModes.OVERWRITE, SaveFormat);
                ShowMargings(page - 1);


                return outStream;
            }
        }
		#endregion
		#region margin show/show

        /// <summary>
        /// The margin marks toggled around this save belong to the annotation page at index
        /// _pagenumber, not one derived from the page passed in.
        /// </summary>
        public MemoryStream GetPageStream(ImGearPage page)
        {
            using (var outStream = new MemoryStream())
            {
               
                HideMargins(_pagenumber);
                ImGearFileFormats.SavePage(page, outStream, 0, ImGearSavingModes.OVERWRITE, SaveFormat);
                ShowMargings(_pagenumber);
                return outStream;
            }
        }

        /// <summary>
        /// Hides every mark on that annotation page whose UserData converts to the string
        /// "marginline". Convert.ToString turns a null UserData into an empty string, so marks
        /// without UserData are left alone. A missing list or an index past the end does nothing.
        /// </summary>
        private void HideMargins(int page)
        {
            if (_artPages == null 
             || !(_artPages.Count > page))
                return;
            foreach (ImGearARTMark mark in _artPages[page])
                if (Convert.ToString(mark.UserData) == "marginline")
                    mark.Visible = false;

        }
        /// <summary>
        /// Counterpart of HideMargins: it makes the same "marginline" marks visible again under the
        /// same index checks.
        /// </summary>
        private void ShowMargings(int page)
        {
            if (_artPages == null 
             || !(_artPages.Count > page))
                return;
            foreach (ImGearARTMark mark in _artPages[page])
                if (Convert.ToString(mark.UserData) == "marginline")
                    mark.Visible = true;

        }
        #endregion
        #region save picture
        /// <summary>
        /// page is one-based, as in GetPageStream(int).
        /// </summary>
        public byte[] GetPageBytes(int page)
        {
            return GetPageStream(page).ToArray();
        }

        public byte[] GetPageBytes(ImGearPage page)
        {
            return GetPageStream(page).ToArray();
        }

        #endregion

        #region save entire image
        /// <summary>
        /// Saves every page of the loaded document in SaveFormat with default save options.
        /// GetDocumentBytes copies the disposed stream out with ToArray.
        /// </summary>
        public MemoryStream GetDocumentStream()
        {
            using (var outStream = new MemoryStream())
            {
                var saveOptions = new ImGearSaveOptions();

                ImGearFileFormats.SaveDocument(this._igWordDocument, outStream, 0, ImGearSavingModes.OVERWRITE, SaveFormat, saveOptions);
                return outStream;
            }
        }

        public byte[] GetDocumentBytes()
        {
            return GetDocumentStream().ToArray();
        }

        /// <summary>
        /// Adds a trailing backslash to path and appends ".tif" to the prefix unless it already
        /// ends in .tif or .tiff in any case. For example, path "C:\out" and prefix "doc" write
        /// "C:\out\doc.tif". FileMode.Create overwrites an existing file.
        /// </summary>
        public void SaveDocumentToDisk(string path, string filePrefix)
        {
            if (!path.EndsWith("\\"))
                path += "\\";
            if (!(filePrefix.ToLower().EndsWith(".tif") || filePrefix.ToLower().EndsWith(".tiff")))
                filePrefix += ".tif";

            string tempFile = path + filePrefix;

            using (FileStream outStream = new FileStream(tempFile, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                var saveOptions = new ImGearSaveOptions();
                ImGearFileFormats.SaveDocument(this._igWordDocument, outStream, 0, ImGearSavingModes.OVERWRITE, SaveFormat, saveOptions);
            }
        }

        /// <summary>
        /// Writes one file per page, numbered from 1. For example, prefix "doc" on a 3-page
        /// document writes doc_1.tif, doc_2.tif and doc_3.tif, and File.WriteAllBytes overwrites
        /// any existing files.
        /// </summary>
        public void SavePagesToDisk(string path, string filePrefix)
        {
            if (!path.EndsWith("\\"))
                path += "\\";
            string tempFile;
            byte[] ba;
            for (int i = 1; i <= PageCount; i++)
            {
                ba = GetPageBytes(i);
                tempFile = path + filePrefix + "_" + i.ToString() + ".tif";
                File.WriteAllBytes(tempFile, ba);
            }
        }
        #endregion

        #region Load Image

        /// <summary>
        /// Loads the file with the Load action and then scrolls the view to the same fixed start
        /// offsets that navigation uses.
        /// </summary>
        public void LoadDocument(string file)
        {
            _selectedImageAction = SelectImageAction.Load;
            LoadFile(file);

            IImGearScrollableView view = GetImageHandle();
            _page.ScrollTo(view, 0, -2220);
        }

        /// <summary>
        /// Loads a document from the buffer and hands it to UpdateImage at index 0. Outside
        /// scanning or import, a binary TIFF paired with format All switches the format to
        /// BlackAndWhite. An ImGearException shows a message and returns, and other exceptions pass
        /// to the caller.
        /// </summary>
        public void LoadDocument(byte[] ba, SaveFormat format)
        {
            Main.LogInfo("ViewModelImageViewer.LoadDocument START");
            _selectedImageAction = SelectImageAction.Load;
            using (MemoryStream ms = new MemoryStream(ba))
            {
                try
                {
                    ImGearDocument doc = null;
                    _reorderMode = false;

                    SelectFormat(format);

                    Main.LogInfo("ViewModelImageViewer.LoadDocument Before Load 1");
                    doc = ImGearFileFormats.LoadDocument(ms, 0, -1);
                    if (!_scanningOrImporting)
                    {
                        if (GetSaveFormat(doc) == ImGearSavingFormats.FORMAT_BINARY_TIFF && format == Landmark.Domain.MainModule.Entities.SaveFormat.All)
                        {
                            format = Landmark.Domain.MainModule.Entities.SaveFormat.BlackAndWhite;
                            SelectFormat(format);
                        }
                    }
                    // With format All, a JBIG document whose first page is not 1-bit is reloaded
                    // from a 1-bit TIFF built from the original bytes.
                    if (doc.Metadata.Format == ImGearMetadataFormats.JBIG && doc.Pages[0].DIB.BitDepth != 1 && format == Landmark.Domain.MainModule.Entities.SaveFormat.All)
                    {
                        using (Stream s = new MemoryStream(Tiff.Get1BitTif(ba)))
                        {
                            doc = ImGearFileFormats.LoadDocument(s, 0, -1);
                        }
                    }

                    Main.LogInfo("ViewModelImageViewer.LoadDocument After Load 1");
                    UpdateImage(doc, _selectedImageAction,0);
                }
                catch (ImGearException imgEx)
                {
                    _messageBoxService.Show("Byte Array cannot be loaded. " + imgEx, "Error", null);
                    return;
                }
               Main.LogInfo("ViewModelImageViewer.LoadDocument END");
            }
        }

        /// <summary>
        /// Applies the same format selection as the byte overload to an already parsed document,
        /// without the JBIG reload, and hands it to UpdateImage at index 0.
        /// </summary>
        public void LoadDocument(ImGearDocument doc, SaveFormat format)
        {
            Main.LogInfo("ViewModelImageViewer.LoadDocument START");
            _selectedImageAction = SelectImageAction.Load;
            {
                try
                {
                    _reorderMode = false;

                    SelectFormat(format);
                    if (!_scanningOrImporting)
                    {
                        if (GetSaveFormat(doc) == ImGearSavingFormats.FORMAT_BINARY_TIFF && format == Landmark.Domain.MainModule.Entities.SaveFormat.All)
                        {
                            format = Landmark.Domain.MainModule.Entities.SaveFormat.BlackAndWhite;
                            SelectFormat(format);
                        }
                    }

                    Main.LogInfo("ViewModelImageViewer.LoadDocument Before Load 1");
                    Main.LogInfo("ViewModelImageViewer.LoadDocument After Load 1");

                    UpdateImage(doc, _selectedImageAction, 0);
                    IImGearScrollableView view = GetImageHandle();
                }
                catch (ImGearException imgEx)
                {
                    _messageBoxService.Show("Byte Array cannot be loaded. " + imgEx, "Error", null);
                    return;
                }
                Main.LogInfo("ViewModelImageViewer.LoadDocument END");
            }
        }

        /// <summary>
        /// Loads a set of buffers in order. The first goes through LoadDocument(byte[],
        /// SaveFormat), and each later one is parsed and passed to UpdateImage with its one-based
        /// position. A null array, or a single null entry, closes the document. Any other null
        /// entry shows a message naming its position, and nothing is loaded.
        /// </summary>
        public void LoadDocument(byte[][] bas, SaveFormat format, bool importingCheck = false)
        {
            Main.LogInfo("ViewModelImageViewer.LoadDocument byte START");

            try
            {
                SetMessage("");
                if (bas == null || (bas.Length == 1 && bas[0] == null))
                {
                    CloseDocument();
                    return;
                }
                int page = 0;

                foreach (byte[] ba in bas)
                {
                    page++;
                    if (ba == null)
                    {
                        SetMessage("Can Not Load Document, Page # " + page.ToString() + " was not found.");
                        return;
                    }
                }
                // The call counter wraps: at Int64.MaxValue it resets to 0 and the increment makes
                // it 1.
                if (_loadCount == Int64.MaxValue)
                    _loadCount = 0;
                _loadCount++;
                foreach (byte[] ba in bas)
                {
                    if (ba != null)
                    {
                        // The running byte total resets to zero when adding this buffer would
                        // reach Decimal.MaxValue.
                        if (_bytecount + ba.Length >= Decimal.MaxValue)
                            _bytecount = 0;
                        _bytecount += ba.Length;
                    }
                }

                Main.LogInfo("ViewModelImageViewer.LoadDocument (" + bas.Length.ToString() + " pages) call #:" + _loadCount.ToString() + " byte count: " + (_bytecount / 1024 / 1024).ToString("#") + "MB");
                int i = 0;
                ImGearDocument doc = null;
                // Cleared so the first buffer starts a new document rather than adding to the old
                // one.
                _igWordDocument = null;
                foreach (byte[] ba in bas)
                {
                    i++;
                    if (i == 1)
                    {
                        _selectedImageAction = SelectImageAction.Load;
                        LoadDocument(ba, format);
                        if (importingCheck)
                        {
                            // Orientation values 1 to 8 are the TIFF orientation codes. Any page
                            // outside that range is reset to TOP_LEFT. This reads _igWordDocument
                            // as filled by the nested load.
                            foreach (ImGearPage page1 in _igWordDocument.Pages)
                            {
                                if ((int)page1.Orientation.Value < 1 || (int)page1.Orientation.Value > 8)
                                    page1.Orientation.Value = ImGearOrientationModes.TOP_LEFT;
                            }

                        }
                    }
                    else
                    {
                        _selectedImageAction = SelectImageAction.Load;
                        using (MemoryStream ms = new MemoryStream(ba))
                        {
                            try
                            {

                                // ba.Length uses integer division, so a 3,500,000-byte buffer logs
                                // "3MB". A buffer under 1 MB logs an empty number, because the "#"
                                // format prints no digit for zero.
                                Main.LogInfo("ViewModelImageViewer.LoadDocument Before Load " + i.ToString() + " byte count: " + (ba.Length / 1024 / 1024).ToString("#") + "MB");
                                doc = ImGearFileFormats.LoadDocument(ms, 0, -1);
                                Main.LogInfo("ViewModelImageViewer.LoadDocument After Load " + i.ToString());
                                if (importingCheck)
                                {
                                    // For later buffers the JBIG reload depends on the viewer's
                                    // SaveFormat being BINARY_TIFF, not on the format argument.
                                    if (doc.Metadata.Format == ImGearMetadataFormats.JBIG && doc.Pages[0].DIB.BitDepth != 1 && SaveFormat == ImGearSavingFormats.BINARY_TIFF)
                                    {
                                        using (Stream s = Tiff.Get1BitTif(ms))
                                        {
                                            doc = ImGearFileFormats.LoadDocument(s, 0, -1);
                                        }
                                    }

                                    foreach (ImGearPage page1 in doc.Pages)
                                    {
                                        if ((int)page1.Orientation.Value < 1 || (int)page1.Orientation.Value > 8)
                                            page1.Orientation.Value = ImGearOrientationModes.TOP_LEFT;
                                    }
                                }

                                UpdateImage(doc, _selectedImageAction, i);

                            }
                            catch (ImGearException imgEx)
                            {
                                _messageBoxService.Show("Byte Array cannot be loaded. " + imgEx, "Error", null);
                                return;
                            }
                        }
                    }
                }
                // When more than one buffer was loaded, the current page is shown again so the
                // display reflects all added pages.
                if (i > 1)
                    NavigateToPage(_pageNumber, true);
                Main.LogInfo("ViewModelImageViewer.LoadDocument byte END");
            }
            catch (System.Exception ex)
            {
                // Exceptions whose text mentions "license" are treated as licensing failures. On a
                // fixed set of machine names they are ignored silently; elsewhere the user is told
                // the imaging components are unlicensed. Other exceptions are logged, with any
                // logging failure ignored, and then shown.
                if (ex.ToString().ToLower().Trim().IndexOf("license") > -1)
                {
                    string cu = System.Environment.MachineName;
                    if (cu != null)
                    {
                        if (cu.ToUpper().IndexOf("DEVHOST1") > -1 ||
                            cu.ToUpper().IndexOf("DEVHOST2") > -1 ||
                            cu.ToUpper().IndexOf("DEVHOST3") > -1 ||
                            cu == "DEV-WS-01" ||
                            cu == "CONFROOMPC")
                        {
                            return;
                        }
                    }

                    System.Windows.Forms.MessageBox.Show("The Imaging components are not licensed on your pc.");
                }
                else
                {
                    try
                    {
                        Main.Instance().LogException(ex);
                    }
                    catch
                    {
                    }
                    System.Windows.Forms.MessageBox.Show("ImageGear Exception: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Loads each file in order with the Load action, and both branches do the same thing. A
        /// null array closes the document. With more than one file, the view moves to the first
        /// page afterwards.
        /// </summary>
        public void LoadDocument(string[] files)
        {
            if (files == null)
            {
                CloseDocument();
                return;
            }

            int i = 0;
            _igWordDocument = null;
            foreach (string file in files)
            {
                i++;
                if (i == 1)
                {
                    _selectedImageAction = SelectImageAction.Load;
                    LoadFile(file);
                }
                else
                {
                    _selectedImageAction = SelectImageAction.Load;
                    LoadFile(file);
                }
            }

            if (i > 1)
                NavigateToPage(0, true);
        }

        #endregion

        #region Load/Save document

        /// <summary>
        /// Returns one buffer per page, with index 0 holding page 1. This is the shape
        /// LoadDocument(byte[][], SaveFormat, bool) accepts. Returns null when there are no pages.
        /// </summary>
        public byte[][] GetDocumentPages()
        {
            if (PageCount == 0)
                return null;
            byte[][] pages = new byte[PageCount][];
            for (int i = 1; i <= PageCount; i++)
            {
                byte[] ba = GetPageBytes(i);
                pages[i - 1] = ba;
            }
            return pages;
        }

        #endregion

        #region Split documents

        /// <summary>
        /// Requires the setting to be on, SearchWindow to be true and the viewer not to be
        /// read-only.
        /// </summary>
        public bool AllowSplittingAndJoiningDocuments
        {
            get
            {
                return Main.Instance().GetSettingValue.AllowSplittingAndJoiningDocuments && SearchWindow && !_isReadOnly;
            }
        }

        /// <summary>
        /// Each read creates a new command bound to SplitDocument and CanSplitDocument.
        /// </summary>
        public ICommand SplitDocumentCommand
        {
            get { return new DelegateCommand(SplitDocument, CanSplitDocument); }
        }

        /// <summary>
        /// Also requires more than one page and a current index above 0, so the command is disabled
        /// on the first page.
        /// </summary>
        public bool CanSplitDocument()
        {
            return ImageLoaded() && PageCount > 1 && !_isReadOnly && ImageTypeNormal && _pageNumber > 0;
        }

        /// <summary>
        /// Uses the current document's order when there is one and otherwise the last opened order.
        /// It returns without doing anything if the Admin_CanOverrideImages override is not
        /// granted, and otherwise publishes the split event for this view.
        /// </summary>
        private void SplitDocument()
        {
            long orderId = Main.Instance().LastOrderOpenedId;
            if (CurrentDocument != null)
            {
                orderId = CurrentDocument.OrderId;
            }

            if (!ViewModelOverride.GetOverride("Split Document", RightConstants.Admin_CanOverrideImages.ToString(), orderId, 0))
            {
                return;
            }

            this.GetEvent<SplitDocumentEvent>().Publish(new SplitDocumentsEventArgs(MyView.GUID));
        }
        #endregion
        #region Join documents

        public ICommand JoinDocumentCommand
        {
            get { return new DelegateCommand(JoinDocument, CanJoinDocument); }
        }

        /// <summary>
        /// Needs only a loaded image and a viewer that is not read-only.
        /// </summary>
        public bool CanJoinDocument()
        {
            return ImageLoaded() && !_isReadOnly;
        }

        /// <summary>
        /// Resolves the order and checks the override the same way as SplitDocument, then publishes
        /// the join event for this view.
        /// </summary>
        private void JoinDocument()
        {
            long orderId = Main.Instance().LastOrderOpenedId;
            if (CurrentDocument != null)
            {
                orderId = CurrentDocument.OrderId;
            }

            if (!ViewModelOverride.GetOverride("Join Document", RightConstants.Admin_CanOverrideImages.ToString(), orderId, 0))
            {
                return;
            }

            this.GetEvent<JoinDocumentEvent>().Publish(new JoinDocumentsEventArgs(MyView.GUID));
        }
        #endregion

        public string HiddenText
        {
            get { return _hiddenText; }
            // Also notifies PageHiddenFromWeb, which is derived from this text.
            set
            {
                _hiddenText = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("HiddenText"));
                    PropertyChanged(this, new PropertyChangedEventArgs("PageHiddenFromWeb"));
                }
            }
        }

        public Visibility PageHiddenFromWeb
        {
            get
            {
                // Visible only when the text matches this exact phrase. Any other value collapses
                // it.
                return HiddenText == "Image is hidden from web" ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility SignaturePageVisible
        {
            get
            {
                return IsSignaturePage ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public bool IsSignaturePage
        {
            get
            {
                return _isSignaturePage;
            }
            // Also notifies SignaturePageVisible, which is derived from this flag.
            set
            {
                _isSignaturePage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsSignaturePage"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SignaturePageVisible"));
                }
            }
        }

        public string ConfidenceText
        {
            get
            {
                // ToString on a nullable with no value gives an empty string, so the text is empty
                // when CColor has no value.
                return CColor.ToString().ToUpper() ?? "";
            }
        }
        public string ConfidenceVisibility
        {
            get
            {
                // Returns Visibility member names as strings for the view to bind to.
                return CColor.HasValue ? "Visible" : "Collapsed";
            }
        }
    }
}

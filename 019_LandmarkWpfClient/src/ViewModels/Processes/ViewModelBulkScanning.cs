using Atalasoft.Imaging.Codec;
using ImageGear.Barcode;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Formats;
using ImageGear.Processing;
using ImageGear.TWAIN;
using ImageGear.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace Landmark.Wpf.Client.ViewModels.Processes
{

    public class ViewModelBulkScanning : ViewModelBase
    {
        private bool _deskew = false;
        private bool _showUI = false;
        private bool _duplex = false;
        private double _currentBrightness = 0d;
        private bool _isBusy;
        private ObservableCollection<BulkScanItem> _goodItems = new ObservableCollection<BulkScanItem>();
        private ObservableCollection<BulkScanItem> _badItems = new ObservableCollection<BulkScanItem>();
        private string _busyText = "Scanning...";
        private Visibility _showGood = Visibility.Collapsed;

        List<Task> _saveTasks = new List<Task>();

        private long _currentDocumentId = 0;
        private List<byte[]> _pages = new List<byte[]>();
        private int _pageCount = 0;

        private static ImGearTWAIN imGearTWAIN;

        private ImGearSavingFormats SaveFormat { get; set; }
        private SaveFormat _selectedSaveFormat;
        public SaveFormat SelectedSaveFormat
        {
            get { return _selectedSaveFormat; }
            set
            {
                _selectedSaveFormat = value;
                switch (_selectedSaveFormat)
                {
                    case Landmark.Domain.MainModule.Entities.SaveFormat.Tiff:
                        SaveFormat = ImGearSavingFormats.Tiff;
                        break;
                    default:
                        SaveFormat = ImGearSavingFormats.Pdf;
                        break;
                }
            }
        }

        #region ctor

        public ViewModelBulkScanning()
            : base(false)
        {
            // default is TIF
            SaveFormat = ImGearSavingFormats.Tiff;

            var deskewPreference = Main.Instance().GetUserPreferenceValue.GetPreference("AlwaysDeskewScannedDocuments");
            Boolean.TryParse(deskewPreference, out _deskew);

        }

        #endregion

        #region public properties

        public ObservableCollection<BulkScanItem> GoodItems
        {
            get { return _goodItems; }
            set { _goodItems = value; RaisePropertyChanged(() => GoodItems); }
        }

        public ObservableCollection<BulkScanItem> BadItems
        {
            get { return _badItems; }
            set { _badItems = value; RaisePropertyChanged(() => BadItems); }
        }
        public string BusyText
        {
            get { return _busyText; }
            set { _busyText = value; RaisePropertyChanged(() => BusyText); }
        }
        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; RaisePropertyChanged(() => IsBusy); }
        }

        public Visibility ShowGood
        {
            get { return _showGood; }
            set { _showGood = value; RaisePropertyChanged(() => ShowGood); }
        }

        #endregion

        #region command properties

        public Visibility ShowUIOffVisibility { get { return _showUI ? Visibility.Collapsed : Visibility.Visible; } }
        public Visibility ShowUIOnVisibility { get { return _showUI ? Visibility.Visible : Visibility.Collapsed; } }

        public Visibility DuplexOffVisibility { get { return _duplex ? Visibility.Collapsed : Visibility.Visible; } }
        public Visibility DuplexOnVisibility { get { return _duplex ? Visibility.Visible : Visibility.Collapsed; } }

        public string ShowUIOnOffText { get { return _showUI ? " (On)" : " (Off)"; } }
        public string DuplexOnOffText { get { return _duplex ? " (On)" : " (Off)"; } }


        public ICommand ProcessCommand
        {
            get { return new SimpleDelegateCommand(ProcessCommand_Execute); }
        }

        public ICommand ShowGoodCommand
        {
            get { return new SimpleDelegateCommand(ShowGoodCommand_Execute); }
        }

        public ICommand NewScanCommand
        {
            get { return new SimpleDelegateCommand(NewScanCommand_Execute); }
        }

        public ICommand BrightnessCommand
        {
            get { return new SimpleDelegateCommand(BrightnessCommand_Execute); }
        }

        public ICommand DuplexCommand
        {
            get { return new SimpleDelegateCommand(DuplexCommand_Execute); }
        }

        public ICommand ShowUICommand
        {
            get { return new SimpleDelegateCommand(ShowUICommand_Execute); }
        }
        public ICommand ShowImageCommand
        {
            get { return new SimpleDelegateCommand(new Action<object>(ShowImageCommand_Execute)); }
        }
        #endregion

        #region command execution methods

        public void DuplexCommand_Execute()
        {
            _duplex = !_duplex;

            RaisePropertyChanged(() => DuplexOffVisibility);
            RaisePropertyChanged(() => DuplexOnVisibility);
            RaisePropertyChanged(() => DuplexOnOffText);
        }

        public void ShowUICommand_Execute()
        {
            _showUI = !_showUI;
            RaisePropertyChanged(() => ShowUIOffVisibility);
            RaisePropertyChanged(() => ShowUIOnVisibility);
            RaisePropertyChanged(() => ShowUIOnOffText);

        }

        public void ShowImageCommand_Execute(object parameter)
        {
            var item = (BulkScanItem)parameter;
            var document  = Main.Instance().OrderService.GetDocumentById(item.DocumentId);

            var w = new PopOutImage
            {
                IsSticky = true,
                Title = string.Format("{0} {1}",item.CFN, item.BookPage).Trim(),
                WindowStyle = WindowStyle.SingleBorderWindow,
                ResizeMode = ResizeMode.CanResize
            };

            w.ImageControl.LoadDocument(Main.Instance().OrderService.GetDocumentImagePages(document, 0),SelectedSaveFormat);
            w.ImageControl.NavigateToPage(1);
            w.ImageControl.ReadOnly = true; // probably not required as we need to scroll which scrolls page as well
            w.Show();
            w.InitSize();
            w.ImageControl.ScrollToTop();

            this.GetEvent<ClosingSave>().Subscribe(w.CloseStickyWindow);
        }


        
        public void BrightnessCommand_Execute()
        {
            var c = new ImageBrightnessControl();
            c.Owner = MainWindow.GetInstance();
            _currentBrightness = 0d;
            c.ShowDialog();
            _currentBrightness = Math.Round(c.Brightness, 0);
        }

        public void ProcessCommand_Execute()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.ProcessView");
        }

        public void ShowGoodCommand_Execute()
        {
            ShowGood = ShowGood == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
        }

        public void NewScanCommand_Execute()
        {
            GoodItems.Clear();
            BadItems.Clear();

            _currentDocumentId = 0;
            _pages.Clear();
            _pageCount = 0;

            _saveTasks.Clear();

            GetDocumentFromScanner(_showUI, _duplex);
        }

        #endregion

        #region scan saving processing

        public ImGearTWAIN IMGearTWAIN
        {
            get
            {
                if (imGearTWAIN == null)
                {
                    imGearTWAIN = new ImGearTWAIN();
                    imGearTWAIN.UseUI = false;
                    if (imGearTWAIN.WindowHandle.ToInt64() == 0)
                        imGearTWAIN.WindowHandle = new WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle;
                }
                return imGearTWAIN;
            }
        }

        public async void GetDocumentFromScanner(bool showUI, bool duplex)
        {
            bool canDuplexScan = false;
            try
            {
                IsBusy = true;

                Int32 dupValue = 0;
                // http://support2.atalasoft.com/portal/kb/articles/how-to-enable-duplex-scanning-using-twain
                IMGearTWAIN.OpenSource("");
                IMGearTWAIN.UseUI = showUI;

                // try and see if the scanner will support two sided scans

                if (duplex)
                {
                    ImGearCap cp = null;

                    try { cp = IMGearTWAIN.GetCapability(ImGearCapabilities.Duplex, ImGearMessages.Get); }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Scanner Driver Does Not Support Getting Duplex Setting: " + ex.ToString());
                    }

                    ImGearDuplex dup = 0;

                    if (cp != null)
                    {
                        switch (cp.ContainerType)
                        {

                            case ImGearContainerType.Array:
                                var capArr = (ImGearCapArray)cp;
                                Int32.TryParse(capArr[0].ToString(), out dupValue);
                                dup = (ImGearDuplex)dupValue;
                                break;
                         case ImGearContainerType.Enumeration:
                                var capEnum = (ImGearCapEnumeration)cp;
                                Int32.TryParse(capEnum.CurrentValueIndex.ToString(), out dupValue);
                                dup = (ImGearDuplex)dupValue;
                             break;
                         case ImGearContainerType.OneValue:
                             var capOne = (ImGearCapOneValue)cp;
                             Int32.TryParse(capOne.Value.ToString(), out dupValue);
                             dup = (ImGearDuplex)dupValue;
                             break;
                         case ImGearContainerType.Range:
                             var capRange = (ImGearCapRange)cp;
                             Int32.TryParse(capRange.MinValue.ToString(), out dupValue);
                             dup = (ImGearDuplex)dupValue;
                             break;
                        }
                    }

                    if (dup != ImGearDuplex.None)
                        canDuplexScan = true;

                    if (canDuplexScan)
                    {
                        try
                        {
                            var setcap = new ImGearCapOneValue(ImGearCapabilities.DuplexEnabled);
                            setcap.Value = true;
                            IMGearTWAIN.SetCapability(setcap, ImGearMessages.Set);
                        }
                        catch (Exception ex)
                        {
                            TraceLogging.LogInfo("Scanner Driver Does Not Support Duplex Setting: " + ex.ToString());
                        }
                    }
                }

                // must be BW for a tif
                // must be color for a PDF otherwise the PDF will swap term of color and color images
                // which makes color upside down and flips color to BW?!
                try
                {
                    ImGearCap cp = null;
                    try { cp = IMGearTWAIN.GetCapability(ImGearCapabilities.IPixelType, ImGearMessages.Get); }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Scanner Driver Does Not Support Getting Pixel Setting: " + ex.ToString());
                    }

                    if (cp != null && cp.ContainerType == ImGearContainerType.Enumeration)
                    {
                        var ceValue = (ImGearCapEnumeration)cp;
                        ceValue.CurrentValueIndex = SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.Tiff ? 0 : 2;
                        IMGearTWAIN.SetCapability(cp, ImGearMessages.Set);
                    }

                }
                catch (Exception ex)
                {
                    TraceLogging.LogInfo("Scanner Driver Does Not Support Pixel Setting: " + ex.ToString());
                }

                // attempt to set brightness setting

                try
                {
                    if (_currentBrightness > -11 && _currentBrightness < 11)
                    {
                        ImGearCap cp = null;
                        try { cp = IMGearTWAIN.GetCapability(ImGearCapabilities.IBrightness, ImGearMessages.Get); }
                        catch (Exception ex)
                        {
                            TraceLogging.LogInfo("Scanner Driver Does Not Support Getting Brightness Setting: " + ex.ToString());
                        }

                        if (cp != null && cp.ContainerType == ImGearContainerType.Range)
                        {
                            var crValue = (ImGearCapRange)cp;
                            var min = (double)crValue.MinValue;
                            var max = (double)crValue.MaxValue;
                            bool minLessZero = min < 0d;
                            bool maxLessZero = max < 0d;
                            var mult = ((Math.Abs(min) + Math.Abs(max)) / 20) * ((minLessZero && maxLessZero) ? -1 : 1);
                            crValue.CurrentValue = Math.Round(_currentBrightness * mult, 1);
                            IMGearTWAIN.SetCapability(cp, ImGearMessages.Set);
                        }
                    }

                }
                catch (Exception ex)
                {
                    TraceLogging.LogInfo("Scanner Driver Does Not Support Brightness Setting: " + ex.ToString());
                }

                // attempt to set dpi 

                try
                {
                    var res = new ImGearCapOneValue(ImGearCapabilities.IXResolution);
                    res.Value = Main.Instance().GetSettingValue.GetIntPreference("ScanDPI");
                    IMGearTWAIN.SetCapability(res, ImGearMessages.Set);

                    res = new ImGearCapOneValue(ImGearCapabilities.IYResolution);
                    res.Value = Main.Instance().GetSettingValue.GetIntPreference("ScanDPI");
                    IMGearTWAIN.SetCapability(res, ImGearMessages.Set);

                }
                catch (Exception ex)
                {
                    TraceLogging.LogInfo("Scanner Driver Does Not Support DPI Setting: " + ex.ToString());
                }

                // now we are doing the scan

                imGearTWAIN.AfterPage += ImGearTWAIN_AfterPage;
                imGearTWAIN.Acquire(-1);
                imGearTWAIN.AfterPage -= ImGearTWAIN_AfterPage;

                // place saving of last set of pages in main scan thread

                if (_pages.Count > 0 && _currentDocumentId > 0)
                    SaveDocumentTask();

                BusyText = "Saving/Stamping documents...";
                await Task.WhenAll(_saveTasks.ToArray());

                // tasks are complete! and we can cleanup here!
                CleanupTasks();
            }
            catch (ImGearException ex)
            {
                if (!ex.Message.ToLower().Contains("User canceled scanning".ToLower()))
                    adr.Show("Document cannot be scanned. " + ex?.ToString(), "Error");
            }
            finally
            {
                IsBusy = false;
                BusyText = "Scanning...";
                if (canDuplexScan)
                {
                    var setcap = new ImGearCapOneValue(ImGearCapabilities.DuplexEnabled);
                    setcap.Value = false;

                    try
                    {
                        IMGearTWAIN.SetCapability(setcap, ImGearMessages.Set);
                    }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Scanner Driver Does Not Support Duplex Setting: " + ex.ToString());
                    }
                }

                // cleanup
                // usally not required but if you call scanner again but do not use brightness after you used it the scan is too light since brightness setting remains in DS
                _currentBrightness = 0d;


                IMGearTWAIN.UseUI = false;
                IMGearTWAIN.CloseSource();
            }
        }

        private void CleanupTasks()
        {
            _saveTasks.Clear();
        }

        private void DeskewImage(ImGearPage page)
        {
            if (SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.Tiff)
                ImGearRasterProcessing.Deskew((ImGearRasterPage)page, 0, ImGearRotationModes.Crop, null);
            else
            {
                var newpage = page.Clone();

                var rOpts = new ImGearReductionOptions();

                if (page.Document.Pages[0].DIB.BitDepth != 1)
                    ImGearRasterProcessing.Reduce((ImGearRasterPage)newpage, new ImGearColorSpace(ImGearColorSpaceIDs.Color), new int[] { 1 }, ImGearReductionMethods.Simple, new ImGearReductionOptions());

                var skew = ImGearRasterProcessing.FindSkewAngle((ImGearRasterPage)newpage);
                ImGearProcessing.Rotate(page, skew, ImGearRotationModes.Crop, null);
            }
        }

        private void SaveDocumentTask()
        {
            _saveTasks.Add(Task.Factory.StartNew(SaveDocument(), new ScanItem { Pages = new List<byte[]>(_pages), DocumentId = _currentDocumentId }));
        }

        private Action<object> SaveDocument()
        {
            return delegate(object stateObject)
            {

                var scanItem = (ScanItem)stateObject;

                var document = Main.Instance().OrderService.GetDocumentById(scanItem.DocumentId);

                if (document == null)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        BadItems.Add(new BulkScanItem
                        {
                            CFN = string.Format("Document {0} was not found", scanItem.DocumentId),
                            ActualPageCount = 0,
                            ScannedPageCount = scanItem.Pages.Count,
                        });
                    }));
                    return;
                }

                var docType = Main.GetDocumentTypeByID(document.DocumentTypeId);
                Book book = null;
                if (docType != null)
                    book = docType.BookId.HasValue ? Main.GetBookByID(docType.BookId.Value) : null;

                var item = new BulkScanItem
                {
                    DocumentId = scanItem.DocumentId,
                    CFN = document.ClerkFileNumber,
                    DocumentType = docType?.Description,
                    ActualPageCount = document.PageCount.GetValueOrDefault(),
                    ScannedPageCount = scanItem.Pages.Count,
                    BookPage = document.BookPage
                };

                int sequence = 1;
                foreach (var bytes in scanItem.Pages)
                {
                    UpdateImage(document, docType, book, true, sequence, bytes, scanItem.Pages.Count == sequence);
                    ++sequence;
                }

                if (scanItem.Pages.Count == document.PageCount.GetValueOrDefault())
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => GoodItems.Add(item)));
                else
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => BadItems.Add(item)));
            };
        }

        private byte[] GetPageBytes(ImGearPage page)
        {
            using (var stream = new MemoryStream())
            {
                ImGearFileFormats.SavePage(page, stream, 0, ImGearSavingModes.ImGear, SaveFormat);
                return stream.ToArray();
            }
        }

        private void UpdateImage(Document document, DocumentType docType, Book book, bool posted, int sequence, byte[] bytes, bool lastPage)
        {
            using (var arg = new DocDocumentImageChangedEventArgs(0, sequence, DocSelectImageAction.Add, bytes, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs), posted, document, true))
            {
                arg.SaveFormat = SelectedSaveFormat;
                if (docType != null)
                    arg.CreateEndorsementIfo(Main.Endorsements, book, docType);
                document.DocumentImageChanged(arg);

                if (lastPage & posted)
                {
                    if (!Main.Instance().GetSettingValue.SkipClerkStampInBulkScan)
                        Main.Instance().OrderService.RestampDocument(document);

                    Main.Instance().OrderService.SaveDocument(document);
                    Main.Instance().OrderService.SyncReplicatedDocumentImages(document);
                }
            }
        }

        private void ImGearTWAIN_AfterPage(object sender, ImGearTWAINAfterPageEventArgs e)
        {
            // if we have already gotten the page go to next page
            if (e.PageNumber <= _pageCount)
                return;

            // must manually deskew since AutoDeskew has been set to false
            if(_deskew)
                DeskewImage(e.Page);

            var bytes = GetPageBytes(e.Page);

            string barcode = "";
            var allowPartialBarcode = Main.Instance().GetSettingValue.BulkScanPartialCFNBarcode;
            using (var bitmap = ImGearFileFormats.ExportPageToBitmap(e.Page))
            {
                // app may crash sometime this function and scanner must be power cycled
                // use for debugging only
#if !NOSCANBARCODE
                barcode = Landmark.Infrastructure.CrossCutting.Utility.Barcode.Barcode.DetectBarcode(bitmap, allowPartialBarcode);
#endif
            }

            long documentId = 0;
            if (!string.IsNullOrWhiteSpace(barcode))
            {
                if (allowPartialBarcode)
                {
                    var documentCFN = DateTime.Now.Year.ToString() + barcode;
                    documentId = Main.Instance().OrderService.GetDocumentIdByCFN(documentCFN);
                }
                else
                {
                    documentId = Convert.ToInt64(barcode);
                }
            }

            // we are at the first page and we did not find a barcode we exit
            if (_currentDocumentId == 0 && documentId == 0)
            {
                adr.Show("No barcode on first page. Stopping the scan.", "Barcode Scanning Error");
                e.CancelScanning = true;
            }

            // we found a document identifier (either a full barcode, or partial barcode and corresponding document for that year has been found)
            // at first document creates ensures _currentDocumentId has some number
            if (documentId > 0)
            {
                // at start of second and every additional document we save the previous
                if (_pages.Count > 0)
                    SaveDocumentTask();

                _currentDocumentId = documentId;
                _pages.Clear();
            }

            _pages.Add(bytes);
            _pageCount = e.PageNumber;
        }
        #endregion

    }

    public class BulkScanItem
    {
        public long DocumentId { get; set; }
        public string CFN { get; set; }
        public string DocumentType { get; set; }
        public int ScannedPageCount { get; set; }
        public int ActualPageCount { get; set; }
        public string BookPage { get; set; }
    }

    public class ScanItem
    {
        public List<byte[]> Pages { get; set; }
        public long DocumentId { get; set; }
    }
}

using ImageGear.ART;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Formats;
using ImageGear.Processing;
using ImageGear.TWAIN;
using ImageGear.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Printing;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows;
using System.Windows.Input;
using System.Xml.XPath;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// To be used as the ViewModel for all ImageViewer using xaml
    /// 1) Add UserControl.DataContext to ImageViewer
    /// 2) Create events for each action the viewer needs to take
    /// Define Events Here
    /// Define Properties Here
    /// Define Commands Here
    /// Define any methods to support commands here
    /// Add Attachment of Commands via mediator above CommandBinding within User Control (xaml)
    /// Add Properties via binding into User Control (xaml)
    /// </summary>

    #region View Events (event args moved out of class as part of refactor to

    #endregion

    #region View Model

    /// <SUMMARY>
    /// View model to do the core work of microsoft viewer
    /// </SUMMARY>
    public partial class ViewModelImageViewer : INotifyPropertyChanged, IDisposable
    {
        #region Privates
        /// <summary>
        /// Old Items
        /// </summary>
        protected static IMessageBoxService _messageBoxService = new MessageBoxService();

        /// <SUMMARY>
        /// The contrast settings.
        /// </SUMMARY>
        public static ImageGear.Display.IImGearContrastSettings sContrastSettings = ImageGear.Display.ImGearContrastSettings.CreateDefault();

        public static int _antiAliasingThreshold = 100;

        /// <SUMMARY>
        /// returns false if twain is not open
        /// </SUMMARY>
        private static bool isSourceOpen = false;

        /// <SUMMARY>
        /// The TWAIN instance.
        /// </SUMMARY>
        private static ImGearTWAIN imGearTWAIN = null;

        /// <SUMMARY>
        /// The _load count.
        /// </SUMMARY>
        private static long _loadCount = 0;

        /// <SUMMARY>
        /// The _bytecount.
        /// </SUMMARY>
        private static Decimal _bytecount = new decimal(0);

        #region Redaction Confidence

        private ConfidenceColor? CColor
        {
            get
            {
                // Returns null (neutral colours) when the page index is negative or the document
                // has no images, so the colour getters below fall through to their grey defaults.
                if (_pagenumber < 0 || CurrentDocument?.DocumentImages?.Count == 0)
                    return null;
                {
                    // By-document mode colours the strip by the worst page in the whole document,
                    // not the page being shown.
                    if (Main.Instance().GetSettingValue.RedactionConfidenceColorByDocument)
                    {
                        // Needed before Max: without it a document whose pages all lack a
                        // confidence would map to 0 and show the Base colour instead of no colour.
                        if (CurrentDocument?.DocumentImages?.All(x => !x.RedactionConfidence.HasValue) == true)
                            return null;
                        // Pages with no confidence count as 0 here, so one rated page decides the
                        // result; for example confidences null, 1 and 2 give 2.
                        return (ConfidenceColor?)CurrentDocument?.DocumentImages?.Max(x => x.RedactionConfidence ?? 0);
                    }
                    else
                    {
                        // ElementAt throws when _pagenumber is at or past the image count; the
                        // guard above only rules out negatives and empty lists.
                        return (ConfidenceColor?)CurrentDocument?.DocumentImages?.ElementAt(_pagenumber)?.RedactionConfidence;
                    }
                }
            }
        }

        public string ConfidenceColorTop
        {
            get
            {
                // A null CColor or a value outside the four known levels matches no case and falls
                // through to the grey default.
                switch (CColor)
                {
                    case ConfidenceColor.Base:
                        // Top and bottom colours come in pairs per level, the top one darker;
                        // change both getters together so the gradient stays matched.
                        return "#9E9E9E";
                    case ConfidenceColor.Low:
                        return "#4CAF50";
                    case ConfidenceColor.Medium:
                        return "#FFEB3B";
                    case ConfidenceColor.High:
                        return "#F44336";
                }
                return "#9E9E9E";
            }
        }

        public string ConfidenceColorBottom
        {
            get
            {
                // Must map the same levels as ConfidenceColorTop; the bottom colour is the lighter
                // shade of the same hue.
                switch (CColor)
                {
                    case ConfidenceColor.Base:
                        return "#E0E0E0";
                    case ConfidenceColor.Low:
                        return "#81C784";
                    case ConfidenceColor.Medium:
                        return "#FFF176";
                    case ConfidenceColor.High:
                        return "#E57373";
                }
                return "#E0E0E0";
            }
        }

        #endregion

        public Visibility LegalPageVisible
        {
            get { return IsLegalPage ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool IsLegalPage
        {
            get { return _isLegalPage; }
            set
            {
                _isLegalPage = value;
                // LegalPageVisible has no setter of its own, so it is raised here or the bound
                // view never updates.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsLegalPage"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LegalPageVisible"));
            }
        }

        public string BestCopyText
        {
            get { return _bestCopyText; }
            set
            {
                _bestCopyText = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BestCopyText"));
                // BestCopyTextImage is derived from this text, so it is raised here as well.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BestCopyTextImage"));
            }
        }

        public Visibility BestCopyTextImage
        {
            // Exact, case-sensitive match: any other wording or casing hides the best-copy marker.
            get { return (BestCopyText == "Best Copy Possible" ? Visibility.Visible : Visibility.Collapsed); }
        }

        public string TransferFormText
        {
            get { return _transferFormText; }
            set
            {
                _transferFormText = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TransferFormText"));
                // TransferFormImage reads ImageType, not this text, so raising it here only
                // refreshes it when the text changes.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TransferFormImage"));
            }
        }

        public Visibility TransferFormImage
        {
            // Shown only for this one image type; OriginalTransferFormImage covers the original
            // transfer form separately.
            get { return ImageType == ViewerImageType.transferform ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility OriginalTransferFormImage
        {
            get { return ImageType == ViewerImageType.originaltransferform ? Visibility.Visible : Visibility.Collapsed; }
        }

        public string OriginalText
        {
            get { return _originalText; }
            set
            {
                _originalText = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("OriginalText"));
                // OriginalImage depends on ImageType, not on this text; this just prompts the view
                // to re-read it.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("OriginalImage"));
            }
        }

        public Visibility OriginalImage
        {
            get { return ImageType == ViewerImageType.original ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Read from settings on each get and never raised, so a settings change shows only when
        /// the view re-reads the binding.
        /// </summary>
        public bool ShowImageShortcuts => Main.Instance().GetSettingValue.ShowImageTypeShortcuts;


        #endregion

        #region Email Commmands
        /// <summary>
        /// Emails the document out as a Batch of one using the Tiff Image format
        /// </summary>
        public ICommand EmailDocumentAsTiffCommand
        {
            // A new command object is built on every get; it keeps no state, so bindings that
            // re-read the property still behave the same.
            get { return new DelegateCommand(() => EmailDocumentAsTiff()); }
        }

        private void EmailDocumentAsTiff()
        {
            // One fixed file name in the temp folder, so each send overwrites the last attachment.
            string filepath = Path.GetTempPath() + "Image.tif";
            if (File.Exists(filepath))
            {
                // Delete throws if the file is still open elsewhere, for example held by an
                // earlier mail.
                File.Delete(filepath);
            }
            // FileMode.Create truncates anyway; the stream is closed before the mail is built so
            // the file is complete when attached.
            using (FileStream fs = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                ImGearSaveOptions options = new ImGearSaveOptions();
                // The file is named .tif but written in SaveFormat, so its content follows
                // whatever that format is set to.
                ImGearFileFormats.SaveDocument(_igWordDocument, fs, 0, ImGearSavingModes.OVERWRITE, SaveFormat, options);
            }
            StringCollection emailAttachmentList = new StringCollection();
            emailAttachmentList.Add(filepath);
            // Opens an Outlook mail with no recipient, subject or body, leaving those to the user.
            Landmark.Infrastructure.CrossCutting.Utility.EMail.OutlookEmail.CreateEMail("", "", false, "", emailAttachmentList);
        }

        public ICommand EmailDocumentAsPDFCommand
        {
            get { return new DelegateCommand(() => EmailDocumentAsPDF()); }
        }

        private void EmailDocumentAsPDF()
        {
            byte[] pdf;

            // Page images are handed to the PDF converter together with the print record-height
            // and plot-scaling settings, so the PDF follows the print options.
            pdf = ConvertTifToPDF.ConvertUsingABCPDF(GetDocumentPages(), "", Main.Instance().GetSettingValue.GetAllowPrintingWithRecordHeight, Main.Instance().GetSettingValue.GetAllowPrintingPlotScaling);

            // Fixed temp name, as in the TIFF path; a later send overwrites it.
            string filepath = Path.GetTempPath() + "Image.pdf";
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
            File.WriteAllBytes(filepath, pdf);
            StringCollection emailAttachmentList = new StringCollection();
            emailAttachmentList.Add(filepath);
            Landmark.Infrastructure.CrossCutting.Utility.EMail.OutlookEmail.CreateEMail("", "", false, "", emailAttachmentList);
        }
        #endregion
    }
    #endregion


    #region eventArgs

    /// <summary>
    /// Carries the page images and viewer state to a pop-up viewer; Pages is one byte array per
    /// page.
    /// </summary>
    public class ImagePopUpTransfer
    {
        public byte[][] Pages { get; set; }

        public int PageNumber { get; set; }

        public bool AnnotateMode { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Builder for a transfer holding the page images and viewer state
        /// </summary>
        /// <param name="pages"></param>
        /// <param name="pageNumber"></param>
        /// <param name="annotateMode"></param>
        /// <param name="readOnly"></param>
        /// <returns>New class with all values filled</returns>
        public static ImagePopUpTransfer Create(byte[][] pages, int pageNumber, bool annotateMode, bool readOnly)
        {
            return new ImagePopUpTransfer()
            {
                Pages = pages,
                PageNumber = pageNumber,
                AnnotateMode = annotateMode,
                ReadOnly = readOnly

            };
        }
    }

    /// <summary>
    /// (2) ImageTypeChanged - (event param name=EvtHandlerImageTypeChanged)
    /// Fire When: ViewerImageType is changed since this will affect how mUC.Load() is processed
    /// </summary>
    public class ImageTypeChangedEventArgs
    {
        /// <summary>
        /// ViewerGUID lets listeners ignore changes raised by other viewers.
        /// </summary>
        public ImageTypeChangedEventArgs(string viewerGUID, ViewerImageType newImageType)
        {
            ViewerGUID = viewerGUID;
            NewImageType = newImageType;
        }

        /// <summary>
        /// This is used to block other ImageViewData connections
        /// except for the one that changed the image
        /// </summary>
        public string ViewerGUID { get; set; }

        /// <summary>
        /// The new image type to pass down to tier3 replacing current value of ViewerImageType
        /// </summary>
        public ViewerImageType NewImageType { get; set; }
    }

    /// <summary>
    /// (11) MovePage - (event param name=EvtHandlerMovePage)
    /// Fire When: User needs to move a page backward or forward within the viewer
    /// </summary>
    public class MovePageEventArgs : EventArgs, IDisposable
    {
        public MovePageEventArgs(string viewerGUID, int currentPageSequence, int newPageSequence, int imagetype)
        {
            ViewerGUID = viewerGUID;
            CurrentPageSequence = currentPageSequence;
            NewPageSequence = newPageSequence;
            ImageType = imagetype;
        }

        public int CurrentPageSequence { get; set; }

        public int NewPageSequence { get; set; }

        /// <summary>
        /// This is used to block other ImageViewData connections
        /// except for the one that changed the image		
        /// </summary>
        public string ViewerGUID { get; set; }

        public int ImageType { get; set; }

        /// <summary>
        /// Calculated property for which direction the page is to be moved (where a toward front is a promotion in the sequence and backward is a lowering)
        /// </summary>
        public MoveDirection Direction
        {
            get
            {
                // A larger sequence number counts as TowardBack and a smaller one as TowardFront;
                // equal numbers mean no move.
                if (NewPageSequence == CurrentPageSequence) return MoveDirection.None;
                else if (NewPageSequence > CurrentPageSequence) return MoveDirection.TowardBack;
                else return MoveDirection.TowardFront;
            }
        }

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// (12) DeletePage - (event param name=EvtHandlerDeletePage)
    /// Fire When: User deletes a page or entire document within the viewer. viewer handles image removal; upstream receiver handles post removal process
    /// </summary>
    public class DeletePageEventArgs : EventArgs, IDisposable
    {
        public DeletePageEventArgs(string viewerGUID, int pageSequence, bool deleteAll, bool lastPageChanged,
            int imageType, bool coverpage = false)
        {
            ViewerGUID = viewerGUID;
            PageSequence = pageSequence;
            DeleteAll = deleteAll;
            LastPageChanged = lastPageChanged;
            ImageType = imageType;
            IsCoverPage = coverpage;
        }

        public int PageSequence { get; set; }

        public bool DeleteAll { get; set; }

        /// <summary>
        /// This is used to block other ImageViewData connections
        /// except for the one that changed the image
        /// </summary>
        public string ViewerGUID { get; set; }

        public int ImageType { get; set; }

        public bool IsCoverPage { get; set; }

        public bool LastPageChanged { get; set; }

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
        }
    }


    /// <summary>
    /// (13) DocumentImageChanged - (event param name=EvtHandlerDocumentImageChanged)
    /// Fire When: Any change to Document image via the viewer that isn't delete, move, or page change event
    /// </summary>
    public class DocumentImageChangedEventArgs : EventArgs, IDisposable
    {
        /// <summary>
        /// Optional flags default to false and SaveFormat.Auto, so callers only pass what differs
        /// from a plain image change.
        /// </summary>
        public DocumentImageChangedEventArgs(string viewerGUID, int imageType, int pageSequence, SelectImageAction action, byte[] img, bool lastPageChanged, bool multiScan = false, bool keepOrigBackup = false, SaveFormat saveFormat = SaveFormat.Auto, bool imageWasReplacedSoDoNotTryToRemoveStamp = false)
        {
            ViewerGUID = viewerGUID;
            PageSequence = pageSequence;
            Action = action;
            ImageBytes = img;
            LastPageChanged = lastPageChanged;
            MultiScan = multiScan;
            ImageType = imageType;
            KeepOrigBackup = keepOrigBackup;
            SaveFormat = saveFormat;
            ImageWasReplacedSoDoNotTryToRemoveStamp = imageWasReplacedSoDoNotTryToRemoveStamp;
        }

        public int PageSequence { get; set; }

        /// <summary>
        /// Describes the change the viewer is applying to the image. 
        /// For Eg- Viewer loads an External image, user rotates left, user crops it, and so on
        /// </summary>
        public SelectImageAction Action { get; set; }

        /// <summary>
        /// This is used to block other ImageViewData connections
        /// except for the one that changed the image
        /// </summary>
        public string ViewerGUID { get; set; }

        public int ImageType { get; set; }

        public bool Rotation { get; set; }

        /// <summary>
        /// A public field rather than a property; Dispose only clears the reference.
        /// </summary>
        public byte[] ImageBytes = null;

        public Action ActionToTake { get; set; }

        public SaveFormat SaveFormat { get; set; }

        public bool KeepOrigBackup { get; set; }

        public bool LastPageChanged { get; set; }

        public bool MultiScan { get; set; }

        public bool ImageWasReplacedSoDoNotTryToRemoveStamp { get; set; }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Drops the reference only; any other holder of the array keeps it alive.
            ImageBytes = null;
        }
    }

    /// <summary>
    /// (13) PageChanged - (event param name=EvtHandlerPageChanged)
    /// Fires when: Current page displayed changes.
    /// </summary>
    public class PageChangedEventArgs : EventArgs, IDisposable
    {
        public PageChangedEventArgs(string viewerGUID, int pageSequence)
        {
            NewPageImageSequence = pageSequence;
            ViewerGUID = viewerGUID;
        }

        public int NewPageImageSequence { get; set; }

        /// <summary>
        /// Used to block other connections to the event
        /// </summary>
        public string ViewerGUID { get; set; }

        /// <summary>
        /// Disposable
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// (14) MultiScan / (event param name=EvtHandlerMultiScan)
    /// Fire When: User activates MultiScan from viewer so that a single document created from two scan places can be generated
    /// </summary>
    public class MultiScanEventArgs : EventArgs
    {
        /// <summary>
        /// The current pages within viewer
        /// </summary>
        public byte[] Pages { get; set; }

        /// <summary>
        /// When true, then viewer will ask the user if they want to do a multiscan.
        /// If user says yes, then gui behavior is modified
        /// </summary>
        public bool ScannerInDuplexMode { get; set; }
    }

    /// <summary>
    /// (15) OCR/ (event param name=EvtHandlerOCR)
    /// Fire When: A ParcelID or other specialized OCR path is needed. Text OCR handled internally
    /// </summary>
    public class OCREventArgs : EventArgs
    {
        public OCREventArgs(string viewerGUID, string data)
        {
            ViewerGUID = viewerGUID;
            Data = data;
        }

        /// <summary>
        /// The current viewer blocking other connections
        /// </summary>
        public string ViewerGUID { get; set; }

        /// <summary>
        /// A try catch value storage space. In cases where request for work are made, then result is here
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// The type of ocr this is responding to
        /// </summary>
        public OCRType Type { get; set; }

        /// <summary>
        /// possible OCR types
        /// </summary>
        public enum OCRType
        {
            Text,
            ParcelID,
            CaseNumber
        }
    }

    /// <summary>
    /// depreciated for use with ImagePopUp
    /// </summary>
    public class AnnotateImageNoReplaceEventArgs : AnnotateImageEventArgs
    {
        public AnnotateImageNoReplaceEventArgs(string viewerGUID, byte[] original, byte[] annotated,
            int imagesequence, string annotations, bool isLastPage, ViewerImageType imageType)
            : base(viewerGUID, original, annotated, imagesequence, annotations, imageType, null)
        {
            IsLastPage = isLastPage;
        }

        public bool IsLastPage { get; set; }
    }

    /// <summary>
    /// depreciated for use with ImagePopUp
    /// </summary>
    public class ReloadImagesForAnnotationModeEventArgs : AnnotateImageEventArgs
    {
        public ReloadImagesForAnnotationModeEventArgs(string viewerGUID, byte[] original, byte[] annotated,
            int imagesequence, string annotations, ViewerImageType imageType, bool annotationMode)
            : base(viewerGUID, original, annotated, imagesequence, annotations, imageType, null)
        {
            AnnotationMode = annotationMode;
        }

        public bool AnnotationMode { get; set; }
    }

    /// <summary>
    /// (16) AnnotateImage/ (event param name=EvtHandlerAnnotateImage)
    /// Fire When: The original and annotated versions of the document image need to be updated or saved to the database
    /// </summary>
    public class AnnotateImageEventArgs : EventArgs, IDisposable
    {
        private byte[] _original = null;
        private byte[] _anno = null;

        public AnnotateImageEventArgs(string viewerGUID, byte[] original,
            byte[] annotated, int imagesequence, string annotations, ViewerImageType imageType,
            int? imageSaveFormat = null)
        {
            ViewerGUID = viewerGUID;
            OriginalBytes = original;
            AnnotatedBytes = annotated;
            ImageSequence = imagesequence;
            Annotations = annotations;
            ImageType = imageType;
            ImageSaveFormat = imageSaveFormat;
        }

        public string ViewerGUID { get; set; }

        /// <summary>
        /// Depreciated. Use Document.ImageFileType
        /// </summary>
        public int? ImageSaveFormat { get; set; }

        /// <summary>
        /// The raw XML of all the annotations in the viewer
        /// </summary>
        public string Annotations { get; set; }

        /// <summary>
        /// The non-annotated version of the Document image
        /// </summary>
        public byte[] OriginalBytes
        {
            get { return _original; }
            set { _original = value; }
        }

        /// <summary>
        /// The annotated version of the Document image
        /// </summary>
        public byte[] AnnotatedBytes
        {
            get { return _anno; }
            set { _anno = value; }
        }

        public int ImageSequence { get; set; }

        public ViewerImageType ImageType { get; set; }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Resizing to zero length swaps the field for an empty array; other holders of the old
            // array are not affected. The field is then nulled.
            if (_original != null) Array.Resize(ref _original, 0);
            _original = null;
            if (_anno != null) Array.Resize(ref _anno, 0);
            _anno = null;
        }
    }

    /// <summary>
    /// (20) HidePageFromWebChange (event param name = EvtHandlerHidePageFromWebChanged)
    /// Fires when: HidePageFromWeb context menu item is selected
    /// </summary>
    public class HidePageFromWebChangedEventArgs : EventArgs
    {
        public HidePageFromWebChangedEventArgs(string viewerGUID, bool value)
        {
            ViewerGUID = viewerGUID;
            Value = value;
        }

        /// <summary>
        /// Fired by internal ContextMenu and External
        /// </summary>
        public string ViewerGUID { get; set; }

        /// <summary>
        /// New Value
        /// </summary>
        public bool Value { get; set; }
    }

    /// <summary>
    /// (21) SignatureChange (event param name = EvtHandlerSignatureChanged)
    /// Fires when: User changes an image on the Viewer to be a signature or not- Initiated by Internal Context Menu but not usable externally
    /// </summary>
    public class SignatureChangedEventArgs : EventArgs
    {
        public SignatureChangedEventArgs(string viewerGUID, bool value)
        {
            ViewerGUID = viewerGUID;
            Value = value;
        }

        public string ViewerGUID { get; set; }

        /// <summary>
        /// New Boolean
        /// </summary>
        public bool Value { get; set; }
    }

    /// <summary>
    /// (22) LegalPageChange (event param name = EvtHandlerLegalPageChanged)
    /// Fires when: User changes an image on the Viewer to mark page as a legal one or not-
    /// Initiated by Internal Context Menu, but not usable externally
    /// </summary>
    public class LegalPageChangedEventArgs : EventArgs
    {
        public LegalPageChangedEventArgs(string viewerGUID, bool value)
        {
            ViewerGUID = viewerGUID;
            Value = value;
        }

        public string ViewerGUID { get; set; }

        public bool Value { get; set; }
    }

    /// <summary>
    /// (23) PageSecurityEventArgs (event param name = EvtHandlerPageSecurityChanged)
    /// Fires when: A modal window is opened and closed containing user instructions needed from a contextmenu item which directly calls this event;
    /// The main window listens for this event and passes the value though to the modalwindow to read and set a hide page from web value which is returned
    /// (based on windowShown status)
    /// </summary>
    public class PageSecurityEventArgs : EventArgs
    {
        public string ViewerGUID { get; set; }

        /// <summary>
        /// the original page security value. If hide page from web was true, then this value will be populated or null if false.
        /// Once value is read, then set to null
        /// </summary>
        public DocumentImageSecurity Security { get; set; }
    }

    /// <summary>
    /// (24) FillPages (event param name = EvtHandlerFillPages)
    /// Fires when:Page fill is clicked within the context menu to request that pages be fill out.
    /// Actual command doesn't exist downstream, so it is empty
    /// </summary>
    public class FillPagesEventArgs : EventArgs
    {
        public FillPagesEventArgs(string viewerGUID, int imageType)
        {
            ViewerGUID = viewerGUID;
            ImageType = imageType;
        }

        public string ViewerGUID { get; set; }

        /// <summary>
        /// The imageType that should be refilled
        /// </summary>
        public int ImageType { get; set; }
    }

    /// <summary>
    /// (25) PrintAllDocumentsEventArgs(Event E) (event param name=EvtHandlerPrintAllDocuments)
    /// Fires when: Print All Documents clicked from the context menu
    /// </summary>
    public class PrintAllDocumentsEventArgs : EventArgs
    {
        public PrintAllDocumentsEventArgs(string viewerGUID)
        {
            ViewerGUID = viewerGUID;
        }

        public string ViewerGUID { get; set; }
    }

    /// <summary>
    /// (26) RestoreOriginalImageEventArgs (Event F) (event param name=EvtHandlerRestoreOriginalImage)
    /// Fires when: Internal context menu calls event to restore an image or all images to their original state
    /// </summary>
    public class RestoreOriginalImageEventArgs : EventArgs
    {
        public string ViewerGUID { get; set; }

        /// <summary>
        /// The 'index' of the image that the original image should be restored into. Set to 0
        /// if RestoreAllPages is true.
        /// </summary>
        public int ImageSequence = 0;

        /// <summary>
        /// If true, then restore all pages in the document to orignals.
        /// </summary>
        public bool RestoreAllPages { get; set; }

        public RestoreOriginalImageEventArgs(string viewerGUID, int imageSequence, bool restoreAllPages)
        {
            ViewerGUID = viewerGUID;
            ImageSequence = imageSequence;
            RestoreAllPages = restoreAllPages;
        }
    }

    /// <summary>
    /// (27) SplitDocuments (event param name = EvtHandlerSplitDocuments)
    /// Fires when:SplitDocuments clicked in the context menu to inform downstream that TIF(s) should be temp written to disk and sent to Split Documents wpf
    /// </summary>
    public class SplitDocumentsEventArgs : EventArgs
    {
        public string ViewerGUID { get; set; }

        public SplitDocumentsEventArgs(string viewerGUID)
        {
            ViewerGUID = viewerGUID;
        }
    }

    /// <summary>
    /// (28) JoinDocuments (event param name=EvtHandlerJoinDocuments)
    /// Fires when: JoinDocuments clicked in teh context menu to inform downstream that TIF(s) should be temp written to disk and sent to Join Document wpf
    /// </summary>
    public class JoinDocumentsEventArgs : EventArgs
    {
        public string ViewerGUID { get; set; }

        public JoinDocumentsEventArgs(string viewerGUID)
        {
            ViewerGUID = viewerGUID;
        }
    }

    /// <summary>
    /// SaveAllDocuments
    /// Fires when: all documents are to be saved, optionally as PDF
    /// </summary>
    public class SaveAllDocumentsEventArgs : EventArgs
    {
        public SaveAllDocumentsEventArgs(string viewerGUID, bool saveAsPDF)
        {
            ViewerGUID = viewerGUID;
            this.SaveAsPDF = saveAsPDF;
        }

        public string ViewerGUID { get; set; }

        public bool SaveAsPDF { get; set; }
    }
    #endregion

    /// <summary>
    /// Early test of placing a text band on an enlarged tif page
    /// </summary>
    public static class TextToTiffOLD
    {
        public static void Process()
        {
            // Loads a fixed file path, so this only runs where that file exists.
            ImGearPage tif = GetImage();
            ImGearARTPage art = GetNewArtPage();
            // The new page is the original height plus 110 rows; the 110 matches the text band
            // height in AddAnnotation.
            ImGearRasterPage newPage = GetBiggerTif(tif);
            // MergeImage has an empty body, so newPage keeps only the blank canvas from its
            // constructor.
            MergeImage(tif, newPage);
            // The mark is sized from tif, not newPage; both have the same width, so the band spans
            // the full page.
            AddAnnotation(art, tif);
            BurnInPage(newPage, art);
        }

        public static ImGearPage GetImage()
        {
            string filepath = "c:\\test.tif";
            ImGearDocument document = null;
            using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                document = ImGearFileFormats.LoadDocument(fs, 0, -1);
                // The document is loaded in full, but only its first page is returned.
                return document.Pages[0];
            }
        }

        public static ImGearARTPage GetNewArtPage()
        {
            return new ImGearARTPage();
        }

        public static ImGearRasterPage GetBiggerTif(ImGearPage tif)
        {
            // Keeps the width, colour space and channel depths so pixels from the source page fit
            // the new page.
            return new ImGearRasterPage(tif.DIB.Width, tif.DIB.Height + 110, tif.DIB.ColorSpace, tif.DIB.ChannelDepths, true);
        }

        public static void MergeImage(ImGearPage tif, ImGearRasterPage newpage)
        {
        }

        public static void AddAnnotation(ImGearARTPage art, ImGearPage tif)
        {
            string text = "Testing...";
            ImGearRectangle rectangle = new ImGearRectangle(0, 0, tif.DIB.Width, 110);
            ImGearRGBQuad color = new ImGearRGBQuad(0, 0, 0);
            ImGearARTText textMark = new ImGearARTText(rectangle, text, color);
            // The coordinate-type argument is given as a raw enum value.
            art.AddMark(textMark, (ImGearARTCoordinatesType)1);
        }

        public static void BurnInPage(ImGearRasterPage newPage, ImGearARTPage art)
        {
            art.SelectMarks(false);
            // Only bit depths 1, 4, 8 and 32 are handled; any other depth leaves the page
            // unchanged.
            int bitDepth = newPage.DIB.BitDepth;
            switch (bitDepth)
            {
                case 1:
                    ImGearRasterProcessing.Reduce(newPage, new ImGearColorSpace((ImGearColorSpaceIDs)3), new int[] { 1 }, (ImGearReductionMethods)0, null);
                    break;
                case 4:
                    ImGearRasterProcessing.Reduce(newPage, new ImGearColorSpace((ImGearColorSpaceIDs)3), new int[] { 4 }, (ImGearReductionMethods)0, null);
                    break;
                case 8:
                    // 8-bit pages use a different reduction method value from the 1- and 4-bit
                    // cases.
                    ImGearRasterProcessing.Reduce(newPage, new ImGearColorSpace((ImGearColorSpaceIDs)3), new int[] { 8 }, (ImGearReductionMethods)4, null);
                    break;
                case 32:
                    ImGearRasterProcessing.ConvertColorSpace(newPage, new ImGearColorSpace((ImGearColorSpaceIDs)9));
                    break;
            }
            // Marks are removed after processing and never rendered onto newPage, so the page gets
            // no text.
            art.RemoveMarks();
        }
    }
}

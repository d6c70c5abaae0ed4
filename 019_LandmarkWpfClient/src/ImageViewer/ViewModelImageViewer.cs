/*
 * Holds the bindable state and simple commands of an image viewer view model: which TIFF
 * compression to save with, which toolbar and option panels show, and which stamp panels appear.
 * Most visibility properties are computed on each read from a few backing fields, chiefly the
 * read-only flag and the selected save format, so each setter raises PropertyChanged for every
 * property that depends on it. Converting an image to black and white does not touch the page
 * directly. It publishes an event whose callback reduces the page, republishes the annotations and
 * may re-apply the clerk stamp. Dispose disposes the TWAIN object and drops page references,
 * guarded so it runs only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;

using Microsoft.Practices.Prism.Events;
using Microsoft.Win32;


using Landmark.Wpf.Client;
using Landmark.Wpf.Client.Events;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.OCR;



using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Formats;
using ImageGear.Processing;
using ImageGear.TWAIN;
using ImageGear.ART;
using System.Windows.Controls.Primitives;
using System.Printing;
using Landmark.Wpf.Client.Models.Image;

namespace Landmark.Wpf.Client.ImageViewer
{
	public partial class ViewModelImageViewer : INotifyPropertyChanged, IDisposable
	{
        /// <summary>
        /// Raised by setters and by SelectFormat with property names as string literals. A literal
        /// that does not match a property name leaves that binding stale. Every raise is guarded,
        /// so nothing is sent while no handler is attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region propertyies
        /// <summary>
        /// The domain-level choice of black and white, grayscale or colour. It is written through
        /// the SelectedSaveFormat setter so the ImageGear save format is updated along with it.
        /// </summary>
        private SaveFormat _selectedSaveFormat;
        /// <summary>
        /// Exposes the message box service that this view model uses for its own prompts, so
        /// callers can show dialogs through the same service.
        /// </summary>
        public IMessageBoxService GetMessageBoxService()
        {
            return _messageBoxService;
        }
        public SaveFormat SelectedSaveFormat
        {
            get
            {
                return _selectedSaveFormat;
            }
            set
            {
                _selectedSaveFormat = value;
                // Maps the domain choice to a TIFF compression. Black and white saves as Group 4
                // and every other choice, grayscale and colour alike, saves as LZW. This setter
                // raises no PropertyChanged; SelectFormat raises the dependent names.
                switch (_selectedSaveFormat)
                {
                    case Landmark.Domain.MainModule.Entities.SaveFormat.BlackAndWhite:
                        SaveFormat = ImGearSavingFormats.TIF_G4;
                        break;

                    default:
                        SaveFormat = ImGearSavingFormats.TIF_LZW;
                        break;
                }
            }
        }
        /// <summary>
        /// Chooses compression from the loaded document rather than from the user's selection. It
        /// returns Group 4 when the first page is 1-bit, and also when there is no document, no
        /// pages or no image data; otherwise it returns LZW. For example, a 24-bit colour first
        /// page gives TIF_LZW and an empty document gives TIF_G4. Only page 0 is inspected, so
        /// later pages of another depth do not change the result.
        /// </summary>
        public ImGearSavingFormats ActiveSaveFormat
        {
            get
            {
                if (_igWordDocument == null || _igWordDocument.Pages == null || _igWordDocument.Pages.Count == 0 || _igWordDocument.Pages[0].DIB == null || _igWordDocument.Pages[0].DIB.BitDepth == 1)
                {
                    return ImGearSavingFormats.TIF_G4;
                }
                else
                {
                    return ImGearSavingFormats.TIF_LZW;
                }
            }
        }

        /// <summary>
        /// Applies the same first-page rule to any document passed in, not only the displayed one.
        /// A null or empty document yields TIF_G4.
        /// </summary>
        public ImGearSavingFormats GetSaveFormat(ImGearDocument doc)
        {
            if (doc == null || doc.Pages == null || doc.Pages.Count == 0 || doc.Pages[0].DIB == null || doc.Pages[0].DIB.BitDepth == 1)
            {
                return ImGearSavingFormats.TIF_G4;
            }
            else
            {
                return ImGearSavingFormats.TIF_LZW;
            }
        }
        /// <summary>
        /// Per-page version of the rule. A 1-bit page gives TIF_G4, any deeper page gives TIF_LZW,
        /// and a null page or one without image data falls back to TIF_G4.
        /// </summary>
        public ImGearSavingFormats GetSaveFormat(ImGearPage page)
        {
            if (page == null || page.DIB == null || page.DIB.BitDepth == 1)
            {
                return ImGearSavingFormats.TIF_G4;
            }
            else
            {
                return ImGearSavingFormats.TIF_LZW;
            }
        }

        /// <summary>
        /// True only when image options are visible and black and white is the selected format, so
        /// a grayscale or colour selection leaves it false even with options shown. Because it
        /// depends on both, SelectFormat, ReadOnly and ImageOptionsVisible all raise its change.
        /// </summary>
        public bool DespeckleEnabled
        {
            get
            {
                return ImageOptionsVisible == System.Windows.Visibility.Visible && SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.BlackAndWhite;
            }
        }
        /// <summary>
        /// Mirrors ImageOptionsVisible exactly. The name is spelled the same way in every
        /// PropertyChanged literal, so renaming it means changing those strings as well.
        /// </summary>
        public System.Windows.Visibility DespeckleVisiblity
        {
            get
            {
                return ImageOptionsVisible;
            }
        }
        /// <summary>
        /// Also mirrors ImageOptionsVisible, but only the ImageOptionsVisible setter raises its
        /// change, not the ReadOnly setter.
        /// </summary>
        public System.Windows.Visibility DeskewVisibility
        {
            get
            {
                return ImageOptionsVisible;
            }
        }

        /// <summary>
        /// Shown when image options are visible but despeckle is not enabled, which with options
        /// visible means grayscale or colour is selected. For example, with options visible and
        /// Color selected, DespeckleEnabled is false and the convert option appears. Selecting
        /// black and white hides it and enables despeckle instead.
        /// </summary>
        public System.Windows.Visibility ConvertColorImageToBlackAndWhiteVisibility
        {
            get
            { 
                return DespeckleVisiblity == System.Windows.Visibility.Visible && !DespeckleEnabled 
                    ? System.Windows.Visibility.Visible
                    : System.Windows.Visibility.Collapsed; 
            }
        }

        /// <summary>
        /// A new command object is built on every read instead of being cached. Only the action is
        /// passed in, so the method itself guards against an image that is already black and white.
        /// </summary>
        public ICommand ConvertColorImageToBlackAndWhiteCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(this.ConvertColorImageToBlackAndWhite);
            }
        }

        /// <summary>
        /// Converts the current page to 1-bit after asking the user to confirm. The annotations are
        /// captured first, then a RemoveClerkStampWithAction event is published for this view's
        /// GUID. The actual conversion lives in the ActionToTake callback handed to that event, so
        /// it runs only when a handler of the event invokes it.
        /// </summary>
        private void ConvertColorImageToBlackAndWhite()
        {
            // The guard reads the selected format, not the pixels. A 1-bit page with a grayscale
            // or colour selection passes here and is then caught by the bit-depth check inside the
            // callback.
            if (SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.BlackAndWhite)
            {
                _messageBoxService.Show("Image Already Black & White - cannot continue.", "Image Already Black & White", null);  
            }
            else
            {
                // Answering No returns before anything is captured or published, so declining
                // leaves the image and the events untouched.
                if (_messageBoxService.Show("Are you sure you want to reduce the image quality down to Black and White?", "Confirm Image Quality Reduction", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.No)
                    return;

                // Captured before the page changes, so the AnnotateImage event below carries the
                // annotations as they stood before the reduction.
                _annotationBeforeDeskew = GetAnnotations();

                this.GetEvent<RemoveClerkStampWithAction>().Publish(new RemoveClerkStampWithActionEventArgs
                {
                    Guid = MyView.GUID,
                    ActionToTake = order =>
                    {
                        // One is added to _pageNumber before it is passed to GetPageBytes and to
                        // the event, so page index 0 is sent as page 1.
                        int pageNumberToOperateOn = _pageNumber + 1;
                        // Read before Reduce so the event receives the image as it was. A second
                        // GetPageBytes call after the reduction supplies the new image.
                        byte[] currentImage = GetPageBytes(pageNumberToOperateOn);

                        // The explicit cast requires the displayed page to be an ImGearRasterPage.
                        // A page of any other type throws InvalidCastException at this point.
                        ImGearRasterPage page = (ImGearRasterPage)imGearPage;
                        // Reduction is skipped when the current page is already 1-bit.
                        // Reduce is then called with BGR and one bit per channel using THRESHOLD,
                        // so each pixel becomes pure black or white and no dithering is applied.
                        if (page.DIB.BitDepth != 1)
                        {
                            ImGearRasterProcessing.Reduce(page, new ImGearColorSpace(ImGearColorSpaceIDs.BGR), new int[] { 1 }, ImGearReductionMethods.THRESHOLD, new ImGearReductionOptions());
                        }

                        // Runs after the pixels change. It switches the save format to Group 4 and
                        // raises the visibility changes, which hides the convert option and
                        // enables despeckle.
                        SelectFormat(Landmark.Domain.MainModule.Entities.SaveFormat.BlackAndWhite);

                        // Passes this view's GUID, the page bytes from before and after the
                        // reduction, the one-based page number, the saved annotations, the image
                        // type and a trailing 0.
                        this.GetEvent<AnnotateImage>().Publish(new AnnotateImageEventArgs(MyView.GUID, currentImage, GetPageBytes(pageNumberToOperateOn), pageNumberToOperateOn, _annotationBeforeDeskew, ImageType, 0));

                        // The clerk stamp is re-applied when the callback receives no order or
                        // when the order reports it is posted. For an order that is not posted, no
                        // stamp is applied here.
                        if (order == null || order.IsPosted())
                        {
                            this.GetEvent<ApplyClerkStamp>().Publish(MyView.GUID);
                        }

                        // Shown last, only after the reduction and the events have been published.
                        _messageBoxService.Show("A backup of the image was made, if you do not like the way the image looks use:\nRestore Original Image Page", "Revert Image Option", null);
                    }
                });
            }
        }

         /// <summary>
         /// In expressions inside this class, the simple name SaveFormat means this property. That
         /// is why members of the domain SaveFormat enum are written fully qualified throughout.
         /// The property passes straight through to _SaveFormat and raises no change notification.
         /// </summary>
         ImGearSavingFormats SaveFormat {
            get
            {
                return _SaveFormat;
            }

            set
            {
                _SaveFormat = value;
            }
        }

        /// <summary>
        /// Each format command is built anew on every read and routes to SelectFormat. As a result,
        /// the menu choice, the save format and all dependent visibilities change together.
        /// </summary>
        public System.Windows.Input.ICommand BlackAndWhiteFormatCommand
        {
            get { return new ViewModel.SimpleDelegateCommand(() => SelectFormat(Landmark.Domain.MainModule.Entities.SaveFormat.BlackAndWhite)); }
        }
        public System.Windows.Input.ICommand GrayscaleFormatCommand
        {
            get { return new ViewModel.SimpleDelegateCommand(() => SelectFormat(Landmark.Domain.MainModule.Entities.SaveFormat.GrayScale)); }
        }
        public System.Windows.Input.ICommand ColorFormatCommand
        {
            get { return new ViewModel.SimpleDelegateCommand(() => SelectFormat(Landmark.Domain.MainModule.Entities.SaveFormat.Color)); }
        }
        /// <summary>
        /// Visible only when at least one print endorsement exists and RecordWindow is true.
        /// PrintEndorsements is filtered again on every evaluation.
        /// </summary>
        public System.Windows.Visibility PrintEndorsementVisibility
        {
            get
            {
                return PrintEndorsements.Count > 0 && RecordWindow ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Recomputed on each read from Main.Endorsements. It keeps codes ending in _Print in any
        /// letter case under the current culture, and ?? false turns a null Code into no match. For
        /// example, DEED_PRINT and Deed_Print both qualify, while Print_Deed does not.
        /// </summary>
        public List<Endorsement> PrintEndorsements
        {
            get
            {
                return Main.Endorsements.Where(
                    endorsement => endorsement.Code?.EndsWith("_Print", System.StringComparison.CurrentCultureIgnoreCase) ?? false
                    ).ToList();
            }
        }
        /// <summary>
        /// This is the single entry point that changes the format and refreshes every visibility
        /// derived from it. The changes are raised only when a handler is attached.
        /// </summary>
        public void SelectFormat(SaveFormat format)
        {
            SelectedSaveFormat = format;
            // The three format indicators are raised first, followed by the despeckle and convert
            // visibilities, which read SelectedSaveFormat through DespeckleEnabled.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BlackAndWhiteFormatSelectedVisibility"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("GrayscaleFormatSelectedVisibility"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ColorFormatSelectedVisibility"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("DespeckleVisiblity"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("DespeckleEnabled"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ConvertColorImageToBlackAndWhiteVisibility"));
        }
        /// <summary>
        /// At most one of the three format indicators is Visible at a time, because each compares
        /// SelectedSaveFormat with a different value. An enum value outside these three collapses
        /// all of them.
        /// </summary>
        public System.Windows.Visibility BlackAndWhiteFormatSelectedVisibility
        {
            get
            {
                return SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.BlackAndWhite ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }
        public System.Windows.Visibility GrayscaleFormatSelectedVisibility
        {
            get
            {
                return SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.GrayScale ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }
        public System.Windows.Visibility ColorFormatSelectedVisibility
        {
            get
            {
                return SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.Color ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Assigned through FloatingStamps so that FloatingVisible is re-read whenever the list is
        /// replaced.
        /// </summary>
        private StampButtons _floatingStamps;
        public StampButtons FloatingStamps
        {
            get
            {
                return _floatingStamps;
            }
            set
            {
                _floatingStamps = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FloatingVisible"));
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FloatingStamps"));
            }
        }
        /// <summary>
        /// Raises no change notification, so bindings to FloatingVisible do not update when only
        /// this flag changes.
        /// </summary>
        public bool ShowFloatingInAnnotationMode { get; set; }
        /// <summary>
        /// When ShowFloatingInAnnotationMode is set, the panel stays collapsed outside annotate
        /// mode. Otherwise it needs two or more stamp buttons. A null list gives null &gt; 1, which
        /// is false, so it collapses; a list of exactly one also collapses.
        /// </summary>
        public System.Windows.Visibility FloatingVisible
        {
            get
            {
                if (ShowFloatingInAnnotationMode && !_annotateMode)
                {
                    return System.Windows.Visibility.Collapsed;
                }

                return _floatingStamps?.Count > 1 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }




        /// <summary>
        /// Assigned through CertifiedStamps so that CertifiedVisible is re-read with it.
        /// </summary>
        private StampButtons _certifiedStamps;
        public StampButtons CertifiedStamps
        {
            get
            {
                return _certifiedStamps;
            }
            set
            {
                _certifiedStamps = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CertifiedVisible"));
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CertifiedStamps"));
            }
        }
        /// <summary>
        /// Same count rule as the floating panel, without the annotate-mode condition. Two or more
        /// certified stamps show the panel, while zero, one or a null list collapse it.
        /// </summary>
        public System.Windows.Visibility CertifiedVisible
        {
            get
            {
                return _certifiedStamps?.Count > 1 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }
        private String _signatureStamp;

        /// <summary>
        /// Many visibilities fall back on the editable state, so this setter raises every dependent
        /// name in one batch. A new property that reads _isReadOnly must have its name added here,
        /// or its binding will not refresh when the flag changes.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _isReadOnly;
            }
            set
            {
                _isReadOnly = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ReadOnly"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("AnnotateVisible"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("SendToRedactionVisibility"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("NotReadOnly"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ShowHideFromWeb"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ImageOptionsVisible"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("DespeckleVisiblity"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("DespeckleEnabled"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("OCRVisible"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("AllowSplittingAndJoiningDocuments"));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PageSecurityVisibility"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ConvertColorImageToBlackAndWhiteVisibility"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ShowSignaturePage"));
                }
            }
        }

        public bool DocRecorded
        {
            get
            {
                return _docRecorded;
            }
            set
            {
                _docRecorded = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("DocRecorded"));
                }
            }
        }

        private Landmark.Domain.MainModule.Entities.Document _currentDocument;
        /// <summary>
        /// Setting a document first redraws or removes the margin line based on its document type.
        /// It then raises the image-type and bulk-mail names and calls UpdateRedactionConfidence.
        /// Those last three steps run only while a PropertyChanged handler is attached.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Document CurrentDocument
        {
            get
            {
                return _currentDocument;
            }
            set
            {
                _currentDocument = value;
                DocumentAddMargin();
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ImageTypeNormalorTransferForm"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("BulkMailLabelVisibility"));
                    UpdateRedactionConfidence();
                }
            }
        }
        /// <summary>
        /// Does nothing while no pages are loaded. With pages loaded, a document type whose
        /// ShowMargins is true adds the margin line on the current page; any other case, including
        /// a null document or null type, deletes it.
        /// </summary>
        private void DocumentAddMargin()
        {
            if (PageCount > 0)
            {
                if (CurrentDocument?.DocType?.ShowMargins == true) AddMarginLine(_pagenumber, true);
                else DeleteMarginLine();
            }
        }

        /// <summary>
        /// Deletes first, so the margin reflects the current document type instead of an earlier
        /// one. With no pages loaded, only the delete runs.
        /// </summary>
        private void UpdateMargins()
        {
            DeleteMarginLine();
            DocumentAddMargin();
        }

        /// <summary>
        /// A new command is built on each read, like the format commands above.
        /// </summary>
        public ICommand ForceToRedactionCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(this.ForceToRedaction);
            }
        }

        /// <summary>
        /// Only sets the ImGear document, the annotation pages and the page display to null. Pass
        /// refresh as false to clear several things before a single RefreshImageDisplay call.
        /// </summary>
        public void ClearDocument(bool refresh = true)
        {
            _igWordDocument = null;
            _artPages = null;
            _page = null;
            
            if (refresh)
                RefreshImageDisplay();
        }

        /// <summary>
        /// Publishes a redaction status change with code 4 for this view's GUID and image type.
        /// SetRedactionStatusToRedacted publishes code 2 through the same event.
        /// </summary>
        private void ForceToRedaction()
        {
            this.GetEvent<ChangeRedactStatus>().Publish(new ChangeRedactStatusEventArgs(MyView.GUID, 4, ImageType));
        }
        /// <summary>
        /// Decides whether to publish status 2. If the AutoSetRedaction setting is on, it publishes
        /// without asking. Otherwise, with PromptToSetRedaction on, the user is asked, but only
        /// under the conditions below.
        /// </summary>
        private void SetRedactionStatusToRedacted()
        {
            bool setValue = Main.Instance().GetSettingValue.AutoSetRedaction;
            bool promptToSet = Main.Instance().GetSettingValue.PromptToSetRedaction;

            
            // Example: with AutoSetRedaction off and PromptToSetRedaction on, a document at status
            // 0 whose type has Redaction true gets the prompt. A status of 2 or a type with
            // Redaction false skips the prompt, and nothing is published. A null document or a
            // null type still prompts.
            if (!setValue && promptToSet && (CurrentDocument == null || CurrentDocument.RedactStatus != 2) 
                                           && (CurrentDocument?.DocType == null || CurrentDocument.DocType.Redaction == true))
            {
                setValue = _messageBoxService.Show("Do you want to change this document status to redacted?", "Set to Redacted", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.Yes;
            }
            if (setValue)
            {
                this.GetEvent<ChangeRedactStatus>().Publish(new ChangeRedactStatusEventArgs(MyView.GUID, 2, ImageType));
            }
        }

        /// <summary>
        /// Requires AnnotateVisible first, then the ShowSendToRedaction setting. The setting is
        /// read at each evaluation, so a changed setting appears only when this name is raised, as
        /// the ReadOnly and AnnotateVisible setters do.
        /// </summary>
        public System.Windows.Visibility SendToRedactionVisibility
        {
            get
            {
                if (AnnotateVisible != System.Windows.Visibility.Visible)
                    return System.Windows.Visibility.Collapsed;

                if (Main.Instance().GetSettingValue.ShowSendToRedaction)
                    return System.Windows.Visibility.Visible;

                return System.Windows.Visibility.Collapsed;
            }
        }
        public bool DocHasReturnMailFieldsPopulated
        {
            get
            {
                return _docHasReturnMailFieldsPopulated;
            }
            set
            {
                _docHasReturnMailFieldsPopulated = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("DocHasReturnMailFieldsPopulated"));
                }
            }
        }

        /// <summary>
        /// Also raises SaveRotateVisibility, which depends on this flag.
        /// </summary>
        public bool AllowSaveRotate
        {
            get
            {
                return _allowSaveRotate;
            }
            set
            {
                _allowSaveRotate = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("AllowSaveRotate"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("SaveRotateVisibility"));
                }
            }
        }

        /// <summary>
        /// The getter returns true whenever the viewer is editable, so the stored flag matters only
        /// in read-only mode. Setting false on an editable viewer still reads back true.
        /// </summary>
        public bool AllowOCR
        {
            get
            {
                return _allowOCR || !ReadOnly;
            }
            set
            {
                _allowOCR = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("AllowOCR"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("OCRVisible"));
                }
            }
        }

        private bool _showPageSecurityOverride;
        /// <summary>
        /// Lets page security show even in read-only mode, as PageSecurityVisibility applies it.
        /// </summary>
        public bool ShowPageSecurityOverride
        {
            get
            {
                return _showPageSecurityOverride;
            }
            set
            {
                _showPageSecurityOverride = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PageSecurityVisibility"));
            }
        }
        /// <summary>
        /// Visible only when the stored value is Visible and the viewer is editable or the override
        /// is on. For example, stored Visible with ReadOnly true and no override gives Collapsed,
        /// while turning the override on gives Visible. A stored Hidden or Collapsed always yields
        /// Collapsed.
        /// </summary>
        public System.Windows.Visibility PageSecurityVisibility
        {
            get
            {
                return _pageSecurityVisibility == System.Windows.Visibility.Visible && (!ReadOnly || ShowPageSecurityOverride)
                    ? System.Windows.Visibility.Visible
                    : System.Windows.Visibility.Collapsed;
            }
            set
            {
                // Stores the raw value, so reading the property back can differ from what was
                // assigned.
                _pageSecurityVisibility = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PageSecurityVisibility"));
            }
        }

        /// <summary>
        /// Each of the three page-security indicators starts as Visible and is a plain stored value
        /// with its own notification.
        /// </summary>
        private System.Windows.Visibility _normalPageSecuritySelected = System.Windows.Visibility.Visible;
        public System.Windows.Visibility NormalPageSecuritySelected
        {
            get
            {
                return _normalPageSecuritySelected;
            }
            set
            {
                _normalPageSecuritySelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NormalPageSecuritySelected"));
            }
        }

        private System.Windows.Visibility _expungedPageSecuritySelected = System.Windows.Visibility.Visible;
        public System.Windows.Visibility ExpungedPageSecuritySelected
        {
            get
            {
                return _expungedPageSecuritySelected;
            }
            set
            {
                _expungedPageSecuritySelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ExpungedPageSecuritySelected"));
            }
        }

        private System.Windows.Visibility _sealedPageSecuritySelected = System.Windows.Visibility.Visible;
        public System.Windows.Visibility SealedPageSecuritySelected
        {
            get
            {
                return _sealedPageSecuritySelected;
            }
            set
            {
                _sealedPageSecuritySelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SealedPageSecuritySelected"));
            }
        }

        /// <summary>
        /// The setter stores only whether the assigned value was Visible, as an override flag. The
        /// getter shows the option when that override is set or the viewer is editable, so
        /// assigning Collapsed on an editable viewer still reads Visible.
        /// </summary>
        public System.Windows.Visibility ShowHideFromWeb
        {
            get
            {
                return _overrideShowHideFromWeb || !_isReadOnly
                    ? System.Windows.Visibility.Visible
                    : System.Windows.Visibility.Collapsed;
            }
            set
            {
                _overrideShowHideFromWeb = value == System.Windows.Visibility.Visible;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowHideFromWeb"));
            }
        }

        /// <summary>
        /// Same override-or-editable rule as ShowHideFromWeb. The ReadOnly setter also raises this
        /// name.
        /// </summary>
        public System.Windows.Visibility ShowSignaturePage
        {
            get
            {
                return _overrideShowSignaturePage || !_isReadOnly
                    ? System.Windows.Visibility.Visible
                    : System.Windows.Visibility.Collapsed;
            }
            set
            {
                _overrideShowSignaturePage = value == System.Windows.Visibility.Visible;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ShowSignaturePage"));
                }
            }
        }

        /// <summary>
        /// Stored as a bool, so assigning either Hidden or Collapsed reads back as Collapsed.
        /// </summary>
        public System.Windows.Visibility ShowBestCopyPossible
        {
            get
            {
                return _showBestCopyPossible
                    ? System.Windows.Visibility.Visible
                    : System.Windows.Visibility.Collapsed;
            }
            set
            {
                _showBestCopyPossible = value == System.Windows.Visibility.Visible;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ShowBestCopyPossible"));
                }
            }
        }

        /// <summary>
        /// Plain stored flag that raises its own name.
        /// </summary>
        public bool DisplayedInTransactionScreen
        {
            get
            {
                return _displayedInTransactionScreen;
            }
            set
            {
                _displayedInTransactionScreen = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("DisplayedInTransactionScreen"));
                }
            }
        }

        /// <summary>
        /// Same override-or-editable rule, but the raw Visibility is stored. The setter also raises
        /// SendToRedactionVisibility because that property checks this one first.
        /// </summary>
        public System.Windows.Visibility AnnotateVisible
        {
            get
            {
                return _annotateVisible == System.Windows.Visibility.Visible || !ReadOnly ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
            set
            {
                _annotateVisible = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("AnnotateVisible"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("SendToRedactionVisibility"));
                }
            }
        }

        /// <summary>
        /// Tests editability through the NotReadOnly string, which is "Visible" exactly when
        /// _isReadOnly is false. The setter raises every property that mirrors or reads this one,
        /// including DeskewVisibility and ShowAdvancedOptions.
        /// </summary>
        public System.Windows.Visibility ImageOptionsVisible
        {
            get
            {
                return _imageOptionsVisible == System.Windows.Visibility.Visible || NotReadOnly == "Visible" ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
            set
            {
                _imageOptionsVisible = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ImageOptionsVisible"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("DespeckleVisiblity"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("DeskewVisibility"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("DespeckleEnabled"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ShowAdvancedOptions"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ConvertColorImageToBlackAndWhiteVisibility"));
                }
            }              
        }
        /// <summary>
        /// Switches between Restore and Delete based on CurrentImageDeleted. DeletePageOptionText
        /// appends " Page", giving for example "Restore Page".
        /// </summary>
        public string DeleteCurrentItemOptionText
        {
            get
            {
                return CurrentImageDeleted ? "Restore" : "Delete";
            }
        }
        public string DeletePageOptionText
        {
            get
            {
                return DeleteCurrentItemOptionText + " Page";
            }
        }
        /// <summary>
        /// Requires all three at each read: an editable viewer, an image type other than the
        /// original, and the WebViewer right.
        /// </summary>
        public bool CanDeleteImage
        {
            get
            {
                return !_isReadOnly && ImageTypeNotOriginal && Main.DoesHavePermission(RightConstants.WebViewer);
            }
        }
        /// <summary>
        /// Returned as a string rather than a Visibility, so code compares it with the literal
        /// "Visible", as ImageOptionsVisible does.
        /// </summary>
        public string NotReadOnly
        {
            get {
                if (!_isReadOnly)
                    return "Visible";
                else
                    return "Collapsed";
            }
        }

        /// <summary>
        /// Also raises TBSize and the two toolbar visibility strings derived from this flag.
        /// </summary>
        public bool ShowLargeTBIcons
        {
            get
            {
                return _showLargeTBIcons;
            }
            set
            {
                _showLargeTBIcons = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ShowLargeTBIcons"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("TBSize"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("SmallTBVisible"));
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("BigTBVisible"));
                }
            }
		}
        /// <summary>
        /// Cached on first read. Its can-execute always returns false, so WPF controls bound to it
        /// stay disabled and DoNothing is never reached through the command.
        /// </summary>
        public ICommand DoNothingCommand
        {
            get
            {
                if( _donothing == null )
                    _donothing = new ViewModel.DelegateCommand(DoNothing, CanDoNothing);

                return _donothing;
            }
        }

        public void DoNothing()
        {
            //do nothing
        }

        public bool CanDoNothing()
        {
            return false;
        }

        private ICommand _changeicons;
        public ICommand ChangeIcons
        {
            get
            {
                if( _changeicons == null )
                    _changeicons = new ViewModel.SimpleDelegateCommand(ChangeIconSize);

                return _changeicons;
            }
        }

        /// <summary>
        /// Toggles through the property instead of the field, so the size and visibility
        /// notifications are raised.
        /// </summary>
        public void ChangeIconSize()
        {
            ShowLargeTBIcons = !_showLargeTBIcons;
        }

        /// <summary>
        /// 24 for small toolbar icons and 41 for large ones.
        /// </summary>
        public int TBSize
        {
            get
            {
                if (!ShowLargeTBIcons)
                    return 24;
                else
                    return 41;
            }
        }

        /// <summary>
        /// Always the opposite of BigTBVisible, so exactly one toolbar size is shown at a time.
        /// </summary>
        public string SmallTBVisible
        {
            get
            {
                if (!ShowLargeTBIcons)
                    return "Visible";
                else
                    return "Collapsed";
            }
        }

        public string BigTBVisible
        {
            get
            {
                if (ShowLargeTBIcons)
                    return "Visible";
                else
                    return "Collapsed";
            }
        }
        #endregion

        #region COMMANDS ###################################################
        /// <summary>
        /// Backing field of the private SaveFormat property. It holds default(ImGearSavingFormats)
        /// until SelectedSaveFormat is first assigned.
        /// </summary>
        private ImGearSavingFormats _SaveFormat;
        private ICommand _annotate;
        private ICommand _burnin;
        private List<String> _signatureFiles;

        private ICommand _printDocument;
        private ICommand _printDocumentLabelCommand;
        private ICommand _printDocumentLabelCopyCommand;
        private ICommand _printAllDocumentsLabelCopyCommand;
        private ICommand _printDocumentTLabelCommand;
        private ICommand _printBulkMailLabelCommand;
        private ICommand _printDocumentMailLabelCommand;
        private ICommand _printPage;
        private ICommand _printViewCommand;
        private ICommand _rasterize;
        private ICommand _deletePage;
        private ICommand _deleteAllPages;
        private ICommand _deleteAllBlankPages;
        private ICommand _despeckle;
        private ICommand _hidePageFromWebCommand;
        private ICommand _hideDocumentFromWebCommand;
        private ICommand _deskew;
        private ICommand _manualdeskew;
        private ICommand _brightness;
        private ICommand _changeReorder;
        private ICommand _reorderUp;
        private ICommand _reOrderDown;
        private ICommand _rotate180;
        private ICommand _rotateleft;
        private ICommand _rotateright;
        private ICommand _saveRotate;
        private int _pageBeforeRotate;
        private ICommand _fitheight;
        private ICommand _fitwidth;
        private System.Windows.Visibility _currentImageHasOriginalImage;
        private bool _recordWindow;

        /// <summary>
        /// The loaded ImGear document. ActiveSaveFormat reads its first page, and ClearDocument
        /// sets it to null.
        /// </summary>
        private ImGearDocument _igWordDocument;
        /// <summary>
        /// Emptied in Dispose and set to null by ClearDocument.
        /// </summary>
        private List<ImGearARTPage> _artPages;
        private ICommand _exportImage;
        private ICommand _exportImageToPDF;
        private ICommand _openFile;
        private ICommand _load;
        private ICommand _changescanmode;
        private ICommand _selectsource;
        private ICommand _mutiscan;
        private ICommand _mutiscanui;
        private ICommand _mutiscanduplex;
        private ICommand _scan;
        private ImGearPresentationPageDisplay _page;
        private ICommand _scanduplex;
        private ICommand _scanui;
        private Brush _imageBackColor;
        private OCREventArgs.OCRType ocrType;
        private IOCRText _ocrEngine;
        /// <summary>
        /// Static, so one copied region is shared by every instance of this view model in the
        /// process.
        /// </summary>
        private static byte[] _copiedImageRect;

        /// <summary>
        /// Public, but filled lazily by DoNothingCommand on its first read.
        /// </summary>
        public ICommand _donothing;
        
        private ICommand _prevpage;
        private ICommand _nextpage;
        private ICommand _firstPage;
        private ICommand _lastPage;
        private ICommand _gotoPage;

        private ICommand _fillPagesCommand;

        /// <summary>
        /// Nullable, so null is a third state separate from true and false.
        /// </summary>
        private Nullable<Boolean> _skipBrightness;
        private Nullable<Boolean> _skipDPI;
        #endregion Commands

        /// <summary>
        /// Runs the managed cleanup through Dispose(true), then GC.SuppressFinalize tells the
        /// runtime not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes any later call return immediately. With disposing true, the
        /// TWAIN object is disposed, the annotation page list is emptied and the page references
        /// are dropped. With false, only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                if (imGearTWAIN != null)
                    imGearTWAIN.Dispose();

                // The list is emptied, not set to null, so code that still holds it sees an empty
                // list.
                if (_artPages != null)
                    _artPages.Clear();

                imGearPage = null;
                _page = null;
            }

            disposed = true;
        }
	}
}

/*
 * Hosts the image viewer's page tools: printing a zoomed render, copying and cropping a region,
 * OCR, removing cover pages, switching annotation mode, and choosing the ImageGear mouse tool and
 * template for each kind of mark. Most actions work on the current page through `_pageNumber`,
 * which indexes both `_igWordDocument.Pages` and the parallel `_artPages` annotation layers, and
 * they act on the control returned by `GetImageHandle()`. Tool methods only set a mouse tool and
 * tag a template's `UserData`, so later code can tell marks apart by string. Results that leave
 * the view model go out as published events or `PropertyChanged` notifications.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Landmark.Application.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.OCR;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Orders;
using GenericMessageBoxButton = Landmark.Wpf.Client.GenericMessageBoxButton;
using GenericMessageBoxResult = Landmark.Wpf.Client.GenericMessageBoxResult;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.PDF;
using ImageGear.ART;
using ImageGear.Display;
using ImageGear.Recognition;
using ImageGear.Windows.Controls;
using System.Drawing;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Size = System.Drawing.Size;
using Path = System.IO.Path;
using SaveFormat = Landmark.Domain.MainModule.Entities.SaveFormat;
using Rectangle = System.Drawing.Rectangle;

#endregion

namespace Landmark.Wpf.Client.ImageViewer
{
    public partial class ViewModelImageViewer : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Receives a rendered image, prints it as a one-page document, then puts the real document
        /// back. The pages and current page number are captured before anything is closed, so the
        /// `finally` block can restore them even if loading or printing throws.
        /// </summary>
        public void ZoomAndPrintComplete(byte[] image)
        {
            var pageBytes = GetDocumentPages();
            var nPageNumber = _pageNumber;
            try
            {
                // The OCR selection is cleared before the document is swapped, because it belongs
                // to the page that is about to be replaced.
                DeleteOCRSelection();
                CloseDocument();
                LoadDocument(image, SelectedSaveFormat);
                NavigateToPage(0);
                PrintDocumentCurrentPage();
            }
            finally
            {
                // Restoration runs whether or not printing succeeded. Without it, the viewer would
                // be left showing the temporary print image.
                CloseDocument();
                LoadDocument(pageBytes, SelectedSaveFormat, false);
                NavigateToPage(nPageNumber);
            }
        }

        /// <summary>
        /// Stores the copied region bytes, which `ImageCopied` then reports as available.
        /// </summary>
        public void CopyImageRectToClipboardComplete(byte[] image)
        {
            try
            {
                DeleteOCRSelection();
                _copiedImageRect = image;
            }
            finally
            {
                // Raised in `finally`, so bindings re-read `ImageCopied` even when clearing the
                // OCR selection throws; in that case the stored bytes are unchanged.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ImageCopied)));
            }
        }

        /// <summary>
        /// True once any copy has completed, because `_copiedImageRect` is only assigned here and
        /// never reset in this code.
        /// </summary>
        public bool ImageCopied => _copiedImageRect != null;

        /// <summary>
        /// Swaps the current page for a burned-in version and publishes the crop request. The event
        /// carries the original page bytes, the new image, a 1-based page number and the annotation
        /// string. For example, on the third page of three, `_pageNumber` is 2, so the event gets
        /// page 3 and the last-page flag is true.
        /// </summary>
        public void CropImage(byte[] image)
        {
            // The page object and its annotation string are captured before the burn, because the
            // original page is removed from the collection below and its marks are cleared.
            var pageBeforeBurn = _igWordDocument.Pages[_pageNumber];
            var artPage = _artPages[_pageNumber];
            var annotations = GetAnnotations(artPage, false);

            var pageAfterBurn = GetBurnedInImagePage(_pageNumber, true);

            // When signature annotations are burned immediately, no annotation string is sent with
            // the event, since the marks are already part of the pixels.
            if (BurnSignatureAnnotationsImmediately)
                annotations = "";

            //remove the page before the burnedin page and insert the burned image

            _igWordDocument.Pages.Remove(pageBeforeBurn);
            // The burned page is inserted at the same index, so page order and `_pageNumber` stay
            // valid.
            _igWordDocument.Pages.Insert(_pageNumber, pageAfterBurn);

            // Marks are cleared from the annotation layer after the burn so they are not drawn
            // twice over the burned pixels.
            artPage.RemoveMarks();

            // The args object is disposed as soon as `Publish` returns, so subscribers must use
            // its data synchronously.
            using (var args = new AnnotateImageNoReplaceEventArgs(MyView.GUID, GetPageBytes(pageBeforeBurn), image, _pageNumber + 1, annotations, _igWordDocument.Pages.Count == _pageNumber + 1, ImageType))
            {
                GetEvent<Landmark.Wpf.Client.Events.AnnotateImageNoReplace>().Publish(args);
            }
        }

        /// <summary>
        /// Creates the OCR engine lazily, at most once per view model. Later calls keep the
        /// existing instance.
        /// </summary>
        private void SetOCREngine()
        {
            if (_ocrEngine == null)
            {
                string ocrEngineType = ConfigurationManager.AppSettings["ocrengine"] ?? "";

                int ocrEngineTypeConfigVal = 0;

                Int32.TryParse(ocrEngineType, out ocrEngineTypeConfigVal);

                ocrEngineTypeConfigVal = 2;

                switch (ocrEngineTypeConfigVal)
                {
                    case 1:
                        _ocrEngine = new MockOCR(); //just a mock OCR engine for test purposes
                        break;
                    case 2:
                        _ocrEngine = new TessAdaptorOCR();
                        break;
                    default:
                        _ocrEngine = new DrarivanOCREngine();
                        break;
                }
            }
        }

        /// <summary>
        /// Runs ImageGear recognition on one raster page and returns the recognized text. The
        /// engine writes its output to a random temp file, which is then read back and deleted.
        /// </summary>
        public string GetOCRText(ImGearRasterPage rasterPage)
        {
            string executablePath = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;

            string igBinPath = System.IO.Path.GetDirectoryName(executablePath);
            // If the fixed ImageGear Bin folder exists, it takes precedence over the running
            // assembly's directory as the location of the recognition binaries.
            if (System.IO.Directory.Exists(@"C:\Program Files (x86)\Drarivan\ImageGear.NET v19\Bin"))
                igBinPath = @"C:\Program Files (x86)\Drarivan\ImageGear.NET v19\Bin";
            ImGearRecognition ocrEngine = new ImGearRecognition(igBinPath, true);

            // The page is imported, preprocessed and recognized in that order; the output manager
            // can only write text for a page that has been recognized.
            ImGearRecPage recognitionPage = ocrEngine.ImportPage((ImGearPage)rasterPage);
            recognitionPage.Image.Preprocess();
            recognitionPage.Recognize();

            ocrEngine.OutputManager.CodePage = "Windows ANSI"; //output will contain code symbols for 0x80-0xFF
            ocrEngine.OutputManager.DirectTextFormat = ImGearRecDirectTextFormat.IG_RECOG_DIRECT_TEXT_LEGACY; //output in legacy mode

            // A random name under the temp path keeps concurrent calls from sharing a file. Any
            // existing file with that name is deleted first.
            string imageTextTmpFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            if (File.Exists(imageTextTmpFile))
            {
                File.Delete(imageTextTmpFile);
            }

            ocrEngine.OutputManager.WriteDirectText(recognitionPage, imageTextTmpFile);

            // The recognition page and engine are disposed before the file is read, because the
            // text is already on disk at this point.
            recognitionPage.Dispose();
            ocrEngine.Dispose();

            string strOCRText = File.ReadAllText(imageTextTmpFile);

            File.Delete(imageTextTmpFile);

            return strOCRText;
        }

        /// <summary>
        /// Concatenates OCR text for every page, following each page with three newlines as a
        /// separator. For two pages with text "A" and "B", the result is "A\n\n\nB\n\n\n". An empty
        /// document gives "".
        /// </summary>
        public string GetOCRDocumentText()
        {
            string strText;

            if (PageCount == 0) return "";

            string strTextDoc = "";

            for (int pageIndex = 0; pageIndex < PageCount; pageIndex++)
            {
                strText = GetOCRPageText(pageIndex);
                strTextDoc = strTextDoc + strText + "\n\n\n";
            }

            return strTextDoc;
        }

        public string GetOCRCurrentPageText()
        {
            return GetOCRPageText(_pageNumber);
        }

        /// <summary>
        /// Converts the page to bytes in the document's `SaveFormat` and hands them to
        /// `PerformOCRText`, so the text comes from the saved rendering of the page.
        /// </summary>
        public string GetOCRPageText(int page)
        {
            return PerformOCRText(GetByteArrayFromRasterPage((ImGearRasterPage)GetPage(page), this.SaveFormat));
        }

        /// <summary>
        /// Null-safe, so it returns 0 when no document or page collection is loaded. Loops in this
        /// class rely on that to skip work.
        /// </summary>
        public int PageCount => _igWordDocument?.Pages == null ? 0 : _igWordDocument.Pages.Count;

        /// <summary>
        /// Acts only when the cover page is turned off (`value` false): it moves to the first page
        /// and deletes it. A true value does nothing.
        /// </summary>
        public void CoverPage(bool value)
        {
            if (!value)
            {
                NavigateToPage(0);

                DeletePageImage(true);
            }
        }

        /// <summary>
        /// Same as `CoverPage`, but it removes the last page instead of the first.
        /// </summary>
        public void CoverPageLastPage(bool value)
        {
            if (!value)
            {
                LastDocumentPage();

                DeletePageImage(true);
            }
        }

        #region Annotations

        /// <summary>
        /// Built on first access and reused. It can execute only while `ImageLoaded` allows it.
        /// </summary>
        public ICommand AnnotateCommand
        {
            get
            {
                if (_annotate == null) _annotate = new DelegateCommand(ChangeAnnotateMode, ImageLoaded);
                return _annotate;
            }
        }

        public OrderView1 OrderView { get; set; }

        /// <summary>
        /// Toggles annotation mode after a series of gates: floating-stamp QC, save rights or an
        /// override, and document security. On the way out of annotation mode it asks what to do
        /// with unburned marks. Choosing Yes burns the current page and always leaves the mode,
        /// even if the mode was on.
        /// </summary>
        public void ChangeAnnotateMode()
        {
            // is this the image the user meant to do the change annotate mode on?  or was it just the last one shown.
            // need to check the OrderView that this image is on and if it is the last one shown then do it
            if (OrderView != null && OrderView.GetViewModelInstance() != null && OrderView.GetViewModelInstance().MyImageViewerView != null &&
                OrderView.GetViewModelInstance().MyImageViewerView.GUID == MyView.GUID)
            {
                // The QC block applies only when this viewer is the one its order view currently
                // shows, and some endorsement places its annotation on a "floating" page side.
                // Wizard step 2 is treated as Image QC here.
                if (Main.Endorsements.Any(t => t.PageSideToApplyAnnotation.NullSafeTrimToLower().Contains("floating")))
                {
                    if (OrderView.GetViewModelInstance().CurrentWizardStep == 2)
                    {
                        _messageBoxService.Show("You cannot change annotation mode during Image QC.",
                            "Cannot Change Annotation Mode");
                            return;
                    }
                }   
            }

            // Set while a toggle is in progress and cleared at the end of the full path. Other
            // code can read it to tell that annotation mode is changing.
            _cancelledChangeAnnotateMode = true;

            // Entering the mode needs document save rights, or document-save-security rights, or a
            // granted "Redact Document" override. Leaving the mode skips this check.
            if (!_annotateMode && !Main.DoesHavePermission(Document.SaveRights) && !Main.DoesHavePermission(RightConstants.DocumentSaveSecurity) && !ViewModelOverride.GetOverride("Redact Document", Document.SaveRights.ToString(), Main.Instance().LastOrderOpenedId))
            {
                return;
            }

            // A non-zero `DocSecurity` blocks the toggle in both directions unless security has
            // been overridden on the document.
            if (CurrentDocument != null && CurrentDocument.DocSecurity != 0 && !CurrentDocument.OverrideSecurity)
            {
                _messageBoxService.Show("You must override document security first before performing this action.", "Document Security not set to Normal");
                return;
            }

            var didBurn = false;

            // Prompts only when leaving the mode with unsaved marks. Cancel, or any unexpected
            // result, returns and leaves the mode and marks untouched.
            if (_annotateMode && ImageHasUnSavedAnnotations())
            {
                switch (_messageBoxService.Show(
                    "This Image has annotations that have not been saved(burned in) yet.\n\n Do you want to save those annotations?\n\nClick 'Yes' to save all annotations you have placed on the image.\n\nClick 'No' to remove all un-saved annotations.\n\nClick 'Cancel' to stay in Annotation Mode without saving or removing anything.", "Un-saved Annotations Detected",
                    GenericMessageBoxButton.YesNoCancel))
                {
                    case GenericMessageBoxResult.Yes:
                        didBurn = true;
                        BurnInPage(_pageNumber, false);
                        break;
                    case GenericMessageBoxResult.No:
                        // "No" strips non-margin-line marks from every page, then reloads the
                        // annotations from the first load and refreshes the display. The mode is
                        // toggled off below.
                        for (var i = 0; i < PageCount; i++)
                            RemoveMarks(_artPages[i]);
                        CompleteAnnotationLoadFromFirstLoad();
                        UpdateImageControlProperties2();
                        RefreshImageDisplay();
                        break;
                    case GenericMessageBoxResult.Cancel:
                    default:
                        return;
                }
            }

            // After a burn, the mode is forced off rather than toggled.
            if (didBurn)
                _annotateMode = false;
            else
                _annotateMode = !_annotateMode;

            // Leaving the mode restores the default mouse tool, so no annotation tool stays armed.
            if (!_annotateMode)
            {
                ResetImageHandleMouseTool();
            }

            // The image is reloaded for the new mode before bindings are notified, so the
            // visibility properties below match what is displayed.
            ReloadForAnnotations();

            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs("AnnotateMode"));
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs("NotAnnotateMode"));

            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs("FloatingVisible"));

            // Entering the mode starts with the selection tool, so existing marks can be picked
            // rather than new ones drawn.
            if (_annotateMode)
                SelectMarkMode();

            CheckToAddClerkStamp();

            _cancelledChangeAnnotateMode = false;
        }

        /// <summary>
        /// Re-applies the clerk stamp on entering annotation mode. This happens only for recorded
        /// documents when all annotations are stored, and only if the saved annotation string for
        /// the current page mentions "floatingStamp".
        /// </summary>
        private void CheckToAddClerkStamp()
        {
            if (_annotateMode && (Main.Instance().GetSettingValue.StoreAllAnnotations && CurrentDocument != null && CurrentDocument.IsRecorded()))
            {
                var annotations = CurrentDocument.GetAnnotations();
                // The count check guards against pages that have no stored annotation entry. For
                // example, with two entries and `_pageNumber` 2, nothing is applied.
                if (annotations.Count > _pageNumber && annotations[_pageNumber] != null && annotations[_pageNumber].Contains("floatingStamp"))
                {
                    TraceLogging.LogInfo("ChangeAnnote mode - applying clerk stamp");
                    ApplyClerkStamp();
                }
            }
        }

        private void ResetImageHandleMouseTool()
        {
            if (GetImageHandle() != null) GetImageHandle().MouseTool = _defaultMouseTool;
        }

        /// <summary>
        /// Removes every mark except those whose `UserData` is exactly "marginline". Margin lines
        /// therefore survive a "No" answer in `ChangeAnnotateMode`.
        /// </summary>
        private void RemoveMarks(ImGearARTPage page)
        {
            var markstoremove = new List<ImGearARTMark>();
            foreach (ImGearARTMark mark in page)
                if (Convert.ToString(mark.UserData) != "marginline")
                    markstoremove.Add(mark);
            page.RemoveMarks(new ArrayList(markstoremove));
        }

        /// <summary>
        /// Works on the current page. It converts the 0-based `PageNumber()` to the 1-based number
        /// that the overload expects.
        /// </summary>
        public void RemoveFloatingMarks(string type = "floatingStamp")
        {
            RemoveFloatingMarks((PageNumber() + 1), type);
        }

        /// <summary>
        /// Passes 1-based page numbers, removing the default "floatingStamp" marks from every page
        /// and refreshing the control after each page.
        /// </summary>
        public void RemoveFloatingMarksFromAllPages()
        {
            for (int i = 0; i < PageCount; i++)
            {
                RemoveFloatingMarks(i + 1);
                if (GetImageHandle() != null) GetImageHandle().Update();
            }
        }

        /// <summary>
        /// `pageNo` is 1-based and is mapped to `_artPages[pageNo - 1]`. Marks are removed when
        /// their `UserData` contains `type` as a substring, so "floatingStamp" also matches longer
        /// tags that include it.
        /// </summary>
        public void RemoveFloatingMarks(int pageNo, string type = "floatingStamp")
        {
            var markstoremove = new List<ImGearARTMark>();
            foreach (ImGearARTMark mark in _artPages[pageNo - 1])
                if (Convert.ToString(mark.UserData).Contains(type))
                    markstoremove.Add(mark);
            _artPages[pageNo - 1].RemoveMarks(new ArrayList(markstoremove));
        }

        public bool IsInAnnotateMode()
        {
            return _annotateMode;
        }

        /// <summary>
        /// Turns the mode off and notifies bindings without the checks, prompts or reload done by
        /// `ChangeAnnotateMode`.
        /// </summary>
        public void SetAnnotateModeOffFromPopupReturn()
        {
            _annotateMode = false;

            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs("AnnotateMode"));
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs("NotAnnotateMode"));

            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs("FloatingVisible"));
        }

        /// <summary>
        /// Returns WPF `Visibility` names as strings for XAML binding. `NotAnnotateMode` is always
        /// the opposite of this value.
        /// </summary>
        public string AnnotateMode => _annotateMode ? "Visible" : "Collapsed";

        public string NotAnnotateMode => !_annotateMode ? "Visible" : "Collapsed";

        public ICommand BurnInCommand
        {
            get
            {
                if (_burnin == null)
                    _burnin = new DelegateCommand(BurnIn, ImageLoaded);

                return _burnin;
            }
        }

        /// <summary>
        /// Each get creates a new command instance. Command properties that use
        /// `SimpleDelegateCommand` are not cached.
        /// </summary>
        public ICommand ZoomInCommand => new SimpleDelegateCommand(() => ZoomIn());

        public ICommand ZoomOutCommand => new SimpleDelegateCommand(() => ZoomOut());

        //Available zoom percentages

        public ICommand Zoom25Command => new SimpleDelegateCommand(() => ZoomValue(.25));

        public ICommand Zoom50Command => new SimpleDelegateCommand(() => ZoomValue(.50));

        public ICommand Zoom100Command => new SimpleDelegateCommand(() => ZoomValue(1));

        public ICommand Zoom200Command => new SimpleDelegateCommand(() => ZoomValue(2));

        public ICommand Zoom300Command => new SimpleDelegateCommand(() => ZoomValue(3));

        public ICommand Zoom400Command => new SimpleDelegateCommand(() => ZoomValue(4));

        public ICommand Zoom500Command => new SimpleDelegateCommand(() => ZoomValue(5));

        /// <summary>
        /// Sets a fixed zoom factor on both axes; for example, 2 displays at 200%. Both axes are
        /// fixed so the display keeps that factor instead of refitting, and then the arrow tool is
        /// selected.
        /// </summary>
        public void ZoomValue(double zoomCoef)
        {
            var zoomInfo = GetImageHandle().Display.GetZoomInfo(GetImageHandle());
            zoomInfo.Vertical.Value = zoomCoef;
            zoomInfo.Horizontal.Value = zoomCoef;
            zoomInfo.Vertical.Fixed = zoomInfo.Horizontal.Fixed = true;
            GetImageHandle().Display.UpdateZoomFrom(zoomInfo);
            GetImageHandle().Update();
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ARROW;
        }

        /// <summary>
        /// Only arms the zoom-in mouse tool. The zoom itself happens when the user clicks the
        /// image.
        /// </summary>
        public void ZoomIn()
        {
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ZOOMIN;
        }

        public void ZoomOut()
        {
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ZOOMOUT;
        }

        public ICommand ZoomRectCommand => new SimpleDelegateCommand(() => ZoomRectangle());

        public void ZoomRectangle()
        {
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ZOOMRECT;
        }

        public ICommand MagnifyCommand => new SimpleDelegateCommand(() => Magnify());

        public void Magnify()
        {
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ZOOMWINDOW;
        }

        public ICommand SelectMarkModeCommand => new SimpleDelegateCommand(() => SelectMarkMode());

        public void SelectMarkMode()
        {
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_SELECT;
        }

        public ICommand HandModeCommand => new SimpleDelegateCommand(() => HandMode());

        public void HandMode()
        {
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_HAND;
        }

        public ICommand ArrowModeCommand => new SimpleDelegateCommand(() => ArrowMode());

        public void ArrowMode()
        {
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ARROW;
        }

        public ICommand DecreaseTextFontCommand => new SimpleDelegateCommand(() => DecreaseTextFont());

        /// <summary>
        /// Shrinks the first selected text mark on the current page by 10 points, for example from
        /// 24 to 14. Other selected marks are left unchanged.
        /// </summary>
        public void DecreaseTextFont()
        {
            var artPage = _artPages[_pageNumber];
            foreach (ImGearARTMark artTextAnnMark in artPage)
            {
                if (artPage.MarkIsSelected(artTextAnnMark) &&
                    artTextAnnMark.Type == ImGearARTMarkTypes.IG_ART_TEXT_MARK)
                {
                    var textMarkEdit = (ImGearARTText) artTextAnnMark;
                    // The change applies to the mark object in place. `Update` redraws the control
                    // so the new size shows at once.
                    textMarkEdit.FontSize -= 10.0F;
                    GetImageHandle().Update();
                    break;
                }
            }
        }

        public ICommand IncreaseTextFontCommand => new SimpleDelegateCommand(() => IncreaseTextFont());

        public void IncreaseTextFont()
        {
            var artPage = _artPages[_pageNumber];
            foreach (ImGearARTMark artTextAnnMark in artPage)
            {
                if (artPage.MarkIsSelected(artTextAnnMark) &&
                    artTextAnnMark.Type == ImGearARTMarkTypes.IG_ART_TEXT_MARK)
                {
                    var textMarkEdit = (ImGearARTText) artTextAnnMark;
                    textMarkEdit.FontSize += 10.0F;
                    GetImageHandle().Update();
                    break;
                }
            }
        }

        public ICommand EditTextCommand => new SimpleDelegateCommand(() => EditText());

        /// <summary>
        /// Asks for new text for the first selected text mark on the current page, using the
        /// current text as the default.
        /// </summary>
        public void EditText()
        {
            var artPage = _artPages[_pageNumber];
            foreach (ImGearARTMark artTextAnnMark in artPage)
            {
                if (artPage.MarkIsSelected(artTextAnnMark) &&
                    artTextAnnMark.Type == ImGearARTMarkTypes.IG_ART_TEXT_MARK)
                {
                    var textMarkEdit = (ImGearARTText) artTextAnnMark;
                    var modifiedText = Main.InputBox("Enter New Text", "Change Text", textMarkEdit.Text, null);
                    // An empty answer is treated as a cancel and leaves the text unchanged.
                    if (modifiedText.IsEmpty()) return;
                    textMarkEdit.Text = modifiedText;
                    GetImageHandle().Update();
                    break;
                }
            }
        }

        public ICommand StampUpdateCommand => new SimpleDelegateCommand(() => StampUpdate());

        /// <summary>
        /// Publishes a stamp-update request for this view when the first selected image mark is
        /// found. Nothing is published if no image mark is selected.
        /// </summary>
        private void StampUpdate()
        {
            var artPage = _artPages[_pageNumber];
            foreach (ImGearARTMark artTextAnnMark in artPage)
            {
                if (artPage.MarkIsSelected(artTextAnnMark) &&
                    artTextAnnMark.Type == ImGearARTMarkTypes.IG_ART_IMAGE_MARK)
                {
                    var imageMarkEdit = (ImGearARTImage) artTextAnnMark;
                    GetEvent<Landmark.Wpf.Client.Events.UpdateStampImage>().Publish(new UpdateStampImageEventArgs(MyView.GUID));
                    break;
                }
            }
        }

        public ICommand ChangeTextColorCommand => new SimpleDelegateCommand(() => ChangeTextColor());

        /// <summary>
        /// Opens a color dialog for each selected text mark on the current page. If any chosen
        /// color is neither black nor white, the save format is switched to TIFF.
        /// </summary>
        public void ChangeTextColor()
        {
            var artPage = _artPages[_pageNumber];
            var hasNonStandardColor = false;
            // When the format is already TIFF, no switch is needed, so the color check below is
            // skipped.
            var isOCRFormat = SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.Tiff;
            foreach (ImGearARTMark mark in artPage)
            {
                if (artPage.MarkIsSelected(mark) && mark.Type == ImGearARTMarkTypes.IG_ART_TEXT_MARK)
                {
                    var textMarkEdit = (ImGearARTText) mark;

                    var bgrQuad = textMarkEdit.TextColor;
                    var col = System.Drawing.Color.FromArgb(bgrQuad.Red, bgrQuad.Green, bgrQuad.Blue);

                    var newColor = GetColor(col);
                    // A cancelled dialog returns an empty color, so that mark keeps its color and
                    // the loop moves on to the next selected mark.
                    if (newColor.IsEmpty) continue;
                    textMarkEdit.TextColor = new ImGearRGBQuad(newColor.R, newColor.G, newColor.B);

                    GetImageHandle().Update();

                    if (!isOCRFormat && newColor != System.Drawing.Color.Black && newColor != System.Drawing.Color.White)
                        hasNonStandardColor = true;
                }
            }

            if (hasNonStandardColor)
                SelectFormat(Landmark.Domain.MainModule.Entities.SaveFormat.Tiff);
        }

        /// <summary>
        /// Returns the chosen color, or an empty `Color` (`IsEmpty` true) if the dialog is not
        /// confirmed with OK.
        /// </summary>
        public System.Drawing.Color GetColor(System.Drawing.Color color)
        {
            var col = new System.Drawing.Color();

            using (var cdlg = new ColorDialog())
            {
                cdlg.Color = color;
                if (cdlg.ShowDialog() == DialogResult.OK)
                {
                    col = cdlg.Color;
                }
            }

            return col;
        }

        public ICommand ChangeTextFontCommand => new SimpleDelegateCommand(() => ChangeTextFont());

        /// <summary>
        /// Maps the mark's ImageGear style to a GDI+ `FontStyle`, shows the font dialog, then maps
        /// the chosen font back onto the first selected text mark. A cancelled dialog returns
        /// without changes.
        /// </summary>
        public void ChangeTextFont()
        {
            var artPage = _artPages[_pageNumber];
            foreach (ImGearARTMark artTextAnnMark in artPage)
            {
                if (artPage.MarkIsSelected(artTextAnnMark) &&
                    artTextAnnMark.Type == ImGearARTMarkTypes.IG_ART_TEXT_MARK)
                {
                    var textMarkEdit = (ImGearARTText) artTextAnnMark;

                    //change font
                    var newFontStyle = FontStyle.Regular;
                    // Only single styles are mapped. Any other ImageGear value falls back to
                    // `Regular` for the dialog.
                    switch (textMarkEdit.FontStyleART)
                    {
                        case ImGearARTFontStyles.IG_ART_FONT_STYLE_BOLD:
                            newFontStyle = FontStyle.Bold;
                            break;
                        case ImGearARTFontStyles.IG_ART_FONT_STYLE_ITALIC:

                            newFontStyle = FontStyle.Italic;
                            break;
                        case ImGearARTFontStyles.IG_ART_FONT_STYLE_NORMAL:

                            newFontStyle = FontStyle.Regular;
                            break;
                        case ImGearARTFontStyles.IG_ART_FONT_STYLE_STRIKEOUT:

                            newFontStyle = FontStyle.Strikeout;
                            break;
                        case ImGearARTFontStyles.IG_ART_FONT_STYLE_UNDERLINE:

                            newFontStyle = FontStyle.Underline;
                            break;
                    }

                    var currentFont = new Font(textMarkEdit.FontName, textMarkEdit.FontSize, newFontStyle);
                    var newFont = GetFont(currentFont);
                    if (newFont == null) return;
                    //Setting Text
                    textMarkEdit.FontName = newFont.Name;
                    textMarkEdit.FontSize = newFont.Size;
                    //Setting Style
                    switch (newFont.Style)
                    {
                        // A combined style such as Bold|Italic matches no case, so the mark keeps
                        // its previous ImageGear style while its name and size still change.
                        case FontStyle.Bold:
                            textMarkEdit.FontStyleART = ImGearARTFontStyles.IG_ART_FONT_STYLE_BOLD;
                            break;
                        case FontStyle.Italic:
                            textMarkEdit.FontStyleART = ImGearARTFontStyles.IG_ART_FONT_STYLE_ITALIC;
                            break;
                        case FontStyle.Regular:
                            textMarkEdit.FontStyleART = ImGearARTFontStyles.IG_ART_FONT_STYLE_NORMAL;
                            break;
                        case FontStyle.Strikeout:
                            textMarkEdit.FontStyleART = ImGearARTFontStyles.IG_ART_FONT_STYLE_STRIKEOUT;
                            break;
                        case FontStyle.Underline:
                            textMarkEdit.FontStyleART = ImGearARTFontStyles.IG_ART_FONT_STYLE_UNDERLINE;
                            break;
                    }

                    GetImageHandle().Update();
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the chosen font, or null if the dialog is not confirmed with OK. A null argument
        /// leaves the dialog's default font in place.
        /// </summary>
        public Font GetFont(Font font)
        {
            var fontDialog = new FontDialog();
            if (font != null)  fontDialog.Font = font; 
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                return fontDialog.Font;
            }

            return null;
        }

        public Font GetFont()
        {
            return GetFont(null);
        }

        public ICommand LChipCommand => new SimpleDelegateCommand(() => LChip());

        /// <summary>
        /// Arms the point annotation tool and tags new points with "lchip_pt". The tag is how later
        /// code identifies what kind of point was placed.
        /// </summary>
        private void LChip()
        {
            GetImageHandle().MouseToolSettings.Annotation.Templates.Point.UserData = "lchip_pt";
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ANNOTATION_POINT; //make in point mode
        }

        public ICommand TransferTaxCommand => new SimpleDelegateCommand(() => TransferTax());

        private void TransferTax()
        {
            GetImageHandle().MouseToolSettings.Annotation.Templates.Point.UserData = "transfertax_pt";
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ANNOTATION_POINT; //make in point mode
        }

        public ICommand SignaturePadCommand => new SimpleDelegateCommand(SignaturePad);

        public ICommand SignatureCommand => new SimpleDelegateCommand(() => Signature());

        private void SignaturePad()
        {
            GetImageHandle().MouseToolSettings.Annotation.Templates.Point.UserData = "signaturepad_pt";
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ANNOTATION_POINT; //make in point mode
        }

        public void Signature()
        {
            Signature("");
        }

        /// <summary>
        /// Stores the signature name for the next point placement, then arms the point tool with
        /// the "signature_pt" tag. `Signature()` passes "" as the name.
        /// </summary>
        public void Signature(string sig)
        {
            _sigFile = sig;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Point.UserData = "signature_pt";
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ANNOTATION_POINT; //make in point mode
        }

        /// <summary>
        /// Built on first access from the files named "*.signature.bmp" in the assembly's folder,
        /// then cached. For "abc.signature.bmp", dropping the 14-character ".signature.bmp" suffix
        /// leaves "abc".
        /// </summary>
        public List<string> SignatureFiles
        {
            get
            {
                if (_signatureFiles == null)
                {
                    _signatureFiles = new List<string>();
                    var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    // A trailing backslash is added so the folder path ends in a separator before
                    // it is searched.
                    if (!path.EndsWith("\\")) path = path + "\\";
                    var filePaths = Directory.GetFiles(path, "*.signature.bmp", SearchOption.TopDirectoryOnly);
                    foreach (var filePath in filePaths)
                    {
                        var name = new FileInfo(filePath).Name.NullSafeTrim();
                        _signatureFiles.Add(name.Left(name.Length - 14));
                    }
                }

                return _signatureFiles;
            }
        }

        public ICommand BlackOutCommand => new SimpleDelegateCommand(() => BlankOut());

        /// <summary>
        /// Arms the rectangle tool for opaque black boxes tagged "blackout". When only text
        /// annotations are allowed, it first needs save rights or a granted "Redact Document"
        /// override.
        /// </summary>
        public void BlankOut()
        {
            if (TextOnlyAnnotations && !Main.DoesHavePermission(Document.SaveRights))
            {
                if (!ViewModelOverride.GetOverride("Redact Document", Document.SaveRights.ToString(), Main.Instance().LastOrderOpenedId))
                {
                    return;
                }
            }

            // A purple stroke style is used for the selection outline, so a selected box stands
            // out from its black fill.
            var purple = System.Windows.Media.Color.FromRgb(100, 45, 175);
            System.Windows.Media.Brush brush = new SolidColorBrush(purple);
            Style st = new Style(typeof(System.Windows.Shapes.Rectangle));
            Setter setter = new Setter(Shape.StrokeProperty, brush);
            st.Setters.Add(setter);

            GetImageHandle().MouseToolSettings.Annotation.SelectionStyle = st;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.UserData =
                "blackout"; //We are tagging the mark with a given string
            // Fill and border use the same black at opacity 255, so the box fully hides what lies
            // under it.
            var marked = new ImGearRGBQuad(0, 0, 0);

            var fillColor = marked;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.FillColor = fillColor;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Opacity = 255;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Border.Color = fillColor;
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ANNOTATION_RECT; //make in rectangle mode
        }

        public ICommand WhiteOutCommand => new SimpleDelegateCommand(() => WhiteOut());

        /// <summary>
        /// Same as `BlankOut`, but with white fill and border and the "whiteout" tag, so the box
        /// blanks the area to the page background.
        /// </summary>
        public void WhiteOut()
        {
            if (TextOnlyAnnotations && !Main.DoesHavePermission(Document.SaveRights))
            {
                if (!ViewModelOverride.GetOverride("Redact Document", Document.SaveRights.ToString(), Main.Instance().LastOrderOpenedId))
                {
                    return;
                }
            }

            var purple = System.Windows.Media.Color.FromRgb(100, 45, 175);
            System.Windows.Media.Brush brush = new SolidColorBrush(purple);
            Style st = new Style(typeof(System.Windows.Shapes.Rectangle));
            Setter setter = new Setter(Shape.StrokeProperty, brush);
            st.Setters.Add(setter);

            GetImageHandle().MouseToolSettings.Annotation.SelectionStyle = st;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.UserData =
                "whiteout"; //We are tagging the mark with a given string
            var notMarked = new ImGearRGBQuad(255, 255, 255);

            var fillColor = notMarked;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.FillColor = fillColor;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Opacity = 255;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Border.Color = fillColor;
            GetImageHandle().MouseTool = ImGearMouseTool.IG_VMT_ANNOTATION_RECT; //make in rectangle mode
        }

        /// <summary>
        /// Each get creates a new command that calls `TextAnn`.
        /// </summary>
        public ICommand TextAnnCommand => new SimpleDelegateCommand(() => TextAnn());

        #endregion
    }
}

/*
 * Manages the annotation layer that sits over each page of the image viewer: creating text, stamp,
 * ruler and red margin-guide marks, serializing marks to per-page XML and rebuilding them from it,
 * and burning marks permanently into the page raster. Marks live in _artPages, one ART page per
 * document page, and each is tagged through UserData with a lowercase type string such as "text",
 * "blackout" or "marginline". That tag is what the load, save, unsaved-change and margin-toggle
 * code match on. Burning in swaps the page in _igWordDocument for a flattened copy, clears its
 * marks and publishes an event with the before and after page bytes and the stamp XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using Landmark.Wpf.Client.ViewModel;
using ImageGear.Display;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Reporting.WinForms;
using Microsoft.VisualBasic;
using System.ComponentModel;
using ImageGear.Core;
using ImageGear.Windows.Controls;
using ImageGear.Processing;
using Landmark.Wpf.Client.Events;
using ImageGear.ART;
using System.Windows.Input;
using ImageGear.Formats;
using System.ServiceModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Imaging;

namespace Landmark.Wpf.Client.ImageViewer
{
    public partial class ViewModelImageViewer : INotifyPropertyChanged, IDisposable
    {
        #region Annotation Stuff



        /// <summary>
        /// Prepares the text annotation template with white border and fill, black text and full
        /// opacity (255), then arms the text mouse tool, so the next drag on the image creates a
        /// text mark. The "text" tag matches the case LoadAnnotations rebuilds and GetAnnotations
        /// saves.
        /// </summary>
        public void TextAnn()
        {
            IImGearRGBQuad white = new ImGearRGBQuad(255, 255, 255);
            IImGearRGBQuad black = new ImGearRGBQuad(0, 0, 0);

            GetImageHandle().MouseToolSettings.Annotation.Templates.Text.Border.Color = white;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Text.FillColor = white;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Text.TextColor = black;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Text.Opacity = 255;

            GetImageHandle().MouseToolSettings.Annotation.Templates.Text.UserData = "text";
            GetImageHandle().MouseTool = ImGearMouseToolConstants.ImGearMouseToolTextAnnotation;
        }



        public void RezieImageForStamp()
        {
            // Builds a white 3-channel, 8-bit pixel and converts it to RGB 8-8-8 for
            // TheImage.Page, so it can serve as the fill colour for the area the resize adds.
            var pixel = new ImGearPixel(3, 8);
            pixel[0] = 255;
            pixel[1] = 255;
            pixel[2] = 255;
            var newpixel = pixel.Clone();
            ImGearRasterProcessing.ConvertPixelFormat(newpixel,
                    new ImGearColorSpace(ImGearColorSpaceIDs.ImGearColorSpaceIDsRGB),
                    new int[] { 8, 8, 8 }, null, TheImage.Page);
            // The canvas grows by 111 pixels in height, with 0 and heightInc passed as the
            // placement offsets; for a 2550 x 3300 page the result is 2550 x 3411. The viewer's
            // page is then reassigned so the display shows the resized raster.
            const int heightInc = 111;
            ImGearProcessing.ResizeCanvas(TheImage.Page,
                                    TheImage.Page.DIB.Width,
                                    TheImage.Page.DIB.Height + heightInc,
                                    0, heightInc, newpixel);

            GetImageHandle().Page = TheImage.Page;
        }

        /// <summary>
        /// Switches the mouse to selecting and moving existing marks instead of drawing new ones.
        /// </summary>
        public void SetSelectMarkMode()
        {
            GetImageHandle().MouseTool = ImGearMouseToolConstants.ImGearMouseToolMarkSelect;
        }

        /// <summary>
        /// Targets the page currently shown; PageNumber() is offset by one because the overload
        /// below takes a 1-based page number.
        /// </summary>
        public void AddFloatingStamp(byte[] image, int width, int height, int x, int y, int orientation, string endorsementType = "floatingStamp", string customStampCode = null)
        {
            AddFloatingStamp(image, width, height, x, y, orientation, PageNumber() + 1, endorsementType, customStampCode);
        }

        /// <summary>
        /// Adds an image stamp to a 1-based page, selects it and switches to the select tool so the
        /// user can place it at once. Negative x or y are measured from the right or bottom edge of
        /// TheImage.Page: with width 2550, x = -50 and a stamp 200 wide, the left edge is 2550 - 50
        /// - 200 = 2300.
        /// </summary>
        public void AddFloatingStamp(byte[] image, int width, int height, int x, int y, int orientation, int pageNumber, string endorsementType = "floatingStamp", string customStampCode = null, bool removeOldStamp = false)
        {
            // The ART image is built from a file path, so the bytes are written to a random temp
            // file that exists only for this call and is deleted in finally even when a step
            // throws.
            var filename = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                File.WriteAllBytes(filename, image);
                var rectangle = new ImGearRectangle(x < 0 ? TheImage.Page.DIB.Width + x - width : x, y < 0 ? TheImage.Page.DIB.Height + y - height : y, width, height);
                ImGearARTPage artPage = _artPages[pageNumber - 1];
                var artImage = new ImGearARTImage(rectangle, filename);
                artImage.Orientation = (ImGearOrientationModes)(orientation);

                // The stamp type and optional custom code are joined with "|", for example
                // "floatingStamp|A1"; with a blank code the tag is the type alone.
                var newUserData = endorsementType;
                if (!string.IsNullOrWhiteSpace(customStampCode))
                    newUserData += "|" + customStampCode;

                artImage.UserData = newUserData;
                int artId = artPage.AddMark(artImage, ImGearARTCoordinatesType.ImGearARTCoordinatesImage);
                artPage.MarkSelect(artId, true);
                GetImageHandle().MouseTool = ImGearMouseToolConstants.ImGearMouseToolMarkSelect;
                RefreshImageDisplay();
            }
            finally
            {
                //Clean it up
                if(File.Exists(filename))
                    File.Delete(filename); 
            }
        }
        /// <summary>
        /// Picks the subsequent-pages margin settings when a page other than the first is shown and
        /// those settings are not empty, otherwise the default ones; the button shows only when the
        /// chosen settings are non-empty. AddMarginLine chooses the same way.
        /// </summary>
        public Visibility ShowAddMarginLine
        {
            get
            {
                var def = Main.Instance().GetSettingValue.OutOfTopMarginInches;
                var other =
                    Main.Instance().GetSettingValue.OutOfTopMarginInchesSubsequentPages;
                var marginSettings = _pagenumber > 0 && !other.Empty ? other : def;
                return (!marginSettings.Empty) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Advanced options stay hidden whenever deskew is hidden, whatever the
        /// ShowAdvancedImageOptions setting says.
        /// </summary>
        public Visibility ShowAdvancedOptions
        {
            get
            {
                if (DeskewVisibility == Visibility.Collapsed)
                    return Visibility.Collapsed;
                return Main.Instance().GetSettingValue.ShowAdvancedImageOptions ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// A new DelegateCommand is created on each read of this property.
        /// </summary>
        public ICommand AddMarginLineCommand
        {
            get
            {
                return new DelegateCommand(AddMarginLine);
            }
        }
        /// <summary>
        /// Toggles margin guides on the current page: if guides exist they are removed, otherwise
        /// they are drawn.
        /// </summary>
        public void AddMarginLine()
        {
            AddMarginLine(_pagenumber);
        }
        /// <summary>
        /// Draws red guides for each non-zero margin. Unless alwaysAdd is true, a successful
        /// DeleteMarginLine means guides were shown, so the call ends there and acts as a toggle.
        /// </summary>
        public void AddMarginLine(int pageNumber, bool alwaysAdd = false)
        {
            if (!alwaysAdd && DeleteMarginLine())
                return;

            if (_artPages == null || _artPages.Count <= _pagenumber || imGearPage == null)
                return;
            ImGearARTPage artPage = _artPages[pageNumber];
            // The page resolution is copied and converted to inches, so the rounded ratios below
            // are dots per inch; a resolution that rounds to 0 falls back to 300 dpi.
            var res = new ImGearResolution(imGearPage.DIB.ImageResolution.XNumerator, imGearPage.DIB.ImageResolution.XDenominator, imGearPage.DIB.ImageResolution.YNumerator, imGearPage.DIB.ImageResolution.YDenominator, imGearPage.DIB.ImageResolution.Units);
            res.ConvertUnits(ImGearResolutionUnits.ImGearResolutionUnitsInches);
            var xres = (int)Math.Round((double)res.XNumerator / (double)res.XDenominator);
            var yres = (int)Math.Round((double)res.YNumerator / (double)res.YDenominator);
            if (xres == 0)
                xres = 300;
            if (yres == 0)
                yres = 300;

            var def = Main.Instance().GetSettingValue.OutOfTopMarginInches;
            var other =
                Main.Instance().GetSettingValue.OutOfTopMarginInchesSubsequentPages;
            var marginSettings = pageNumber > 0 && !other.Empty ? other : def;

            // Margins multiply by dpi to give pixel offsets: at 300 dpi on a 3300-pixel-high page,
            // a top margin of 1 puts a line at y = 300 and a bottom margin of 1 puts one at y =
            // 3000. Left and right margins are placed the same way using the width.
            if (marginSettings.Top > 0)
                AddMarginLine(artPage, 0, marginSettings.Top * yres);

            if (marginSettings.Bottom > 0)
                AddMarginLine(artPage, 0, imGearPage.DIB.Height - (marginSettings.Bottom * yres));

            if (marginSettings.Left > 0)
                AddMarginLine(artPage, marginSettings.Left * xres, 0);

            if (marginSettings.Right > 0)
                AddMarginLine(artPage, imGearPage.DIB.Width - (marginSettings.Right * xres), 0);

            RefreshImageDisplay();
        }

        /// <summary>
        /// A zero coordinate chooses the direction. marginX = 0 draws a horizontal line from (0,
        /// marginY) to (page width, marginY), and marginY = 0 draws a vertical line from (marginX,
        /// 0) to (marginX, page height).
        /// </summary>
        private void AddMarginLine(ImGearARTPage artPage, int marginX, int marginY)
        {
            var line = new ImGearARTLine(
                new ImGearPoint(marginX, marginY),
                new ImGearPoint(marginX == 0 ? imGearPage.DIB.Width : marginX, marginY == 0 ? imGearPage.DIB.Height : marginY),
                new ImGearRGBQuad(0xff, 0, 0));
            // The "marginline" tag lets DeleteMarginLine find these guides, and lets saving,
            // loading and the unsaved-change check ignore them.
            line.UserData = "marginline";
            artPage.AddMark(line, ImGearARTCoordinatesType.ImGearARTCoordinatesImage);
        }

        /// <summary>
        /// Removes every margin guide from the current page and reports whether any existed, which
        /// AddMarginLine uses to decide between removing and drawing guides.
        /// </summary>
        public bool DeleteMarginLine()
        {
            bool deleted = false;
            if (_artPages == null || _artPages.Count <= _pagenumber || _pageNumber < 0)
                return false;
            ImGearARTPage artPage = _artPages[_pageNumber];
            // Matches are collected first and removed in one call afterwards, so the page is not
            // changed while its marks are being enumerated.
            var rem = new List<ImGearARTMark>();
            foreach (ImGearARTMark artMark in artPage)
            {
                if ((artMark.UserData?.ToString() ?? "") == "marginline")
                {
                    rem.Add(artMark);
                    deleted = true;
                }
            }
            // The display is refreshed only when something was actually removed.
            if (deleted)
            {
                artPage.RemoveMarks(new ArrayList(rem));
                GetImageHandle().Update();
            }
            return deleted;
        }


        /// <summary>
        /// Places a selected, red inch ruler on a 1-based page. It runs from (0, 3) to (width,
        /// (int)(width / 8.5) * 3); for a 2550-pixel-wide page that is 2550 / 8.5 = 300, so the end
        /// point is (2550, 900).
        /// </summary>
        public void AddRuler(int pageNumber)
        {
            var from = new ImGearPoint(0, 3);
            var w = GetImageHandle().Page.DIB.Width;
            var to = new ImGearPoint(GetImageHandle().Page.DIB.Width, (int)(w / 8.5) * 3);
            var color = new ImGearRGBQuad(0xff, 0, 0);
            var resolutionOfTheImage = new ImGearResolution(GetImageHandle().Page.DIB.ImageResolution.XNumerator, GetImageHandle().Page.DIB.ImageResolution.XDenominator, GetImageHandle().Page.DIB.ImageResolution.YNumerator, GetImageHandle().Page.DIB.ImageResolution.YDenominator, GetImageHandle().Page.DIB.ImageResolution.Units);
            var ruler = new ImGearARTRuler(from, to, color, resolutionOfTheImage);
            resolutionOfTheImage.ConvertUnits(ImGearResolutionUnits.ImGearResolutionUnitsInches);
            // The aspect denominators are the inch-converted dpi and the numerators are 1, so one
            // labelled unit spans one inch of pixels; at 300 dpi, 300 pixels read as one unit of
            // "%d in".
            ruler.AspectDenominatorX = (int)Math.Round((double)resolutionOfTheImage.XNumerator / (double)resolutionOfTheImage.XDenominator);
            ruler.AspectDenominatorY = (int)Math.Round((double)resolutionOfTheImage.YNumerator / (double)resolutionOfTheImage.YDenominator);
            ruler.AspectNumeratorX = 1;
            ruler.AspectNumeratorY = 1;
            ruler.Label = "%d in";
            ImGearARTPage artPage = _artPages[pageNumber - 1];
            int artId = artPage.AddMark(ruler, ImGearARTCoordinatesType.ImGearARTCoordinatesImage);
            artPage.MarkSelect(artId, true);
            GetImageHandle().MouseTool = ImGearMouseToolConstants.ImGearMouseToolMarkSelect;
            RefreshImageDisplay();
        }

        /// <summary>
        /// Takes a 1-based page number and returns null while no ART pages have been created.
        /// </summary>
        public ImGearARTPage GetArtPage(int pageNumber)
        {
            if (_artPages == null)
                return null;
            return _artPages[pageNumber - 1];
        }

        private void NewStamp()
        {
            Image head = Image.FromFile(@"orig.jpg");
            Bitmap Img = new Bitmap(head.Width, head.Height + 50);
            Graphics g = Graphics.FromImage(Img);
            g.DrawImageUnscaled(head, 0, 50);
            g.DrawString("this is the added text", System.Drawing.SystemFonts.DefaultFont, Brushes.Black, new RectangleF(0.0f, 0.0f, head.Width, 50.0f));
            Img.Save("newImg.jpg");
        }
        public void AddClerkStamp(string text, int width, int height)
        {
            this.GetEvent<DocumentImageChanged>().Publish(new DocumentImageChangedEventArgs(MyView.GUID, (int)ImageType, _pageNumber + 1, SelectImageAction.Replace, GetPageBytes(_pageNumber + 1), true, false, false, SelectedSaveFormat, false));
            NavigateToPage(_pageNumber, false);
        }

        /// <summary>
        /// Builds reduction options for a method. Bitonal and diffusion use a threshold of 128, the
        /// middle of the 0-255 range; every other method, including Custom, returns the options
        /// unchanged.
        /// </summary>
        public ImGearReductionOptions getReductionOptions(ImGearReductionMethods reductionMethod)
        {
            ImGearReductionOptions reductionOptions = new ImGearReductionOptions();

            switch (reductionMethod)
            {
                case ImGearReductionMethods.ImGearReductionCustom:
                    break;
                case ImGearReductionMethods.ImGearReductionBitonal:
                    reductionOptions.Bitonal.Threshold = 128;
                    reductionOptions.Bitonal.Mode = ImGearBitonalReductionModes.ImGearBitonalReductionThreshold;
                    break;
                case ImGearReductionMethods.ImGearReductionDiffusion:
                    reductionOptions.Diffuse.Threshold = 128;
                    break;
                case ImGearReductionMethods.ImGearReductionAdaptiveColor:
                    break;
                default:
                    break;
            }
            return reductionOptions;
        }

        /// <summary>
        /// Reduces the page in place to 1 bit per pixel in a bitonal white-is-zero colour space,
        /// using the Custom method and therefore unmodified reduction options.
        /// </summary>
        public void ChangeColorDepth(ImGearRasterPage page)
        {
            var reductionMethod = ImGearReductionMethods.ImGearReductionCustom;
            int[] blackAndWhite = new[] { 1 };
            ImGearRasterProcessing.Reduce(
                page,
                new ImGearColorSpace(ImGearColorSpaceIDs.ImGearColorSpaceIDsBitonalWhiteIsZero),
                blackAndWhite, reductionMethod, getReductionOptions(reductionMethod));
        }

        public void ScrollToTop()
        {
            if (MyView != null)
                MyView.ScrollToTop();
        }

        /// <summary>
        /// Burns marks into pages. A page of -1 means the current page and -2 means every page: -2
        /// becomes -1, which the loop treats as all pages. Without final-post status or the
        /// annotate permission, the marks are discarded and the stored annotations are loaded
        /// again. BurningInPages stays true for the whole call and is cleared in finally.
        /// </summary>
        public void BurnInAllPages(bool isFinalPost = false, int page = -1)
        {
            try
            {
                BurningInPages = true;
                // The page being viewed is remembered so the viewer can return to it after burning
                // replaces page objects.
                int lastPage = _pageNumber;
                if (page == -1)
                    page = _pagenumber;
                if (page == -2) //FilingComplete
                    page = -1;
                DeleteOCRSelectionWithOutUpdate();
                if (isFinalPost ||
            HasPermission(RightConstants.CanApplyAnnotationsToImage, RightConstants.CanEditImageForCurrentDocument, "Annotate Image"))
                {
                    for (int p = 0; p < PageCount; p++)
                    {
                        // Skips every page except the chosen one, unless page is -1, in which case
                        // each page is burned.
                        if (p != page && !(page == -1)) continue; //only process one page
                        BurnInPage(p, isFinalPost);
                    }
                }
                else
                {
                    for (int p = 0; p < PageCount; p++)
                        RemoveMarks(_artPages[p]);
                    CompleteAnnotationLoadFromFirstLoad();
                }

                // Leaving annotate mode changes what FloatingVisible reports, so binders are told
                // to read it again.
                _annotateMode = false;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("FloatingVisible"));
                }
                ResetImageHandleMouseTool();
                NavigateToPage(lastPage, false);
                ScrollToTop();
            }
            finally
            {
                BurningInPages = false;
            }
        }
        /// <summary>
        /// Returns true as soon as any page holds a mark that is not a margin guide; guides alone
        /// never count as unsaved work. The OCR selection is removed before the scan, so the scan
        /// sees the pages without it.
        /// </summary>
        public bool ImageHasUnSavedAnnotations()
        {
            DeleteOCRSelectionWithOutUpdate();
            for (int p = 0; p < PageCount; p++)
            {
                if (_artPages[p].MarkCount > 0)
                {
                    foreach (ImGearARTMark artMark in _artPages[p])
                    {
                        if (Convert.ToString(artMark.UserData) != "marginline")
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Flattens the marks of one 0-based page into its raster and publishes the before and
        /// after bytes with the annotation XML. The event's last-page flag is true when this is the
        /// final page of the document.
        /// </summary>
        public void BurnInPage(int pageNumber, bool isFinalPost = false)
        {
            try
            {
                BurningInPages = true;
                ImGearPage imGearPage = _igWordDocument.Pages[pageNumber];
                ImGearARTPage artPage = _artPages[pageNumber];
                // With no marks left but MarksChanged set, for example after every mark was
                // deleted, the event is still sent so the change is recorded. The same bytes go in
                // as both before and after, with no stamp XML.
                if (artPage.MarkCount == 0)
                {
                    if (artPage.MarksChanged)
                    {
                        var newPage = GetPageBytes(imGearPage);
                        using (
                            var after =
                                new AnnotateImageNoReplaceEventArgs(
                                    MyView.GUID, newPage, newPage,
                                    pageNumber + 1,
                                    null,
                                    _igWordDocument.Pages.Count == pageNumber + 1, ImageType))
                        {
                            this.GetEvent<AnnotateImageNoReplace>().Publish(after);
                        }
                    }

                    return;
                }
                // The first pass ignores the recorded-document check so that floating stamps are
                // always caught. Without a "float" match the XML is rebuilt through the normal
                // check, which yields an empty string when the document is recorded and not every
                // annotation is stored.
                string annotatonStamp = GetAnnotations(artPage, true);
                if (!annotatonStamp.Contains("float"))
                    annotatonStamp = GetAnnotations(artPage);
                ImGearPage burned = GetBurnedInImagePage(pageNumber, isFinalPost);
                if (BurnSignatureAnnotationsImmediately) //Bug# 8952 need to burn in signature floats as well
                    annotatonStamp = ""; //clear out the signatures since we are burning them in.

                // The flattened page replaces the original at the same index. The original object
                // is still held locally, so its bytes can be sent as the before image.
                _igWordDocument.Pages.Remove(imGearPage);
                _igWordDocument.Pages.Insert(pageNumber, burned);
                RemoveMarks(artPage);
                using (var after2 =
                                new AnnotateImageNoReplaceEventArgs(
                                    MyView.GUID,
                                    GetPageBytes(imGearPage),
                                    GetPageBytes(burned),
                                    pageNumber + 1,
                                    annotatonStamp,
                                    _igWordDocument.Pages.Count == pageNumber + 1, ImageType))
                {
                    this.GetEvent<AnnotateImageNoReplace>().Publish(after2);
                }
            }
            finally
            {
                BurningInPages = false;
            }
        }

        /// <summary>
        /// Holds one annotation XML string per page, indexed like the pages; LoadAnnotations reads
        /// the list in that order.
        /// </summary>
        public List<string> Annotations
        {
            get { return _annotations; }
            set { _annotations = value; }
        }

        /// <summary>
        /// Applies the stored annotation list again. BurnInAllPages calls it to restore marks after
        /// discarding them for lack of permission.
        /// </summary>
        public void CompleteAnnotationLoadFromFirstLoad()
        {
            LoadAnnotations(_annotations);
        }

        /// <summary>
        /// _initPopped is set while ShowPopOut runs, so a call made during it returns at once; it
        /// is cleared afterwards so later calls can show the popup again. The popup appears only
        /// when the window kind matches its per-window setting.
        /// </summary>
        public void InitPopupIfNeeded() //Loosing Image Handle and Images not showing in Record once we completed the load
        {
            if (_initPopped || !_showpopupmenu)
                return;
            _initPopped = true;
            if ((RecordWindow && Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.ShowPopupInRecord) ||
                (SearchWindow && Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.ShowPopupInSearch) ||
                (ProcessWindow && Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.ShowPopupInProcess))
                ShowPopOut();
            _initPopped = false;
        }

        /// <summary>
        /// Rebuilds a signature-pad or paste mark from the Base64 image stored in the stamp, going
        /// through a temp file that is deleted in finally.
        /// </summary>
        private ImGearARTImage GetArtImageForAnnotationStamp(AnnotationStamp stamp)
        {
            ImGearARTImage artImage = null;
            string markType = stamp.Type.NullSafeTrimToLower();
            string forceUseImageColumn = string.Empty;
            // Signature-pad and paste marks keep their Base64 image under their own attribute key;
            // these are the only two types this method is called with.
            switch (stamp.Type.NullSafeTrimToLower()) {
                case "signaturepad":
                    forceUseImageColumn = "SignatureImage";
                    break;
                case "paste":
                    forceUseImageColumn = "PasteImage";
                    break;
            }
            byte[] imageBytes = Convert.FromBase64String(stamp.Image);
            var filename = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var rectangle = new ImGearRectangle(stamp.Left, stamp.Top, stamp.Width, stamp.Height);
            try
            {
                File.WriteAllBytes(filename, imageBytes);
                artImage = new ImGearARTImage(rectangle, filename);
            }
            finally
            {
                //Clean it up
                if (File.Exists(filename))
                    File.Delete(filename);
            }

            artImage.UserData = markType;
            //So that at the time of reload it knows which column to use
            artImage.UserDataAttributes.Add(forceUseImageColumn, stamp.Image);
            return artImage;

        }
        /// <summary>
        /// Rebuilds marks from per-page XML, where list position i is the 0-based page index. The
        /// list is stored before any early return, so CompleteAnnotationLoadFromFirstLoad can apply
        /// it once a display exists. Marks are visible only while annotate mode is on.
        /// </summary>
        public void LoadAnnotations(List<string> annotations)
        {
            _annotations = annotations;
            var viewable = _annotateMode;
            if (GetImageHandle() == null || GetImageHandle().Display == null)
                return;
            ImGearARTPage artPage = GetImageHandle().Display.ARTPage as ImGearARTPage;
            if (artPage == null)
                return;

            if (_annotations == null || _annotations.Count() == 0)
                return;
            int i = -1;
            foreach (string annotation in _annotations)
            {
                i++;
                // Empty and "legacy" entries carry no XML, but they still advance i, so later
                // entries stay aligned with their pages.
                if (annotation.IsEmpty() || string.Equals(annotation, "legacy", StringComparison.CurrentCultureIgnoreCase))
                    continue;
                artPage = _artPages[i];

                var annot = AnnotationStamps.LoadXML(annotation);
                ImGearRectangle rectangle;
                ImGearARTImage artImage;
                var artCoordinatesType = ImGearARTCoordinatesType.ImGearARTCoordinatesImage;

                // Counts marks already on the page, not counting margin guides, for comparison
                // with the number of loadable stamps in the XML.
                int blackoutWhiteoutOrTextOrSignature = 0;
                foreach (ImGearARTMark artMark in artPage)
                {
                    var userDataString = (artMark.UserData?.ToString() ?? "").NullSafeTrimToLower();
                    if (userDataString != "marginline") blackoutWhiteoutOrTextOrSignature++;
                }
                // When the page already holds as many non-guide marks as the XML describes, the
                // load is treated as already done for this page, and the next page is processed.
                if (blackoutWhiteoutOrTextOrSignature >= annot.Items.Where(x => x.Type != "floatingStamp" && x.Type != "notaxcollected").Count())
                    continue;
                // Floating stamps and "notaxcollected" entries are never rebuilt here, and
                // StoreAnnotation filters out any type that is not kept.
                foreach (var stamp in annot.Items.Where(x => x.Type != "floatingStamp" && x.Type != "notaxcollected"))
                {
                    if (!StoreAnnotation(stamp.Type.NullSafeTrimToLower())) continue;
                    switch (stamp.Type.NullSafeTrim().ToLower())
                    {
                        case "lchip":
                            // LChip and transfer-tax stamps use fixed sizes of 239 x 180 and 680 x
                            // 265 pixels and bitmaps from the application folder; only their
                            // position comes from the XML.
                            rectangle = new ImGearRectangle(stamp.Left, stamp.Top, 239, 180);
                            artImage = new ImGearARTImage(rectangle, AppDomain.CurrentDomain.BaseDirectory + @"LChip.bmp");
                            artImage.UserData = "lchip";
                            artImage.Visible = viewable;
                            artPage.AddMark(artImage, artCoordinatesType);
                            break;
                        case "transfertax":
                            rectangle = new ImGearRectangle(stamp.Left, stamp.Top, 680, 265);
                            artImage = new ImGearARTImage(rectangle, AppDomain.CurrentDomain.BaseDirectory + @"TransferTax.bmp");
                            artImage.UserData = "transfertax";
                            artImage.Visible = viewable;
                            artPage.AddMark(artImage, artCoordinatesType);
                            break;
                        case "signature":
                            rectangle = new ImGearRectangle(stamp.Left, stamp.Top, stamp.Width, stamp.Height);
                            // An ImageFile of "A" loads "A.Signature.bmp" and tags the mark
                            // "signature:A"; an empty one loads "Signature.bmp" and tags it
                            // "signature".
                            artImage = new ImGearARTImage(rectangle, AppDomain.CurrentDomain.BaseDirectory + stamp.ImageFile + (stamp.ImageFile.IsEmpty() ? "" : ".") + "Signature.bmp");
                            artImage.UserData = "signature";
                            if (!stamp.ImageFile.IsEmpty())
                                artImage.UserData = artImage.UserData?.ToString() + ":" + stamp.ImageFile;
                            artImage.Visible = viewable;
                            artPage.AddMark(artImage, artCoordinatesType);
                            break;
                        case "signaturepad":
                        case "paste":
                            artImage = GetArtImageForAnnotationStamp(stamp);
                            artImage.Visible = viewable;
                            artPage.AddMark(artImage, artCoordinatesType);
                            break;
                        case "blackout":
                            rectangle = new ImGearRectangle(stamp.Left, stamp.Top, stamp.Width, stamp.Height);
                            var blackcolor = new ImGearRGBQuad(0x0, 0x0, 0x0);
                            var blackout = new ImGearARTRectangle(rectangle, blackcolor);
                            blackout.UserData = "blackout";
                            blackout.Visible = viewable;
                            artPage.AddMark(blackout, ImGearARTCoordinatesType.ImGearARTCoordinatesImage);
                            break;
                        case "whiteout":
                            rectangle = new ImGearRectangle(stamp.Left, stamp.Top, stamp.Width, stamp.Height);
                            var whitecolor = new ImGearRGBQuad(0xff, 0xff, 0xff);
                            var whiteout = new ImGearARTRectangle(rectangle, whitecolor);
                            whiteout.UserData = "whiteout";
                            whiteout.Visible = viewable;
                            artPage.AddMark(whiteout, ImGearARTCoordinatesType.ImGearARTCoordinatesImage);
                            break;
                        case "text":
                            rectangle = new ImGearRectangle(stamp.Left, stamp.Top, stamp.Width, stamp.Height);
                            var textColor = new ImGearRGBQuad(0x0, 0x0, 0x0);
                                var text = new ImGearARTText(rectangle, stamp.Text, textColor);
                            text.UserData = "text";
                            text.FontName = stamp.FontName;
                            text.FontSize = stamp.FontSize;
                            // Stored style codes map as 1 bold, 2 italic, 8 bold italic and 4
                            // underlined; 0 and any other value give regular text.
                            switch (stamp.FontStyle)
                            {
                                case 1:
                                    text.FontStyleART = ImGearARTFontStyles.ImGearARTFontStyleBold;
                                    break;
                                case 2:
                                    text.FontStyleART = ImGearARTFontStyles.ImGearARTFontStyleItalic;
                                    break;
                                case 8:
                                    text.FontStyleART = ImGearARTFontStyles.ImGearARTFontStyleBoldItalic;
                                    break;
                                case 4:
                                    text.FontStyleART = ImGearARTFontStyles.ImGearARTFontStyleUnderlined;
                                    break;
                                case 0:
                                default:
                                    text.FontStyleART = ImGearARTFontStyles.ImGearARTFontStyleRegular;
                                    break;
                            }
                            // Only codes 8 and 6 rotate the text, to 270 degrees counter-clockwise
                            // and 90 degrees clockwise; any other value keeps the mark's default
                            // orientation.
                            switch (stamp.Orientation)
                            {
                                case 8:
                                    text.Orientation = ImGearOrientationModes.ImGear270DegreesCounterClockwise;
                                    break;
                                case 6:
                                    text.Orientation = ImGearOrientationModes.ImGear90DegreesClockwise;
                                    break;
                            }
                            text.TextColor = new ImGearRGBQuad(stamp.TextColorR, stamp.TextColorG, stamp.TextColorB);
                            text.Visible = viewable;
                            artPage.AddMark(text, ImGearARTCoordinatesType.ImGearARTCoordinatesImage);
                            break;
                    }
                }
            }
            // The display is refreshed once, after all pages have been processed.
            GetImageHandle().Update();
        }

        /// <summary>
        /// Serializes the marks on the displayed ART page. Marks for which
        /// GetAnnotationStampForArtMark returns null are skipped, and an empty string is returned
        /// both when none remain and when the document is recorded without the store-all setting.
        /// </summary>
        public string GetAnnotations()
        {
            if (!Main.Instance().GetSettingValue.StoreAllAnnotations && DocRecorded)
                return "";

            string resultStamp = "";
            var annot = new AnnotationStamps();
            ImGearARTPage artPage = GetImageHandle().Display.ARTPage as ImGearARTPage;
            if (artPage != null)
            {
                foreach (ImGearARTMark artMark in artPage)
                {
                    AnnotationStamp stamp = GetAnnotationStampForArtMark(artMark);
                    if (stamp != null)
                        annot.Items.Add(stamp);
                }
            }
            resultStamp = annot.Items.Count > 0 ? annot.ToXML() : "";
            return resultStamp;
        }
        /// <summary>
        /// A type is kept when the store-all setting is on or the type is not in
        /// StoreAllAnnotationTypes. Margin guides are never kept, in any letter case.
        /// </summary>
        private bool StoreAnnotation(string annotationType)
        {
            return (Main.Instance().GetSettingValue.StoreAllAnnotations || !StoreAllAnnotationTypes.Contains(annotationType.NullSafeTrimToLower())) && !string.Equals(annotationType, "marginline", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Serializes a given ART page. skipCheck bypasses the recorded-document rule, and unlike
        /// the overload above, the result of ToXML is returned even when no stamps were added.
        /// </summary>
        public string GetAnnotations(ImGearARTPage artPage, bool skipCheck = false)
        {
            if (!Main.Instance().GetSettingValue.StoreAllAnnotations && DocRecorded && !skipCheck)
                return "";

            string resultStamp = "";
            var annot = new AnnotationStamps();
            foreach (ImGearARTMark artMark in artPage)
            {
                AnnotationStamp stamp = GetAnnotationStampForArtMark(artMark);
                if (stamp != null)
                    annot.Items.Add(stamp);
            }
            resultStamp = annot.ToXML();
            return resultStamp;
        }
        #endregion
    }
}

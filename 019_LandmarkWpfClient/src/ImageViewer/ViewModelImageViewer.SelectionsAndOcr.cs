/*
 * Drives the viewer's rectangle-selection tools, OCR, clerk stamps and image-stamp annotations on
 * the current page. Each selection entry point sets one mode flag, clears leftover hidden
 * rectangles, styles the selection rectangle and switches the viewer to the marquee tool. When the
 * user finishes drawing, MarkAdded receives the new mark, checks the crop, zoom-and-print, copy
 * and OCR flags in that order, and clears each flag after its check. Selected regions are cut out
 * of the raster page with DuplicateRect, turned into bytes through a temporary file by
 * GetByteArrayFromRasterPage, and handed on to cropping, printing, the clipboard or the OCR
 * engine. Point marks tagged with specific UserData values become image annotations, and clerk
 * stamps and page moves go out as Prism events carrying the view's GUID.
 */
using ExpressMath;
using ImageGear.ART;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Recognition;
using ImageGear.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.OCR;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Orders;
using Microsoft.Practices.Prism.Events;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ImageGear.Barcode;
using Landmark.Wpf.Client.Services.Container;

namespace Landmark.Wpf.Client.ImageViewer
{
    public partial class ViewModelImageViewer : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Rebuilds the reader's type list from scratch. With the BarcodeSDK feature licensed,
        /// every ImGearBarcodeType value is added; otherwise DataMatrix, QRCode, Aztec and PDF417
        /// are left out and all other values are added. The license check runs once per enum value
        /// inside the loop.
        /// </summary>
        private void SetBarcodeType(ImGearBarcode IGBarcode)
        {
            IGBarcode.Reader.BarcodeTypes.Clear();
            foreach (ImGearBarcodeType type in Enum.GetValues(typeof(ImageGear.Barcode.ImGearBarcodeType)))
            {
                if (IGBarcode.IsFeatureLicensed(ImageGear.Barcode.ImGearBarcodeLicenseFeature.BarcodeSDK))
                    IGBarcode.Reader.BarcodeTypes.Add(type);
                else
                if (type != ImageGear.Barcode.ImGearBarcodeType.DataMatrix &&
                    type != ImageGear.Barcode.ImGearBarcodeType.QRCode &&
                    type != ImageGear.Barcode.ImGearBarcodeType.Aztec &&
                    type != ImageGear.Barcode.ImGearBarcodeType.PDF417)
                    IGBarcode.Reader.BarcodeTypes.Add(type);
            }
        }

        /// <summary>
        /// Builds a new command object on every read. It can execute only while ImageLoaded returns
        /// true, and its string parameter names the OCR type that ShowOCRRectText parses before the
        /// selection starts.
        /// </summary>
        public ICommand GetOCRRectCommand
        {
            get
            {
                return new DelegateCommand<string>(
                    new Action<string>((parameter) => ShowOCRRectText(parameter)),
                    (x) => ImageLoaded());
            }
        }

        /// <summary>
        /// Runs OCR over the current page and opens the result as text; enabled only while
        /// ImageLoaded returns true.
        /// </summary>
        public ICommand GetOCRPageCommand
        {
            get
            {
                return new DelegateCommand(
                    new Action(() => ShowOCRCurrentPageText()),
                    () => ImageLoaded());
            }
        }

        /// <summary>
        /// Runs OCR over the whole document and opens the result as text; enabled only while
        /// ImageLoaded returns true.
        /// </summary>
        public ICommand GetOCRDocumentCommand
        {
            get
            {
                return new DelegateCommand(
                    new Action(() => ShowOCRDocumentText()),
                    () => ImageLoaded());
            }
        }

        public ICommand MakeOCRSelectionCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(() => this.MakeOCRSelection()));
            }
        }

        /// <summary>
        /// Sets OCR mode only; the recognition happens later in MarkAdded once the drawn rectangle
        /// arrives, using the ocrType stored by ShowOCRRectText. The zoom-and-print, copy and crop
        /// variants below repeat this setup and differ only in which flag they set and the fill
        /// value of the rectangle template.
        /// </summary>
        public void MakeOCRSelection()
        {
            // flag will be used when mouse selection is made on the image
            // to determine if we should run OCR
            _ocrMode = true;

            // Clears hidden rectangles left by an earlier selection before a new one is drawn,
            // without refreshing the display; rectangles tagged blackout or whiteout are kept.
            DeleteOCRSelectionWithOutUpdate();

            // allows the drawn selection (standard color = dotted black and white line,
            // which won't show up) over the image to persist until deletes otherwise.
            // in this example, we'll make them bluish-violet so they stand out.
            Color  D2Dcolor = Color.FromRgb(100, 45, 175);
            Brush  D2Dbrush = new SolidColorBrush(D2Dcolor);
            // The style targets WPF Rectangle and sets only its Stroke, so the selection outline
            // uses this brush while its other properties keep their defaults.
            Style  style    = new Style(typeof(Rectangle));
            Setter setter   = new Setter(Rectangle.StrokeProperty, D2Dbrush);
            style.Setters  .Add(setter);
            GetImageHandle().MouseToolSettings.Annotation.SelectionStyle = style;

            // These values go onto the rectangle template, so they shape the mark the marquee tool
            // produces. The fill value is what tells the modes apart on screen.
            ImGearRGBQuad color  = (ImGearRGBQuad)(Object)new ImGearRGBQuad(255, 0, 0);
            ImGearRGBQuad border = (ImGearRGBQuad)(Object)new ImGearRGBQuad(0, 0, 0);
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.FillColor = color;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Opacity = 127;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Border.Color = border;

            // change mouse mode to allow drawing of selection rectangle
            GetImageHandle().MouseTool = ImGearMouseTool.Marquee;

            // NoteControl is passed to UIHelper.SetTimeout with 50 instead of being called inline.
            // It runs after the tool switch above, so it records whichever element holds keyboard
            // focus at that later point.
            UIHelper.SetTimeout(50, () => NoteControl());
        }


        public ICommand MakeZoomAndPrintSelectionCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(() => this.MakeZoomAndPrintSelection()));
            }
        }

        /// <summary>
        /// Sets zoom-and-print mode; MarkAdded later copies the drawn region and passes its bytes
        /// to ZoomAndPrintComplete.
        /// </summary>
        public void MakeZoomAndPrintSelection()
        {
            // flag will be used when mouse selection is made on the image
            // to determine if we should zoom and print
            _zoomAndPrintMode = true;

            DeleteOCRSelectionWithOutUpdate();

            // allows the drawn selection (standard color = dotted black and white line,
            // which won't show up) over the image to persist until deletes otherwise.
            // in this example, we'll make them bluish-violet so they stand out.
            Color  D2Dcolor = Color.FromRgb(100, 45, 175);
            Brush  D2Dbrush = new SolidColorBrush(D2Dcolor);
            Style  style    = new Style(typeof(Rectangle));
            Setter setter   = new Setter(Rectangle.StrokeProperty, D2Dbrush);
            style.Setters.Add(setter);
            GetImageHandle().MouseToolSettings.Annotation.SelectionStyle = style;

            ImGearRGBQuad color  = (ImGearRGBQuad)(Object)new ImGearRGBQuad(0, 0, 255);
            ImGearRGBQuad border = (ImGearRGBQuad)(Object)new ImGearRGBQuad(0, 0, 0);
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.FillColor = color;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Opacity = 127;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Border.Color = border;

            // change mouse mode to allow drawing of selection rectangle
            GetImageHandle().MouseTool = ImGearMouseTool.Marquee;

            UIHelper.SetTimeout(50, () => NoteControl());
        }

        public ICommand CopyImageRectToClipboardCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(() => this.CopyImageRectToClipboard()));
            }
        }

        /// <summary>
        /// Only sets copy mode; the clipboard work runs later in MarkAdded through
        /// CopyImageRectToClipboardComplete once a rectangle has been drawn.
        /// </summary>
        public void CopyImageRectToClipboard()
        {
            // flag will be used when mouse selection is made on the image to determine if we should copy it
            _copyImageRectToClipboardMode = true;

            DeleteOCRSelectionWithOutUpdate();

            // allows the drawn selection (standard color = dotted black and white line,
            // which won't show up) over the image to persist until deletes otherwise.
            // in this example, we'll make them bluish-violet so they stand out.
            Color  D2Dcolor = Color.FromRgb(100, 45, 175);
            Brush  D2Dbrush = new SolidColorBrush(D2Dcolor);
            Style  style    = new Style(typeof(Rectangle));
            Setter setter   = new Setter(Rectangle.StrokeProperty, D2Dbrush);
            style.Setters.Add(setter);
            GetImageHandle().MouseToolSettings.Annotation.SelectionStyle = style;

            // Copy and crop use the same fill values, so their selections look alike while
            // drawing.
            ImGearRGBQuad color  = (ImGearRGBQuad)(Object)new ImGearRGBQuad(0, 255, 0);
            ImGearRGBQuad border = (ImGearRGBQuad)(Object)new ImGearRGBQuad(0, 0, 0);
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.FillColor = color;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Opacity = 127;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Border.Color = border;

            // change mouse mode to allow drawing of selection rectangle
            GetImageHandle().MouseTool = ImGearMouseTool.Marquee;

            UIHelper.SetTimeout(50, () => NoteControl());
        }

        public ICommand PasteCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(() => this.Paste()));
            }
        }
        /// <summary>
        /// Starts a paste by arming a point placement; the copied bytes are written onto the page
        /// only when MarkAdded handles the resulting point mark.
        /// </summary>
        public void Paste()
        {
            // ImageCopied gates pasting. Without a copied region a message is shown and the mouse
            // tool is left unchanged.
            if (!ImageCopied)
            {
                _messageBoxService.Show("Cannot paste - image portion not copied.", "Cannot Paste");
            }
            else
            {
                (GetImageHandle().MouseToolSettings.Annotation.Templates.Point as ImGearARTMark).UserData = "paste_pt";
                // With SetDisplayPoint, the next click creates a point mark from the Point
                // template that was just tagged paste_pt. MarkAdded's paste_pt case then places
                // the copied bytes at that point.
                GetImageHandle().MouseTool = ImGearMouseTool.SetDisplayPoint;
            }
        }
        

        public ICommand MakeCropSelectionCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(() => this.MakeCropSelection()));
            }
        }

        /// <summary>
        /// Sets crop mode; MarkAdded later copies the drawn region and passes its bytes to
        /// CropImage.
        /// </summary>
        public void MakeCropSelection()
        {
            // flag will be used when mouse selection is made on the image
            // to determine if we should crop
            _cropMode = true;

            DeleteOCRSelectionWithOutUpdate();

            // allows the drawn selection (standard color = dotted black and white line,
            // which won't show up) over the image to persist until deletes otherwise.
            // in this example, we'll make them bluish-violet so they stand out.
            Color  D2Dcolor = Color.FromRgb(100, 45, 175);
            Brush  D2Dbrush = new SolidColorBrush(D2Dcolor);
            Style  style    = new Style(typeof(Rectangle));
            Setter setter   = new Setter(Rectangle.StrokeProperty, D2Dbrush);
            style.Setters.Add(setter);
            GetImageHandle().MouseToolSettings.Annotation.SelectionStyle = style;

            ImGearRGBQuad color  = (ImGearRGBQuad)(Object)new ImGearRGBQuad(0, 255, 0);
            ImGearRGBQuad border = (ImGearRGBQuad)(Object)new ImGearRGBQuad(0, 0, 0);
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.FillColor = color;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Opacity = 127;
            GetImageHandle().MouseToolSettings.Annotation.Templates.Rectangle.Border.Color = border;

            // change mouse mode to allow drawing of selection rectangle
            GetImageHandle().MouseTool = ImGearMouseTool.Marquee;

            UIHelper.SetTimeout(50, () => NoteControl());
        }

        /// <summary>
        /// Stores the element that currently has keyboard focus on Main.Instance(); when nothing
        /// has focus, the stored value is left as it was.
        /// </summary>
        private void NoteControl()
        {
            if (Keyboard.FocusedElement != null)
                Main.Instance().FocusedElement = Keyboard.FocusedElement;
        }

        public void ShowOCRDocumentText()
        {
            ShowOCRText(GetOCRDocumentText());
            return;
        }

        public void ShowOCRCurrentPageText()
        {
            ShowOCRText(GetOCRCurrentPageText());
        }

        /// <summary>
        /// Stores the requested OCR type and starts an OCR selection. The text is not returned
        /// here; MarkAdded publishes it with an OCRSelection event once the rectangle is drawn.
        /// </summary>
        public void ShowOCRRectText(string parameter)
        {
            OCREventArgs.OCRType enumResult = OCREventArgs.OCRType.Text;
            // The parameter must spell an OCRType member name, for example "Text". Enum.TryParse
            // without the ignoreCase overload matches case-sensitively.
            Enum.TryParse(parameter, out enumResult);
            ocrType = enumResult;

            MakeOCRSelection();
        }

        /// <summary>
        /// Writes the text to a uniquely named .txt file in the temp folder and opens it with
        /// Process.Start. Passing a file path there opens it with the program the system associates
        /// with .txt.
        /// </summary>
        private void ShowOCRText(string data)
        {
            // GetRandomFileName returns a name such as abcd1234.xyz. Appending .txt gives
            // abcd1234.xyz.txt, so the final extension decides which program opens it.
            string tempFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName()) + ".txt";

            if (File.Exists(tempFileName))
            {
                File.Delete(tempFileName);
            }

            File.WriteAllText(tempFileName, data);

            Process.Start(tempFileName);

            return;
        }

        /// <summary>
        /// Removes the selected rectangles on the current page that are already hidden; visible
        /// rectangles and non-rectangle marks stay. Callers hide the just-drawn rectangle first so
        /// that this call removes it.
        /// </summary>
        public void DeleteOCRSelection()
        {
            ImGearARTPage Page = _artPages[_pageNumber];
            foreach (ImGearARTMark igARTMark in Page)
            {
                if (Page.MarkIsSelected(igARTMark))
                {
                    if ((igARTMark.Type == ImGearARTMarkType.Rectangle) && (!igARTMark.Visible))
                    {
                        Page.MarkRemove(igARTMark);
                        // Refreshes the viewer after each removal, unlike
                        // DeleteOCRSelectionWithOutUpdate.
                        GetImageHandle().Update();
                    }
                }
            }
        }

        /// <summary>
        /// Removes every hidden rectangle on the current page, whether or not it is selected, and
        /// leaves the display refresh to the caller. A page number of -1 or a null page list skips
        /// all work.
        /// </summary>
        public void DeleteOCRSelectionWithOutUpdate()
        {
            if ((_pageNumber != -1) &&
                (_artPages != null) )
                if (_pagenumber < _artPages.Count)
                {
                    ImGearARTPage Page = _artPages[_pageNumber];
                    foreach (ImGearARTMark igARTMark in Page)
                    {
                        if ((igARTMark.Type == ImGearARTMarkType.Rectangle) && (!igARTMark.Visible))
                        {
                            if (igARTMark.UserData != null)
                            {
                                // Hidden rectangles tagged blackout or whiteout are compared after
                                // NullSafeTrimToLower and skipped, so they stay on the page.
                                string s = igARTMark.UserData.ToString().NullSafeTrimToLower();
                                if (s == "blackout" || s == "whiteout")
                                    continue;
                            }

                            Page.MarkRemove(igARTMark);
                        }
                    }
                }
        }

        public ICommand ClerkStampOnePageCommand
        {
            get
            {
                // Both clerk-stamp commands run the same ApplyClerkStamp method.
                return new SimpleDelegateCommand(new Action(() => ApplyClerkStamp()));
            }
        }

        public ICommand ClerkStampCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(() => ApplyClerkStamp()));
            }
        }

        public ICommand RemoveClerkStampCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(() => RemoveClerkStamp()));
            }
        }

        /// <summary>
        /// Publishes ApplyClerkStamp with this view's GUID. _addingremovingclerkstamp is true for
        /// the length of the Publish call, and the finally block clears it even if Publish throws.
        /// </summary>
        public void ApplyClerkStamp()
        {
            try
            {
                _addingremovingclerkstamp = true;
                GetEvent<ApplyClerkStamp>().Publish(MyView.GUID);
            }
            finally
            {
                _addingremovingclerkstamp = false;
            }
        }

        /// <summary>
        /// Works like ApplyClerkStamp but publishes RemoveClerkStamp; the same flag is set and
        /// cleared around the call.
        /// </summary>
        public void RemoveClerkStamp()
        {
            try
            {
                _addingremovingclerkstamp = true;
                GetEvent<RemoveClerkStamp>().Publish(MyView.GUID);
            }
            finally
            {
                _addingremovingclerkstamp = false;
            }
        }

        /// <summary>
        /// Passes the move request on unchanged as a MovePage event.
        /// </summary>
        public void MovePage(MovePageEventArgs e)
        {
            GetEvent<MovePage>().Publish(e);
        }

        /// <summary>
        /// Resolved from ServiceContainer.Instance on each read rather than stored in a field.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get { return GetService<IEventAggregator>(); }
        }

        protected T GetEvent<T>() where T : EventBase, new()
        {
               return EventAggregator.GetEvent<T>();
        }
        protected T GetService<T>() where T : class
        {
               return ServiceContainer.Instance.GetService<T>();
        }

        /// <summary>
        /// OCRs the area under a given rectangle mark and returns cleaned, upper-cased text. Any
        /// other mark type gives an empty string. The order matters: the mark is hidden before
        /// DeleteOCRSelection runs, because that method removes only hidden selected rectangles.
        /// </summary>
        public string GetOCRRectText(ImageGear.ART.ImGearARTMark igARTMark)
        {
            string moduleDir = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            string moduleDirPath = System.IO.Path.GetDirectoryName(moduleDir);
            // When this fixed install directory exists, it replaces the directory of the executing
            // assembly.
            if (System.IO.Directory.Exists(@"C:\Program Files (x86)\Drarivan\ImageGear.NET v19\Bin"))
                moduleDirPath = @"C:\Program Files (x86)\Drarivan\ImageGear.NET v19\Bin";

            if (igARTMark.Type == ImGearARTMarkType.Rectangle)
            {
                ImGearARTRectangle rectAnn = (ImGearARTRectangle)igARTMark;
                ImGearRectangle ocrRect = new ImGearRectangle(rectAnn.X, rectAnn.Y, rectAnn.Width, rectAnn.Height);
                igARTMark.Visible = false;

                // remove hidden selection rectangles
                DeleteOCRSelection();

                ImGearRasterPage page = (ImGearRasterPage)GetPage(_pageNumber);
                // DuplicateRect copies only the selected area, so OCR sees that region and not the
                // whole page.
                ImGearRasterPage ocrPage = page.DuplicateRect(ocrRect);
                // Palette and resolution are copied from the source page onto the duplicate before
                // it is saved to bytes.
                ocrPage.DIB.Palette = page.DIB.Palette;
                ocrPage.DIB.ImageResolution = page.DIB.ImageResolution;

                string result = PerformOCRText(GetByteArrayFromRasterPage(ocrPage, SaveFormat));

                // PerformOCRText has already trimmed and upper-cased the text, so blacklist
                // characters are matched against upper-case output.
                result = CleanOCRData(result);

                return result;
            }

            return "";
        }

        /// <summary>
        /// Replaces each character of the configured OCR blacklist with a space, then replaces
        /// double spaces once. For example, with blacklist "#*", the input "A#*B" becomes "A  B"
        /// and then "A B".
        /// </summary>
        private string CleanOCRData(string data)
        {
            string blackList = Main.Instance().GetSettingValue.GetOCRBlackList();
            for (int i = 0; i < blackList.Length; i++)
            {
                char c = blackList[i];
                data = data.Replace(c.ToString(), " ");
            }
            // Replace makes one pass over non-overlapping pairs, so four spaces become two and
            // three become two.
            data = data.Replace("  ", " ");

            return data;
        }

        /// <summary>
        /// OCRs the first selected rectangle on the current page and returns its text, or an empty
        /// string when no selected rectangle exists. The matched mark is hidden.
        /// </summary>
        public string GetOCRRectText()
        {
            string moduleDir = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            string moduleDirPath = System.IO.Path.GetDirectoryName(moduleDir);
            if (System.IO.Directory.Exists(@"C:\Program Files (x86)\Drarivan\ImageGear.NET v19\Bin"))
                moduleDirPath = @"C:\Program Files (x86)\Drarivan\ImageGear.NET v19\Bin";

            ImGearRecognition ImGearRecognition = new ImGearRecognition(moduleDirPath, true);

            // get selected rect as ImGearRasterPage to run OCR on

            // instead of OCR processing the entire ImageGearDocument, just
            // process the defined rectangle that was drawn within the image...
            ImGearRasterPage page = (ImGearRasterPage)GetPage(_pageNumber);
            // The marks are walked in page order, and the first selected rectangle ends the
            // search.
            ImGearARTPage Page = _artPages[_pageNumber];
            foreach (ImGearARTMark igARTMark in Page)
            {
                if (Page.MarkIsSelected(igARTMark))
                {
                    if (igARTMark.Type == ImGearARTMarkType.Rectangle)
                    {
                        ImGearARTRectangle rectAnn = (ImGearARTRectangle)igARTMark;
                        ImGearRectangle ocrRect = new ImGearRectangle(rectAnn.X, rectAnn.Y, rectAnn.Width, rectAnn.Height);
                        igARTMark.Visible = false;

                        ImGearRasterPage ocrPage = page.DuplicateRect(ocrRect);
                        ocrPage.DIB.ImageResolution = page.DIB.ImageResolution;

                        string result = PerformOCRText(GetByteArrayFromRasterPage(ocrPage, SaveFormat));

                        // hide ocr annotation after OCR run
                        igARTMark.Visible = false;

                        // The recognition object is disposed on both return paths.
                        ImGearRecognition.Dispose();
                        return result;
                    }
                }
            }
            ImGearRecognition.Dispose();
            return "";
        }

        /// <summary>
        /// Reads the signature size setting lazily. A value without a comma is stored as empty, so
        /// the setting is read again on the next access. Otherwise spaces are removed, so "300,
        /// 150" is cached as "300,150".
        /// </summary>
        public string SignatureStamp
        {
            get
            {
                if (_signatureStamp.NullSafeTrim().IsEmpty())
                {
                    string stampSize = Main.Instance().GetSettingValue.GetSignatureStampSize();
                    if (!stampSize.Contains(','))
                        _signatureStamp = string.Empty;
                    else
                        _signatureStamp = stampSize.Replace(" ", "");
                }

                return _signatureStamp;
            }
        }

        /// <summary>
        /// Shown only when the ShowSignaturePadStamp setting is on and SignatureStamp holds a size.
        /// </summary>
        public Visibility SignaturePadVisible
        {
            get
            {
                return (Main.Instance().GetSettingValue.ShowSignaturePadStamp && !SignatureStamp.NullSafeTrim().IsEmpty()) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visible only when stamp annotations are visible and a signature size is configured.
        /// </summary>
        public Visibility SignatureStampVisible
        {
            get 
            {
                if (StampAnnotationsVisible == Visibility.Visible)
                {
                    if (SignatureStamp.NullSafeTrim().IsEmpty())
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;
                }
                else
                    return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Uses the part before the comma, so "300,150" gives 300. An empty setting or a value that
        /// fails to parse gives 200.
        /// </summary>
        public int SignatureImageWidth
        {
            get
            {
                try
                {
                    if (SignatureStamp.NullSafeTrim().IsEmpty())
                        return 200;
                    else
                        return Int32.Parse(SignatureStamp.Split(',')[0]);
                }
                catch
                {
                    return 200;
                }
            }
        }

        /// <summary>
        /// Uses the part after the first comma, so "300,150" gives 150. For "300," the second part
        /// is empty, Int32.Parse throws, and the catch returns 100.
        /// </summary>
        public int SignatureImageHeight
        {
            get
            {
                try
                {
                    if (SignatureStamp.NullSafeTrim().IsEmpty())
                        return 100;
                    else
                        return Int32.Parse(SignatureStamp.Split(',')[1]);
                }
                catch
                {
                    return 100;
                }
            }
        }

        /// <summary>
        /// Asks the view to restore focus; nothing happens while MyView is null.
        /// </summary>
        public void FocusBack()
        {
            if (MyView != null)
                MyView.PushFocusBack();
        }

        /// <summary>
        /// Handles every newly added annotation mark. The crop, zoom-and-print, copy and OCR modes
        /// are checked in that order, and each flag is reset after its check, so an armed mode
        /// covers only the next mark of any type. Afterwards, point marks with a known UserData tag
        /// are replaced by image annotations, and focus is pushed back to the view.
        /// </summary>
        public void MarkAdded(ImGearARTMarkEventArgs e)
        {

            if (_cropMode)
            {
                if (e.Mark.Type == ImGearARTMarkType.Rectangle)
                {
                    ImGearARTRectangle rectAnn = (ImGearARTRectangle)e.Mark;
                    ImGearRectangle ocrRect = new ImGearRectangle(rectAnn.X, rectAnn.Y, rectAnn.Width, rectAnn.Height);
                    // Hiding comes before DeleteOCRSelection so the drawn rectangle is among the
                    // hidden, selected rectangles that call removes.
                    e.Mark.Visible = false;

                    // remove hidden selection rectangles
                    DeleteOCRSelection();

                    ImGearRasterPage page = (ImGearRasterPage)GetPage(_pageNumber);
                    ImGearRasterPage ocrPage = page.DuplicateRect(ocrRect);
                    ocrPage.DIB.Palette = page.DIB.Palette;
                    ocrPage.DIB.ImageResolution = page.DIB.ImageResolution;

                    // The region is copied now, but CropImage and FocusBack run in a callback
                    // handed to UIHelper.SetTimeout with 50.
                    UIHelper.SetTimeout(50, () => {
                        CropImage(GetByteArrayFromRasterPage(ocrPage, SaveFormat));
                        FocusBack();
                    });
                }
                else
                {
                    // Any mark other than a rectangle drawn in crop mode is only hidden.
                    e.Mark.Visible = false;
                }
            }
            // Cleared even when crop mode was not set, so the reset happens on every added mark.
            _cropMode = false;

            //zoom and print
            if (_zoomAndPrintMode)
            {
                // Same steps as crop, but the bytes go to ZoomAndPrintComplete.
                if (e.Mark.Type == ImGearARTMarkType.Rectangle)
                {
                    ImGearARTRectangle rectAnn = (ImGearARTRectangle)e.Mark;
                    ImGearRectangle ocrRect = new ImGearRectangle(rectAnn.X, rectAnn.Y, rectAnn.Width, rectAnn.Height);
                    e.Mark.Visible = false;

                    // remove hidden selection rectangles
                    DeleteOCRSelection();

                    ImGearRasterPage page = (ImGearRasterPage)GetPage(_pageNumber);
                    ImGearRasterPage ocrPage = page.DuplicateRect(ocrRect);
                    ocrPage.DIB.Palette = page.DIB.Palette;
                    ocrPage.DIB.ImageResolution = page.DIB.ImageResolution;

                    UIHelper.SetTimeout(50, () => {
                        ZoomAndPrintComplete(GetByteArrayFromRasterPage(ocrPage, SaveFormat));
                        FocusBack();
                    });
                }
                else
                {
                    e.Mark.Visible = false;
                }
            }
                
            _zoomAndPrintMode = false;

            //copy rect
            if (_copyImageRectToClipboardMode)
            {
                // Same steps as crop, but the bytes go to CopyImageRectToClipboardComplete.
                if (e.Mark.Type == ImGearARTMarkType.Rectangle)
                {
                    ImGearARTRectangle rectAnn = (ImGearARTRectangle)e.Mark;
                    ImGearRectangle ocrRect = new ImGearRectangle(rectAnn.X, rectAnn.Y, rectAnn.Width, rectAnn.Height);
                    e.Mark.Visible = false;

                    // remove hidden selection rectangles
                    DeleteOCRSelection();

                    ImGearRasterPage page = (ImGearRasterPage)GetPage(_pageNumber);
                    ImGearRasterPage ocrPage = page.DuplicateRect(ocrRect);
                    ocrPage.DIB.Palette = page.DIB.Palette;
                    ocrPage.DIB.ImageResolution = page.DIB.ImageResolution;

                    UIHelper.SetTimeout(50, () => {
                        CopyImageRectToClipboardComplete(GetByteArrayFromRasterPage(ocrPage, SaveFormat));
                        FocusBack();
                    });
                }
                else
                {
                    e.Mark.Visible = false;
                }
            }
            _copyImageRectToClipboardMode = false;

            // if OCR button was pressed use rect to OCR an area
            if (_ocrMode)
            {
                // GetOCRRectText returns an empty string for a mark that is not a rectangle, and
                // that empty text is still published.
                string text = GetOCRRectText(e.Mark);
                // The event carries the view GUID, the recognized text and the ocrType chosen by
                // ShowOCRRectText.
                GetEvent<OCRSelection>().Publish(new OCREventArgs(MyView.GUID, text) { Type = ocrType } );

                e.Mark.Visible = false;
            }
            _ocrMode = false;


            // green screen
            if (e.Mark.UserData != null)
            {
                ImGearARTCoordinatesType coordinateType = ImGearARTCoordinatesType.Display;

                switch (e.Mark.UserData.ToString())
                {
                    case "lchip_pt":
                        {
                            // The image size is fixed here and does not depend on the point mark's
                            // own bounds.
                            ImGearRectangle newBounds = new ImGearRectangle(e.Mark.Bounds.Left, e.Mark.Bounds.Top, 239, 180);
                            ImGearARTPage Page = this.GetImageHandle().Display.ARTPage as ImGearARTPage;
                            // The image is loaded from a file in the application's base directory.
                            var igARTMarkEx = new ImGearARTImage(newBounds, AppDomain.CurrentDomain.BaseDirectory + "LChip.jpg");
                            igARTMarkEx.UserData = "lchip";
                            Page.AddMark(igARTMarkEx, coordinateType);
                            RefreshImageDisplay();
                        }
                        break;
                    case "transfertax_pt":
                        {
                            ImGearRectangle newBounds = new ImGearRectangle(e.Mark.Bounds.Left, e.Mark.Bounds.Top, 680, 265);
                            ImGearARTPage Page = this.GetImageHandle().Display.ARTPage as ImGearARTPage;
                            var igARTMarkEx = new ImGearARTImage(newBounds, AppDomain.CurrentDomain.BaseDirectory + "TransferTax.bmp");
                            igARTMarkEx.UserData = "transfertax";
                            Page.AddMark(igARTMarkEx, coordinateType);
                            RefreshImageDisplay();
                        }
                        break;
                    case "signature_pt":
                       {
                           // The size comes from the signature size setting, with a fallback of
                           // 200 by 100.
                           ImGearRectangle newBounds = new ImGearRectangle(e.Mark.Bounds.Left, e.Mark.Bounds.Top, this.SignatureImageWidth, this.SignatureImageHeight);
                           ImGearARTPage Page = this.GetImageHandle().Display.ARTPage as ImGearARTPage;
                           // With _sigFile set to "abc", the path ends in abc.Signature.bmp and
                           // the tag becomes signature:abc. With an empty _sigFile, it ends in
                           // Signature.bmp and the tag is just signature.
                           var igARTMarkEx = new ImGearARTImage(newBounds, AppDomain.CurrentDomain.BaseDirectory + (_sigFile.IsEmpty() ? "" : _sigFile) + (_sigFile.IsEmpty() ? "" : "." ) + "Signature.bmp");
                           igARTMarkEx.UserData = "signature";
                           if (!_sigFile.IsEmpty())
                               igARTMarkEx.UserData += ":" + _sigFile;
                           Page.AddMark(igARTMarkEx, coordinateType);
                           RefreshImageDisplay();
                       }
                        break;

                    case "signaturepad_pt":
                        {
                            // The dialog is modal, so MarkAdded waits here until the user closes
                            // it. A signature is stamped only when the dialog returns true and
                            // produced bytes.
                            SignatureWindow signatureWindow = new SignatureWindow("Signature");
                            signatureWindow.ShowDialog();
                            if (signatureWindow.DialogResult == true && signatureWindow.Signature != null)
                            {
                                string saveFilename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
                                try
                                {
                                    // The image mark is created from a file path, so the signature
                                    // bytes go into a temp file first.
                                    File.WriteAllBytes(saveFilename, signatureWindow.Signature);

                                    ImGearRectangle newBounds = new ImGearRectangle(e.Mark.Bounds.Left, e.Mark.Bounds.Top, 500, 100);
                                    ImGearARTPage Page = this.GetImageHandle().Display.ARTPage as ImGearARTPage;
                                    var igARTMarkEx = new ImGearARTImage(newBounds, saveFilename);
                                    igARTMarkEx.UserData = "signaturepad";
                                    // The raw signature is also stored as Base64 on the mark under
                                    // SignatureImage.
                                    igARTMarkEx.UserDataAttributes.Add("SignatureImage", Convert.ToBase64String(signatureWindow.Signature));
                                    Page.AddMark(igARTMarkEx, coordinateType);
                                    RefreshImageDisplay();
                                }
                                finally
                                {
                                    // The temp file is deleted in the finally block, whether
                                    // adding the mark succeeded or threw.
                                    if (File.Exists(saveFilename))
                                        File.Delete(saveFilename);
                                }
                            }
                        }
                        break;

                    case "paste_pt":
                        {
                            string saveFilename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
                            try
                            {
                                // _copiedImageRect holds the bytes from the last copy; Paste lets
                                // this case run only while ImageCopied is true.
                                File.WriteAllBytes(saveFilename, _copiedImageRect);

                                // The pasted image is placed in a fixed 500 by 100 box, whatever
                                // the size of the copied region.
                                ImGearRectangle newBounds = new ImGearRectangle(e.Mark.Bounds.Left, e.Mark.Bounds.Top, 500, 100);
                                ImGearARTPage Page = this.GetImageHandle().Display.ARTPage as ImGearARTPage;
                                var igARTMarkEx = new ImGearARTImage(newBounds, saveFilename);
                                igARTMarkEx.UserData = "paste";
                                // The copied bytes are also stored as Base64 on the mark under
                                // PasteImage, and the temp file is removed in the finally block.
                                igARTMarkEx.UserDataAttributes.Add("PasteImage", Convert.ToBase64String(_copiedImageRect));
                                Page.AddMark(igARTMarkEx, coordinateType);
                                RefreshImageDisplay();
                            }
                            finally
                            {
                                if (File.Exists(saveFilename))
                                    File.Delete(saveFilename);
                            }
                        }
                        break;
                }
            }

            {
                // Runs for every added mark, including those handled by the deferred callbacks
                // above, which call FocusBack again later.
                FocusBack();
            }
        }

        /// <summary>
        /// When the StoreAllAnnotations setting is on, this is always false; otherwise it follows
        /// the BurnSignatureAnnotationsImmediately setting.
        /// </summary>
        public bool BurnSignatureAnnotationsImmediately 
        {
            get
            {
                if (Main.Instance().GetSettingValue.StoreAllAnnotations)
                    return false;
                else
                    return Main.Instance().GetSettingValue.BurnSignatureAnnotationsImmediately;
            }
        }

        /// <summary>
        /// Writes one raster page to a file in the given format.
        /// </summary>
        public static void SaveImage(ImGearRasterPage newPage, string saveName, ImGearSavingFormats saveFormat )
        {
            // A null palette is replaced by an empty array before the page is saved.
            if (newPage.DIB.Palette == null)
                newPage.DIB.Palette = new ImGearRGBQuad[0];

            //Save the file off temporarily
            using (FileStream fileStream = new FileStream(saveName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                ImGearFileFormats.SavePage(newPage, fileStream, 0, ImGearSavingModes.Default, saveFormat);
            }
        }

        /// <summary>
        /// Saves the page under a new random name in the temp folder and returns that path; the
        /// caller reads the file from there.
        /// </summary>
        private static string SaveRasterPageToTempFile(ImGearRasterPage rasterPage, ImGearSavingFormats saveFormat)
        {
            //get new temp filename
            string filename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());

            if (File.Exists(filename))
            {
                File.Delete(filename);
            }

            SaveImage(rasterPage, filename, saveFormat);

            return filename;
        }

        /// <summary>
        /// Converts a page to encoded bytes by saving it to a temp file in saveFormat and reading
        /// the whole file back.
        /// </summary>
        public static byte[] GetByteArrayFromRasterPage(ImGearRasterPage rasterPage, ImGearSavingFormats saveFormat)
        {
            return File.ReadAllBytes(SaveRasterPageToTempFile(rasterPage, saveFormat));
        }

        /// <summary>
        /// Decodes image bytes into a document and returns only its first page.
        /// </summary>
        public static ImGearPage GetImage(byte[] image)
        {
            ImGearDocument igDoc = null;
            using (MemoryStream ms = new MemoryStream(image))
            {
                igDoc = ImGearFileFormats.LoadDocument(ms, 0, -1);
                return igDoc.Pages[0];
            }
        }

        /// <summary>
        /// SetOCREngine runs first, before _ocrEngine is used. The recognized text is trimmed and
        /// upper-cased, so all OCR results leave this method in capitals.
        /// </summary>
        public string PerformOCRText(byte[] image)
        {
            SetOCREngine();
            return _ocrEngine.GetOCRText(image).NullSafeTrim().ToUpper();
        }

    }
}

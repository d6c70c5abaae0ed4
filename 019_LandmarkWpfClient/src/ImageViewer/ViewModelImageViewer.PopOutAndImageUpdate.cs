/*
 * Moves the viewer's document between the main view and a pop-out window, applies incoming images
 * to the in-memory ImageGear document, and exports or adjusts the display of that document.
 * ShowPopOut copies the main view's page bytes into a new PopOutImage and sets _popOutMode, so
 * GetImageHandle returns the pop-out's page view. PopOutClosed reloads the returned pages into
 * MyView and restores its page and annotation mode. UpdateImage branches on the
 * _selectedImageAction field to append, insert, replace, replace all, load or forward a duplex
 * scan, publishing DocumentImageChanged events with one-based page numbers. State such as
 * _igWordDocument, _artPages, _pagenumber and _page is shared with other parts of the class, and
 * other components hear about changes through events obtained with GetEvent.
 */
using ImageGear.ART;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Formats;
using ImageGear.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Printing;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ImageViewer
{
    public partial class ViewModelImageViewer : INotifyPropertyChanged, IDisposable
    {
        //true when the scanner is in Duplex mode
        public bool MultiScan { get; set; }

        #region ImageGear Properties

        /// <summary>
        /// ShowPopOut copies this into the pop-out control, and when it is true, opening a pop-out
        /// stores ShowPopupInSearch in the viewer settings.
        /// </summary>
        public bool SearchWindow { get; set; }
        /// <summary>
        /// ShowPopOut copies this into the pop-out control, and when it is true, opening a pop-out
        /// stores ShowPopupInProcess in the viewer settings.
        /// </summary>
        public bool ProcessWindow { get; set; }

        /// <summary>
        /// Setting this to true clears _showpopupmenu, so ShowPopupMenu becomes "Collapsed".
        /// Setting it to false leaves that flag unchanged, and no change is raised for
        /// SearchDocWindow itself.
        /// </summary>
        public bool SearchDocWindow
        {
            get { return _searchDocWindow; }
            set
            {
                _searchDocWindow = value;
                if (_searchDocWindow)
                {
                    //hide popups in search window
                    _showpopupmenu = false;
                    // The change is raised only when a handler is attached.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowPopupMenu"));
                }
            }
        }

        #endregion ImageGear Properties

        /// <summary>
        /// Reads and writes _showpopupmenu, the flag behind ShowPopupMenu, and not _popOutMode. It
        /// raises ShowPopupMenu because that string is derived from the same flag.
        /// </summary>
        public bool PopOutMode
        {
            get { return _showpopupmenu; }
            set
            {
                _showpopupmenu = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowPopupMenu"));
                }
            }
        }

        /// <summary>
        /// Returns the names of Visibility values as strings so a binding can show or hide the
        /// popup menu.
        /// </summary>
        public string ShowPopupMenu => _showpopupmenu ? "Visible" : "Collapsed";

        /// <summary>
        /// Returns at once when no presentation page exists. Otherwise it resets both zoom axes to
        /// 1:1 and unfixed before switching to width fit, stores the fit mode as an int in the user
        /// settings so it persists, scrolls the view, redraws it and restores the default mouse
        /// tool.
        /// </summary>
        public void FitImageWidth()
        {
            if (_page == null)
                return;
            double oneToOneZoom = 1;
            ImGearZoomInfo info = _page.GetZoomInfo(GetImageHandle());
            info.Vertical.Value = oneToOneZoom;
            info.Horizontal.Value = oneToOneZoom;
            info.Vertical.Fixed = info.Horizontal.Fixed = false;
            _page.UpdateZoomFrom(info);
            _page.Layout.FitMode = ImGearFitModes.Width;
            _fitMode = ImGearFitModes.Width;
            Wpf.Client.Properties.Settings.Default.ImageFitTo = (int)_fitMode;
            Wpf.Client.Properties.Settings.Default.Save();
            IImGearScrollableView ig = GetImageHandle();
            _page.ScrollTo(ig, 0, -2220);
            RefreshImageDisplay();
            // GetImageHandle can return null when neither view is available, so the mouse tool is
            // set only after that check.
            if (GetImageHandle() != null) GetImageHandle().MouseTool = _defaultMouseTool;
        }

        #region PlaceholderStickyMenu

        /// <summary>
        /// Each get builds a new command object. ExportImage and the other cached commands below
        /// instead keep one instance.
        /// </summary>
        public ICommand ShowStickyPopOutCommand
        {
            get
            {
                return new SimpleDelegateCommand(
                    new Action(ShowStickyPopOut));
            }
        }

        public ICommand ShowPopOutCommand
        {
            get
            {
                return new SimpleDelegateCommand(
                    new Action(ShowPopOut));
            }
        }

        public ICommand ToggleBestCopyPossibleCommand
        {
            get
            {
                return new SimpleDelegateCommand(
                    new Action(ToggleBestCopyPossible));
            }
        }

        /// <summary>
        /// Publishes the current zero-based page index and then navigates back to that same page.
        /// </summary>
        private void ToggleBestCopyPossible()
        {
            this.GetEvent<ToggleBestCopyPossible>().Publish(_pagenumber);
            NavigateToPage(_pagenumber, false);
        }

        #endregion PlaceholderStickyMenu

        /// <summary>
        /// The main viewer control. Most methods here return early when it is null, or use its GUID
        /// to tag the events they publish.
        /// </summary>
        public ImageViewerView MyView { get; set; }

        /// <summary>
        /// The pop-out's image control. It is set by ShowPopOut and cleared by PopOutClosed, and
        /// GetImageHandle returns its page view while _popOutMode is true.
        /// </summary>
        private ImageViewerView _popoutview { get; set; }

        /// <summary>
        /// Returns without doing anything when MyView is null. The pop-out gets a copy of the
        /// current pages and settings, and changes made there come back only through PopOutClosed.
        /// </summary>
        public void ShowPopOut()
        {
            if (MyView == null) return;

            //we store pagenumber & annotation mode so when one returns to the main window, they are the same
            _popOutMode = true;

            //create DLG form
            //add a new image control
            //pass in to it the selectedsaveformat
            //pass in the images also
            dlg = new PopOutImage();
            // _popOutMode is already true, so from this assignment onward GetImageHandle returns
            // the pop-out's page view instead of the main one.
            _popoutview = dlg.ImageControl;

            // The pages come from MyView.GetDocumentPages, so the pop-out edits its own loaded
            // copy. PopOutClosed reloads the main view from the pages it hands back.
            dlg.ImageControl.LoadDocument(MyView.GetDocumentPages(), SelectedSaveFormat);
            dlg.ImageControl.NavigateToPage(_pageNumber);

            if (_annotateMode)
                dlg.ImageControl.ChangeAnnoteMode();

            if (ReadOnly)
                dlg.ImageControl.ReadOnly = true;

            // Closing the dialog runs PopOutClosedCommand, which passes the pop-out's pages, page
            // number and annotation mode back to this view model.
            dlg.ClosedCommand = PopOutClosedCommand;
            dlg.ImageControl.RecordWindow = RecordWindow;
            dlg.ImageControl.SearchWindow = SearchWindow;
            dlg.ImageControl.ProcessWindow = ProcessWindow;

            // InitSize and ScrollToTop run after Show, so they act on a window that is already
            // open.
            dlg.Show();
            dlg.InitSize();
            dlg.ImageControl.ScrollToTop();

            // When _initPopped is set, the main window is activated again after the pop-out opens,
            // which brings it back to the front.
            if (_initPopped)
            {
                var myView = MainWindow.GetInstance();
                myView.Activate();
            }

            // InPopOutMode and NotInPopOutMode are derived from _popOutMode, so both changes are
            // raised after the flag is set.
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("InPopOutMode"));
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("NotInPopOutMode"));
            }
            // These settings record which contexts had a pop-out open. This method only ever sets
            // them to true.
            if (RecordWindow)
            {
                Properties.ImageViewerSettings.Default.ShowPopupInRecord = true;
                Properties.ImageViewerSettings.Default.Save();
            }
            if (SearchWindow)
            {
                Properties.ImageViewerSettings.Default.ShowPopupInSearch = true;
                Properties.ImageViewerSettings.Default.Save();
            }
            if (ProcessWindow)
            {
                Properties.ImageViewerSettings.Default.ShowPopupInProcess = true;
                Properties.ImageViewerSettings.Default.Save();
            }
            // Both events carry MyView.GUID so listeners can tell which viewer sent them.
            // ImageViewerViewChanged announces the pop-out control as the active view.
            this.GetEvent<OpenPopupImageViewer>().Publish(new OpenClosePopOutWindowEventArgs(true, MyView.GUID));
            this.GetEvent<ImageViewerViewChanged>().Publish(new ViewerChangedEventArgs(_popoutview, MyView.GUID));
        }

        /// <summary>
        /// Opens a separate read-only window that is not tracked by _popOutMode or _popoutview, so
        /// GetImageHandle keeps returning the main view. The local dlg hides the dlg field, and the
        /// window is closed through its handler when ClosingSave is published.
        /// </summary>
        public void ShowStickyPopOut()
        {
            if (MyView == null) return;

            PopOutImage dlg = new PopOutImage()
            {
                IsSticky = true,
                Title = (CurrentDocument?.ClerkFileNumber + " " + CurrentDocument?.BookPage).Trim(),
                WindowStyle = WindowStyle.SingleBorderWindow,
                ResizeMode = ResizeMode.CanResize
            };

            dlg.ImageControl.LoadDocument(MyView.GetDocumentPages(), SelectedSaveFormat);
            dlg.ImageControl.NavigateToPage(_pageNumber);

            dlg.ImageControl.ReadOnly = true;

            dlg.Show();
            dlg.InitSize();
            dlg.ImageControl.ScrollToTop();

            // The subscription keeps a reference to this window's CloseStickyWindow, so it is
            // closed whenever ClosingSave is published.
            this.GetEvent<ClosingSave>().Subscribe(dlg.CloseStickyWindow);

            MyView.PoppedOutSticky = true;
        }

        #region Toggle Mode

        /// <summary>
        /// The setter raises PrintEndorsementVisibility rather than RecordWindow, because that
        /// visibility depends on this flag.
        /// </summary>
        public bool RecordWindow
        {
            get
            {
                return _recordWindow;
            }
            set
            {
                _recordWindow = value;
                // The property change is raised only when a subscriber is attached.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PrintEndorsementVisibility"));
            }
        }

        /// <summary>
        /// The command takes an object parameter, which PopOutClosed casts to ImagePopUpTransfer.
        /// </summary>
        public ICommand PopOutClosedCommand
        {
            get
            {
                return new SimpleDelegateCommand(
                    new Action<Object>(PopOutClosed));
            }
        }

        /// <summary>
        /// Requires an earlier ShowPopOut, because it reads _popoutview.GUID. The parameter must be
        /// an ImagePopUpTransfer: another type fails the cast, and null fails when Pages is read.
        /// </summary>
        public void PopOutClosed(Object parameter)
        {
            if (MyView == null) return;

            // Clearing the flag first makes GetImageHandle return the main view's page view again
            // for the reload that follows.
            _popOutMode = false;
            // This is published while _popoutview is still set, because the next line clears it
            // and its GUID is needed here.
            this.GetEvent<ImageViewerViewChanged>().Publish(new ViewerChangedEventArgs(MyView, _popoutview.GUID));
            _popoutview = null;
            dlg = null;

            ImagePopUpTransfer parm = (ImagePopUpTransfer)parameter;

            //reset pages changed!!! Cool
            byte[][] Pages = parm.Pages;
            // Reloading from the returned bytes carries any page changes made in the pop-out into
            // the main view.
            MyView.LoadDocument(Pages, SelectedSaveFormat);

            //restore page & annotation mode
            MyView.NavigateToPage(parm.PageNumber);

            // Each branch acts only when the pop-out's annotation mode differs from _annotateMode.
            // For example, if the pop-out had annotation on and the main view had it off,
            // ChangeAnnoteMode is called once.
            if (parm.AnnotateMode)
            {
                if (!_annotateMode)
                {
                    MyView.ChangeAnnoteMode();
                }
            }
            else
            {
                if (_annotateMode)
                {
                    MyView.SetAnnotateModeOffFromPopupReturn();
                }
            }

            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("InPopOutMode"));
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("NotInPopOutMode"));
            }
            this.GetEvent<ClosePopupImageViewer>().Publish(new OpenClosePopOutWindowEventArgs(false, MyView.GUID));
        }

        public bool PopUpWindowOpen => _popOutMode;

        /// <summary>
        /// Both strings are the names of Visibility values, so exactly one of these two is
        /// "Visible" at any time.
        /// </summary>
        public string InPopOutMode => _popOutMode ? "Visible" : "Collapsed";

        public string NotInPopOutMode => !_popOutMode ? "Visible" : "Collapsed";

        /// <summary>
        /// Returns the page view of whichever control is active: the pop-out's view while
        /// _popOutMode is true, otherwise MyView's. It returns null when that control is missing,
        /// so callers check for null.
        /// </summary>
        public PageView GetImageHandle()
        {
            if (!_popOutMode)
            {
                if (MyView != null)
                    return MyView.imGearPageView;
                else
                    return null;
            }
            else
            {
                if (_popoutview != null)
                    return _popoutview.imGearPageView;
                else
                    return null;
            }
        }

        #endregion Toggle Mode

        /// <summary>
        /// Wraps the _pagenumber field and holds a zero-based index. For example, index 0 maps to
        /// GetPageBytes(1) and to Pages[0] elsewhere. The setter raises only the page-dependent
        /// visibility properties, not a change for itself.
        /// </summary>
        public int _pageNumber
        {
            get
            {
                return _pagenumber;
            }
            set
            {
                _pagenumber = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("StampAnnotationsVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SignatureStampVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowAddMarginLine"));
                }
            }
        }

        #region Export

        /// <summary>
        /// Built once and cached. ImageLoaded serves as CanExecute, so the command is disabled
        /// until a document with pages is loaded.
        /// </summary>
        public ICommand ExportImage
        {
            get
            {
                if (_exportImage == null)
                {
                    _exportImage = new DelegateCommand(
                        new Action(ExportTheImage),
                        new Func<bool>(ImageLoaded));
                }
                return _exportImage;
            }
        }

        /// <summary>
        /// Writes the whole _igWordDocument in SaveFormat, starting at page 0 with overwrite mode.
        /// FileMode.Create truncates an existing file of the same name. FocusBack runs whether the
        /// dialog was confirmed or cancelled.
        /// </summary>
        public void ExportTheImage()
        {
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();

            // The filter comes from SaveFormat, so the offered file type matches the format
            // actually written.
            dialog.Filter = ImGearFileFormats.GetSavingFilter(SaveFormat);
            if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
            {
                using (FileStream stream = new FileStream(dialog.FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    ImGearSaveOptions options = new ImGearSaveOptions();
                    ImGearFileFormats.SaveDocument(_igWordDocument, stream, 0, ImGearSavingModes.OVERWRITE, SaveFormat, options);
                }
            }
            FocusBack();
        }

        /// <summary>
        /// The command parameter is a string that must name a DocumentImageSecurity member.
        /// </summary>
        public ICommand SetPageSecurityCommand
        {
            get
            {
                return new DelegateCommand<string>(SetPageSecurity);
            }
        }

        /// <summary>
        /// Publishes the requested page security for this viewer.
        /// </summary>
        /// <param name="security">The security value to set.</param>
        private void SetPageSecurity(string security)
        {
            PageSecurity pageSecurity = this.GetEvent<PageSecurity>();
            PageSecurityEventArgs e = new PageSecurityEventArgs();
            e.ViewerGUID = MyView.GUID;
            // Enum.Parse is case-sensitive here. A name that is not a member throws
            // ArgumentException, and null throws ArgumentNullException, before anything is
            // published.
            e.Security = (DocumentImageSecurity)Enum.Parse(typeof(DocumentImageSecurity), security);
            pageSecurity.Publish(e);
        }

        public ICommand EditPageInExternalEditorCommand
        {
            get
            {
                return new DelegateCommand(EditPageInExternalEditor, ImageLoaded);
            }
        }

        /// <summary>
        /// Allows a single page to be edited in an external application.
        /// </summary>
        private void EditPageInExternalEditor()
        {
            // GetPageBytes takes a one-based page number, so the zero-based _pageNumber is
            // increased by one. For example, the third page (index 2) is fetched as page 3.
            byte[] page = GetPageBytes(_pageNumber + 1);
            // The random name in the temp folder gives each edit its own file, and any existing
            // file with that name is deleted before the page bytes are written.
            string temporaryFilename = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            if (File.Exists(temporaryFilename))
            {
                File.Delete(temporaryFilename);
            }
            File.WriteAllBytes(temporaryFilename, page);
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string application = "ImageEditor.exe";
            // Starts the editor that sits beside the executing assembly. The temp path is wrapped
            // in quotes so a path with spaces stays one argument, and " true" is added when the
            // user holds only the stamping-annotations right.
            using (var p = Process.Start(directory + "\\" + application, "\"" + temporaryFilename + "\"" + (TextOnlyAnnotations ? " true" : "")))
            {
                // Blocks the calling thread until the editor process exits, so the result file is
                // read only after editing has finished.
                p.WaitForExit();
                //If this is an image, and one can read it, we can annotate it.
                if (File.Exists(temporaryFilename + ".new.tif"))
                {
                    // The editor's output is expected at the temp name plus ".new.tif". When that
                    // file is absent, nothing is published and the redaction status is left alone.
                    var newpage = File.ReadAllBytes(temporaryFilename + ".new.tif");
                    // The event args carry the one-based page number, the old and new page bytes
                    // and the current annotations. They are disposed as soon as Publish returns.
                    using (var e = new AnnotateImageEventArgs(MyView.GUID, page, newpage, _pageNumber + 1, GetAnnotations(), ImageType))
                    {
                        this.GetEvent<AnnotateImage>().Publish(e);
                    }
                    SetRedactionStatusToRedacted();
                }
            }
        }

        /// <summary>
        /// Checks the permission on every read, so a change in rights takes effect without
        /// reloading the viewer.
        /// </summary>
        private bool TextOnlyAnnotations { get { return Main.DoesHavePermission(RightConstants.StampingAnnotationsOnly); } }

        public Visibility MainStampsVisible => !TextOnlyAnnotations ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Reads the setting on every access, and StampAnnotationsVisible converts it into a
        /// Visibility for binding.
        /// </summary>
        public bool ShowStampAnnotations => Main.Instance().GetSettingValue.GetShowStampAnnotations();
        public Visibility StampAnnotationsVisible => ShowStampAnnotations ? Visibility.Visible : Visibility.Collapsed;

        public ICommand ExportImageToPDF
        {
            get
            {
                if (_exportImageToPDF == null)
                {
                    _exportImageToPDF = new DelegateCommand(
                        new Action(ExportTheImageToPDF),
                        new Func<bool>(ImageLoaded));
                }
                return _exportImageToPDF;
            }
        }

        /// <summary>
        /// Converts all pages from GetDocumentPages to PDF bytes, using the record-height and
        /// plot-scaling print settings, and writes them to the chosen file, replacing any existing
        /// one. FocusBack runs either way.
        /// </summary>
        public void ExportTheImageToPDF()
        {
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();

            dialog.Filter = "Portable Document Format|*.pdf";
            if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
            {
                byte[] pdfbytes = ConvertTifToPDF.ConvertUsingABCPDF(GetDocumentPages(), "", Main.Instance().GetSettingValue.GetAllowPrintingWithRecordHeight, Main.Instance().GetSettingValue.GetAllowPrintingPlotScaling);
                File.WriteAllBytes(dialog.FileName, pdfbytes);
            }
            FocusBack();
        }

        /// <summary>
        /// The setter raises its own change so bindings for the save-all controls update.
        /// </summary>
        public bool SaveAllDocumentsVisible
        {
            get { return _saveAllDocumentsVisible; }
            set
            {
                _saveAllDocumentsVisible = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("SaveAllDocumentsVisible"));
                }
            }
        }

        public ICommand SaveAllDocumentsAsTiffCommand
        {
            get
            {
                return new DelegateCommand(new Action(SaveAllDocumentsAsTiff));
            }
        }

        /// <summary>
        /// Both save-all commands publish the same event with the viewer GUID. The boolean is false
        /// here and true in the PDF variant.
        /// </summary>
        private void SaveAllDocumentsAsTiff()
        {
            this.GetEvent<SaveAllDocumentsEvent>()
                .Publish(new SaveAllDocumentsEventArgs(MyView.GUID, false));
        }

        public ICommand SaveAllDocumentsAsPDFCommand
        {
            get
            {
                return new DelegateCommand(new Action(SaveAllDocumentsAsPDF));
            }
        }

        private void SaveAllDocumentsAsPDF()
        {
            this.GetEvent<SaveAllDocumentsEvent>()
                .Publish(new SaveAllDocumentsEventArgs(MyView.GUID, true));
        }

        #endregion Export

        #region Commands

        /// <summary>
        /// Built lazily once and then reused on every later get.
        /// </summary>
        public ICommand OpenFileCommand
        {
            get
            {
                if (_openFile == null)
                    _openFile = new SimpleDelegateCommand(new Action(OpenFile));
                return _openFile;
            }
        }

        public ICommand LoadImage
        {
            get
            {
                if (_load == null)
                    _load = new SimpleDelegateCommand(new Action(LoadTheImage));
                return _load;
            }
        }

        /// <summary>
        /// Sets ReplaceAll before loading, because UpdateImage acts on _selectedImageAction, so the
        /// sample file replaces the whole document.
        /// </summary>
        public void LoadTheImage()
        {
            _selectedImageAction = SelectImageAction.ReplaceAll;
            LoadFile(@"C:\Sample Images\paprervision\export2.tif");
        }

        /// <summary>
        /// True when a document with pages is loaded, or when the current order is in bulk scan
        /// mode. If CurrentDocument or Order is null, the comparison with true yields false.
        /// </summary>
        public bool CanPrintLabels()
        {
            return (ImageLoaded() || CurrentDocument?.Order?.BulkScanMode == true);
        }

        /// <summary>
        /// Serves as CanExecute for the export and edit commands. It needs a document, a page
        /// collection and a positive PageCount.
        /// </summary>
        public bool ImageLoaded()
        {
            return (_igWordDocument != null) && (_igWordDocument.Pages != null) && (PageCount > 0);
        }

        /// <summary>
        /// Returns silently for null, empty or whitespace-only paths. FileInfo is set before
        /// loading starts, so it holds the path even if loading then fails.
        /// </summary>
        private void LoadFile(string file)
        {
            if (file == null || file.Trim() == "")
                return;

            FileInfo = file;
            try
            {
                ImGearDocument doc = null;
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    _reorderMode = false;

                    Main.LogInfo("ViewModelImageViewer.LoadDocument s Before Load");
                    // The page count is read first so that every page, from index 0 to that count,
                    // is loaded in one call.
                    int numPages = ImGearFileFormats.GetPageCount(stream);
                    doc = ImGearFileFormats.LoadDocument(stream, 0, numPages);
                    // Non-1-bit TIFFs are reloaded as 1bpp when saving as G4. The same stream is
                    // reused for the conversion, read again from its start.
                    if (doc.Metadata.Format == ImGearMetadataFormats.TIFF &&
                        doc.Pages[0].DIB.BitDepth != 1 &&
                        SaveFormat == ImGearSavingFormats.TIF_G4)
                    {
                        stream.Position = 0;
                        using (var stream1bpp = Tiff.Get1BitTif(stream))  // Convert to 1bpp tiff for saving purposes.
                        {
                            doc = ImGearFileFormats.LoadDocument(stream1bpp, 0, -1);
                        }
                    }
                }
                if (doc != null)
                {
                    foreach (ImGearPage p in doc.Pages)
                    {
                        // Any orientation outside the TOP_LEFT to LEFT_BOTTOM range of the enum is
                        // reset to TOP_LEFT. Pages inside that range are left unchanged.
                        if (p.Orientation.Value < ImGearOrientationModes.TOP_LEFT || p.Orientation.Value > ImGearOrientationModes.LEFT_BOTTOM)
                            p.Orientation.Value = ImGearOrientationModes.TOP_LEFT;
                    }
                    Main.LogInfo("ViewModelImageViewer.LoadDocument s After Load");
                    // Passes _selectedImageAction both as the action argument and, through the
                    // field, as the case that UpdateImage runs.
                    UpdateImage(doc, _selectedImageAction);
                }
            }
            catch (ImGearException exception)
            {
                // Only ImGearException is caught here, and its full text is appended to the
                // message shown to the user.
                _messageBoxService.Show("File cannot be opened. " + exception, "Error");
            }
        }

        /// <summary>
        /// Updates image for redacting purposes.
        /// </summary>
        /// <param name="page"></param>
        public void UpdateImage(byte[] page)
        {
            // Replaces the current page with the first page of the given bytes without publishing
            // DocumentImageChanged. The switch in UpdateImage reads _selectedImageAction, so the
            // field is set to Replace for the call and then restored. The inner UpdateImage
            // catches its own exceptions, so the restore always runs.
            using (MemoryStream ms = new MemoryStream(page))
            {
                var doc = ImGearFileFormats.LoadDocument(ms, 0, -1);
                SelectImageAction prevAction = _selectedImageAction;
                _selectedImageAction = SelectImageAction.Replace;
                UpdateImage(doc, SelectImageAction.Replace, 0, false, true);
                _selectedImageAction = prevAction;
            }
        }

        /// <summary>
        /// Updates the image.
        /// </summary>
        /// <param name="doc">The document to load or append or that will replace the entire document.</param>
        /// <param name="action">The action, which will determine what operation will be performed.</param>
        /// <param name="info">Used for debugging.</param>
        /// <param name="ScannerInDeplexMode">Determines if the scanner is in Deplex Mode.</param>
        public void UpdateImage(ImGearDocument doc, SelectImageAction action, int info = 0, bool ScannerInDeplexMode = false, bool skipPublish = false)
        {
            // The switch branches on the _selectedImageAction field. The action parameter is used
            // only for the original-image check and for logging, and info only adds a number to
            // the log lines. Any exception is shown in a message box and not rethrown.
            try
            {

                if (info == 0)
                    Main.LogInfo($"ViewModelImageViewer.UpdateImage START {action.ToString()}");
                else
                    Main.LogInfo($"ViewModelImageViewer.UpdateImage START {action.ToString()} {info}");

                // Original images accept only Replace or Load, judged by the action argument. Any
                // other action stops here after a warning.
                if (ImageType == ViewerImageType.original && action != SelectImageAction.Replace && action != SelectImageAction.Load)
                {
                    _messageBoxService.Show("You may not perform this action on an original image.", "Action Not Allowed");
                    return;
                }

                ImGearPage page = null;
                _reorderMode = false;
                int last;
                int pagenumber = _pageNumber;

                // Deskew runs for every action except Cancel and Load. The preference is stored as
                // a string, so "True" deskews, while an unparsable value such as "yes" leaves
                // tmpvalue false.
                if (!new[] { SelectImageAction.Cancel, SelectImageAction.Load }.Contains(_selectedImageAction))
                {
                    var deskew = Main.Instance().GetUserPreferenceValue.GetPreference("AlwaysDeskewScannedDocuments");
                    bool tmpvalue = false;
                    bool.TryParse(deskew, out tmpvalue);
                    if (tmpvalue)
                        DeskewImage(doc);
                }

                switch (_selectedImageAction)
                {
                    //append page / document to end of image
                    case SelectImageAction.Append:
                    {
                        // last is taken before pages are added, so NavigateToPage(last) shows the
                        // first appended page. For example, with 3 pages and 2 appended, last is 3
                        // and index 3 is the fourth page.
                        last = PageCount;
                        if (_igWordDocument == null) {
                            //another - no preexisting document, so just use the appended one as the document
                            _igWordDocument = doc;
                            InitArt();
                            for (var i = 0; i < _igWordDocument.Pages.Count; i++)
                            {
                                // One event is published for each page, numbered from one, and the
                                // final page carries the last-page flag.
                                this.GetEvent<DocumentImageChanged>()
                                .Publish(new DocumentImageChangedEventArgs(MyView.GUID, (int)ImageType, i + 1, SelectImageAction.Append, GetPageBytes(i + 1), i == _igWordDocument.Pages.Count - 1, default, default, SelectedSaveFormat));
                            }
                        }
                        else
                        {
                            // Moves pages one at a time from the front of doc until doc is empty,
                            // adding an empty art page for each so _artPages stays in step with
                            // the pages. The do-while reads Pages[0] before any check, so doc must
                            // have at least one page.
                            do
                            {
                                page = doc.Pages[0];
                                doc.Pages.Remove(page);
                                _igWordDocument.Pages.Add(page);
                                _artPages.Add(new ImGearARTPage());

                                // The page number is the new page count, which is the one-based
                                // position of the page just appended. The last flag is true once
                                // doc has been emptied.
                                this.GetEvent<DocumentImageChanged>()
                                            .Publish(new DocumentImageChangedEventArgs(MyView.GUID, (int)ImageType, _igWordDocument.Pages.Count, SelectImageAction.Append, GetPageBytes(_igWordDocument.Pages.Count), doc.Pages.Count == 0, default, default, SelectedSaveFormat));
                            } while (doc.Pages.Count > 0);
                        }

                        NavigateToPage(last);
                        break;
                    }

                    //insert page/document at last current page
                    case SelectImageAction.Insert:
                    {
                        // Pages go in before the current page, in their original order. For
                        // example, with _pageNumber 2 and two pages, they land at indexes 2 and 3,
                        // are published as pages 3 and 4, and the old current page moves to index
                        // 4.
                        last = _pageNumber;
                        int i = 0;
                        do
                        {
                            page = doc.Pages[0];
                            doc.Pages.Remove(page);
                            _igWordDocument.Pages.Insert(_pageNumber + i, page);
                            _artPages.Insert(_pageNumber + i, new ImGearARTPage());

                            this.GetEvent<DocumentImageChanged>()
                                        .Publish(new DocumentImageChangedEventArgs(MyView.GUID, (int)ImageType, _pageNumber + i + 1, SelectImageAction.Insert, GetPageBytes(_pageNumber + i + 1), doc.Pages.Count == 0, default, default, SelectedSaveFormat));

                            i++;
                        } while (doc.Pages.Count > 0);

                        NavigateToPage(last);
                        break;
                    }

                    //replace page / document, at last current page
                    case SelectImageAction.Replace:
                        // Only the first page of doc replaces the current page, and any further
                        // pages in doc are not used. _artPages is not changed in this case.
                        last = _pageNumber;

                        if (ImageType == ViewerImageType.original)
                        {
                            // For originals, the user needs the right or must complete an
                            // override. Returning here skips the navigation and the END log line.
                            if (!ViewModelOverride.CurrentUserHasRightsOrCompletedOverride("Replace Original Image", "ReplaceOriginalImage", Main.Instance().LastOrderOpenedId))
                                return;
                        }


                        page = doc.Pages[0];
                        doc.Pages.Remove(page);
                        var origPage = _igWordDocument.Pages[_pageNumber];
                        _igWordDocument.Pages.Remove(origPage);
                        _igWordDocument.Pages.Insert(_pageNumber, page);

                        // skipPublish affects only this case. UpdateImage(byte[]) sets it so
                        // redaction updates raise no DocumentImageChanged event.
                        if (!skipPublish)
                            this.GetEvent<DocumentImageChanged>().Publish(new DocumentImageChangedEventArgs(MyView.GUID, (int)ImageType, _pageNumber + 1, SelectImageAction.Replace, GetPageBytes(_pageNumber + 1), true, false, false, SelectedSaveFormat, true));

                        NavigateToPage(last);
                        break;

                    //replace the whole document
                    case SelectImageAction.ReplaceAll:
                        if (doc != null)
                        {
                            // Subscribers to ReplaceAllCheck can clear Proceed. When they do, the
                            // break leaves the current document and pages untouched.
                            var replacePageCheck = new ReplaceAllCheckEventArgs(MyView.GUID, doc.Pages.Count, MultiScan);
                            this.GetEvent<ReplaceAllCheck>().Publish(replacePageCheck);
                            if (!replacePageCheck.Proceed)
                            {
                                break;
                            }
                        }

                        _igWordDocument = doc;
                        var count = _igWordDocument.Pages.Count;
                        // First one summary event with the total page count and no bytes, then one
                        // Replace event for each page numbered from one, with the last-page flag
                        // on the final page.
                        this.GetEvent<DocumentImageChanged>().Publish(new DocumentImageChangedEventArgs(MyView.GUID, (int)ImageType, count, SelectImageAction.ReplaceAll, null, false, MultiScan, false, SelectedSaveFormat));
                        for (var i = 0; i < count; i++)
                        {
                            this.GetEvent<DocumentImageChanged>()
                                .Publish(new DocumentImageChangedEventArgs(MyView.GUID, (int)ImageType, i + 1, SelectImageAction.Replace, GetPageBytes(i + 1), i == count - 1, MultiScan, false, SelectedSaveFormat, true));
                        }
                        // InitArt runs after _igWordDocument is assigned so it works on the new
                        // document, and the view then returns to the first page.
                        InitArt();
                        NavigateToPage(0, true);

                        break;

                    //load page/doc, either main or annotation ( can't check...all same results!)
                    case SelectImageAction.Load:
                        // The first load adopts doc and creates the presentation page if needed.
                        // Later loads append doc's pages, each with an empty art page, and publish
                        // no events.
                        if (_igWordDocument == null)
                        {
                            _igWordDocument = doc;
                            if (_page == null)
                            {
                                _page = new ImGearPresentationPageDisplay();
                            }
                            InitArt();
                        }
                        else
                        {
                            do
                            {
                                page = doc.Pages[0];
                                doc.Pages.Remove(page);
                                _igWordDocument.Pages.Add(page);
                                _artPages.Add(new ImGearARTPage());
                            } while (doc.Pages.Count > 0);
                        }

                        if (_igWordDocument.Pages.Count > 0)
                        {
                            // When reloading for annotations, the current page is kept. Otherwise
                            // the view returns to the first page.
                            if (ReloadingForAnnotations)
                                NavigateToPage(_pageNumber, true);
                            else
                                NavigateToPage(0, true);
                        }
                        break;

                    //message to main that we are scanning in duplex
                    case SelectImageAction.MultiScan:
                        // The scanned pages are not merged into the document. They are saved in
                        // SaveFormat to bytes and handed to MultiScan subscribers together with
                        // the duplex flag.
                        var eventArgs = new MultiScanEventArgs();
                        using (MemoryStream stream = new MemoryStream())
                        {
                            ImGearSaveOptions options = new ImGearSaveOptions();
                            ImGearFileFormats.SaveDocument(doc, stream, 0, ImGearSavingModes.OVERWRITE, SaveFormat, options);
                            eventArgs.Pages = stream.ToArray();
                            eventArgs.ScannerInDuplexMode = ScannerInDeplexMode;
                        }
                        this.GetEvent<MultiScan>().Publish(eventArgs);
                        break;
                }

                if (info == 0)
                    Main.LogInfo($"ViewModelImageViewer.UpdateImage END {action.ToString()}");
                else
                    Main.LogInfo($"ViewModelImageViewer.UpdateImage END {action.ToString()} {info}");


            }
            catch (Exception exception)
            {
                _messageBoxService.Show("Image cannot be updated. " + exception, "Error");
            }
        }

        #endregion Commands

        /// <summary>
        /// Creates the presentation page if it is missing and applies the anti-aliasing threshold.
        /// The color anti-aliasing mode follows the first page's bit depth: 1-bit pages, or a
        /// missing or empty document, get GrayBilevelMethod1, and deeper pages get Method0.
        /// </summary>
        public void UpdateImageControlProperties()
        {
            if (_page == null)
                _page = new ImGearPresentationPageDisplay();

            _page.AntiAliasing.Threshold = _antiAliasingThreshold;
            _page.AntiAliasing.Method = ImGearAliasModes.Method1;

            bool isPageColor = false;
            if (_igWordDocument != null &&
                _igWordDocument.Pages != null &&
                _igWordDocument.Pages.Count != 0 &&
                _igWordDocument.Pages[0] != null &&
                _igWordDocument.Pages[0].DIB != null)
            {
                isPageColor = _igWordDocument.Pages[0].DIB.BitDepth > 1 ? true : false;
            }

            if (!isPageColor)
                _page.ColorAntiAliasing.Method = ImGearColorAliasModes.GrayBilevelMethod1;
            else
                _page.ColorAntiAliasing.Method = ImGearColorAliasModes.Method0;
        }

        /// <summary>
        /// Builds an identity LUT once and caches it in m_LinearLUT, gives the display a LUT if it
        /// has none, then applies sContrastSettings through UpdateLUT and refreshes the view. It
        /// does nothing when there is no page view or display, and any exception is ignored.
        /// </summary>
        public void UpdateImageControlProperties2()
        {
            PageView base2 = GetImageHandle();
            if (base2 != null)
            {
                try //Images load before processing finished
                {
                    if (base2 == null)
                        return;
                    if (base2.Display == null)
                        return;
                    if (m_LinearLUT == null)
                    {
                        m_LinearLUT = new ImGearRGBLUT();
                        m_LinearLUT.RedLUT = (ImGearLUT)new ImGearFullLUT(8, false, 8, false);
                        m_LinearLUT.GreenLUT = (ImGearLUT)new ImGearFullLUT(8, false, 8, false);
                        m_LinearLUT.BlueLUT = (ImGearLUT)new ImGearFullLUT(8, false, 8, false);

                        // Each of the 256 entries maps to itself in all three channels. For
                        // example, input 128 stays 128, so only the contrast settings change the
                        // output.
                        for (int i = 0; i < 256; i++)
                        {
                            m_LinearLUT.GreenLUT[i] = m_LinearLUT.BlueLUT[i] = m_LinearLUT.RedLUT[i] = i;
                        }
                    }

                    if (base2.Display.LUT == null)
                    {
                        ImGearRGBLUT displayLUT = new ImGearRGBLUT();
                        displayLUT.RedLUT = new ImGearFullLUT(8, false, 8, false);
                        displayLUT.GreenLUT = new ImGearFullLUT(8, false, 8, false);
                        displayLUT.BlueLUT = new ImGearFullLUT(8, false, 8, false);
                        base2.Display.LUT = displayLUT;
                    }

                    base2.Display.UpdateLUT((ImGearMultichannelLUT)m_LinearLUT, sContrastSettings);

                    base2.Update();
                }
                catch
                {
                }
            }
        }

        #region Image Settings

        public ICommand ShowImageSettingsCommand
        {
            get
            {
                return new DelegateCommand(
                    new Action(ShowImageSettings));
            }
        }

        private void ShowImageSettings()
        {
            // Passes this view model to the settings display.
            ImageSettings.Display(this);
        }

        /// <summary>
        /// Values arrive on a 0 to 100 style scale and are stored as fractions. For example,
        /// brightness 50 becomes 0.5. The anti-aliasing value is truncated to an int, and the
        /// current page is navigated to again with these values in place.
        /// </summary>
        public void UpdateImageControl(double brightness, double contrast, double gamma, double antialising)
        {
            sContrastSettings.Brightness = (brightness / 100);
            sContrastSettings.Contrast = (contrast / 100);
            sContrastSettings.Gamma = (gamma / 100);

            _antiAliasingThreshold = (int)antialising;

            NavigateToPage(_pageNumber, true);
        }

        /// <summary>
        /// Raises the four confidence-related properties together so every binding that depends on
        /// the redaction confidence reads it again.
        /// </summary>
        private void UpdateRedactionConfidence()
        {
            PropertyChanged(this, new PropertyChangedEventArgs("ConfidenceText"));
            PropertyChanged(this, new PropertyChangedEventArgs("ConfidenceVisibility"));
            PropertyChanged(this, new PropertyChangedEventArgs("ConfidenceColorTop"));
            PropertyChanged(this, new PropertyChangedEventArgs("ConfidenceColorBottom"));
        }

        #endregion Image Settings
    }
}

/*
 * Drives page navigation, TWAIN scanning and a few display settings for the image viewer's view
 * model. Navigation commands move a zero-based _pageNumber within PageCount through
 * NavigateToPage, and each can-execute check disables its command when the move would be
 * impossible or pointless. A scan runs through ScanImage, which first picks a SelectImageAction
 * from a dialog, from CanAddPage or by default. GetDocumentFromScanner then opens the TWAIN
 * source, applies duplex, pixel type, brightness and DPI, acquires to a temporary file and loads
 * it. UpdateImage then merges the result using the chosen action, and the lazily built IMGearTWAIN
 * instance is opened and closed again on each scan.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using ImageGear;
using ImageGear.Barcode;
using Microsoft.Practices.Prism.Events;
using ImageGear.Core;
using Landmark.Wpf.Client.ViewModel;
using ImageGear.Windows.Controls;
using System.ComponentModel;
using ImageGear.Display;
using CefSharp.Wpf;
using System.IO;
using Landmark.Application.MainModule;
using ImageGear.Formats;
using Landmark.Domain.MainModule.Entities;
using System.Windows.Controls;
using ImageGear.TWAIN;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.Events;
using System.Linq;
using CefSharp;
using Landmark.ServiceAgents;
using Newtonsoft.Json;
using Microsoft.Practices.Prism.Logging;
using System.Windows.Input;
using Unity;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Controls.GridView.StateManagement;
using System.Security.Policy;
using System.Security.Cryptography;

namespace Landmark.Wpf.Client.ImageViewer
{
    public partial class ViewModelImageViewer : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// True for the whole of ScanImage, from choosing the action through UpdateImage; the
        /// finally block clears it even when the user cancels or the scan throws.
        /// </summary>
        private bool _scanningOrImporting = false;

        /// <summary>
        /// Loads viewer defaults: the fit mode from application settings, Tiff as the save format,
        /// and the default mouse tool from a preference name. Brightness, contrast, gamma and
        /// antialiasing come from user preferences, with application settings as the fallback.
        /// </summary>
        public ViewModelImageViewer()
        {
            Main.LogInfo("ViewModelImageViewer Constructor");
            MultiScan = false;
            ImageType = ViewerImageType.normal;

            _fitMode = (ImGearFitModes)Properties.Settings.Default.ImageFitTo;
            SelectedSaveFormat = Landmark.Domain.MainModule.Entities.SaveFormat.Tiff;
            string defaultCursor = Main.Instance().GetSettingValue.GetPreference("DefaultImageViewerMouseCursor");
            ImGearMouseTool defaultMouseTool = ImGearMouseTool.Pan;
            // The preference text is matched against ImGearMouseTool member names, and this
            // overload of Enum.TryParse is case-sensitive.
            Enum.TryParse<ImGearMouseTool>(defaultCursor, out defaultMouseTool);
            _defaultMouseTool = defaultMouseTool;

            double brightness = 0;
            // Each display value follows one rule: the user preference wins unless it is missing,
            // unparsable or zero, and then the application setting is used. For example a stored
            // "ImageContrast" of "1.3" is used as is, while "" and "0" both leave 0 and fall back
            // to ImageViewerContrast.
            double.TryParse(Main.Instance().GetUserPreferenceValue.GetPreference("ImageBrightness"), out brightness);
            if (brightness == 0) brightness = Main.Instance().GetSettingValue.ImageViewerBrightness;
            double contrast = 0;
            double.TryParse(Main.Instance().GetUserPreferenceValue.GetPreference("ImageContrast"), out contrast);
            if (contrast == 0) contrast = Main.Instance().GetSettingValue.ImageViewerContrast;
            double gama = 0;
            double.TryParse(Main.Instance().GetUserPreferenceValue.GetPreference("ImageGama"), out gama);
            if (gama == 0) gama = Main.Instance().GetSettingValue.ImageViewerGama;
            int aliasing = 0;
            int.TryParse(Main.Instance().GetUserPreferenceValue.GetPreference("ImageAntiailiasing"), out aliasing);
            if (aliasing == 0) aliasing = (int)Main.Instance().GetSettingValue.ImageViewerAntialiasing;

            sContrastSettings.Brightness = brightness;
            sContrastSettings.Contrast = contrast;
            sContrastSettings.Gamma = gama;
            _antiAliasingThreshold = aliasing;
        }
        /// <summary>
        /// Created on first read and cached, so bindings always get the same command instance; the
        /// other page commands follow the same pattern.
        /// </summary>
        public ICommand PrevPage
        {
            get
            {
                if (_prevpage == null)
                {
                    _prevpage = new DelegateCommand(PreviousDocumentPage, PrevPageCmdCanExecute);
                }
                return _prevpage;
            }
        }

        /// <summary>
        /// Steps back one page. _pageNumber is zero-based, so on the first page (0) nothing
        /// happens.
        /// </summary>
        public void PreviousDocumentPage()
        {
            if (_igWordDocument == null) return;
            if (_pageNumber <= 0) return;
            NavigateToPage(_pageNumber - 1, true);
        }

        /// <summary>
        /// Must stay in step with the guards in PreviousDocumentPage, so that the button is
        /// disabled exactly when the action would do nothing.
        /// </summary>
        public bool PrevPageCmdCanExecute()
        {
            bool ret = true;

            if (_igWordDocument == null) ret = false;
            if (_pageNumber <= 0) ret = false;
            return ret;
        }
        public ICommand NextPage
        {
            get
            {
                if (_nextpage == null)
                {
                    _nextpage = new DelegateCommand(NextDocumentPage, NextPageCmdCanExecute);
                }

                return _nextpage;
            }
        }
        /// <summary>
        /// Stops at index PageCount - 1: with 4 pages and _pageNumber 3, the test 3 + 1 &gt;= 4
        /// holds and the call is skipped.
        /// </summary>
        public void NextDocumentPage()
        {
            if (_igWordDocument == null) return;
            if (_pageNumber + 1 >= PageCount) return;
            NavigateToPage(_pageNumber + 1, true);
        }
        /// <summary>
        /// Unlike the previous-page check, this one also requires Pages to be non-null before
        /// PageCount is compared.
        /// </summary>
        public bool NextPageCmdCanExecute()
        {
            bool ret = true;
            if (_igWordDocument == null || _igWordDocument.Pages == null)
                ret = false;
            else
            {
                if (_pageNumber + 1 >= PageCount) ret = false;
            }

            return ret;
        }
        public ICommand FirstPage
        {
            get
            {
                if (_firstPage == null)
                {
                    _firstPage = new DelegateCommand(FirstDocumentPage, FirstPageCmdCanExecute);
                }
                return _firstPage;
            }
        }

        /// <summary>
        /// Goes to index 0 without checking whether that is already the current page;
        /// FirstPageCmdCanExecute is what disables it there.
        /// </summary>
        public void FirstDocumentPage()
        {
            if (_igWordDocument == null || _igWordDocument.Pages == null) return;

            NavigateToPage(0, true);
        }

        public bool FirstPageCmdCanExecute()
        {
            bool ret = true;

            if (_igWordDocument == null || _igWordDocument.Pages == null) ret = false;
            if (_pageNumber <= 0) ret = false;

            return ret;
        }

        public ICommand LastPage
        {
            get
            {
                if (_lastPage == null)
                {
                    _lastPage = new DelegateCommand(LastDocumentPage, LastPageCmdCanExecute);
                }

                return _lastPage;
            }
        }
        /// <summary>
        /// Targets index PageCount - 1; LastPageCmdCanExecute keeps the command disabled when the
        /// viewer is already on the last page.
        /// </summary>
        public void LastDocumentPage()
        {
            if (_igWordDocument == null || _igWordDocument.Pages == null) return;
            NavigateToPage(PageCount - 1, true);
        }
        public bool LastPageCmdCanExecute()
        {
            bool ret = true;
            if (_igWordDocument == null || _igWordDocument.Pages == null)
                ret = false;
            else
            {
                if (_pageNumber + 1 >= PageCount) ret = false;
            }
            return ret;
        }

        public ICommand GotoPage
        {
            get
            {
                if (_gotoPage == null)
                {
                    _gotoPage = new DelegateCommand(GotoDocumentPage, GotoCmdCanExecute);
                }

                return _gotoPage;
            }
        }
        /// <summary>
        /// Prompts until the user enters a page in range or gives up. Input is one-based: with
        /// PageCount 5, entering 7 shows the range message and prompts again, and entering 3
        /// navigates to index 2. Any value of 0 or below ends the prompt without moving.
        /// </summary>
        public void GotoDocumentPage()
        {
            int ipage = 0;
            do
            {
                ipage = Main.InputBoxAsInt("Go To Page #", "Enter Page Number", "");
                if (ipage <= 0) return;
                if (ipage < 1 || ipage > PageCount)
                {
                    // Resetting to 0 is what keeps the do-while loop going for another prompt
                    // after the message.
                    ipage = 0;
                    _messageBoxService.Show("Page # must be between 1 and " + PageCount.ToString(), "Invalid Page #");
                }
            } while (ipage == 0);

            NavigateToPage(ipage - 1, true);
        }
        /// <summary>
        /// Enabled only when a document with pages is loaded and there is more than one page to
        /// choose between.
        /// </summary>
        public bool GotoCmdCanExecute()
        {
            bool ret = true;
            if (!(_igWordDocument != null && _igWordDocument.Pages != null) || PageCount <= 1)
                ret = false;
            return ret;
        }

        public ICommand ChangeScanMode
        {
            get
            {
                if (_changescanmode == null)
                {
                    _changescanmode = new DelegateCommand(ChangeTheScanMode);
                }
                return _changescanmode;
            }
        }

        public void ChangeTheScanMode()
        {
        }

        ImGearRGBLUT m_LinearLUT = null;

        /// <summary>
        /// Setting it raises ShowAltColor, drops the cached brush and raises ImageBackColor, so the
        /// getter builds the brush for the newly chosen color.
        /// </summary>
        public bool ShowAltColor
        {
            get { return _showAltColor; }
            set
            {
                _showAltColor = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowAltColor"));
                    _imageBackColor = null;
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageBackColor"));
                }
            }
        }

        /// <summary>
        /// Returns a cached frozen brush. The getter rebuilds it from one of two fixed ARGB
        /// strings, chosen by ShowAltColor, whenever the cache is empty or holds a brush that is
        /// not frozen. A brush assigned through the setter that is not frozen is therefore replaced
        /// by the built one on the next read.
        /// </summary>
        public Brush ImageBackColor
        {
            get
            {
                if (_imageBackColor == null || !_imageBackColor.IsFrozen)
                {
                    BrushConverter converter = new BrushConverter();
                    if (ShowAltColor)
                        _imageBackColor = (Brush)converter.ConvertFrom("#FFB44655");
                    else
                        _imageBackColor = (Brush)converter.ConvertFrom("#FF4682B4");
                    // Freezing makes the brush read-only and usable across threads, and it is also
                    // what lets the check above treat the cached brush as reusable.
                    _imageBackColor.Freeze();
                }
                return _imageBackColor;
            }
            set
            {
                _imageBackColor = value;
                // The change is raised only when something has subscribed to PropertyChanged.
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("ImageBackColor"));
            }
        }


        /// <summary>
        /// Opens the TWAIN source selection through SelectScanSource; like the other scan commands,
        /// it is created once and cached.
        /// </summary>
        public ICommand SelectSource
        {
            get
            {
                if (_selectsource == null)
                    _selectsource = new SimpleDelegateCommand(() => SelectScanSource());
                return _selectsource;
            }
        }
        /// <summary>
        /// Multipage scan without the driver UI and without duplex.
        /// </summary>
        public ICommand MutiScan
        {
            get
            {
                if (_mutiscan == null)
                    _mutiscan = new SimpleDelegateCommand(() => PerformMutiScan());
                return _mutiscan;
            }
        }
        /// <summary>
        /// Multipage scan that shows the driver's own UI.
        /// </summary>
        public ICommand MutiScanUI
        {
            get
            {
                if (_mutiscanui == null)
                    _mutiscanui = new SimpleDelegateCommand(() => PerformMutiScanUI());
                return _mutiscanui;
            }
        }

        /// <summary>
        /// Multipage duplex scan without the driver UI.
        /// </summary>
        public ICommand MutiScanDuplex
        {
            get
            {
                if (_mutiscanduplex == null)
                    _mutiscanduplex = new SimpleDelegateCommand(() => PerformMutiScanDuplex());
                return _mutiscanduplex;
            }
        }

        /// <summary>
        /// The three flags passed to ScanImage are showUI, duplex and multiScan, in that order.
        /// </summary>
        public void PerformMutiScan()
        {
            ScanImage(false, false, true);
        }
        public void PerformMutiScanUI()
        {
            ScanImage(true, false, true);
        }

        public void PerformScanDuplex()
        {
            ScanImage(false, true, false);
        }

        public void PerformMutiScanDuplex()
        {
            ScanImage(false, true, true);
        }
        /// <summary>
        /// Plain single scan with no UI, no duplex and no multipage mode, so the user may be asked
        /// how to combine it with an image that is already loaded.
        /// </summary>
        public ICommand Scan
        {
            get
            {
                if (_scan == null)
                    _scan = new SimpleDelegateCommand(() => ScanImage(false, false, false));
                return _scan;
            }
        }

        public ICommand FillPagesCommand
        {
            get
            {
                if (_fillPagesCommand == null)
                {
                    _fillPagesCommand = new SimpleDelegateCommand(() => FillPages());
                }
                return _fillPagesCommand;
            }
        }
        /// <summary>
        /// A new DelegateCommand is built on every read, unlike the cached commands above.
        /// </summary>
        public ICommand PrintAllDocumentsCommand
        {
            get
            {
                return new DelegateCommand(PrintAllDocuments);
            }
        }

        /// <summary>
        /// Consulted before any action that adds pages. When it is null, no limit is checked and
        /// the scan or import goes ahead.
        /// </summary>
        public Func<bool> CanAddPage { get; set; }

        /// <summary>
        /// Shows the image options dialog. The user's choice becomes Cancel if it would add pages
        /// and CanAddPage refuses.
        /// </summary>
        public SelectImageAction GetSelectImageOption()
        {
            ImageOptionsDialog dlg = new ImageOptionsDialog();
            dlg.ShowDialog();
            SelectImageAction a = dlg.ImageAction;
            dlg.Close();

            // The two lists differ only by Replace. With the single-page import prompt setting on,
            // Replace is also checked against CanAddPage. With it off, Replace is returned
            // unchecked: if Replace is chosen and CanAddPage returns false, the result is still
            // Replace.
            if (Main.Instance().GetSettingValue.GetPromptForSinglePageImport)
            {
                if ((new List<SelectImageAction>() { SelectImageAction.Append, SelectImageAction.MultiScan,
                        SelectImageAction.ReplaceAll,SelectImageAction.Insert,SelectImageAction.Replace }.Contains(a) && CanAddPage != null) &&
                        !CanAddPage())
                {
                    return SelectImageAction.Cancel;
                }
            }
            else
            {
                if ((new List<SelectImageAction>() { SelectImageAction.Append, SelectImageAction.MultiScan,
                        SelectImageAction.ReplaceAll,SelectImageAction.Insert}.Contains(a) && CanAddPage != null) &&
                        !CanAddPage())
                {
                    return SelectImageAction.Cancel;
                }
            }
            return a;
        }
        /// <summary>
        /// Publishes FillPages with this view's GUID and the current ImageType as an int; the
        /// subscriber does the actual work.
        /// </summary>
        void FillPages()
        {
            this.GetEvent<Events.FillPages>().Publish(new FillPagesEventArgs(this.MyView.GUID, (int)ImageType));
        }
        /// <summary>
        /// Publishes the request for the view identified by its GUID rather than printing here.
        /// </summary>
        public void PrintAllDocuments()
        {
            this.GetEvent<Events.PrintAllDocuments>().Publish(new PrintAllDocumentsEventArgs(this.MyView.GUID));
        }
        /// <summary>
        /// Acquires one document from the TWAIN source and returns it, or null when the user
        /// cancels, the driver reports an ImGear error or acquisition fails. Each capability is set
        /// in its own try block, so a driver that lacks one setting still scans with the rest. The
        /// outer finally turns duplex off again if it was enabled, clears _currentBrightness and
        /// the UI flag, and closes the source.
        /// </summary>
        public ImGearDocument GetDocumentFromScanner(bool showUI, bool duplex)
        {
            bool resetDuplex = false;
            try
            {
                // Reorder mode is switched off before any scan starts.
                _reorderMode = false;
                int iduplex = 0;
                // The source has to be open before any capability below can be read or set, so
                // this comes first.
                IMGearTWAIN.OpenSource("");
                IMGearTWAIN.UseUI = showUI;
                // Duplex is touched only when asked for; a simplex scan leaves the driver's duplex
                // settings as they are.
                if (duplex)
                {
                    ImGearCap cap_d = null;
                    try
                    {
                        cap_d = IMGearTWAIN.GetCapability(ImGearCapabilities.Duplex, ImGearMessages.Get);
                    }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Scanner Driver Does Not Support Getting Duplex Setting: " + ex.ToString());
                    }
                    // The container type decides which value is read: the first array element, the
                    // enumeration's current index, the single value or the range minimum. Each is
                    // parsed to an int and cast to ImGearDuplex. A failed parse leaves iduplex at
                    // 0, and when the driver gives no capability at all, dplex stays None.
                    ImGearDuplex dplex = ImGearDuplex.None;
                    if (cap_d != null)
                    {
                        switch (cap_d.ContainerType)
                        {
                            case ImGearContainerType.Array:
                                {
                                    ImGearCapArray capArray = (ImGearCapArray)cap_d;
                                    int.TryParse(capArray[0].ToString(), out iduplex);
                                    dplex = (ImGearDuplex)iduplex;
                                    break;
                                }
                            case ImGearContainerType.Enumeration:
                                {
                                    ImGearCapEnumeration caplist = (ImGearCapEnumeration)cap_d;
                                    // For an enumeration this reads the position of the current
                                    // item, not the item's value.
                                    int.TryParse(caplist.CurrentValueIndex.ToString(), out iduplex);
                                    dplex = (ImGearDuplex)iduplex;
                                    break;
                                }
                            case ImGearContainerType.OneValue:
                                {
                                    ImGearCapOneValue capOneValue = (ImGearCapOneValue)cap_d;
                                    int.TryParse(capOneValue.Value.ToString(), out iduplex);
                                    dplex = (ImGearDuplex)iduplex;
                                    break;
                                }
                            case ImGearContainerType.Range:
                                {
                                    ImGearCapRange capRange = (ImGearCapRange)cap_d;
                                    int.TryParse(capRange.MinValue.ToString(), out iduplex);
                                    dplex = (ImGearDuplex)iduplex;
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                    // Duplex is enabled only when the driver reports a mode other than None.
                    // resetDuplex is set before the attempt, so the outer finally tries to switch
                    // duplex off again even if enabling it fails.
                    if (dplex != ImGearDuplex.None) resetDuplex = true;
                    if (resetDuplex)
                    {
                        try
                        {
                            ImGearCapOneValue cap_d_onevalue = new ImGearCapOneValue(ImGearCapabilities.DuplexEnabled);
                            cap_d_onevalue.Value = true;
                            IMGearTWAIN.SetCapability(cap_d_onevalue, ImGearMessages.Set);
                        }
                        catch (Exception ex)
                        {
                            TraceLogging.LogInfo("Scanner Driver Does Not Support Duplex Setting: " + ex.ToString());
                        }
                    }
                }
                ImGearCap cap = null;
                try
                {
                    cap = IMGearTWAIN.GetCapability(ImGearCapabilities.ICPixelType, ImGearMessages.Get);
                }
                catch (Exception ex)
                {
                    TraceLogging.LogInfo("Scanner Driver Does Not Support Getting Pixel Setting: " + ex.ToString());
                }

                // Only an enumerated pixel-type capability is changed: its current index becomes 0
                // when SelectedSaveFormat is Tiff and 2 otherwise, positions in the driver's own
                // list. Other container types keep the driver's setting.
                if (cap != null && cap.ContainerType == ImGearContainerType.Enumeration)
                {
                    ((ImGearCapEnumeration)cap).CurrentValueIndex = (SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.Tiff) ? 0 : 2;
                    try
                    {
                        IMGearTWAIN.SetCapability(cap, ImGearMessages.Set);
                    }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Scanner Driver Does Not Support Pixel Setting: " + ex.ToString());
                    }
                }
                if (!SkipBrightness)
                {

                    // _currentBrightness is a step from -10 to 10; anything outside that range is
                    // ignored and the driver keeps its own brightness.
                    if (_currentBrightness > -11 && _currentBrightness < 11)
                    {
                        try
                        {
                            ImGearCap brightness = null;
                            try
                            {
                                brightness = IMGearTWAIN.GetCapability(ImGearCapabilities.Brightness, ImGearMessages.Get);
                            }
                            catch (Exception ex)
                            {
                                TraceLogging.LogInfo("Scanner Driver Does Not Support Getting Brightness Setting: " + ex.ToString());
                            }
                            if (brightness != null && brightness.ContainerType == ImGearContainerType.Range)
                            {
                                ImGearCapRange range = (ImGearCapRange)(brightness);
                                double rangeMin = (double)(range.MinValue);
                                double rangeMax = (double)(range.MaxValue);
                                // Maps the -10..10 step onto the driver's range by dividing the
                                // range's total width by 20. For a range of -1000 to 1000 the
                                // scale is 100, so step 5 becomes 500. For 0 to 255 the scale is
                                // 12.75, so step 4 becomes 51. When both ends of the range are
                                // negative, the sign flips the scale.
                                double sign = (rangeMin < 0 && rangeMax < 0) ? -1 : 1;
                                double scale = (Math.Abs(rangeMin) + Math.Abs(rangeMax)) / 20 * sign;
                                range.CurrentValue = Math.Round(_currentBrightness * scale, 1);
                                IMGearTWAIN.SetCapability(brightness, ImGearMessages.Set);
                            }
                        }
                        catch (Exception ex)
                        {
                            TraceLogging.LogInfo("Scanner Driver Does Not Support Brightness Setting: " + ex.ToString());
                        }
                    }
                }
                // Both axes get the same ScanDPI preference. If the Y call throws after the X call
                // succeeded, the X resolution stays changed.
                if (!SkipDPI)
                {
                    try
                    {
                        ImGearCapOneValue capdpi = new ImGearCapOneValue(ImGearCapabilities.XResolution)
                            {
                                Value = Main.Instance().GetSettingValue.GetIntPreference("ScanDPI")
                            };

                        IMGearTWAIN.SetCapability(capdpi, ImGearMessages.Set);
                        capdpi = new ImGearCapOneValue(ImGearCapabilities.YResolution)
                        {
                            Value = Main.Instance().GetSettingValue.GetIntPreference("ScanDPI")
                        };

                        IMGearTWAIN.SetCapability(capdpi, ImGearMessages.Set);
                    }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Scanner Driver Does Not Support DPI Setting: " + ex.ToString());
                    }
                }

                string FileName = null;
                ImGearDocument igDocument = null;
                try
                {
                    try
                    {
                        // The scan is written to a randomly named file in the temp folder and read
                        // back through ImGearFileFormats. The using block closes the stream before
                        // the finally below deletes the file.
                        FileName = Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
                        // This uses the backing field directly; it already exists because the
                        // IMGearTWAIN property was read above.
                        imGearTWAIN.AcquireToFile(FileName, -1, SaveFormat, false);
                        using (var fileStream = new System.IO.FileStream(FileName, System.IO.FileMode.Open, FileAccess.Read))
                        {
                            igDocument = ImGearFileFormats.LoadDocument(fileStream);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any failure here, including ImGear exceptions from the acquisition, is
                        // logged and leaves igDocument null, so it never reaches the outer
                        // ImGearException handler.
                        TraceLogging.LogInfo("Error encountered during scan: " + ex.ToString());
                    }
                    
                }
                finally
                {
                    // Runs whether or not the load succeeded; the existence check covers an
                    // acquisition that never created the file.
                    if (!string.IsNullOrWhiteSpace(FileName) && System.IO.File.Exists(FileName))
                    {
                        System.IO.File.Delete(FileName);
                    }
                }
                return igDocument;
            }
            catch (ImGearException Igex)
            {
                // A cancellation is recognised by a case-insensitive substring match on the
                // message and returns null quietly. Any other ImGear error, such as one from
                // opening the source, is shown to the user, and focus is handed back through
                // ProcessFocus.
                if (Igex.Message.ToLower().IndexOf("User canceled scanning".ToLower()) > -1)
                {
                    return null;
                }
                else
                {
                    _messageBoxService.Show("Document cannot be scanned. " + Igex, "Error");
                    this.GetEvent<Events.ProcessFocus>().Publish(this.MyView.GUID);
                    return null;
                }
            }
            finally
            {
                // Undoes the duplex enable from above; failing to do so is only logged.
                if (resetDuplex)
                {
                    ImGearCapOneValue cap_d_onevalue = new ImGearCapOneValue(ImGearCapabilities.DuplexEnabled);
                    cap_d_onevalue.Value = false;
                    try
                    {
                        IMGearTWAIN.SetCapability(cap_d_onevalue, ImGearMessages.Set);
                    }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Scanner Driver Does Not Support Duplex Setting: " + ex.ToString());
                    }
                }
                // Brightness is one-shot: it is cleared after every scan, so a later scan applies
                // no brightness change unless the step is set again first.
                _currentBrightness = 0;
                IMGearTWAIN.UseUI = false;
                IMGearTWAIN.CloseSource();
            }
        }

        /// <summary>
        /// True when a file named skipbrightness.txt sits in the folder of the executing assembly.
        /// The result is kept in _skipBrightness, so later changes to the file are not seen once it
        /// has been read.
        /// </summary>
        public bool SkipBrightness
        {
            get
            {
                if (!_skipBrightness.HasValue)
                {
                    string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    if (!path.EndsWith("\\")) path += "\\";
                    _skipBrightness = File.Exists(path + "skipbrightness.txt");
                }
                return _skipBrightness.Value;
            }
        }

        /// <summary>
        /// Same cached marker-file check, this time for skipdpi.txt; when the file is present, the
        /// scan leaves the driver's resolution alone.
        /// </summary>
        public bool SkipDPI
        {
            get
            {
                if (!_skipDPI.HasValue)
                {
                    string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    if (!path.EndsWith("\\")) path += "\\";
                    _skipDPI = File.Exists(path + "skipdpi.txt");
                }
                return _skipDPI.Value;
            }
        }
        /// <summary>
        /// Chooses how a new scan combines with the current image, acquires it and hands it to
        /// UpdateImage starting at page 0. Multipage scans never prompt: they go ahead only when
        /// CanAddPage is set and returns true, and otherwise the action stays Cancel and nothing is
        /// scanned.
        /// </summary>
        public void ScanImage(bool showUI, bool duplex, bool multiScan = false)
        {
            _scanningOrImporting = true;
            // If there is already an image loaded
            // Ask the user what to do about it
            try
            {
                bool check = ImageLoaded();
                if (multiScan)
                {
                    _selectedImageAction = SelectImageAction.Cancel;
                    if (CanAddPage != null && CanAddPage())
                    {
                        if (!check)
                        {
                            // SetMessage with non-empty text also closes the current document, so
                            // the viewer shows only the status text while scanning.
                            SetMessage("Scanning and Saving Multipage...");
                        }
                        else
                        {
                            SetMessage("Scanning and Replacing Existing Multipage...");
                        }
                        _selectedImageAction = SelectImageAction.MultiScan;
                    }
                }
                else
                {
                    // With an image already loaded, the user decides through GetSelectImageOption;
                    // with none, the scan simply replaces everything.
                    if (check)
                    {
                        _selectedImageAction = GetSelectImageOption();
                    }
                    else
                    {
                        _selectedImageAction = SelectImageAction.ReplaceAll;
                    }
                }
                // Returning here still runs the finally block, which clears _scanningOrImporting.
                if (_selectedImageAction == SelectImageAction.Cancel) return;
                ImGearDocument doc = null;
                bool fromScanner = true;
                if (fromScanner)
                    doc = GetDocumentFromScanner(showUI, duplex);
                else
                    doc = GetDocumentFromImport();
                // A null document from a cancelled or failed scan skips UpdateImage, and any
                // message set above stays in place.
                if (doc != null)
                    UpdateImage(doc, _selectedImageAction, 0, duplex, false);
            }
            finally
            {
                _scanningOrImporting = false;
            }
        }

        /// <summary>
        /// Lets the user pick one TIFF file and loads it; returns null when the dialog is not
        /// confirmed.
        /// </summary>
        private ImGearDocument GetDocumentFromImport()
        {
            ImGearDocument doc = null;
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Multiselect = false;
            openFileDialog1.Filter = "Tiffs (*.tif;*.tiff)|*.tif;*.tiff";
            if (System.Windows.Forms.DialogResult.OK == openFileDialog1.ShowDialog())
            {
                using (var fileStream = new System.IO.FileStream(openFileDialog1.FileName, System.IO.FileMode.Open, FileAccess.Read))
                {
                    doc = ImGearFileFormats.LoadDocument(fileStream);
                }
            }
            return doc;
        }
        /// <summary>
        /// Writes the rectangle as "Left, Top, Right, Bottom" into str, replacing its previous
        /// value.
        /// </summary>
        void DblRectToString(ImGearDoubleRectangle rect, ref string str)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(rect.Left.ToString() + ", ");
            sb.Append(rect.Top.ToString() + ", ");
            sb.Append(rect.Right.ToString() + ", ");
            sb.Append(rect.Bottom.ToString());
            str = sb.ToString();
        }


        public ICommand ScanDuplex
        {
            get
            {
                if (_scanduplex == null)
                    _scanduplex = new SimpleDelegateCommand(() => ScanImage(false, true, false));
                return _scanduplex;
            }
        }
        public ICommand ScanWithUI
        {
            get
            {
                if (_scanui == null)
                    _scanui = new SimpleDelegateCommand(() => ScanImage(true, false, false));
                return _scanui;
            }
        }
        /// <summary>
        /// Built on first use with the driver UI off. When it has no window handle yet, it gets the
        /// handle of the application's main window, so Application.Current.MainWindow must exist by
        /// the time a scan or source selection first runs.
        /// </summary>
        public ImGearTWAIN IMGearTWAIN
        {
            get
            {
                if (imGearTWAIN == null)
                {

                    imGearTWAIN = new ImGearTWAIN();
                    imGearTWAIN.UseUI = false;
                    if (imGearTWAIN.WindowHandle.ToInt64() == 0)
                    {
                        IntPtr winHandle = new System.Windows.Interop.WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle;
                        imGearTWAIN.WindowHandle = winHandle;
                    }
                }
                return imGearTWAIN;
            }
        }
        

        /// <summary>
        /// Opening a source with the UI flag on lets the user choose a scanner; the source is
        /// closed again in the finally block.
        /// </summary>
        public void SelectScanSource()
        {
            // select the scanner
            IMGearTWAIN.UseUI = true;
            try
            {
                IMGearTWAIN.OpenSource("");
                isSourceOpen = true;
            }
            catch (Exception Igex)
            {
                // A cancelled selection is recognised by a case-insensitive substring match on the
                // trimmed message and is ignored. Any other failure is rethrown, wrapped in an
                // exception whose message is "SelectScanSource".
                if (Igex.Message.Trim().ToLower().IndexOf("User canceled selection of Source.".ToLower()) > -1)
                {
                }
                else
                {
                    throw new Exception("SelectScanSource", Igex);
                }
            }
            finally
            {
                // Cleanup errors are swallowed so that FocusBack always runs.
                try
                {
                    IMGearTWAIN.UseUI = false;
                    IMGearTWAIN.CloseSource();
                }
                catch { }
                FocusBack();
            }
        }
        /// <summary>
        /// Any non-empty message closes the current document before the change is raised; an empty
        /// string hides the message without touching the document.
        /// </summary>
        public void SetMessage(string message)
        {
            _message = message;
            if (_message != "")
                CloseDocument();

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Message"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("MessageVisible"));
        }
        public string Message
        {
            get
            {
                return _message;
            }
        }
        /// <summary>
        /// Returns the Visibility name as a string rather than a Visibility value: "Collapsed" for
        /// an empty message and "Visible" otherwise.
        /// </summary>
        public string MessageVisible
        {
            get
            {
                if (_message == "") return "Collapsed"; else return "Visible";
            }
        }

        /// <summary>
        /// Built anew on every read, and enabled only through ImageLoaded.
        /// </summary>
        public ICommand ShowBarCodeForCurrentPageCommand
        {
            get
            {
                return new DelegateCommand(ShowBarCodeForCurrentPage, ImageLoaded);
            }
        }
        /// <summary>
        /// An empty result stands for no barcode, so a barcode whose value is empty is also
        /// reported as not found.
        /// </summary>
        public void ShowBarCodeForCurrentPage()
        {
            string s = GetBarCodeForCurrentPage();
            if (s != "")
            {
                _messageBoxService.Show("Barcode = " + s, "Barcode Found");
            }
            else
            {
                _messageBoxService.Show("No Barcodes were found on this page.", "Barcodes Not Found");
            }
        }
        /// <summary>
        /// Reads barcodes from the current page, using the types chosen by SetBarcodeType, and
        /// returns the first result's value. It returns "" when none is found or anything throws,
        /// and exceptions are passed to App.HandleException with false.
        /// </summary>
        public string GetBarCodeForCurrentPage()
        {
            try
            {
                ImGearBarcode _barcode = new ImGearBarcode();
                SetBarcodeType(_barcode);
                List<ImGearBarcodeResult> resultCollection = new List<ImGearBarcodeResult>();
                ImGearRectangle rect = new ImGearRectangle(0, 0, 0, 0);
                _barcode.Reader.Area = rect;
                resultCollection.AddRange(_barcode.Reader.Analyze(GetImageHandle().Page));
                string s = "";
                if (resultCollection.Count > 0)
                {
                    foreach (ImGearBarcodeResult result in resultCollection)
                    {
                        s = result.BarcodeValue;
                        break;
                    }
                }
                return s;
            }
            catch (Exception ex)
            {
                App.HandleException(ex, false);
                return "";
            }
        }

        #region UI Related
        /// <summary>
        /// The -10..10 brightness step applied by the next scan; GetDocumentFromScanner resets it
        /// to 0 afterwards.
        /// </summary>
        private double _currentBrightness = 0;
        private bool _isReadOnly = false;
        
        bool _docRecorded = false;
        bool _docHasReturnMailFieldsPopulated = false;
        private bool _allowSaveRotate = false;
        private bool _allowOCR = false;
        Visibility _pageSecurityVisibility = Visibility.Collapsed;

        private bool _overrideShowHideFromWeb = false;

        private bool _overrideShowSignaturePage = false;

        private bool _showBestCopyPossible = false;

        private bool _displayedInTransactionScreen = false;
        Visibility _annotateVisible = Visibility.Collapsed;

        Visibility _imageOptionsVisible = Visibility.Collapsed;
        private bool _showLargeTBIcons = true;

        private bool disposed = false;
        #endregion UI Related

        private string _sigFile = "";
        private bool BurningInPages = false;
        #region "Annotation code"

        private List<string> _annotations = new List<string>();
        private bool _initPopped = false;
        string[] StoreAllAnnotationTypes = new string[] { "blackout", "whiteout", "text" };

        #endregion "Annotation code"

        ImGearMouseTool _defaultMouseTool = ImGearMouseTool.None;
        private bool _showAltColor = false;


        /// <summary>
        /// Set by ScanImage for the scan in progress; while it is Cancel, no scan takes place.
        /// </summary>
        SelectImageAction _selectedImageAction = SelectImageAction.Cancel;
        /// <summary>
        /// The empty string is the "no message" state that both SetMessage and MessageVisible test
        /// for.
        /// </summary>
        string _message = "";
        bool _useNativeBurnMethod = true;
        bool _popOutMode = false;
        PopOutImage dlg = null;
        private bool _searchDocWindow = false;
        int _pagenumber = -1;
        ImGearPage imGearPage = null;
        
        #region Public Properties
        
        bool _addingremovingclerkstamp = false;
        ImGearFitModes _fitMode = ImGearFitModes.FitToWidth;
        bool _hasOriginalTransferFormImage = false;
        private bool _hasOriginalImage = false;
        bool _haspureOriginalImage = false;
        bool _isSearchDoc = false;

        bool _showpopupmenu = true;
        bool _saveAllDocumentsVisible = false;

        public bool SkipReloadForAnnotations { set; get; } = false;

        bool ReloadingForAnnotations = false;

        #endregion Public Properties

        #region "Display Info"
        string _fileInfo = "";
        string _source = "";
        #endregion"Display Info"


        private bool _allowTransferForm = false;
        private string _hiddenText = string.Empty;
        private bool _isSignaturePage = false;
        private bool _isLegalPage = false;
        private bool _currentImageDeleted = false;
        private string _bestCopyText = string.Empty;
        private string _transferFormText = string.Empty;
        private string _originalText = string.Empty;
        /// <summary>
        /// Cleared by GetDocumentFromScanner at the start of every scan.
        /// </summary>
        bool _reorderMode = false;
        int _rotated = -1;
        private ICommand _restoreOriginalCommand = null;
        private ICommand _restoreAllOriginalImagesCommand = null;
        ViewerImageType _imageType = ViewerImageType.normal;
        private bool _annotateMode = false;
        bool _cancelledChangeAnnotateMode = false;
        private bool _ocrMode = false;
        private bool _zoomAndPrintMode = false;
        private bool _cropMode = false;
        private bool _copyImageRectToClipboardMode = false;
        string _annotationBeforeDeskew = "";
    }
}

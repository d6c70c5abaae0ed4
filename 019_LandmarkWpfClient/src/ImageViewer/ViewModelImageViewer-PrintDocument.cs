/*
 * Implements the image viewer's printing, annotation burn-in, page deletion and page clean-up
 * actions, and exposes many of them as commands. PrintDocument works out a print queue and a page
 * range, hides margin marks, and hands the pages to one of three print routines. Afterwards it
 * shows the margin marks again and disposes the print servers it opened. Most command properties
 * create a DelegateCommand once, cache it in a field, and gate it on ImageLoaded or
 * CanPrintLabels. The burn-in helpers, deletions and despeckle all move the viewer to a page
 * first, and the page edits publish events tagged with MyView.GUID so that other components can
 * react.
 */
using Landmark.Domain.MainModule.Entities;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents.Serialization;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Windows.Xps;

using ImageGear.ART;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Formats;
using ImageGear.Formats.Office;
using ImageGear.Processing;
using ImageGear.Recognition;

namespace Landmark.Wpf.Client.ImageViewer
{
    public partial class ViewModelImageViewer : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Prints a range of pages from _igWordDocument. With showDialog true the user confirms in
        /// a PrintDialog, which is preset to useStartPage..useEndPage when both are positive. With
        /// showDialog false and a printerName, the method tries to find that queue without a
        /// dialog. If no queue is found, it falls back to showing the dialog. Page numbers in the
        /// parameters are one-based. The pages are printed through the batch, per-page or dialog
        /// routine, depending on IgnorePrintDialog and the settings.
        /// </summary>
        public void PrintDocument(bool showDialog = true, int useStartPage = -1, int useEndPage = -1, string printerName = "", bool isCertifyCopy = false)
        {
            Main.LogInfo("PrintDocument - Start");
            // With no document loaded, the method returns before any print objects are created,
            // and no "End" or timing entry is logged.
            if (_igWordDocument == null) return;

            // T1 is kept so that the total print time can be logged at the end.
            DateTime T1 = DateTime.Now;

            // lpsLocal resolves queues by local name. printServer is the default server, and the
            // fallback search may replace it with a named remote server. Both are disposed at the
            // end of the method.
            LocalPrintServer lpsLocal = new LocalPrintServer();
            PrintServer printServer = new PrintServer();

            PrintQueue printQueue = null;

            // MaxPage is the page count, so an AllPages selection later resolves to 1..count.
            // UserPageRangeEnabled lets the user type a custom range.
            PrintDialog printDialog = new PrintDialog {
                MinPage = 1,
                MaxPage = (uint)_igWordDocument.Pages.Count,
                PageRangeSelection = PageRangeSelection.AllPages,
                UserPageRangeEnabled = true
            };

            if (showDialog)
            {
                // The range is preselected only when both bounds are positive, so the default of
                // -1 leaves "All Pages" selected. For example, 2 and 5 preselects pages 2 to 5.
                if (useStartPage > 0 && useEndPage > 0)
                {
                    printDialog.PageRangeSelection = PageRangeSelection.UserPages;
                    printDialog.PageRange = new PageRange(useStartPage, useEndPage);
                }
            }
            else if (!printerName.IsEmpty() && !showDialog)
            {
                Main.LogInfo($"PrintDocument: {printerName}");
                // The lookup is tried on the local print server first. Any exception here, for
                // example a name that the local server cannot resolve, moves to the wider search
                // in the catch block.
                try
                {
                    printQueue = lpsLocal.GetPrintQueue(printerName);
                    if (printQueue != null)
                    {
                        printDialog.PrintQueue = printQueue;
                        Main.LogInfo($"PrintDocument: {printerName} Local Found");
                    }
                    else
                    {
                        Main.LogInfo($"PrintDocument: {printerName} Local Not Found");
                        // The queue could not be resolved, so the user is asked to choose one in
                        // the dialog instead.
                        showDialog = true;
                    }
                }
                catch
                {
                    // The second search needs an exact name match, either against the installed
                    // printer names or against the local queues. Only then does it ask a print
                    // server for the queue.
                    try
                    {
                        bool foundPQ = false;

                        if (!foundPQ)
                        {
                            // The installed printer names are compared exactly, so the comparison
                            // is case-sensitive.
                            foreach (string printer in Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo.OSVersionInfo.InstalledPrinters())
                            {
                                if (printer == printerName)
                                {
                                    char[] trimchar = new char[] { Path.DirectorySeparatorChar };
                                    string tChar = new String(trimchar);
                                    // For a UNC-style name, the server part is rebuilt from the
                                    // leading separators and the first non-empty segment. For
                                    // example, "\\srv\q" splits into "", "", "srv", "q". The loop
                                    // appends "\" twice, then "srv", and stops, which gives
                                    // "\\srv".
                                    if (printerName.StartsWith(tChar))
                                    {
                                        string NewName = "";
                                        string[] s1 = printerName.Split(trimchar);
                                        foreach (string s2 in s1)
                                        {
                                            if (s2 == String.Empty)
                                                NewName += tChar;
                                            else
                                            {
                                                NewName += s2;
                                                break;
                                            }
                                        }
                                        printServer = new PrintServer(NewName);
                                    }
                                    foundPQ = true;

                                    Main.LogInfo($"PrintDocument:  printer={printerName} Installed Printer Found");
                                    foundPQ = true;
                                }
                            }
                        }

                        // This search runs only if the installed-printer search found nothing. It
                        // accepts a match on either the queue's FullName or its short Name.
                        if (!foundPQ)
                        {
                            foreach (PrintQueue pq in lpsLocal.GetPrintQueues())
                            {
                                if (pq.FullName == printerName || pq.Name == printerName)
                                {
                                    foundPQ = true;

                                    Main.LogInfo($"PrintDocument:  printer={printerName} PrintQueue Found");
                                }
                            }
                        }

                        // The queue is fetched from printServer. That is the remote server rebuilt
                        // above for a UNC name, or otherwise the default server.
                        if (foundPQ)
                        {
                            printQueue = printServer.GetPrintQueue(printerName);
                            if (printQueue != null)
                            {
                                printDialog.PrintQueue = printQueue;
                                Main.LogInfo($"PrintDocument: {printerName} Server Found");
                            }
                            else
                            {
                                Main.LogInfo($"PrintDocument: {printerName} Server Not Found");
                                showDialog = true;
                            }
                        }
                    }
                    catch (Exception ex3)
                    {
                        // Every failure in the fallback search lands here, and the dialog is used
                        // instead.
                        Main.LogInfo($"PrintDocument: {printerName} Nothing Found: {ex3.Message}");
                        showDialog = true; // use normal print box as we could not get the printer
                    }
                }
            }

            // When no dialog is shown, ask is simply true, and printing continues with whatever
            // queue the dialog currently holds.
            bool ask = false;
            if (showDialog)
                ask = printDialog.ShowDialog() == true;
            else ask = true;

            if (ask)
            {
                // PQ is read after the dialog closes, so it reflects the user's printer choice.
                PrintQueue PQ = printDialog.PrintQueue;

                // The XPS writer and the visuals collator are built for PQ with the current print
                // ticket. Only the dialog-based routine uses the collator.
                XpsDocumentWriter xwriter = PrintQueue.CreateXpsDocumentWriter(PQ);
                SerializerWriterCollator swc = xwriter.CreateVisualsCollator(printDialog.PrintTicket, printDialog.PrintTicket);
                int pageFrom, pageTo;
                // A UserPages selection takes the typed range. Every other selection, including
                // CurrentPage or SelectedPages, prints from 1 to MaxPage, the full document.
                switch (printDialog.PageRangeSelection)
                {
                    case PageRangeSelection.UserPages:
                        pageFrom = printDialog.PageRange.PageFrom;
                        pageTo = printDialog.PageRange.PageTo;
                        break;
                    case PageRangeSelection.AllPages:
                    default:
                        pageFrom = 1;
                        pageTo = (int)printDialog.MaxPage;
                        break;
                }
                // When no dialog was shown, an explicit caller range overrides the AllPages
                // default. When the dialog was shown, the user's choice stands.
                if (!showDialog && useStartPage > 0 && useEndPage > 0)
                {
                    pageFrom = useStartPage;
                    pageTo = useEndPage;
                }

                // A clone of the display is used, so that resetting zoom, scroll and fit for
                // printing does not change the on-screen view.
                ImGearPresentationPageDisplay pageDisplay = GetImageHandle().Display.Clone();
                ImGearRenderSettings renderSettings = new ImGearRenderSettings
                {
                    ImageScaleSettings = new ImGearWpfDisplayScaleSettings()
                };

                SetupPageDisplayForPrinting(pageDisplay);

                double specifiedMarginSize = 48.0;
                specifiedMarginSize = 19.0;
                // The margin passed to every print routine comes from the PrintMarginsForImages
                // setting.
                specifiedMarginSize = Main.Instance().GetSettingValue.PrintMarginsForImages;

                // This checks that the dialog's print ticket can be read. If reading
                // PageOrientation throws, the queue's default ticket is tried, then a minimal
                // portrait ticket with one copy. If even that fails, the exception thrown keeps
                // the first error as its inner exception.
                try
                {
                    PrintTicket currentPT = printDialog.PrintTicket;
                    PageOrientation? PO = currentPT.PageOrientation;
                }
                catch (Exception PTEx)
                {
                    TraceLogging.LogInfo($"Failed To PrintDocument: {PTEx.Message}");
                    try
                    {
                        printDialog.PrintTicket = PQ.DefaultPrintTicket;
                    }
                    catch
                    {
                        try
                        {
                            PrintTicket newPrintTicket = new PrintTicket();
                            newPrintTicket.PageOrientation = PageOrientation.Portrait;
                            newPrintTicket.CopyCount = 1;
                            printDialog.PrintTicket = newPrintTicket;
                        }
                        catch (Exception pex2)
                        {
                            throw new Exception($"Failied to Retry Printing without PrintTicket: {pex2.Message}", PTEx);
                        }
                    }
                }
                // The range is converted to zero-based page indices for the page routines. For
                // example, the user range 2..5 becomes 1..4.
                pageFrom--;
                pageTo--;

                // When the caller gave no printer name, the selected queue's full name is used, so
                // that IgnorePrintDialog can decide by printer.
                if (string.IsNullOrEmpty(printerName) && printDialog != null && printDialog.PrintQueue != null)
                {
                    printerName = printDialog.PrintQueue.FullName;
                }
                bool ignoreDialog = IgnorePrintDialog(printerName);


                // Margin marks are hidden on every page in the range before printing so that they
                // are not printed. They are shown again once printing returns.
                for (int _Page = pageFrom; _Page <= pageTo; _Page++)
                    HideMargins(_Page);

                if (ignoreDialog)
                {
                    // The batch routine is used only when the duplex setting is on and every page
                    // in the range has the same size. Otherwise pages go out one at a time.
                    if (Main.Instance().GetSettingValue.FavorDuplexPrintDocument && AreAllPagesSameSize(pageFrom, pageTo, specifiedMarginSize, pageDisplay, renderSettings, printDialog, isCertifyCopy))
                        PrintPagesWithoutDialogInBatch(pageFrom, pageTo, specifiedMarginSize, pageDisplay, renderSettings, printDialog, isCertifyCopy);
                    else
                        PrintPagesWithoutDialog(pageFrom, pageTo, specifiedMarginSize, pageDisplay, renderSettings, printDialog, isCertifyCopy);
                }
                else
                {
                    // The dialog routine also receives the collator and the queue that were
                    // prepared above.
                    PrintDocumentUsingDialog(pageFrom, pageTo, specifiedMarginSize, pageDisplay, renderSettings, isCertifyCopy, printDialog, swc, PQ);
                }

                for (int _Page = pageFrom; _Page <= pageTo; _Page++)
                    ShowMargings(_Page);
            }

            Main.LogInfo("PrintDocument - End");

            // The elapsed time covers the whole call, including any time the dialog was open.
            DateTime T2 = DateTime.Now;
            TimeSpan ts = T2.Subtract(T1);
            string timeString = $"  PrintDocument Time: {ts.TotalMilliseconds} Miliseconds  ({ts.TotalSeconds} Seconds)";
            Main.LogInfo(timeString);

            // The queue and both servers are released here. This is reached only if nothing above
            // threw.
            if (printQueue != null) printQueue.Dispose();
            printQueue = null;

            if (lpsLocal != null) lpsLocal.Dispose();
            lpsLocal = null;

            if (printServer != null) printServer.Dispose();
            printServer = null;
        }

        /// <summary>
        /// The command is created on first access and cached in _printDocument. ImageLoaded gates
        /// whether it can run.
        /// </summary>
        public ICommand PrintDocumentCommand
        {
            get
            {
                if (_printDocument == null)
                {
                    _printDocument = new Landmark.Wpf.Client.ViewModel.DelegateCommand(PrintDocumentWithDialog, ImageLoaded);
                }
                return _printDocument;
            }
        }

        /// <summary>
        /// Unlike the other commands, a new command instance is built on every get. It takes a long
        /// argument for PrintDocumentEndorsement.
        /// </summary>
        public Landmark.Wpf.Client.ViewModel.DelegateCommand<long> PrintDocumentEndorsementCommand => new Landmark.Wpf.Client.ViewModel.DelegateCommand<long>(PrintDocumentEndorsement);

        /// <summary>
        /// The label print commands share CanPrintLabels as their gate and are cached in their own
        /// fields.
        /// </summary>
        public ICommand PrintDocumentLabelCommand
        {
            get
            {
                if (_printDocumentLabelCommand == null)
                {
                    _printDocumentLabelCommand = new Landmark.Wpf.Client.ViewModel.DelegateCommand(PrintDocumentLabel, CanPrintLabels);
                }
                return _printDocumentLabelCommand;
            }
        }
        public ICommand PrintDocumentLabelCopyCommand
        {
            get
            {
                if (_printDocumentLabelCopyCommand == null)
                {
                    _printDocumentLabelCopyCommand = new Landmark.Wpf.Client.ViewModel.DelegateCommand(PrintDocumentLabelCopy, CanPrintLabels);
                }
                return _printDocumentLabelCopyCommand;
            }
        }
        public ICommand PrintAllDocumentsLabelCopyCommand
        {
            get
            {
                if (_printAllDocumentsLabelCopyCommand == null)
                {
                    _printAllDocumentsLabelCopyCommand = new Landmark.Wpf.Client.ViewModel.DelegateCommand(PrintAllDocumentsLabelCopy, CanPrintLabels);
                }
                return _printAllDocumentsLabelCopyCommand;
            }
        }

        /// <summary>
        /// The transfer-form label command is gated on ImageLoaded rather than CanPrintLabels.
        /// </summary>
        public ICommand PrintDocumentTransferFormLabelCommand
        {
            get
            {
                if (_printDocumentTLabelCommand == null)
                {
                    _printDocumentTLabelCommand = new Landmark.Wpf.Client.ViewModel.DelegateCommand(PrintDocumentTransferFromLabel, ImageLoaded);
                }
                return _printDocumentTLabelCommand;
            }
        }
        /// <summary>
        /// The bulk-mail and mail-label commands are built with no second delegate, unlike the
        /// label commands above.
        /// </summary>
        public ICommand PrintBulkMailLabelCommand
        {
            get
            {
                if (_printBulkMailLabelCommand == null)
                {
                    _printBulkMailLabelCommand = new Landmark.Wpf.Client.ViewModel.DelegateCommand(PrintBulkMailLabel);
                }
                return _printBulkMailLabelCommand;
            }
        }
        public ICommand PrintDocumentMailLabelCommand
        {
            get
            {
                if (_printDocumentMailLabelCommand == null)
                {
                    _printDocumentMailLabelCommand = new Landmark.Wpf.Client.ViewModel.DelegateCommand(PrintDocumentMailLabel);
                }
                return _printDocumentMailLabelCommand;
            }
        }

        public ICommand PrintViewCommand
        {
            get
            {
                if (_printViewCommand == null)
                {
                    _printViewCommand = new Landmark.Wpf.Client.ViewModel.DelegateCommand(PrintView, ImageLoaded);
                }
                return _printViewCommand;
            }
        }

        public ICommand PrintPageCommand
        {
            get
            {
                if (_printPage == null)
                {
                    _printPage = new Landmark.Wpf.Client.ViewModel.DelegateCommand(PrintPage, ImageLoaded);
                }
                return _printPage;
            }
        }

        /// <summary>
        /// This parameterless overload lets the command bind to PrintPage with the dialog shown.
        /// </summary>
        public void PrintPage()
        {
            PrintPage(true);
        }

        /// <summary>
        /// Prints only the current page, scaled into the printable area inside the configured
        /// margin. The dialog's MinPage and MaxPage are both the one-based current page, so the
        /// user cannot pick other pages.
        /// </summary>
        public void PrintPage(bool showDialog = true)
        {
            Main.LogInfo("PrintPage - Start");

            DateTime T1 = DateTime.Now;
            // With no current page, the method returns before any "End" or timing entry is logged.
            if (GetImageHandle().Page == null)
            {
                return; //nothing to print
            }

            PrintDialog printDialog = new PrintDialog {
                MinPage = (uint)(_pageNumber + 1),
                MaxPage = (uint)(_pageNumber + 1)
            };

            // Because of the short-circuit, the dialog is never shown when showDialog is false.
            // The print then uses the dialog's current queue and its printable area.
            if (!showDialog || printDialog.ShowDialog() == true)
            {
                var renderSettings = new ImGearRenderSettings();
                renderSettings.ImageScaleSettings = new ImGearWpfDisplayScaleSettings();

                Canvas temp = new Canvas();
                double marginSize = 48d;
                marginSize = 19d;
                marginSize = Main.Instance().GetSettingValue.PrintMarginsForImages;

                // The render area is the printable area minus the margin on both sides. For
                // example, with a 816x1056 area and a margin of 24, the render area is 768x1008.
                Size renderSize = new Size(printDialog.PrintableAreaWidth - 2 * marginSize, printDialog.PrintableAreaHeight - 2 * marginSize);
                var pageDisplay = GetImageHandle().Display.Clone();

                temp.Width = renderSize.Width;
                temp.Height = renderSize.Height;

                SetupPageDisplayForPrinting(pageDisplay);

                // The canvas is not part of any visual tree. Drawing, then Measure and Arrange at
                // the margin offset, lays it out before PrintVisual sends it to the printer.
                pageDisplay.DrawToCanvas(temp, renderSettings);

                temp.Measure(renderSize);
                temp.Arrange(new Rect(marginSize, marginSize, renderSize.Width, renderSize.Height));

                printDialog.PrintVisual(temp, "Print ImageGear Page");
            }
            Main.LogInfo("PrintPage - End");

            DateTime T2 = DateTime.Now;
            TimeSpan ts = T2.Subtract(T1);
            string timeString = $"  PrintPage Time: {ts.TotalMilliseconds} Miliseconds  ({ts.TotalSeconds} Seconds)";
            Main.LogInfo(timeString);
        }

        /// <summary>
        /// Points the cloned display at the live page and its ART annotations, and clears the
        /// device and clip rectangles. With resetDisplay it also sets unfixed zoom 1.0, scrolls to
        /// the default position, and fits to actual size. Together these make the output
        /// independent of the on-screen view. All callers here use the default of true.
        /// </summary>
        private void SetupPageDisplayForPrinting(ImGearPresentationPageDisplay pageDisplay, bool resetDisplay = true)
        {
            pageDisplay.Page = GetImageHandle().Display.Page;
            pageDisplay.ARTPage = GetImageHandle().Display.ARTPage;

            pageDisplay.Layout.DeviceRect.Empty();
            pageDisplay.Layout.ClipRect.Empty();

            if (resetDisplay)
            {
                var zoomInfo = pageDisplay.GetZoomInfo(GetImageHandle());
                zoomInfo.Vertical.Value = zoomInfo.Horizontal.Value = 1.0;
                zoomInfo.Vertical.Fixed = zoomInfo.Horizontal.Fixed = false;
                pageDisplay.UpdateZoomFrom(zoomInfo);

                var si = pageDisplay.GetScrollInfo(GetImageHandle());
                si.InitToDefault();
                pageDisplay.UpdateScrollFrom(GetImageHandle(), si);
                pageDisplay.Layout.FitMode = ImGearFitModes.ActualSize;
            }
        }

        /// <summary>
        /// Hides annotation marks that should not be burned in. Tags in the list stay visible. A
        /// mark with another non-empty tag is hidden, unless ShowFloatingInAnnotationMode is true.
        /// In that case only tags ending in "_pt" are hidden. Marks with no tag stay visible, and
        /// "marginline" marks, matched case-sensitively, are always hidden.
        /// </summary>
        private void HandleMarkVisibilityForBurnIn(ImGearARTPage artPage, bool isFinalPost = false)
        {
            string[] specialMarksAllCaseToLowerCompare = { "blackout", "whiteout", "text", "signaturepad", "signature", "paste", "floatingstamp" };// string comparison to ToLower

            // The isFinalPost argument is replaced by ShowFloatingInAnnotationMode, so the value
            // passed in has no effect. For example, "a_st" stays visible when that flag is true,
            // but "a_pt" is hidden.
            isFinalPost = ShowFloatingInAnnotationMode;
            foreach (var item in artPage)
            {
                object str = null;

                str = item.UserData;
                string tag = "";
                if (str != null)
                    tag = str.ToString();
                if (!specialMarksAllCaseToLowerCompare.Contains(tag.NullSafeTrimToLower()))
                {
                    if (!tag.IsEmpty() && !isFinalPost) //during annotation mode - do not show floating signatures like _pt or _st where st = stamp and pt = paste
                    {
                        item.Visible = false;
                    }
                    else if (!tag.IsEmpty() && tag.ToLower().EndsWith("_pt") && isFinalPost) //Floating paste stamp
                    {
                        item.Visible = false;
                    }
                }
                if (tag == "marginline")
                    item.Visible = false;
            }
        }

        /// <summary>
        /// Burns the visible annotations into the raster of the given zero-based page. It hides the
        /// excluded marks, clears the selection so selection handles are not drawn, and exports the
        /// display as a new page. It then reduces that page according to the source bit depth,
        /// makes it the current page, and removes the marks. Finally it re-shows any margin-line
        /// marks and returns the new page.
        /// </summary>
        private ImGearPage GetBurnedInImagePage(int pageNumber, bool isFinalPost = false)
        {
            if (DocRecorded || BurnSignatureAnnotationsImmediately) isFinalPost = true;

            // The page is navigated to first, so that the display and ART page belong to
            // pageNumber before the export.
            if (_pageNumber != pageNumber)
                NavigateToPage(pageNumber);//2016-10-24 need this to be in sync!
            ImGearARTPage artPage = GetImageHandle().Display.ARTPage as ImGearARTPage;

            HandleMarkVisibilityForBurnIn(artPage, false);//for DRARIVAN render to bitmap method "ImGearWPFDisplay.ExportBitmapEx"

            artPage.SelectMarks(false);
            ImGearPage burnedInPage = GetImageHandle().Display.Export();//These 3 lines are equavelnt to the ART module's post "format" burning
            // The depth is read from the original page. For a 1-bit source saved as PDF, the
            // exported page's depth is used instead. As a result the 1-bit reduction does not run
            // unless the export itself is 1-bit.
            int sourceBitsDepth = GetImageHandle().Page.DIB.BitDepth;
            if (sourceBitsDepth == 1 && SelectedSaveFormat == Domain.MainModule.Entities.SaveFormat.PDF)
            {
                //pdf must be color - this bit depth value is used later in check to see if reduction is necessary
                sourceBitsDepth = burnedInPage.DIB.BitDepth;//This is important step for accurately reducing bit depth along with usage of burninPage (not sameAsOriginalPage)
            }

            // Depths 1, 4 and 8 reduce to bilevel, with adaptive threshold for 1 and 4 and a 4x4
            // ordered dither for 8. Depth 32 is converted to RGB. Any other depth, such as 24,
            // keeps the exported page unchanged.
            switch (sourceBitsDepth)
            {
                case 1:
                    ImGearRasterProcessing.Reduce((ImGearRasterPage)burnedInPage, new ImGearColorSpace(ColorSpaces.Bilevel), new int[] { 1 }, ImGearReductionMethods.AdaptiveThreshold, null);
                    break;
                case 4: // Used to be listed as "case 4,8" combined but need seperate case for bitdepth because only 8/32 supports shades of gray
                    ImGearRasterProcessing.Reduce((ImGearRasterPage)burnedInPage, new ImGearColorSpace(ColorSpaces.Bilevel), new int[] { 4 }, ImGearReductionMethods.AdaptiveThreshold, null);
                    break;
                case 8:
                    ImGearRasterProcessing.Reduce((ImGearRasterPage)burnedInPage, new ImGearColorSpace(ColorSpaces.Bilevel), new int[] { 8 }, ImGearReductionMethods.OrderedDither4x4, null);
                    break;
                case 32: // ImGearRasterProcessing.Reduce can be used to convert RGBA space to RGB
                    ImGearRasterProcessing.ConvertColorSpace((ImGearRasterPage)burnedInPage, new ImGearColorSpace(ColorSpaces.RGB));
                    break;
            }
            GetImageHandle().Page = burnedInPage;// Need to keep the order, Page first and then which ever annotations exist. Since markviews are bound, setting the page first will clear out the marksViews.  
            // The annotations are now part of the raster, so they are removed from the ART page to
            // avoid drawing them twice.
            RemoveMarks(artPage);//2016-10-24 Show Burned in and Removed Artpage

            // Convert.ToString turns null UserData into an empty string, so marks without user
            // data are skipped safely. Only the margin lines hidden earlier are shown again.
            foreach (var item in artPage)
                if (Convert.ToString(item.UserData) == "marginline") item.Visible = true;

            return burnedInPage;
        }
        /// <summary>
        /// Burns in through the ART BurnIn call with every visible mark, without filtering marks by
        /// tag first. It then applies the same depth-based reduction, using the library's default
        /// method for 1 and 4 bits. Finally it removes all marks and refreshes the display.
        /// </summary>
        private ImGearPage GetBurnedInImagePageUsingDrarivanOtherMethod(int pageNumber)
        {
            if (_pageNumber != pageNumber)
                NavigateToPage(pageNumber);//2016-10-24 need this to be in sync!
            ImGearARTPage artPage = GetImageHandle().Display.ARTPage as ImGearARTPage;

            artPage.SelectMarks(false);
            int sourceBitsDepth = GetImageHandle().Page.DIB.BitDepth;

            ImGearPage burnedInPage = ImGearART.BurnIn(GetImageHandle().Page, artPage, ImGearARTBurnInOptions.AllVisibleMarks);
            ImGearReductionOptions reductionOptions = new ImGearReductionOptions();
            switch (sourceBitsDepth)
            {
                case 1:
                    ImGearRasterProcessing.Reduce((ImGearRasterPage)burnedInPage, new ImGearColorSpace(ColorSpaces.Bilevel), new int[] { 1 });
                    break;
                case 4: // Used to be listed as "case 4,8" combined but need seperate case for bitdepth because only 8/32 supports shades of gray
                    ImGearRasterProcessing.Reduce((ImGearRasterPage)burnedInPage, new ImGearColorSpace(ColorSpaces.Bilevel), new int[] { 4 });
                    break;
                case 8:
                    ImGearRasterProcessing.Reduce((ImGearRasterPage)burnedInPage, new ImGearColorSpace(ColorSpaces.Bilevel), new int[] { 8 }, ImGearReductionMethods.OrderedDither4x4);
                    break;
                case 32: // ImGearRasterProcessing.Reduce can be used to convert RGBA space to RGB
                    ImGearRasterProcessing.ConvertColorSpace((ImGearRasterPage)burnedInPage, new ImGearColorSpace(ColorSpaces.RGB));
                    break;
            }
            GetImageHandle().Page = burnedInPage;// Need to keep the order, Page first and then which ever annotations exist. Since markviews are bound, setting the page first will clear out the marksViews.               
            artPage.RemoveMarks();
            GetImageHandle().Update();
            return burnedInPage;
        }

        public ICommand RasterizeCommand
        {
            get
            {
                if (_rasterize == null) _rasterize = new Landmark.Wpf.Client.ViewModel.DelegateCommand(Rasterize, ImageLoaded);
                return _rasterize;
            }
        }

        /// <summary>
        /// Rasterizes a Word page at its own resolution, with each axis worked out by integer
        /// division. For example, 600/2 gives 300 dpi. Pages that are not Word pages are left as
        /// they are, but their annotations are still removed. Annotate mode is then turned off,
        /// FloatingVisible is raised, and the display is refreshed.
        /// </summary>
        public void Rasterize()
        {
            ImGearDIB dib = TheImage.Page.DIB;
            int x = dib.ImageResolution.XNumerator / dib.ImageResolution.XDenominator;
            int y = dib.ImageResolution.YNumerator / dib.ImageResolution.YDenominator;
            ImGearWordPage page = TheImage.Page as ImGearWordPage;
            if (page != null)
            {
                ImGearPage newPage = page.Rasterize(x, y);
                TheImage.Page = newPage;

                // After rasterizing, very large images make the viewer switch from WPF scaling to
                // native scaling, after a warning to the user.
                if (GetImageHandle().ImageScaleSettings is ImGearWpfDisplayScaleSettings
                    && PageIsTooBigForWpfScale(TheImage.Page))
                {
                    MessageBox.Show("Image is too big for WPF scale mode. The sample will now switch to Native scale mode.", "Warning");
                    GetImageHandle().ImageScaleSettings = new ImGearNativeDisplayScaleSettings();
                }
            }

            var imgArtPage = TheImage.ARTPage as ImGearARTPage;
            if (imgArtPage != null)
            {
                imgArtPage.RemoveMarks();
            }
            _annotateMode = false;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("FloatingVisible"));
            }
            RefreshImageDisplay();
        }

        /// <summary>
        /// Estimates the raster size as width x height x channels, counting one channel for
        /// single-channel images and three for any others. The limit is 100*2^20 = 104,857,600. For
        /// example, an 8000x5000 RGB image gives 120,000,000 and is too big, while the same size
        /// single-channel image gives 40,000,000 and is not.
        /// </summary>
        private static bool PageIsTooBigForWpfScale(ImGearPage page)
        {
            int channels = page.DIB.ChannelCount == 1 ? 1 : 3; // Will be between 1 and 4, but WPFScale only handles 1 and 3
            int totalPixels = page.DIB.Width * page.DIB.Height * channels;
            return totalPixels > Convert.ToInt32(100 * Math.Pow(2, 20));
        }

        public ICommand DeletePage
        {
            get
            {
                if (_deletePage == null)
                {
                    _deletePage = new Landmark.Wpf.Client.ViewModel.DelegateCommand(DeletePageImage, ImageLoaded);
                }
                return _deletePage;
            }
        }

        /// <summary>
        /// This parameterless overload always asks the user for confirmation.
        /// </summary>
        public void DeletePageImage()
        {
            DeletePageImage(false);
        }

        /// <summary>
        /// Deletes the current page. Unless NoPompt is set, the user confirms first, and only an
        /// explicit No cancels. The removal itself sits inside the callback published with
        /// BeforeDeletePage, so it runs only if a subscriber invokes that callback.
        /// </summary>
        public void DeletePageImage(bool NoPompt, bool coverpage = false)
        {
            if (!NoPompt)
            {
                string messageBoxText = String.Format("Are you sure you want to {0} this page?", DeleteCurrentItemOptionText.ToLower());
                string caption = String.Format("Confirm {0}", DeleteCurrentItemOptionText);
                GenericMessageBoxResult result = _messageBoxService.Show(messageBoxText, caption, GenericMessageBoxButton.YesNo);
                if (result == GenericMessageBoxResult.No) return;
            }
            this.GetEvent<Landmark.Wpf.Client.Events.BeforeDeletePage>().Publish(new Landmark.Wpf.Client.Events.BeforeDeletePageEventArgs(MyView.GUID,
            () =>
            {
                ImGearPage imGearPage = _igWordDocument.Pages[_pageNumber];
                _igWordDocument.Pages.Remove(imGearPage);
                this.GetEvent<Landmark.Wpf.Client.Events.DeletePage>().Publish(new DeletePageEventArgs(MyView.GUID, _pageNumber + 1, false, true, (int)ImageType, coverpage));
                // The current index is clamped once the page is gone. For example, deleting index
                // 4 of 5 pages leaves PageCount 4, so the index moves to 3.
                if (!(_pageNumber < PageCount)) _pageNumber = PageCount - 1;
                NavigateToPage(_pageNumber);
            }, coverpage, DeleteCurrentItemOptionText
            ));
        }

        public ICommand DeleteAllPages
        {
            get
            {
                if (_deleteAllPages == null)
                {
                    _deleteAllPages = new Landmark.Wpf.Client.ViewModel.DelegateCommand(DeleteAllPagesImage, ImageLoaded);
                }
                return _deleteAllPages;
            }
        }

        /// <summary>
        /// Asks for confirmation, then publishes BeforeDeletePage. Its callback publishes a single
        /// DeletePage event with page 1 and the all-pages flag. No pages are removed from
        /// _igWordDocument here.
        /// </summary>
        public void DeleteAllPagesImage()
        {
            if (_messageBoxService.Show("Are you sure you want to delete all pages?", "Confirm Delete", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                return;
            this.GetEvent<Landmark.Wpf.Client.Events.BeforeDeletePage>().Publish(new Landmark.Wpf.Client.Events.BeforeDeletePageEventArgs (MyView.GUID,
            () =>
            {
            this.GetEvent<Landmark.Wpf.Client.Events.DeletePage>().Publish(new DeletePageEventArgs(MyView.GUID, 1, true, true, (int)this.ImageType, false));
            }, false, "Delete"
            ));
        }
        public ICommand DeleteAllBlankPages
        {
            get
            {
                if (_deleteAllBlankPages == null)
                {
                    _deleteAllBlankPages = new Landmark.Wpf.Client.ViewModel.DelegateCommand(DeleteAllBlankPagesImage, ImageLoaded);
                }
                return _deleteAllBlankPages;
            }
        }

        /// <summary>
        /// Deletes every blank page. The loop variables shadow the _pageNumber field, so the lines
        /// after the loops use the field. The first pass runs downward, so it ends holding the
        /// lowest blank index. The second pass deletes from the end, so earlier indices stay valid.
        /// Only the lowest blank page, which is deleted last, gets the flag set to true. For
        /// example, with blanks at 1 and 3, page 3 is deleted with false, then page 1 with true.
        /// </summary>
        public void DeleteAllBlankPagesImage()
        {
            int pagesDeleted = 0;
            int lastBlankPage= 0;

            for (int _pageNumber = (this.PageCount - 1) ; _pageNumber >= 0; _pageNumber--)
            {
                if (IsPageBlank(_pageNumber))
                {
                    lastBlankPage = _pageNumber;
                }
            }
            
            for (int _pageNumber = (this.PageCount - 1) ; _pageNumber >= 0; _pageNumber--)
            {
                if (IsPageBlank(_pageNumber))
                {
                    ImGearPage imgPage = GetPage(_pageNumber);
                     _igWordDocument.Pages.Remove(imgPage);
                     // Like DeletePageImage, this event passes the 1-based page number.
                     this.GetEvent<Landmark.Wpf.Client.Events.DeletePage>().Publish(new DeletePageEventArgs(MyView.GUID, _pageNumber + 1, false, (_pageNumber == lastBlankPage), (int)this.ImageType, false));
                     pagesDeleted++;
                }
            }
            // The current index is clamped and the view refreshed. A summary is shown even when no
            // page was deleted.
            if (!(_pageNumber < PageCount)) _pageNumber = PageCount - 1;
            NavigateToPage(_pageNumber);
            _messageBoxService.Show("Found and Deleted " + pagesDeleted.ToString() + " page(s).","Blank Pages Detection");
        }

        /// <summary>
        /// Runs blank-page detection on one zero-based page. The recognition engine is loaded from
        /// the executing assembly's folder, or from a fixed installation folder if that exists. A
        /// new engine is created and disposed on each call. The page must be a raster page, or the
        /// cast throws.
        /// </summary>
        private bool IsPageBlank(int page)
        {
            String Path = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            string dir = System.IO.Path.GetDirectoryName(Path);
            if (System.IO.Directory.Exists(@"C:\Program Files (x86)\Drarivan\ImageGear.NET v19\Bin"))
                dir = @"C:\Program Files (x86)\Drarivan\ImageGear.NET v19\Bin";
            using (ImGearRecognition recognitionEngine = new ImGearRecognition(dir, true))
            {
                ImGearRasterPage imgPage = (ImGearRasterPage)GetPage(page);

                using (ImGearRecPage recPage = recognitionEngine.ImportPage(imgPage))
                {
                    return recPage.Image.DetectBlankPage();
                }
            }
        }

        /// <summary>
        /// Returns the document page at the given zero-based index.
        /// </summary>
        private ImGearPage GetPage(int page)
        {
            return _igWordDocument.Pages[page];
        }

        #region Despeckle
        public ICommand Despeckle
                {
                    get
                    {
                        if (_despeckle == null)
                        {
                            _despeckle = new Landmark.Wpf.Client.ViewModel.DelegateCommand(DespeckleImage, ImageLoaded);
                        }
                        return _despeckle;
                    }
                }

        /// <summary>
        /// Despeckles the current page in place with a 3x3 setting. It runs only when SaveFormat,
        /// compared as an integer, is TIFG4, and only for users with the modify and scan rights. It
        /// then publishes a Replace event carrying the page bytes, using the one-based page number,
        /// and returns to the zero-based page that was current before the event.
        /// </summary>
        public void DespeckleImage()
        {
            if ((int)SaveFormat == (int)Domain.MainModule.Entities.SaveFormat.TIFG4)
            {
                if (!HasPermission(Domain.MainModule.Entities.RightConstants.Modify, Domain.MainModule.Entities.RightConstants.Scan, "Despeckle Image")) return;
                int pageNumber = _pageNumber + 1;
                ImGearRasterPage imgPage = (ImGearRasterPage)GetPage(_pageNumber);
                ImGearRasterProcessing.Despeckle(imgPage, 3, 3);
                var previousPageNumber = _pageNumber;
                this.GetEvent<Landmark.Wpf.Client.Events.DocumentImageChanged>().Publish(new DocumentImageChangedEventArgs(MyView.GUID, (int)ImageType, pageNumber, SelectImageAction.Replace, GetPageBytes(pageNumber), true, false, true, SelectedSaveFormat, false));
                NavigateToPage(previousPageNumber);
            }
        }
        #endregion

        #region HidePageFromWeb

        public ICommand HidePageFromWebCommand
        {
            get
            {
                if (_hidePageFromWebCommand == null)
                    _hidePageFromWebCommand = new Landmark.Wpf.Client.ViewModel.DelegateCommand(HidePageFromWeb);
                return _hidePageFromWebCommand;
            }
        }

        public ICommand HideDocumentFromWebCommand
        {
            get
            {
                if (_hideDocumentFromWebCommand == null)
                    _hideDocumentFromWebCommand = new Landmark.Wpf.Client.ViewModel.DelegateCommand(HideDocumentFromWeb);
                return _hideDocumentFromWebCommand;
            }
        }

        /// <summary>
        /// Both hide actions publish HidePageFromWebChangedEventArgs with true. The event type is
        /// what tells the whole document apart from a single page.
        /// </summary>
        public void HideDocumentFromWeb()
        {
            this.GetEvent<Landmark.Wpf.Client.Events.HideDocumentFromWebChanged>().Publish(new HidePageFromWebChangedEventArgs(MyView.GUID, true));
        }

        public void HidePageFromWeb()
        {
            this.GetEvent<Landmark.Wpf.Client.Events.HidePageFromWebChanged>().Publish(new HidePageFromWebChangedEventArgs(MyView.GUID, true));
        }

        /// <summary>
        /// The toggle commands build a new command on every get and publish their change event with
        /// true.
        /// </summary>
        public ICommand ToggleSignaturePageCommand
        {
            get
            {
                return new Landmark.Wpf.Client.ViewModel.DelegateCommand(ToggleSignaturePage);
            }
        }

        public void ToggleSignaturePage()
        {
            this.GetEvent<Landmark.Wpf.Client.Events.SignaturePageChanged>().Publish(new SignatureChangedEventArgs(MyView.GUID, true));
        }

        public ICommand ToggleLegalPageCommand
        {
            get
            {
                return new Landmark.Wpf.Client.ViewModel.DelegateCommand(ToggleLegalPage);
            }
        }

        public void ToggleLegalPage()
        {
            this.GetEvent<Landmark.Wpf.Client.Events.LegalPageChanged>().Publish(new LegalPageChangedEventArgs(MyView.GUID, true));
        }

        #endregion
        #region Deskew

        public ICommand Deskew
                {
                    get
                    {
                        if (_deskew == null)
                        {
                            _deskew = new Landmark.Wpf.Client.ViewModel.DelegateCommand(DeskewImage, ImageLoaded);
                        }
                        return _deskew;
                    }
                }

        public ICommand ManualDeskewCommand
                {
                    get
                    {
                        if (_manualdeskew == null)
                        {
                            _manualdeskew = new Landmark.Wpf.Client.ViewModel.DelegateCommand(ManualDeskewImage, ImageLoaded);
                        }
                        return _manualdeskew;
                    }
                }

        /// <summary>
        /// Brightness wraps ChangeBrightness in a SimpleDelegateCommand, with no ImageLoaded gate.
        /// </summary>
        public System.Windows.Input.ICommand Brightness
        {
            get
            {
                if (_brightness == null)
                {
                    _brightness = new Landmark.Wpf.Client.ViewModel.SimpleDelegateCommand(() => this.ChangeBrightness());
                }
                return _brightness;
            }
        }

        /// <summary>
        /// Asks for an angle in degrees, where positive rotates right and negative rotates left,
        /// and passes it to DeskewImage. An input of 0 returns without rotating.
        /// </summary>
        public void ManualDeskewImage()
        {
            double corJust = Main.InputBoxAsDouble("Custom Rotate", "Enter how many degrees to Rotate\nPositive number to right\nNegative number to left");
            if (corJust == 0)
                return;
            DeskewImage(corJust);
        }

        public void DeskewImage()
        {
            DeskewImage(0);
        }
        #endregion

    }
}

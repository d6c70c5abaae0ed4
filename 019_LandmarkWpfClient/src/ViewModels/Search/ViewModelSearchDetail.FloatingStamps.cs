/*
 * Manages clerk and floating stamps for the document shown in the search detail image viewer.
 * MovePageHandler reorders pages, restamps the pages involved, saves and reloads the viewer.
 * RemoveClerkStamp removes the clerk stamp from the current page unless that page takes a floating
 * stamp. The remaining methods draw floating stamp marks onto the viewer's ART page.
 * AddFloatingStampToCurrentIfNeeded runs them in order: the no-tax-collected endorsement, then the
 * clerk floating stamp, then a re-render through UpdateStampImage. All of them read
 * SearchResult.DocumentInfo, CurrentImage and MyImageViewer; the viewer numbers pages from zero,
 * while ImageSequence starts at one.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Models;
using System.Xml.Linq;
using Landmark.Application.MainModule.OrderManagementService;
using System.Windows.Forms;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ImageGear.ART;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Practices.Prism.Commands;
using Telerik.Windows.Controls;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.ViewModels;
using System.Configuration;
using Point = System.Windows.Point;
using ReceiptPayment = Landmark.Domain.MainModule.Entities.ReceiptPayment;
using Rectangle = System.Drawing.Rectangle;
using Setting = Landmark.Domain.MainModule.Entities.Setting;
using Telerik.Windows;
using Telerik.Windows.Controls.Primitives;
using Telerik.Windows.Controls.Docking;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities.Business;
using System.ServiceModel;
using ImageGear.Formats;
using Landmark.Wpf.Client.Models.Document;
using Newtonsoft.Json;
using System.Windows.Media;
using CefSharp;
using FrameworkElement = System.Windows.FrameworkElement;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Label = System.Windows.Controls.Label;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxResult = System.Windows.MessageBoxResult;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using TextBox = System.Windows.Controls.TextBox;
using Clipboard = System.Windows.Clipboard;
using CheckBox = System.Windows.Controls.CheckBox;
using System.Security.Principal;
using System.Security.Cryptography;


using System.Windows.Annotations;
using Unity;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.RibbonView;
using Landmark.Infrastructure.CrossCutting.Utility.Services;
using System.Runtime.CompilerServices;
using Landmark.Wpf.Client.Services;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public partial class ViewModelSearchDetail : ViewModelBase
    {
        /// <summary>
        /// Handles a page-move request only for a saved document (Id above zero) shown in this
        /// viewer. It builds move arguments with endorsement information, moves the page inside the
        /// document, restamps the affected pages, saves, and reopens the viewer at the page's new
        /// position.
        /// </summary>
        public void MovePageHandler(MovePageEventArgs e)
        {
            // Events carry the GUID of the viewer that raised them, so requests meant for another
            // viewer are ignored here.
            if (e == null || MyImageViewer == null || e.ViewerGUID != MyImageViewer.GUID)
                return;

            if (SearchResult == null || SearchResult.DocumentInfo == null || SearchResult.DocumentInfo.Id <= 0)
                return;

            var doc = SearchResult.DocumentInfo;

            // The move is always sent with posting set to true; nothing in this method changes
            // that.
            var posting = true;
            if (doc != null)
            {
                var args = new DocMovePageEventArgs(e.CurrentPageSequence, e.NewPageSequence,
                                                    new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs),
                                                    posting, (DocumentImageType)e.ImageType, doc);



                // Endorsement information is attached only when the document type resolves. When
                // the type has no book, the book passed on is null.
                DocumentType docType = Main.GetDocumentTypeByID(doc.DocumentTypeId);
                if (docType != null)
                {
                    Book b = null;
                    // First throws InvalidOperationException if BookId names no book in
                    // Main.Books, so every book a type refers to must be loaded.
                    if (docType.BookId.HasValue)
                        b = Main.Books.First(x => x.Id == docType.BookId.Value);

                    args.CreateEndorsementIfo(Main.Endorsements.ToList(), b, docType);
                }




                // The page images are rearranged here, before the restamp loop reads the new
                // sequence values.
                doc.MovePage(args);

                Order order = GetOrder(doc.OrderId);
                // Only images whose ImageSequence equals the old or the new sequence are visited.
                // For example, moving page 3 to position 1 restamps the images that now hold
                // sequence 3 and sequence 1.
                foreach (DocumentImage documentImage in doc.DocumentImages.Where(x => x.ImageSequence == e.CurrentPageSequence || x.ImageSequence == e.NewPageSequence))
                {
                    // Unendorsed images get a stamp. Endorsed images flagged ReStampImage have
                    // their stamp removed and then applied again. Endorsed images without that
                    // flag are left as they are. Each service call returns a document, which
                    // replaces doc.
                    if (!(documentImage.Endorsed ?? false))
                        doc = Main.Instance().OrderService.StampDocumentImage(order, doc, documentImage.ImageSequence ?? 0);
                    else
                        if (documentImage.Endorsed == true && documentImage.ReStampImage == true)
                    {
                        doc = Main.Instance().OrderService.RemoveStamp(order, doc, documentImage.ImageSequence ?? 0);
                        doc = Main.Instance().OrderService.StampDocumentImage(order, doc, documentImage.ImageSequence ?? 0);
                    }
                }
                order = null;

                // The moved and restamped document is saved before the viewer state is reset and
                // the pages are shown again.
                SaveCurrentItem(true);

                ResetDocumentImage();
                // NewPageSequence starts at one and the viewer starts at zero. For example, a new
                // sequence of 2 navigates to viewer page 1.
                MyImageViewer.NavigateToPage(e.NewPageSequence - 1);
                MyImageViewer.ChangeReOrderMode();
                e.Dispose();
            }

        }



        /// <summary>
        /// Asks the order service for the clerk stamp of the current image and reports whether it
        /// is applied as a floating annotation. It returns false when there is no document or no
        /// current image.
        /// </summary>
        private bool IsFloatingStampPage()
        {
            if (SearchResult != null && SearchResult.DocumentInfo != null && CurrentImage != null)
            {
                //NOTE : fake order for clerk stamp
                Order order = null;
                // The stamp type depends on how many normal images the document has and where this
                // page falls among them; a missing sequence is treated as 0.
                EndorsementStampType stampType = Document.GetStampType(SearchResult.DocumentInfo.NormalImages.Count, CurrentImage.ImageSequence ?? 0);
                EndorsementStamp estamp = Main.Instance().OrderService.GetClerkStamp(order, SearchResult.DocumentInfo, CurrentImage, stampType, null, null);
                return estamp.PageSideToApplyAnnotation == "FLOATING";
            }
            else
                return false;
        }

        /// <summary>
        /// Removes the clerk stamp from the page the viewer is showing, then reloads the images and
        /// returns to the same page. It only acts for this viewer and for a saved document.
        /// </summary>
        public void RemoveClerkStamp(string viewerGUID)
        {
            if (MyImageViewer == null || viewerGUID != MyImageViewer.GUID)
                return;

            if (SearchResult == null || SearchResult.DocumentInfo == null || SearchResult.DocumentInfo.Id <= 0)
                return;

            // A floating stamp page is refused with a message and nothing is removed.
            if (IsFloatingStampPage())
            {
                adr.Show("Current page has a floating stamp, so it cannot be removed once it has been burned in.", "Floating Stamp");
                return;

            }

            Document doc = SearchResult.DocumentInfo;
            if (doc != null)
            {
                int currentpage = MyImageViewer.PageNumber(); //zero based

                // The image for the viewer page is the one whose sequence is one higher. For
                // example, viewer page 0 maps to ImageSequence 1. Without a match the method
                // stops.
                DocumentImage image = doc.DocumentImages.OrderBy(t => t.ImageSequence).FirstOrDefault(t => t.ImageSequence == currentpage + 1);
                if (image == null)
                    return;
                if (image != null && image.ImageSequence == currentpage + 1)
                {
                    // The confirmation prompt appears only when the image's Endorsed is not true.
                    // Answering No cancels; endorsed images go straight to removal.
                    if (!(image.Endorsed ?? false))
                    {
                        var res = adr.Show("Are you sure you want to remove the clerk stamp for this image?", "Confirm Clerk Stamp Removal", GenericMessageBoxButton.YesNo);
                        if (res == GenericMessageBoxResult.No) return;
                    }
                }


                Order order = GetOrderForStamp(doc.OrderId);

                // AllowRemoveStamp is raised on the page's images just for the duration of the
                // RemoveStamp call.
                foreach (DocumentImage documentImage in doc.DocumentImages.Where(t => t.ImageSequence == currentpage + 1))
                {
                    documentImage.AllowRemoveStamp = true;
                }
                doc = Main.Instance().OrderService.RemoveStamp(order, doc, image.ImageSequence ?? 0);
                // doc now holds the document returned by the service, so the flags are cleared on
                // that document's images.
                foreach (DocumentImage documentImage in doc.DocumentImages.Where(t => t.ImageSequence == currentpage + 1))
                {
                    documentImage.AllowRemoveStamp = false;
                }
                order = null;

                // Reloading the images can move the viewer, so it is sent back afterward to the
                // same zero-based page.
                LoadImagesIntoViewer(false, false);

                MyImageViewer.NavigateToPage(currentpage);
            }
        }

        /// <summary>
        /// Draws the "notaxcollected" endorsement as a floating mark on page 1 only; pageNo zero or
        /// below counts as page 1. It returns true only if at least one endorsement image was
        /// added. It returns false when the page, the endorsement or the tax condition is missing,
        /// or when a mark with the same tag is already on the page.
        /// </summary>
        private bool AddNoTaxCollectedFloatingEndorsement(Document doc, int pageNo, bool posting = false)
        {
            const string endorsement = "notaxcollected";
            if (pageNo <= 0)
                pageNo = 1;



            string docSpecificEndorsement;



            bool stampAdded = false;
            if (pageNo == 1)
            {
                DocumentImage currentpage = doc.NormalImages.FirstOrDefault(x => x.ImageSequence.GetValueOrDefault() == pageNo);


                if (currentpage == null)
                    return stampAdded;

                // Endorsement codes are matched without regard to case. Every matching endorsement
                // is drawn in the loop below.
                var endorInfo = Main.Endorsements.Where(x => x.Code.ToLower() == endorsement.ToLower());
                if (endorInfo == null || endorInfo.Count() == 0)
                    return stampAdded;


                docSpecificEndorsement = string.Format("{0}_{1}", endorsement, doc.Id);
                // The mark tag ends up as the plain endorsement code; stored annotations are
                // looked up by this tag too.
                docSpecificEndorsement = string.Format("{0}", endorsement);

                try
                {
                    // A mark already tagged with the code means the endorsement is on the page, so
                    // no second copy is added. Errors while reading the ART page only assert in
                    // debug builds, and the method goes on.
                    ImGearARTPage artPage = MyImageViewer.ViewModel.GetArtPage(pageNo);
                    if (artPage != null)
                    {
                        foreach (ImGearARTMark artMark in artPage)
                        {
                            if (Convert.ToString((artMark).UserData) == docSpecificEndorsement)
                                return stampAdded;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.Assert(false, ex.Message);
                }


                // Collects the fields of this document type whose prompt contains "tax" and asks
                // the document whether they mark a no-tax fee. Without that, no endorsement is
                // drawn.
                DocumentTypeField[] allFees = Main.DocumentTypeFields.Where(x => x.DocumentTypeId == doc.DocumentTypeId && x.Prompt.ToLower().Contains("tax")).ToArray();
                if (!doc.IsBitField9TrueForNoTaxFee(allFees))
                    return stampAdded;


                // Pages that have not passed page QC are stamped. When posting is true, pages are
                // stamped regardless of QC.
                if ((currentpage != null && !(currentpage.PageQC ?? false)) || posting)
                {
                    Order orderForStamp = GetOrderForStamp(SearchResult.DocumentInfo.OrderId);

                    EndorsementStampType stampType = Document.GetStampType(doc.NormalImages.Count, currentpage.ImageSequence ?? 0);
                    EndorsementStamp endorsementStamp = Main.Instance().OrderService.GetClerkStamp(orderForStamp, doc, currentpage, stampType, null, null);

                    // One settings object is shared by all matching endorsements; only its "Text"
                    // entry is replaced on each pass.
                    var settingsBase = endorsementStamp.CreateStampSettings((SaveFormat)(currentpage.SaveFormat ?? 0), Main.Instance().GetSettingValue, false);
                    foreach (var endorsementSetting in endorInfo)
                    {
                        settingsBase["Text"] = endorsementSetting.EndorsementText;

                        // Text ending in ".bmp" is read as a file path under the application base
                        // directory. A missing file puts an error message in the stamp text. An
                        // existing file is re-encoded as BMP and stored as base64 text.
                        if (endorsementSetting.EndorsementText.ToLower().EndsWith(".bmp"))
                        {
                            var path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, endorsementSetting.EndorsementText);

                            if (!File.Exists(path))
                            {
                                settingsBase["Text"] = "Error:  File Not Found.  " + path;
                            }
                            else
                            {
                                System.Drawing.Bitmap bTmp = new System.Drawing.Bitmap(path);
                                using (var byteStream = new MemoryStream())
                                {
                                    bTmp.Save(byteStream, System.Drawing.Imaging.ImageFormat.Bmp);
                                    settingsBase["Text"] = Convert.ToBase64String(byteStream.ToArray());
                                }
                            }
                        }

                        StampImage stampImage = AnnotateStamp.GetStampImage(currentpage.TempImageBytes, settingsBase);

                        // The default box pads the rendered stamp by 300 in width and 50 in height
                        // and places it at 0,0. For example, a 400x100 stamp gives a 700x150 box.
                        int stampWidth = stampImage.Width + 300;
                        int stampHeight = stampImage.Height + 50;

                        int stampXLoc = 0;
                        int stampYLoc = 0;

                        stampAdded = true;

                        var annotations = doc.GetAnnotations();
                        // If the page's stored annotation (index pageNo - 1) already holds this
                        // endorsement, its saved size and position replace the defaults, so the
                        // stamp reappears where it was left.
                        if (annotations.Count >= pageNo && annotations[pageNo - 1] != null && annotations[pageNo - 1].Contains(docSpecificEndorsement))
                        {
                            AnnotationStamps transactionStamps = AnnotationStamps.LoadXML(annotations[pageNo - 1]);

                            AnnotationStamp transactionStamp = transactionStamps.Items.FirstOrDefault(x => x.Type == docSpecificEndorsement);
                            if (transactionStamp != null)
                            {
                                stampWidth = transactionStamp.Width;
                                stampHeight = transactionStamp.Height;
                                stampXLoc = transactionStamp.Left;
                                stampYLoc = transactionStamp.Top;

                            }
                        }



                        byte[] clerkStampImageBytes = stampImage.Image;
                        MyImageViewer.ViewModel.AddFloatingStamp(clerkStampImageBytes, stampWidth, stampHeight, stampXLoc, stampYLoc, 1, pageNo, docSpecificEndorsement);
                    }
                }
                return stampAdded;


            }


            return stampAdded;
        }



        /// <summary>
        /// Renders the clerk floating stamp for a page and adds it to the viewer as a
        /// "floatingStamp" mark. When stampOriginal is true it works from the original images
        /// instead of the normal ones. When removeOldStamp is true it only re-renders a mark
        /// already on the page and replaces it. It returns true when a mark was added.
        /// </summary>
        private bool AddFloatingStamp(Landmark.Domain.MainModule.Entities.Document doc, int pageNo, bool posting = false, bool stampOriginal = false, bool removeOldStamp = false)
        {
            if (pageNo <= 0)
                pageNo = 1;

            DocumentImage currentpage = doc.NormalImages.FirstOrDefault(x => x.ImageSequence.GetValueOrDefault() == pageNo);
            if (stampOriginal)
            {
                currentpage = doc.OriginalImages.FirstOrDefault(x => x.ImageSequence.GetValueOrDefault() == pageNo);
            }

            // The same gate as the no-tax endorsement applies: pages not yet QC'd, or any page
            // when posting. A null page still falls through to false below.
            if ((currentpage != null && !(currentpage.PageQC ?? false)) || posting)
            {
                if (currentpage != null)
                {
                    // Image bytes are fetched once and cached on the DocumentImage; stamp
                    // rendering draws against them.
                    if (currentpage.TempImageBytes == null)
                    {
                        currentpage.TempImageBytes = Main.Instance().OrderService.GetImage(currentpage);
                    }
                    // This is the highest sequence number, not the number of images; the two
                    // differ when sequences have gaps.
                    int maxImageCount = doc.NormalImages.Max(x => x.ImageSequence.GetValueOrDefault());
                    var stampType = Document.GetStampType(doc.NormalImages.Count, currentpage.ImageSequence ?? 0);

                    if (stampOriginal)
                    {
                        maxImageCount = doc.OriginalImages.Max(x => x.ImageSequence.GetValueOrDefault());
                        stampType = Document.GetStampType(doc.OriginalImages.Count, currentpage.ImageSequence ?? 0);
                    }

                    // The page takes the stamp only if its position fits the stamp type. For
                    // example, with sequences 1 to 3, Middle matches only page 2 and LastPage only
                    // page 3.
                    bool isStampPage = (stampType == EndorsementStampType.FirstPage && pageNo == 1) ||
                        (stampType == EndorsementStampType.Middle && pageNo > 1 && pageNo < maxImageCount) ||
                        (stampType == EndorsementStampType.LastPage && pageNo == maxImageCount);



                    bool existingStampFound = false;

                    ImGearARTPage gearPage = MyImageViewer.ViewModel.GetArtPage(pageNo);
                    byte[] floatingStampImageBytes = null;
                    int stampWidth = 0;
                    int stampHeight = 0;
                    int stampXLoc = 0;
                    int stampYLoc = 0;
                    int orientation = 1;
                    string stampCustomCode = null;
                    if (gearPage != null)
                    {
                        // The first mark whose tag contains "floatingStamp" supplies the size,
                        // position and orientation, and the stamp is re-rendered with that
                        // geometry.
                        foreach (ImGearARTMark gearMark in gearPage)
                        {
                            if ((Convert.ToString((gearMark).UserData)).Contains("floatingStamp"))
                            {
                                existingStampFound = true;

                                ImGearARTImage gearImage = (ImGearARTImage)gearMark;
                                stampWidth = gearImage.Width;
                                stampHeight = gearImage.Height;
                                stampXLoc = gearImage.X;
                                stampYLoc = gearImage.Y;

                                orientation = (int)gearImage.Orientation;

                                var stampCode = "";
                                if (gearMark.UserData != null)
                                {
                                    // The tag is read as "floatingStamp|code". For example,
                                    // "floatingStamp|ABC" gives the custom code "ABC"; any
                                    // segments after the second are ignored.
                                    var stampTagSplit = ((gearMark).UserData).ToString().NullSafeTrim().Split(new[] { '|' });
                                    if (stampTagSplit != null && stampTagSplit.Length >= 2)
                                    {
                                        //[0] is image spec 'floatingStamp'
                                        stampCode = stampTagSplit[1];
                                        stampCustomCode = stampCode;
                                    }
                                }

                                Order orderInfo = GetOrderForStamp(doc.OrderId);
                                EndorsementStamp estamp = Main.Instance().OrderService.GetClerkStamp(orderInfo, doc, currentpage, stampType, null, null, true, stampCode);
                                var settingsBase = estamp.CreateStampSettings((SaveFormat)(currentpage.SaveFormat ?? 0), Main.Instance().GetSettingValue, true, stampXLoc, stampYLoc, stampHeight, stampWidth, orientation, true);
                                StampImage stampImage = AnnotateStamp.GetStampImage(currentpage.TempImageBytes, settingsBase);

                                floatingStampImageBytes = stampImage.Image;
                                break;
                            }
                        }
                    }

                    // On the normal path, the geometry and image come from the stored annotations
                    // or from the service's clerk stamp.
                    if (!removeOldStamp)
                    {
                        var annotations = doc.GetAnnotations();

                        Order orderForStamp = GetOrderForStamp(SearchResult.DocumentInfo.OrderId);
                        EndorsementStamp endorsementStamp = Main.Instance().OrderService.GetClerkStamp(orderForStamp, doc, currentpage, stampType, null, null);
                        // Work goes on only when the clerk stamp is floating, the page is a stamp
                        // page and no mark exists yet. Otherwise it goes on only if the page's
                        // stored annotation mentions CustomTypeCode, and returns false if not.
                        if (!(endorsementStamp != null && endorsementStamp.PageSideToApplyAnnotation == "FLOATING" && isStampPage) || existingStampFound)
                        {
                            if (!(annotations?.ElementAtOrDefault(pageNo - 1)?.Contains("CustomTypeCode") ?? false))
                                return false;
                        }

                        // A stored "floatingStamp" annotation for the page takes priority: its
                        // saved size, position and orientation are used.
                        if (annotations.Count >= pageNo && annotations[pageNo - 1] != null && annotations[pageNo - 1].Contains("floatingStamp"))
                        {
                            AnnotationStamps transactionStamps = AnnotationStamps.LoadXML(annotations[pageNo - 1]);

                            AnnotationStamp transactionStamp = transactionStamps.Items.FirstOrDefault(x => x.Type == "floatingStamp");

                            stampWidth = transactionStamp.Width;
                            stampHeight = transactionStamp.Height;
                            stampXLoc = transactionStamp.Left;
                            stampYLoc = transactionStamp.Top;
                            orientation = transactionStamp.Orientation;

                            if (endorsementStamp == null && string.IsNullOrWhiteSpace(transactionStamp.CustomTypeCode)) return false;
                            // Without a custom type code, the stamp is rendered from the clerk
                            // stamp. For original images it is rendered with the saved geometry.
                            if (string.IsNullOrWhiteSpace(transactionStamp.CustomTypeCode))
                            {
                                var settingsBase = endorsementStamp.CreateStampSettings((SaveFormat)(currentpage.SaveFormat ?? 0), Main.Instance().GetSettingValue, false, 0, 0, 0, 0, 1, false);
                                if (stampOriginal)
                                    settingsBase = endorsementStamp.CreateStampSettings((SaveFormat)(currentpage.SaveFormat ?? 0), Main.Instance().GetSettingValue, true, stampXLoc, stampYLoc, stampHeight, stampWidth, orientation, true);
                                StampImage stampImage = AnnotateStamp.GetStampImage(currentpage.TempImageBytes, settingsBase);

                                floatingStampImageBytes = stampImage.Image;
                            }
                            else
                            {
                                // With a custom type code, the first custom stamp of that type
                                // supplies the code used to fetch and render the clerk stamp at
                                // the saved geometry.
                                List<CustomStamp> customStamp = ViewModelOrder.GetByTypeCustomStamp(doc, transactionStamp.CustomTypeCode);
                                stampCustomCode = customStamp?.FirstOrDefault()?.Code;
                                EndorsementStamp endorsementcustom = Main.Instance().OrderService.GetClerkStamp(orderForStamp, doc, currentpage, stampType, null, null, false, stampCustomCode);
                                var settingsBase = endorsementcustom.CreateStampSettings((SaveFormat)(currentpage.SaveFormat ?? 0), Main.Instance().GetSettingValue, true, stampXLoc, stampYLoc, stampHeight, stampWidth, orientation, true);
                                StampImage stampImage = AnnotateStamp.GetStampImage(currentpage.TempImageBytes, settingsBase);

                                floatingStampImageBytes = stampImage.Image;
                            }



                        }
                        else
                        {

                            // With no stored annotation, the stamp is rendered fresh. Its size
                            // comes from the rendered image and its position from the clerk
                            // stamp's XLoc and YLoc.
                            var settingsBase = endorsementStamp.CreateStampSettings((SaveFormat)(currentpage.SaveFormat ?? 0), Main.Instance().GetSettingValue, false);
                            StampImage stampImage = AnnotateStamp.GetStampImage(currentpage.TempImageBytes, settingsBase);

                            floatingStampImageBytes = stampImage.Image;
                            stampWidth = stampImage.Width;
                            stampHeight = stampImage.Height;
                            stampXLoc = endorsementStamp.XLoc;
                            stampYLoc = endorsementStamp.YLoc;
                        }
                    }
                    else
                    {
                        // Re-rendering needs an existing mark. Without one nothing changes. With
                        // one, the old marks are removed before the new image is added.
                        if (!existingStampFound)
                            return false;

                        MyImageViewer.RemoveFloatingMarks("floatingStamp");
                    }


                    MyImageViewer.ViewModel.AddFloatingStamp(floatingStampImageBytes, stampWidth, stampHeight, stampXLoc,
                        stampYLoc, orientation, pageNo, "floatingStamp", stampCustomCode, removeOldStamp);
                    return true;
                }
            }

            return false;

        }


        /// <summary>
        /// Re-renders the floating stamp already on the current page, with posting set to true and
        /// removeOldStamp set to true. It acts when the event's GUID matches this viewer's GUID or
        /// equals the fixed string passed by AddFloatingStampToCurrentIfNeeded.
        /// </summary>
        private void UpdateStampImage(UpdateStampImageEventArgs e)
        {
            if (e != null && (e.ViewerGUID == ImageViewerGUID || e.ViewerGUID == "8675309"))
            {
                if (SearchResult != null && SearchResult.DocumentInfo != null && CurrentImage != null)
                {
                    AddFloatingStamp(SearchResult.DocumentInfo, CurrentImage.ImageSequence ?? 0, true, false, true);
                }
            }
        }

        /// <summary>
        /// Adds the floating stamps the current page needs during posting. The result of the no-tax
        /// endorsement is ignored; the return value reports only the clerk floating stamp.
        /// </summary>
        private bool AddFloatingStampToCurrentIfNeeded()
        {
            bool floatingStampAdded = false;

            if (SearchResult != null && SearchResult.DocumentInfo != null && CurrentImage != null)
            {
                AddNoTaxCollectedFloatingEndorsement(SearchResult.DocumentInfo, CurrentImage.ImageSequence ?? 0, true);

                floatingStampAdded = AddFloatingStamp(SearchResult.DocumentInfo, CurrentImage.ImageSequence ?? 0, true);

                // After a new stamp is added, it is rendered again through UpdateStampImage. The
                // fixed GUID string lets that call pass the viewer check whatever ImageViewerGUID
                // holds.
                if (floatingStampAdded)
                    UpdateStampImage(new UpdateStampImageEventArgs("8675309"));
            }
            return floatingStampAdded;
        }

    }
}

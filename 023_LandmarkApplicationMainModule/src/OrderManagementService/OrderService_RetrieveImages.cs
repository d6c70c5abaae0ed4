using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility;
using ImageManipulation = Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;

namespace Landmark.Application.MainModule.OrderManagementService
{

    /// <summary>
    /// Order Service class for retrieve images.
    /// </summary>
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {

        /// <summary>
        /// Builds one byte array per page for the requested image set of a document. A null return
        /// means there is nothing to show, and an empty array can also come back. Public and
        /// private search requests go through the hiding, purchase, redaction and watermark rules;
        /// Clerk requests skip most of them. Each image's IsASplashPage flag is set as a side
        /// effect.
        /// </summary>
        public byte[][] GetDocumentImagePagesOriginal(Document doc, int documentImageTypeAsInt,
            ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "", List<int> pageSet = null)
        {

            DateTime start = System.DateTime.Now; //Start the timer
            TraceLogging.LogInfo("  ");

            // The int is cast without range checks. -1 is not a named type but is handled below as
            // a request for the normal images.
            DocumentImageType requestedDocumentImageType = (DocumentImageType)documentImageTypeAsInt;
            TraceLogging.LogInfo("GetDocumentImagePages START- " + requestedDocumentImageType.ToString(), null, doc, null);

            if (doc == null)
                return null;

            //Also get the document type if it has not been attached, for GA Images
            if (doc.Security == 1 && doc.DocType == null && doc.DocumentTypeId > 0)
            {
                // The fetched type is attached to the caller's document object, so the caller sees
                // it after return.
                doc.DocType = GetDocumentTypeByID(doc.DocumentTypeId);
            }

            //This special egde case suppresses case where there are zero DB Images
            //           but we still want to display the original special image for Delinquent Notice
            var locallySpecialEdgeCase = (doc.ShowImages == false && documentImageTypeAsInt == 1 && location == ImageRequestLocation.WindowsClient);

            // GA and Chron docs do not have DocumentImages but do not fail out
            if (!doc.IsChildDoc && !doc.IsASearchDoc && doc.DocumentImagesCount((DocumentImageType)documentImageTypeAsInt) == 0)
                if (!locallySpecialEdgeCase || doc.DocumentImagesCount(DocumentImageType.NormalImages) == 0)
                    return null;

            List<byte[]> tmpArray = new List<byte[]>();

            // A userId of 0 means the connection's user. All the right checks below use this id,
            // cast to int.
            var broaderUserIdScope = userId == 0 ? _connection.UserID : userId;
            Boolean userHasViewDocsRight = _rightsService.DoesHavePermission(RightConstants.ViewDocuments.ToString(), (int)broaderUserIdScope);
            Boolean userHasHideDocsRight = _rightsService.DoesHavePermission(RightConstants.HideDocuments.ToString(), (int)broaderUserIdScope);
            Boolean userHasNoWatermarksRight = _rightsService.DoesHavePermission(RightConstants.NoWatermarks.ToString(), (int)broaderUserIdScope);
            Boolean userHasViewOriginalDocRight = _rightsService.DoesHavePermission(RightConstants.WebViewOriginalDocuments.ToString(), (int)broaderUserIdScope);
            Boolean userHasViewOriginalTransFormRight = _rightsService.DoesHavePermission(RightConstants.WebViewOriginalTransferForms.ToString(), (int)broaderUserIdScope);
            // Documents with Security 6 seen outside the Clerk viewer need the redacted-documents
            // right. Without it, view access is removed here, although later steps (agent match,
            // purchase, free-view type, override right) can still grant it back.
            if (!_rightsService.DoesHavePermission(RightConstants.WebShowRedactedDocuments.ToString(), (int)broaderUserIdScope) && doc.Security == 6 && location != ImageRequestLocation.WindowsClient)
            {
                userHasViewDocsRight = false;
            }

            Boolean userHasViewCountyUSERights = false;

            // The county-use right is only looked up when view access is still held at this point.
            // A view right granted later does not bring it in.
            if (userHasViewDocsRight)
            {
                // Check Web Side for WaterMarks and View DOC
                userHasViewCountyUSERights = _rightsService.DoesHavePermission(RightConstants.WebViewCountyUseDocuments.ToString(), (int)broaderUserIdScope);
            }


            // These sentinel strings override the rights read above. The first grants view with no
            // watermark; the second grants view but forces the watermark on.
            if (noWaterMark == _cNoWatermarkSpecialCase)
            {
                userHasViewDocsRight = userHasNoWatermarksRight = true;
            }
            else if (noWaterMark == _cAssessorSpecialAccess)
            {
                userHasViewDocsRight = true;
                userHasNoWatermarksRight = false;
            }

            var shouldCheckForHiding = false;
            var shouldHideImagesOnWeb = false;
            var shouldConsiderRedactLogic = true;
            var shouldRetrieveNonRedactedImage = !doc.IsRedacted;

            // The submitting agent's setting hides every page on the web unless one of the
            // exemptions in the page loop applies.
            var shouldHideImages = Agents.Find(x => x.Id == doc.Order?.AgentId)?.HideImagesFromWeb ?? false;
            var userCanHaveViewAccessToHiddenDocs = false;

            //Requests from the public or private search have to consider the hiding logic.
            //The only time you wouldnt have to consider certain logic is if it came from the internal document viewer
            if ((location == ImageRequestLocation.PublicSearch) || (location == ImageRequestLocation.PrivateSearch))
            {
                shouldCheckForHiding = true;
            }

            WebUser currentWebUser = null;

            //If there is a Web User (for Web image retrievals), check to see if they are a Web User that is associated to this orders recording Receiving Agent.
            if (shouldCheckForHiding && webuserId > 0)
            {
                currentWebUser = _webUserRepository.ById((int)webuserId);
            }

            // The web user has to belong to the agent that submitted the order. Even then, access
            // depends on the global setting, not on a right.
            if ((broaderUserIdScope > 0) && (doc.Order != null && doc.Order.AgentId > 0)
                    && ((currentWebUser != null) && (currentWebUser.AgentId == doc.Order.AgentId)))
                userCanHaveViewAccessToHiddenDocs = Setting.AllowViewingHiddenDocumentsBySubmittingAgent;

            Boolean userHasPurchasedThisDocument = false;
            //========== Capture Previous Purchase Scenario 10 Minute Previous Purchase 
            if ((location != ImageRequestLocation.WindowsClient) && (webuserId > 0))
            {
                userHasPurchasedThisDocument = _receiptsForOrderRepository.WebUserPurchasedDocument(webuserId, doc.Id);
            }

            //Support Web Clerk users
            //Include County User on LiveDocs
            Boolean broaderUserHasWebClerkOrCountyUserWatermarkRight = false;
            // Only an explicit userId is matched against the order's agent. The connection user
            // fallback is not used here.
            if (userId > 0)
            {
                var userPermissionForRequest = Users.FirstOrDefault(x => x.Id == userId);
                if ((userPermissionForRequest != null)
                    && (userPermissionForRequest.AgentId > 0) && (doc.Order != null && doc.Order.AgentId > 0)
                    && (doc.Order.AgentId == userPermissionForRequest.AgentId))
                    broaderUserHasWebClerkOrCountyUserWatermarkRight = true;

                if (broaderUserHasWebClerkOrCountyUserWatermarkRight && !userHasViewDocsRight)
                {
                    //We can just set the right now, this entire section only applies when its from the web or webclerk
                    userHasViewDocsRight = true;
                }
            }

            //Add document security override
            if (shouldCheckForHiding && doc.DocSecurity != DocumentSecurity.None)
            {
                // The override flag is written onto the document. When true, the per-page security
                // stamps in the loop are skipped.
                doc.OverrideSecurity = _rightsService.DoesHavePermission(doc.DocSecurityRight, (int)broaderUserIdScope);
            }

            if (shouldCheckForHiding && (webuserId > 0))
            {
                var hasReceiptForDocumentId = false;
                //Check Web User for WaterMark Exemption and View Doc
                if (userHasViewDocsRight == false)
                {
                    // A receipt for this document stands in for the missing view right.
                    hasReceiptForDocumentId = _orderRepository.HasWebUserPurchasedDocument(webuserId, doc.Id);
                    userHasViewDocsRight = Convert.ToBoolean(hasReceiptForDocumentId);
                }

                // Determine if we should remove the watermark
                if (userHasViewDocsRight && (userHasNoWatermarksRight == false))
                {
                    // Reuses the receipt result from above when it was already fetched, to avoid a
                    // second query.
                    hasReceiptForDocumentId = hasReceiptForDocumentId || _orderRepository.HasWebUserPurchasedDocument(webuserId, doc.Id);
                    if (hasReceiptForDocumentId == true)
                    {
                        var doNotWatermarkFreeImagePurchasedNoSetting = false;
                        // First() throws when there is no preference row with this key. A value
                        // that does not parse leaves false, which keeps the watermark.
                        Boolean.TryParse(Setting.Prefs.Where(x => x.SettingKey == "WatermarkFreeImageAfterPurchase").First().SettingValue, out doNotWatermarkFreeImagePurchasedNoSetting);
                        userHasNoWatermarksRight = doNotWatermarkFreeImagePurchasedNoSetting;
                    }
                }

                // A free-view document type grants view even when no purchase was found.
                if (doc.DocumentType.FreeViewOnWeb == true)
                {
                    // you can always see this document type if set.
                    userHasViewDocsRight = true;
                }
            }

            // Flag the incoming document with whether it will issue WatermarkFreeImage after purchase != true.
            doc.webWatermarkFreeImage = userHasNoWatermarksRight;

            //Add Hide From Web boolean check here
            //Document document type attribute HideFromWeb will override OR append a current setting on the image
            DocumentType docType = null;

            if (doc.DocumentTypeId > 0)
            {
                docType = GetDocumentTypeByID(doc.DocumentTypeId);
            }

            //Locked Behind feature (files are "In Progress" in _DMS)
            if (docType != null)
            {

                if (location == ImageRequestLocation.PublicSearch)
                {
                    // Only public search reads HideFromWeb from the type. Private search keeps the
                    // default of not hiding.
                    shouldHideImagesOnWeb = docType.HideFromWeb ?? false;
                    // A null Redaction setting turns the not-redacted notice off for web requests.
                    shouldConsiderRedactLogic = docType.Redaction ?? false;
                }

                if (location == ImageRequestLocation.PrivateSearch)
                {
                    shouldConsiderRedactLogic = docType.Redaction ?? false;
                }

                //Locked Behind for WebClerk and county users
                if (shouldCheckForHiding)
                {
                    // A user holding WebHideDocumentType_<code> has the type hidden and loses the
                    // general hide right. That makes the locked-behind page apply to them even
                    // when they otherwise could see hidden pages.
                    if (!shouldHideImagesOnWeb || userHasHideDocsRight)
                    {
                        var code = docType.Code.NullSafeTrim();
                        Boolean userHasRight = _rightsService.DoesHavePermission("WebHideDocumentType_" + code, (int)broaderUserIdScope);
                        if (userHasRight)
                        {
                            shouldHideImagesOnWeb = true;
                            userHasHideDocsRight = false;
                        }
                    }

                }


            }

            var finished = System.DateTime.Now;
            var duration = finished.Subtract(start);
            var time = string.Format("{1} Miliseconds  ({0} Seconds)", duration.TotalSeconds, duration.TotalMilliseconds);
            TraceLogging.LogInfo("GetDocumentImagePages - SecurityCheck END: " + time);

            //Special case if user has OverrideHidden right, they can view all documents regardless of page/document/agent settings
            if (_rightsService.DoesHavePermission(RightConstants.WebOverrideHiddenDocumentsOrPages.ToString(), (int)broaderUserIdScope))
            {
                var webUser = _webUserRepository.GetFilteredElements(x => x.Id == webuserId).FirstOrDefault();

                if (webUser?.AgentId > 0 && webUser.AgentId == doc.Order?.AgentId)
                {
                    userHasViewDocsRight = true;
                    userHasHideDocsRight = true;
                    userHasViewCountyUSERights = true;

                    userHasNoWatermarksRight = true;
                    noWaterMark = _cNoWatermarkSpecialCase;
                    //get rid of abcpdf the above no watermarks

                    //with this line we are still removing the watermark, BUT below in GetImage we have to be sure to pass in the 
                    //new LiveDoc value of show the watermark if doc.RemoveWatermarkforWeb = false
                    //which makes it consistent with how WaterMark = false works in the desktop.
                    doc.RemoveWatermarkforWeb = true;

                    //HENCE, this strategy is accomplished when viewing on page and selecting to view  the PDF OR perhaps when accomplished when downloading agent watermarked files thru the desktop
                }
            }


            //Code setup to now have regular transfer form bit AND a new TransferFormImages Generic, moving forward
            if (doc.ShowImages || locallySpecialEdgeCase || documentImageTypeAsInt == (int)DocumentImageType.TransferFormImages || documentImageTypeAsInt == (int)DocumentImageType.OriginalTransferFormImages)
            {
                List<DocumentImage> annotationImages = null;

                // For search and child documents the images and the redaction state come from the
                // linked document. The same five-way choice is repeated for doc itself below.
                if (doc.IsASearchDoc) //Fixes for when ASearch & Child docs are being requested through documentViewer/Service Endpoint
                {
                    //ImageTypes distinguish between normal images and slot/transfer form images
                    var searchDoc = GetDocumentById((long)doc.SearchDocumentId);
                    if (searchDoc == null || (searchDoc.DocumentImagesCount((DocumentImageType)documentImageTypeAsInt) == 0 && (!locallySpecialEdgeCase || searchDoc.DocumentImagesCount(DocumentImageType.NormalImages) == 0)))
                        return null;
                    shouldRetrieveNonRedactedImage = !searchDoc.IsRedacted;

                    // Web users with the original transfer form right get originals instead.
                    // Example: a public search asking for TransferFormImages by a user with that
                    // right gets OriginalTransferFormImages when there are any, and
                    // OriginalImageSet otherwise.
                    if (documentImageTypeAsInt == (int)DocumentImageType.TransferFormImages &&
                        !(shouldCheckForHiding && userHasViewOriginalTransFormRight))
                    {
                        annotationImages = searchDoc.TransferFormImages;
                    }
                    else if (documentImageTypeAsInt == (int)DocumentImageType.OriginalTransferFormImages ||
                        (shouldCheckForHiding && documentImageTypeAsInt == (int)DocumentImageType.TransferFormImages && searchDoc.OriginalTransferFormImages.Count > 0) &&
                        userHasViewOriginalTransFormRight)
                    {
                        annotationImages = searchDoc.OriginalTransferFormImages;
                    }
                    else if ((documentImageTypeAsInt == (int)DocumentImageType.NormalImages && (!shouldCheckForHiding || !userHasViewOriginalDocRight)) || documentImageTypeAsInt == -1)
                    {
                        annotationImages = searchDoc.NormalImages;
                    }
                    else if (documentImageTypeAsInt == (int)DocumentImageType.PureImages)
                    {
                        annotationImages = searchDoc.OriginalPureImageSet;
                    }
                    else
                    {
                        annotationImages = searchDoc.OriginalImageSet;
                    }
                }
                else if (doc.IsChildDoc)
                {
                    var childDoc = GetDocumentById((long)doc.ParentDocId);
                    if (childDoc == null || childDoc.DocumentImagesCount((DocumentImageType)documentImageTypeAsInt) == 0 && (!locallySpecialEdgeCase || childDoc.DocumentImagesCount(DocumentImageType.NormalImages) == 0))
                        return null;
                    shouldRetrieveNonRedactedImage = !childDoc.IsRedacted;

                    if (documentImageTypeAsInt == (int)DocumentImageType.TransferFormImages &&
                    !(shouldCheckForHiding && userHasViewOriginalTransFormRight))
                    {
                        annotationImages = childDoc.TransferFormImages;
                    }
                    else if (documentImageTypeAsInt == (int)DocumentImageType.OriginalTransferFormImages ||
                        (shouldCheckForHiding && documentImageTypeAsInt == (int)DocumentImageType.TransferFormImages && childDoc.OriginalTransferFormImages.Count > 0) &&
                        userHasViewOriginalTransFormRight)
                    {
                        annotationImages = childDoc.OriginalTransferFormImages;
                    }
                    else if ((documentImageTypeAsInt == (int)DocumentImageType.NormalImages && (!shouldCheckForHiding || !userHasViewOriginalDocRight)) || documentImageTypeAsInt == -1)
                    {
                        annotationImages = childDoc.NormalImages;
                    }
                    else if (documentImageTypeAsInt == (int)DocumentImageType.PureImages)
                    {
                        annotationImages = childDoc.OriginalPureImageSet;
                    }
                    else
                    {
                        annotationImages = childDoc.OriginalImageSet;
                    }
                }
                else if (documentImageTypeAsInt == (int)DocumentImageType.TransferFormImages &&
                        !(shouldCheckForHiding && userHasViewOriginalTransFormRight))
                {
                    annotationImages = doc.TransferFormImages;
                }
                else if (documentImageTypeAsInt == (int)DocumentImageType.OriginalTransferFormImages ||
                    (shouldCheckForHiding && documentImageTypeAsInt == (int)DocumentImageType.TransferFormImages && doc.OriginalTransferFormImages.Count > 0) &&
                    userHasViewOriginalTransFormRight)
                {
                    annotationImages = doc.OriginalTransferFormImages;
                }
                else if ((documentImageTypeAsInt == (int)DocumentImageType.NormalImages && (!shouldCheckForHiding || !userHasViewOriginalDocRight)) || documentImageTypeAsInt == -1)
                {
                    annotationImages = doc.NormalImages;
                }
                else if (documentImageTypeAsInt == (int)DocumentImageType.PureImages)
                {
                    annotationImages = doc.OriginalPureImageSet;
                }
                else
                {
                    annotationImages = doc.OriginalImageSet;
                }

                // A page with no sequence matches page 0. A null or empty pageSet keeps all pages.
                if (pageSet != null && pageSet.Count > 0)
                {
                    annotationImages = annotationImages.Where(x => pageSet.Contains(x.ImageSequence.GetValueOrDefault())).ToList();
                }

                //Order is now required for in-flight (un-deposited) items so that
                //     We can properly look up and evaluate and props on the order
                Order order = null;
                if (doc.OrderId > 0)
                {
                    order = GetOrderForWebImagesById(doc.OrderId);
                }

                // The branches below are tried in order and the first match decides the page, so
                // per-page security wins over no-access, deleted, hidden, redaction and watermark.
                // Pages with no sequence sort first.
                foreach (var image in annotationImages.OrderBy(x => x.ImageSequence))
                {
                    //Hide pages marked deleted but only on the web.
                    if (Setting.HideDeletedPagesFromWeb && shouldCheckForHiding && image.Deleted.GetValueOrDefault())
                        continue;

                    if (doc.SkipDeletedPages && image.Deleted.GetValueOrDefault())
                        continue;

                    if (!doc.OverrideSecurity && image.DocImageSecurity != DocumentImageSecurity.None)
                    {
                        // A null stamp adds nothing, so the page is left out of the result.
                        var stamp = GetClerkStamp(order, doc, image, image.SecurityStampType, null, null, false);
                        if (stamp != null)
                        {
                            tmpArray.Add(GetSplashPage(stamp, location));
                            image.IsASplashPage = true;
                        }
                    }
                    else
                    if (shouldCheckForHiding && !userHasViewDocsRight)
                    {
                        // Web users without view access get one no-access page for each image, not
                        // one page for the document.
                        tmpArray.Add(ImageManipulation.Tiff.CreateCustomMsgTiff(NoAccessText));
                        image.IsASplashPage = true;
                    }

                    else if (image.Deleted.GetValueOrDefault())
                    {
                        var stamp = GetClerkStamp(order, doc, image, EndorsementStampType.DeletedOnSite, null, null);
                        if (stamp != null)
                        {
                            tmpArray.Add(GetSplashPage(stamp, location));
                            image.IsASplashPage = true;
                        }
                    }

                    // Added HideDocTypes demonstration/invisibility on web a la "LockedBehind"
                    // Begin: illustrate as if NOT paid for
                    else if (userHasViewDocsRight
                        && ((image.HideFromWeb.GetValueOrDefault(false) || shouldHideImagesOnWeb || shouldHideImages || (docType != null && docType.ShouldHidePageFromWeb((image.ImageSequence ?? 0), annotationImages.Count())))
                            && shouldCheckForHiding && !userHasHideDocsRight && !userCanHaveViewAccessToHiddenDocs && !userHasPurchasedThisDocument))
                    {
                        EndorsementStamp stamp = GetClerkStamp(order, doc, image, EndorsementStampType.LockedBehind, null, null);
                        if (stamp != null)
                        {
                            tmpArray.Add(GetSplashPage(stamp, location));
                            image.IsASplashPage = true;
                        }
                        // End: illustrate as if NOT paid for
                    }

                    else if (shouldCheckForHiding && shouldConsiderRedactLogic && shouldRetrieveNonRedactedImage && !broaderUserHasWebClerkOrCountyUserWatermarkRight && !userHasViewCountyUSERights)
                    {
                        tmpArray.Add(GetNotRedactedImage(Setting.NotRedactImageMessage));
                        image.IsASplashPage = true;
                    }
                    else if (!shouldCheckForHiding || (shouldCheckForHiding && userHasNoWatermarksRight))
                    {
                        //Dont Water Mark There are No Watermarks 
                        tmpArray.Add(GetImage(image));
                        image.IsASplashPage = false;
                    }
                    else
                    {
                        //Watermarks 
                        if (!Setting.GetUseAbcpdfToWaterMark())
                        {
                            // When the setting is on, the page is returned unwatermarked here and
                            // the watermark is left to later output.
                            tmpArray.Add(ImageManipulation.Tiff.Watermark(GetImage(image), WatermarkText));
                        }
                        else
                        {
                            //Replacing the ImageManipulation.Tiff.Watermark interim LiveDoc watermarking solution with Abcpdf DrawText
                            tmpArray.Add(GetImage(image));
                        }

                        image.IsASplashPage = false;
                    }
                }

                // Transform Images for web option
                var arrayOfWebTransformBytes = GetTransImageBytesForWeb(shouldCheckForHiding, doc, broaderUserIdScope);
                if (arrayOfWebTransformBytes?.Count > 0)
                {
                    tmpArray.AddRange(arrayOfWebTransformBytes);
                }

            }
            else // merely get splash pages.
            {
                Order order = null;
                if (doc.OrderId > 0)
                {
                    order = GetOrderForWebImagesById(doc.OrderId);
                }

                if (doc.IsASearchDoc)
                {
                    var searchDoc = GetDocumentById((long)doc.SearchDocumentId);
                    // The check uses the requested type, but the pages listed below are always the
                    // normal images.
                    if (searchDoc == null || (searchDoc.DocumentImagesCount((DocumentImageType)documentImageTypeAsInt) == 0))
                        return null;
                    foreach (var image in searchDoc.DocumentImages.Where(x => x.ImageType == DocumentImageType.NormalImages.ToString()).OrderBy(x => x.ImageSequence))
                    {
                        // The stamp type comes from the requested doc, while the order and images
                        // come from the linked document.
                        EndorsementStamp stamp = GetClerkStamp(order, searchDoc, image, doc.SecurityStampType, null, null, false);
                        if (stamp != null)
                        {
                            tmpArray.Add(GetSplashPage(stamp, location));
                            image.IsASplashPage = true;
                        }
                    }
                }

                else if (doc.IsChildDoc)
                {
                    var childDoc = GetDocumentById((long)doc.ParentDocId);
                    if (childDoc == null || (childDoc.DocumentImagesCount((DocumentImageType)documentImageTypeAsInt) == 0))
                        return null;
                    foreach (var image in childDoc.DocumentImages.Where(x => x.ImageType == DocumentImageType.NormalImages.ToString()).OrderBy(x => x.ImageSequence))
                    {
                        EndorsementStamp stamp = GetClerkStamp(order, childDoc, image, doc.SecurityStampType, null, null, false);
                        if (stamp != null)
                        {
                            tmpArray.Add(GetSplashPage(stamp, location));
                            image.IsASplashPage = true;
                        }
                    }
                }

                else
                {
                    foreach (var image in doc.DocumentImages.Where(x => x.ImageType == DocumentImageType.NormalImages.ToString()).OrderBy(x => x.ImageSequence))
                    {
                        EndorsementStamp stamp = GetClerkStamp(order, doc, image, doc.SecurityStampType, null, null, false);
                        if (stamp != null)
                        {
                            tmpArray.Add(GetSplashPage(stamp, location));
                            image.IsASplashPage = true;
                        }
                    }
                }
            }

            try
            {
                // The finally block logs the total time of the call on this final return. Earlier
                // returns of null skip this log.
                return tmpArray.ToArray();
            }
            finally
            {
                System.DateTime finishedDT = System.DateTime.Now;
                System.TimeSpan dur = finishedDT.Subtract(start);
                string elapsed = string.Format("{1} Miliseconds  ({0} Seconds)", dur.TotalSeconds, dur.TotalMilliseconds);
                TraceLogging.LogInfo("GetDocumentImagePages - END: " + elapsed);
            }


        }

        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            // Returns null when no encoder has this MIME type.
            return ImageCodecInfo.GetImageEncoders().FirstOrDefault(x => x.MimeType == mimeType);
        }

        /// <summary>
        /// This will place text over teh "blank" tiff image as long as it fits inside, will not resize..
        /// The image is based on the standard letter size.  I havent evaluated what it would do to other sizes
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private byte[] GetNotRedactedImage(string text)
        {
            using (var bitmap = new Bitmap(ImageResources.blank.Width, ImageResources.blank.Height))
            {
                // Matches the template's DPI so the result keeps the same page size.
                bitmap.SetResolution(ImageResources.blank.HorizontalResolution, ImageResources.blank.VerticalResolution);

                using (Graphics canvas = Graphics.FromImage(bitmap))
                {
                    canvas.DrawImage(ImageResources.blank, 0, 0);

                    //the following dont appear to work in this context.
                    canvas.SmoothingMode = SmoothingMode.AntiAlias;
                    canvas.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    canvas.PixelOffsetMode = PixelOffsetMode.HighQuality;

                    // Create font and brush.
                    Font drawFont = new Font("Arial", 13);

                    //Get the point to draw from. Since this is a long string, we want to center it horizontally so we first get the size of our message id.
                    SizeF msgSize = canvas.MeasureString(text, drawFont);
                    // Centers the text horizontally. Example: a 2550 px wide page with 500 px of
                    // text gives 1025. Text wider than the page gives a negative x and is clipped.
                    double lft = (bitmap.Width / 2d) - (msgSize.Width / 2d);

                    //The 300 can be changed to be whereever you want to start drawing the message in the height plane (along with some x added to width above)
                    int top = 300;

                    // Draw string to screen.             
                    canvas.DrawString(text, drawFont, new SolidBrush(Color.Black), new Point((int)lft, top));
                }
                using (var stream = new MemoryStream())
                {
                    var parameters = new EncoderParameters(1);
                    // The page is saved as a TIFF with CCITT Group 4 compression.
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionCCITT4);
                    bitmap.Save(stream, GetEncoderInfo("image/tiff"), parameters);
                    return stream.ToArray();
                }
            }

        }

        private List<byte[]> GetTransImageBytesForWeb(Boolean isWeb, Document doc, Int64 userPermissionId)
        {
            List<byte[]> byteArrayTransImg = new List<byte[]>();

            //Default of if this setting is not there, it is fasle.
            Boolean printTransferForms = false;

            //If the user is from the web, we have to get this web-specific setting.
            if (isWeb)
            {
                Boolean.TryParse(Setting.Prefs.Where(x => x.SettingKey == "WebPrintTransferForms").First().SettingValue, out printTransferForms);
            }

            //If the doc has Trans Forms and is has the set right, attach them.
            if (printTransferForms && doc.TransferFormImages != null && (_rightsService.DoesHavePermission(RightConstants.WebViewTransferForms.ToString(), (int)userPermissionId)))
            {
                foreach (var transformImage in doc.TransferFormImages)
                {
                    if (transformImage != null)
                    {
                        byteArrayTransImg.Add(GetImage(transformImage));
                    }
                }
            }

            return byteArrayTransImg;
        }

        private byte[] GetSplashPage(EndorsementStamp stamp, ImageRequestLocation location)
        {
            // The blank web page is the only page in the template, so the stamp is always applied
            // to page 1.
            using (ImageManipulation.Annotation annotation = new ImageManipulation.Annotation(ImageManipulation.Annotation.BlankPageForWeb, stamp.CreateStampSettings(SaveFormat.Tiff, this.Setting)))
            {
                // Page is always 1, since its blank
                return annotation.ApplyAnnotation(1);
            }
        }

        /// <summary>
        /// Gets Document By Id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Document GetDocumentChronicleById(long id)
        {
            // Loads only names and images, and leaves out child documents.
            return _documentRepository.GetDocumentByIdWithSpecificIncludes(id, nolock: false, includes: new string[] { "DocumentNames", "DocumentImages" });
        }

        /// <summary>
        /// Gets Document By Id.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Document GetDocumentById(long Id)
        {
            return _documentRepository.ById((int)Id);
        }

        public Landmark.Domain.MainModule.Entities.DocumentGA GetDocumentGAById(long Id)
        {
            return _gaDocumentGARepository.ById((int)Id);
        }

        public Landmark.Domain.MainModule.Entities.DocumentGA GetDocumentByGADocumentId(long gaDocumentId)
        {
            return this._gaDocumentGARepository.GetByGADocumentId((long)gaDocumentId);
        }
    }
}

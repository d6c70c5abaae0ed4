/*
 * Builds the bytes for one page of a document's images. It first decides whether the real page may
 * be shown, using the caller's rights, the request location, web-user purchases, agent ownership
 * and document-type settings. GetSingleDocumentImagePageOrginal computes a set of permission
 * flags, then picks an image set from the document or from the parent document it points to. It
 * returns the matching page either as the stored image passed through WatermarkImage, or as a
 * splash, no-access or not-redacted message image. Several steps write back onto the Document and
 * DocumentImage objects passed in, so callers see those changes. GetDocumentImagePages calls
 * GetDocumentImagePagesOriginal and turns any exception into a one-page TIFF error message.
 */
namespace Landmark.Application.MainModule.OrderManagementService
{
    using AutoMapper;
    using Landmark.Domain.MainModule;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business;
    using Landmark.Infrastructure.CrossCutting.Utility;
    using MainEntities = Landmark.Domain.MainModule.Entities;
    using Landmark.Application.MainModule.RightsManagementService;
    using FENRIZA.Domain.Core;
    using System.ServiceModel.Activation;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.ServiceModel;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;


    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        /// <summary>
        /// Get image and redact bytes of a single document page
        /// </summary>
        /// <param name="doc">The document</param>
        /// <param name="imageSequence">The page number</param>
        /// <param name="documentImageTypeAsInt">The image type.  Enum DocumentImageType</param>
        /// <returns>The bytes</returns>
        public byte[] GetSingleDocumentImagePageOrginal(Document doc, int imageSequence, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "", List<int> pageSet = null)
        {
            // The start time feeds both the security-check timing log and the final timing log
            // written in the finally block at the end.
            DateTime start = DateTime.Now;
            Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("  ");
            Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("GetSingleDocumentImagePage - START");

            byte[] imageBytes = null;

            DocumentType docType = null;

            // Returns null before any rights lookups when there is no document, or when a
            // standalone document has no images of the requested type. Child and search documents
            // skip this count because their pages come from the parent document, which is checked
            // later. These early returns sit outside the try/finally, so no END timing line is
            // logged for them.
            if (doc == null || (!doc.IsChildDoc && !doc.IsASearchDoc && doc.DocumentImagesCount((DocumentImageType)documentImageTypeAsInt) == 0))    // A doc can exist w/o images.  Like Bargain Sale
            {
                return null;
            }

            // For confidential documents the type is loaded by id only when it is not already
            // attached, so later reads of doc.DocType have it.
            if (doc.Security == (int)DocumentSecurity.Confidential && doc.DocType == null && doc.DocumentTypeId > 0)
            {
                doc.DocType = this.GetDocumentTypeByID(doc.DocumentTypeId);
            }

            // A userId of 0 means "use the connection's user", so every rights check below runs
            // against the signed-in user unless a caller supplies one.
            long tempUserId = userId;

            if (tempUserId == 0)
            {
                tempUserId = this._connection.UserID;
            }


            // Seven rights checks for the same user, each cast to int for DoesHavePermission. Most
            // of these flags are changed again by the location, purchase, agent and document-type
            // rules below, so their final values, not these first values, drive the page choice.
            bool cannotSeeWebHidden = this._rightsService.DoesHavePermission(RightConstants.WebHideDocument.ToString(), (int)tempUserId), cannotSeeRedact = this._rightsService.DoesHavePermission(RightConstants.WebRedaction.ToString(), (int)tempUserId), doesNotSeeNormal =   this._rightsService.DoesHavePermission(RightConstants.WebNormalImage.ToString(), (int)tempUserId), seeOriginal =    this._rightsService.DoesHavePermission(RightConstants.WebOriginalImage.ToString(), (int)tempUserId), doesNotSeeAnyPageWebHidden =  this._rightsService.DoesHavePermission(RightConstants.WebHideAnyPage.ToString(), (int)tempUserId), canSeeHiddenDocuments = this._rightsService.DoesHavePermission(RightConstants.ViewHiddenDocuments.ToString(), (int)tempUserId), canSeeRedactedImages = this._rightsService.DoesHavePermission(RightConstants.ViewRedactedImages.ToString(), (int)tempUserId);

            // For security-stamped documents requested from anywhere but the Windows client by a
            // user without ViewHiddenDocuments, the flag is cleared. If webHideOriginalImages is
            // also set and nothing later sets the flag back, the matching page becomes the
            // no-access image.
            if (!canSeeHiddenDocuments && doc.Security == (int)DocumentSecurity.SecurityStampImage && location != ImageRequestLocation.WindowsClient)
            {
                cannotSeeWebHidden = false;
            }

            // The split right is only read when cannotSeeWebHidden is true. Otherwise it stays
            // false, which lets the not-redacted message branch apply.
            bool canSeeSplit = false;
            if (cannotSeeWebHidden)
            {
                canSeeSplit = this._rightsService.DoesHavePermission(RightConstants.SplitDocument.ToString(), (int)tempUserId);
            }

            // Two special noWaterMark values override the rights results. _cNoWatermarkSpecialCase
            // sets both flags, so WatermarkImage returns the bytes untouched.
            // _cAssessorSpecialAccess passes the hidden check but clears doesNotSeeNormal, so the
            // watermark can still be applied.
            if (noWaterMark == _cNoWatermarkSpecialCase)
            {
                cannotSeeWebHidden = doesNotSeeNormal = true;
            }
            else if (noWaterMark == _cAssessorSpecialAccess)
            {
                cannotSeeWebHidden = true;
                doesNotSeeNormal = false;
            }

            // hideWebOriginalImages starts true and is only replaced when a document type is found
            // below. For a web request on a document with DocumentTypeId 0 it stays true, so an
            // unredacted page can end in the not-redacted message branch.
            bool hideDocType = false, hideWebOriginalImages = true, webHideOriginalImages = false;


            // Only Website and Backfile requests turn on the web rules. Every other location
            // leaves webHideOriginalImages false, which disables the no-access, hidden-page,
            // not-redacted and watermark branches.
            if (location == ImageRequestLocation.Website || location == ImageRequestLocation.Backfile)
            {
				webHideOriginalImages = true;
            }

            // For web requests on documents whose security is not Normal, OverrideSecurity is set
            // from the document's own security right. When it is true, the page-level security
            // stamp check further down is skipped. For other locations the document keeps whatever
            // OverrideSecurity it already had.
            if(webHideOriginalImages && doc.DocSecurity != DocumentSecurity.Normal)
            {
                doc.OverrideSecurity = _rightsService.DoesHavePermission(doc.DocSecurityRight, (int)tempUserId);
            }

            // For a signed-in web user, if the hidden check has not already passed, it passes only
            // when the purchase lookup returns true; a null result converts to false. A purchase
            // can also make the page watermark-free through the WatermarkFreeImageAfterPurchase
            // setting. The purchase lookup is made at most once across both blocks.
            if (webHideOriginalImages && webuserId > 0)
            {

                bool? webuserPurchasedDoc = null;
                if (!cannotSeeWebHidden)
                {
                    // non hidden doc
                    webuserPurchasedDoc = this._orderRepository.HasWebUserPurchasedDocument(webuserId, doc.Id);
                    cannotSeeWebHidden = Convert.ToBoolean(webuserPurchasedDoc);
                }

                if (cannotSeeWebHidden && !doesNotSeeNormal)
                {
                    //hidden doc
                    if (webuserPurchasedDoc == null)
                    {
                        webuserPurchasedDoc = this._orderRepository.HasWebUserPurchasedDocument(webuserId, doc.Id);
                    }

                    if (webuserPurchasedDoc == true)
                    {
                        // A setting value that does not parse as a bool leaves watermark false, so
                        // the page is still watermarked after purchase.
                        _ = bool.TryParse(Setting.Prefs.Find(s => s.SettingKey == "WatermarkFreeImageAfterPurchase").SettingValue, out bool watermark);
                        doesNotSeeNormal = watermark;
                    }

                }

                // A document type marked FreeViewOnWeb passes the hidden check for web users
                // whether or not they bought the document.
                if (doc.DocumentType.FreeViewOnWeb == true)
                {
                    cannotSeeWebHidden = true;
                }
            }

            // The final watermark decision is stored on the document itself, after the noWaterMark
            // overrides and the purchase rule have been applied.
            doc.webWatermarkFreeImage = doesNotSeeNormal;

            //if a document is Hidden by an agent AND We are viewing from a web location AND we are not a backoffice agent hide the document images
            bool hideAllImages = this.Agents.Find(x => x.Id == doc.Order?.AgentId)?.HideImagesFromWeb ?? false;

            // Set only when the signed-in web user belongs to the same agent as the document's
            // order and the setting allows it. It exempts the page from the web-hidden branch.
            bool canSeeHiddenByAgentImages = false;
            WebUser currentWebUser = null;

            //if the doc was hidden by an agent BUT it was hidden by the user currently logged in, allow them to view it
            if (webHideOriginalImages && webuserId > 0)
            {
                // The web user is only loaded for web locations. For other requests currentWebUser
                // stays null and the agent match below cannot succeed.
                currentWebUser = _webUserRepository.ById((int)webuserId);
            }

            if (tempUserId > 0)
            {
                if (doc.Order?.AgentId > 0 && currentWebUser != null && currentWebUser.AgentId == doc.Order?.AgentId && Setting.AllowViewingHiddenDocumentsBySubmittingAgent)
                {
                    canSeeHiddenByAgentImages = true;
                }
            }

            // Any non-Windows-client request from a web user that has a purchase receipt for this
            // document is exempt from the web-hidden page branch.
            bool isChargedForDoc = false;
            if (location != ImageRequestLocation.WindowsClient && webuserId > 0)
            {
                isChargedForDoc = this._receiptsForOrderRepository.WebUserPurchasedDocument(webuserId, doc.Id);
            }

            // Taken from this document here, but replaced by the parent's value when the pages
            // come from a search or parent document.
            bool notRedacted = !doc.IsRedacted;

            // The document type supplies two settings. HideFromWeb hides every page unless the
            // user holds WebRedaction. Redaction feeds the not-redacted check. A missing type
            // leaves hideDocType false and hideWebOriginalImages true.
            if (webHideOriginalImages && doc.DocumentTypeId > 0)
            {
                docType = GetDocumentTypeByID(doc.DocumentTypeId);

                if (docType != null)
                {
                    if (cannotSeeRedact)
                    {
                        hideDocType = false;
                    }
                    else
                    {
                        hideDocType = docType.HideFromWeb ?? false;
                    }

                    hideWebOriginalImages = docType.Redaction ?? false;

                    // A per-type right can still hide the pages. For a type code " DEED " the
                    // trimmed name checked is "WebHideDocumentType_DEED". Holding it sets
                    // hideDocType and also clears cannotSeeRedact, so the WebRedaction exemption
                    // no longer applies to this document.
                    if(!hideDocType || cannotSeeRedact)
                    {
                        string code = docType.Code.NullSafeTrim();
                        if (this._rightsService.DoesHavePermission($"WebHideDocumentType_{code}", (int)tempUserId))
                        {
                            hideDocType = true;
                            cannotSeeRedact = false;
                        }
                    }
                    // Website users without ViewRedactedImages are denied the whole document when
                    // any case number contains one of the comma-separated WebHiddenCaseTypes,
                    // compared case-insensitively after trimming. With the setting "JV, AD" and a
                    // case number "CV-jv-0041", the " jv" entry trims to "jv" and matches, so the
                    // hidden check fails.
                    if (location == ImageRequestLocation.Website && !canSeeRedactedImages)
                    {
                        string hiddenCaseTypes = this.Setting.WebHiddenCaseTypes;
                        if (!string.IsNullOrWhiteSpace(hiddenCaseTypes))
                        {
                            string[] caseTypes = hiddenCaseTypes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            if (caseTypes != null && caseTypes.Count() > 0)
                            {
                                List<DocumentLegal> legals = doc.DocumentLegals.Where(x => !string.IsNullOrWhiteSpace(x.CaseNumber)).ToList();
                                foreach (string x in caseTypes)
                                {
                                    if (legals.Any(a => a.CaseNumber.ToLower().Contains(x.Trim().ToLower())))
                                    {
                                        cannotSeeWebHidden = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Logs how long the security checks took. The format prints milliseconds first and
            // seconds in parentheses.
            DateTime step1Stop = DateTime.Now;
            TimeSpan step1time = step1Stop.Subtract(start);
            string step1timestring = string.Format("{1} Miliseconds  ({0} Seconds)", step1time.TotalSeconds, step1time.TotalMilliseconds);
            Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("GetSingleDocumentImagePage - SecurityCheck END: " + step1timestring);

            // An agent's web user with the download-originals right gets all three passes,
            // overriding any earlier clears, including the case-type rule. With webuserId 0 no web
            // user is found, agentId is null, and the comparison is false.
            if (webHideOriginalImages && //not a back-office user
                this._rightsService.DoesHavePermission(RightConstants.WebDownloadOriginalImagesAgent.ToString(), (int)tempUserId))
            {
                long? agentId = _webUserRepository.GetFilteredElements(x => x.Id == webuserId).FirstOrDefault()?.AgentId;
                if (agentId > 0 && agentId == doc.Order?.AgentId)
                {
                    //if the agent in the uploaded document equals the webusers agent and they have the right, show all images through normal security
                    cannotSeeWebHidden = true;
                    cannotSeeRedact = true;
                    canSeeSplit = true;
                }
            }

            // Documents with ShowImages, or requests for either transfer-form type, go through
            // image-set selection and the per-page rules. All other documents only get
            // security-stamp splash pages for their Normal images.
            if (doc.ShowImages  //The document has images that should be shown
                || documentImageTypeAsInt == (int)DocumentImageType.TransferForm || documentImageTypeAsInt == (int)DocumentImageType.OriginalTransferForm)
            //The user has explicitly chosen to view Original and Transfer Images
            {
                List<DocumentImage> imageSet = null;
                //GetImages
                if (doc.IsASearchDoc)
                {
                    // Search documents read their pages, image count and redaction state from the
                    // document named by SearchDocumentId. A missing parent, or one with no images
                    // of the requested type, returns null.
                    Document parentDoc = this.GetDocumentById((long)doc.SearchDocumentId);
                    if (parentDoc == null || parentDoc.DocumentImagesCount((DocumentImageType)documentImageTypeAsInt) == 0)
                    {
                        return null;
                    }
                    else
                    {
                        notRedacted = !parentDoc.IsRedacted;
                    }

                    // The set is chosen in order. TransferForm gives the transfer-form images
                    // unless a web user holds WebHideAnyPage. OriginalTransferForm, or that same
                    // web TransferForm case when originals exist, gives the original transfer
                    // forms. Because && binds tighter than ||, a web TransferForm request with the
                    // right but no originals falls through to OriginalImageSet. Normal gives
                    // NormalImages unless a web user may see originals.
                    if (documentImageTypeAsInt == (int)DocumentImageType.TransferForm && !(webHideOriginalImages && doesNotSeeAnyPageWebHidden))
                    {
                        imageSet = parentDoc.TransferFormImages;
                    }
                    else if (documentImageTypeAsInt == (int)DocumentImageType.OriginalTransferForm
                        || (webHideOriginalImages && documentImageTypeAsInt == (int)DocumentImageType.TransferForm && parentDoc.OriginalTransferFormImages.Count > 0) &&
                        doesNotSeeAnyPageWebHidden)
                    {
                        imageSet = parentDoc.OriginalTransferFormImages;
                    }
                    else if ((documentImageTypeAsInt == (int)DocumentImageType.Normal && !(webHideOriginalImages && seeOriginal)) || documentImageTypeAsInt == (int)DocumentImageType.Original)
                    {
                        imageSet = parentDoc.NormalImages;
                    }
                    else if (documentImageTypeAsInt == (int)DocumentImageType.PureImages)
                    {
                        imageSet = parentDoc.OriginalPureImageSet;
                    }
                    else
                    {
                        imageSet = parentDoc.OriginalImageSet;
                    }
                }
                else if (doc.IsChildDoc)
                {
                    // Child documents use the same selection rules as search documents, but read
                    // from the document named by ParentDocId.
                    Document parentDoc = this.GetDocumentById((long)doc.ParentDocId);
                    if (parentDoc == null || parentDoc.DocumentImagesCount((DocumentImageType)documentImageTypeAsInt) == 0)
                    {
                        return null;
                    }
                    else
                    {
                        notRedacted = !parentDoc.IsRedacted;
                    }

                    if (documentImageTypeAsInt == (int)DocumentImageType.TransferForm && !(webHideOriginalImages && doesNotSeeAnyPageWebHidden))
                    {
                        imageSet = parentDoc.TransferFormImages;
                    }
                    else if (documentImageTypeAsInt == (int)DocumentImageType.OriginalTransferForm
                        || (webHideOriginalImages && documentImageTypeAsInt == (int)DocumentImageType.TransferForm && parentDoc.OriginalTransferFormImages.Count > 0) &&
                        doesNotSeeAnyPageWebHidden)
                    {
                        imageSet = parentDoc.OriginalTransferFormImages;
                    }
                    else if ((documentImageTypeAsInt == (int)DocumentImageType.Normal && !(webHideOriginalImages && seeOriginal)) || documentImageTypeAsInt == (int)DocumentImageType.Original)
                    {
                        imageSet = parentDoc.NormalImages;
                    }
                    else if (documentImageTypeAsInt == (int)DocumentImageType.PureImages)
                    {
                        imageSet = parentDoc.OriginalPureImageSet;
                    }
                    else
                    {
                        imageSet = parentDoc.OriginalImageSet;
                    }
                }
                else if (documentImageTypeAsInt == (int)DocumentImageType.TransferForm && !(webHideOriginalImages && doesNotSeeAnyPageWebHidden))
                {
                    imageSet = doc.TransferFormImages;
                }
                else if (documentImageTypeAsInt == (int)DocumentImageType.OriginalTransferForm ||
                    (webHideOriginalImages && documentImageTypeAsInt == (int)DocumentImageType.TransferForm && doc.OriginalTransferFormImages.Count > 0) &&
                    doesNotSeeAnyPageWebHidden)
                {
                    imageSet = doc.OriginalTransferFormImages;
                }
                else if (documentImageTypeAsInt == (int)DocumentImageType.Normal && !(webHideOriginalImages && seeOriginal))
                {
                    // For the document's own pages, Normal and PureImages are handled as for
                    // parents. Every other type, including Original, falls to OriginalImageSet.
                    imageSet = doc.NormalImages;
                }
                else if (documentImageTypeAsInt == (int)DocumentImageType.PureImages)
                {
                    imageSet = doc.OriginalPureImageSet;
                }
                else
                {
                    imageSet = doc.OriginalImageSet;
                }

                // Limit the page set that is returned to just what's requestied
                if (pageSet != null && pageSet.Count > 0)
                {
                    // A requested page list narrows the set before the search, with a null
                    // ImageSequence treated as 0. If imageSequence is not in the list, no page
                    // matches and null is returned.
                    imageSet = imageSet.Where(x => pageSet.Contains(x.ImageSequence ?? 0)).ToList();
                }

                Order order = null;

                // Only pages whose ImageSequence equals imageSequence are processed. If several
                // match, the last one in sequence order decides the result. A branch whose stamp
                // comes back null leaves imageBytes unchanged, which is null unless an earlier
                // match set it.
                foreach (DocumentImage docImage in imageSet.OrderBy(x => x.ImageSequence))
                {
                    if (docImage.ImageSequence == imageSequence)
                    {
                        // The first rule to match decides each page: page security stamp,
                        // whole-document no-access, deleted page, web-hidden page, not-redacted
                        // message, and otherwise the real image. Reordering these changes which
                        // splash a user sees.
                        if (!doc.OverrideSecurity && docImage.DocImageSecurity != DocumentImageSecurity.Normal)
                        {
                            // The order is only fetched when the document has one. Otherwise
                            // GetClerkStamp receives a null order.
                            if (doc.OrderId > 0)
                            {
                                order = this.GetOrderForWebImagesById((long)doc.OrderId);
                            }

                            EndorsementStamp stamp = GetClerkStamp(order, doc, docImage, docImage.SecurityStampType);
                            if (stamp != null)
                            {
                                imageBytes = GetSplashPage(stamp, location);
                                docImage.IsASplashPage = true;
                            }
                        }
                        else if (webHideOriginalImages && !cannotSeeWebHidden) // must hide entire document
                        {
                            // Web users who failed the hidden check get a generated TIFF carrying
                            // NoAccessText instead of the page.
                            imageBytes = Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.Tiff.CreateCustomMsgTiff(this.NoAccessText, false);
                            // Get the splash page
                            docImage.IsASplashPage = true;
                        }
                        else if (docImage.Deleted == true)
                        {
                            if (doc.OrderId > 0)
                            {
                                order = this.GetOrderForWebImagesById((long)doc.OrderId);
                            }

                            EndorsementStamp stamp = GetClerkStamp(order, doc, docImage, EndorsementStampType.Deleted);
                            if (stamp != null)
                            {
                                imageBytes = GetSplashPage(stamp, location);
                                docImage.IsASplashPage = true;
                            }
                        }
                        else if ((docImage.HideFromWeb == true || hideDocType || hideAllImages ||
                            (docType?.ShouldHidePageFromWeb(docImage.ImageSequence ?? 0, imageSet.Count) ?? false)) &&
                            webHideOriginalImages && !cannotSeeRedact && !canSeeHiddenByAgentImages && !isChargedForDoc)
                        {
                            // Reached when the page, its document type, the agent or the type's
                            // page rule hides it on the web. Each exemption — WebRedaction, the
                            // same-agent viewer or a purchase receipt — avoids this branch. The
                            // result is a WebHidden clerk stamp splash.
                            if (doc.OrderId > 0)
                            {
                                order = this.GetOrderForWebImagesById((long)doc.OrderId);
                            }

                            EndorsementStamp stamp = GetClerkStamp(order, doc, docImage, EndorsementStampType.WebHidden);
                            if (stamp != null)
                            {
                                imageBytes = GetSplashPage(stamp, location);
                                docImage.IsASplashPage = true;
                            }
                        }
                        else if (webHideOriginalImages && hideWebOriginalImages && notRedacted && !canSeeSplit)
                        {
                            // Web requests for a type that requires redaction, on an unredacted
                            // document, get the configured NotRedactImageMessage image unless the
                            // user holds the split right.
                            imageBytes = GetNotRedactedImage(this.Setting.NotRedactImageMessage);
                            docImage.IsASplashPage = true;
                        }
                        else
                        {
                            // The stored page is loaded and passed to WatermarkImage as TIFF. The
                            // watermark is added only under WatermarkImage's conditions, with
                            // doesNotSeeNormal as its suppressing flag.
                            imageBytes = GetImage(docImage);
                            {
                                imageBytes = WatermarkImage(doc, doesNotSeeNormal, webHideOriginalImages, imageBytes, System.Drawing.Imaging.ImageFormat.Tiff);
                            }
                            docImage.IsASplashPage = false;
                        }
                    }
                }
            }
            else
            {
                // The order is fetched once for all pages here. Each Normal page matching
                // imageSequence is replaced by a clerk stamp splash of the document's own
                // SecurityStampType, even when the pages come from a parent.
                Order order = null;
                if (doc.OrderId > 0)
                {
                    order = this.GetOrderForWebImagesById((long)doc.OrderId);
                }

                if (doc.IsASearchDoc)
                {
                    Document parentDoc = this.GetDocumentById((long)doc.SearchDocumentId);
                    if (parentDoc == null || parentDoc.DocumentImagesCount((DocumentImageType)documentImageTypeAsInt) == 0)
                    {
                        return null;
                    }
                    // Matching uses the image-type name string, so only Normal pages are
                    // considered whatever type was requested.
                    foreach (DocumentImage docImage in parentDoc.DocumentImages.Where(x => x.ImageType == DocumentImageType.Normal.ToString() && x.ImageSequence == imageSequence).OrderBy(x => x.ImageSequence))
                    {
                        EndorsementStamp stamp = GetClerkStamp(order, parentDoc, docImage, doc.SecurityStampType);
                        if (stamp != null)
                        {
                            imageBytes = GetSplashPage(stamp, location);
                            docImage.IsASplashPage = true;
                        }
                    }
                }
                else if (doc.IsChildDoc)
                {
                    Document parentDoc = this.GetDocumentById((long)doc.ParentDocId);
                    if (parentDoc == null || parentDoc.DocumentImagesCount((DocumentImageType)documentImageTypeAsInt) == 0)
                    {
                        return null;
                    }
                    foreach (DocumentImage docImage in parentDoc.DocumentImages.Where(x => x.ImageType == DocumentImageType.Normal.ToString() && x.ImageSequence == imageSequence).OrderBy(x => x.ImageSequence))
                    {
                        EndorsementStamp stamp = GetClerkStamp(order, parentDoc, docImage, doc.SecurityStampType);
                        if (stamp != null)
                        {
                            imageBytes = GetSplashPage(stamp, location);
                            docImage.IsASplashPage = true;
                        }
                    }
                }
                else
                {
                    foreach (DocumentImage docImage in doc.DocumentImages.Where(x => x.ImageType == DocumentImageType.Normal.ToString() && x.ImageSequence == imageSequence).OrderBy(x => x.ImageSequence))
                    {
                        EndorsementStamp stamp = GetClerkStamp(order, doc, docImage, doc.SecurityStampType);
                        if (stamp != null)
                        {
                            imageBytes = GetSplashPage(stamp, location);
                            docImage.IsASplashPage = true;
                        }
                    }
                }
            }

            // The finally block writes the END timing line after the return value has already been
            // taken.
            try
            {
                return imageBytes;
            }
            finally
            {
                {
                    DateTime stop = DateTime.Now;
                    TimeSpan time = stop.Subtract(start);
                    string timestring = string.Format("{1} Miliseconds  ({0} Seconds)", time.TotalSeconds, time.TotalMilliseconds);
                    Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("GetSingleDocumentImagePage - END: " + timestring);
                }
            }
        }
        /// <summary>
        /// Adds the text watermark to TIFF bytes only for web requests where the suppress flag is
        /// false, the document is not marked DoNotWaterMark, and the watermark setting checked on
        /// this.Setting returns false. In every other case the input bytes are returned as they
        /// are.
        /// </summary>
        private byte[] WatermarkImage(Document doc, bool doesNotSeeAnyPageWebHidden, bool webHideOriginalImages, byte[] bytes, System.Drawing.Imaging.ImageFormat format)
        {
            if (webHideOriginalImages && !doesNotSeeAnyPageWebHidden && !doc.DoNotWaterMark && !this.Setting.GetUseAbcpdfToWaterMark())
            {
                return Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.Tiff.Watermark(bytes, this.WatermarkText);
            }
            return bytes;
        }
        /// <summary>
        /// Get all the pages of a Document
        /// </summary>
        /// <param name="doc">The document</param>
        /// <param name="documentImageTypeAsInt">The Documet image Type As Int.  Enum DocumentImageType</param>
        /// <returns></returns>
        public byte[][] GetDocumentImagePages(Document doc, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.WindowsClient, long userId = 0, long webuserId = 0, string noWaterMark = "", List<int> pageSet = null)
        {
            // Stays null only if GetDocumentImagePagesOriginal returns null. Any exception instead
            // yields a one-element array.
            byte[][] imageBits = null;

            try
            {
                imageBits = GetDocumentImagePagesOriginal(doc, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet);
            }
            catch (Exception ex)
            {
                List<byte[]> images = new List<byte[]>();

                Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("GetDocumentImagePages - Exception=" + ex);
                // The exception is logged, then replaced by a single TIFF page whose text comes
                // from ImageErrorMessage for this location. Callers get one message page rather
                // than an exception.
                var blankFile = Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.Tiff.CreateCustomMsgTiff(ImageErrorMessage(location, ex), true);
                images.Add(blankFile);

                imageBits = images.ToArray();
            }

            return imageBits;
        }
    }
}

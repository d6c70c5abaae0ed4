/*
 * Handles a document's page images: copying them onto replicated documents, saving each image of a
 * document, choosing whether a user's pages carry a watermark, and fetching one page. Work goes
 * through the injected document, image and order repositories, the rights service and the
 * connection, and save options and the watermark preference come from Setting.Prefs. Syncing
 * matches a replica's images to the source's images by image type and sequence. Missing images are
 * created and committed first, then filled with the source bytes and saved. Each replicated
 * document is modified and committed only after all images are done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Transactions;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Infrastructure.CrossCutting.Utility.Logging;
using FENRIZA.Domain.Core;
using Image = System.Drawing.Image;

namespace Landmark.Application.MainModule.OrderManagementService
{
    /// <summary>
    /// Represents the Order service facade
    /// </summary>
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        public void SyncReplicatedDocumentImages(Document doc)
        {
            // sync stuff up fi needed
            List<Document> replicatedDocs = _documentRepository.GetReplicatedDocumentsForDocumentId(doc.Id);
            // A null or empty replica list means no images are copied and nothing is committed.
            if (replicatedDocs != null && replicatedDocs.Count > 0)
            {
                // A document with no order counts as not posted.
                DocumentImageSaveProps props = new DocumentImageSaveProps(Setting.Prefs)
                {
                    OrderPosted = doc.Order?.IsPosted() ?? false
                };
                foreach (DocumentImage docImage in doc.DocumentImages)
                {
                    // The source bytes are read once per image and reused for every replica.
                    byte[] bbytes = GetImage(docImage);
                    foreach (Document rdoc in replicatedDocs)
                    {
                        // The match key is type plus sequence, and the first match wins if a
                        // replica holds duplicates.
                        DocumentImage rimage = rdoc.DocumentImages.FirstOrDefault(x => x.ImageType == docImage.ImageType && x.ImageSequence == docImage.ImageSequence);
                        if (rimage == null)
                        {
                            rimage = new DocumentImage();
                            // The result of CreateACopyOfSource replaces the freshly built object.
                            rimage = DocumentImage.CreateACopyOfSource(docImage, rimage);
                            rdoc.DocumentImages.Add(rimage);
                            _documentImageRepository.Add(rimage);
                            // Each new image is committed on its own before its bytes are set and
                            // saved.
                            _documentImageRepository.UnitOfWork.CommitAndRefreshChanges();
                        }
                        rimage.SetImageBytes(bbytes, props);
                        SaveImage(props, rimage);
                    }
                }
                foreach (Document rdoc in replicatedDocs)
                {
                    _documentRepository.Modify(rdoc);
                    _documentRepository.UnitOfWork.CommitAndRefreshChanges();
                }
            }
        }

        public Document SaveDocumentImage(Document doc, byte[][] bas = null)
        {
            // Search and child documents come back unchanged, and none of their images are saved.
            if (doc.IsASearchDoc || doc.IsChildDoc)
            {
                return doc;
            }

            if (doc.ShowImages || doc.NeedToSaveSecureImage)
            {
                DocumentImageSaveProps props = new DocumentImageSaveProps(Setting.Prefs);
                // Here "posted" means a non-empty Status, while the sync path asks the order
                // instead.
                props.OrderPosted = !doc.Status.IsEmpty();
                DocumentImage docImage = null;
                List<DocumentImage> testlist = doc.DocumentImages.ToList();
                for (int i = 0; i < testlist.Count; i++)
                {
                    docImage = doc.DocumentImages[i];
                    // Splash pages are never saved; other images are saved with the document's
                    // CopyCfnDocumentId.
                    if (!docImage.IsASplashPage)
                    {
                        SaveImage(props, docImage, doc.CopyCfnDocumentId);
                    }
                }
                docImage = null;
                // Clearing the flag means a later call with ShowImages false saves nothing.
                doc.NeedToSaveSecureImage = false;
                return doc;
            }
            return doc;
        }

        private byte[] GetBlankTiff()
        {
            // Encodes the bundled blank bitmap as TIFF bytes.
            Bitmap blank = ImageResources.blank;
            using (MemoryStream stream = new MemoryStream())
            {
                blank.Save(stream, ImageFormat.Tiff);
                return stream.ToArray();
            }
        }

        public bool ShouldShowWatermarkOnImage(long docId, long userId, long webuserId)
        {
            // A userId of 0 falls back to the connection's user for the rights checks.
            long tmpWebUser = userId;
            if (tmpWebUser == 0)
            {
                tmpWebUser = _connection.UserID;
            }
            // Holding this right makes the method return false. For example, a user without the
            // right gets true, unless the purchase branch below replaces the value.
            bool showWatermark = _rightsService.DoesHavePermission(RightConstants.RestrictWebUserFromWatermarklessImages.ToString(), (int)tmpWebUser);
            if (webuserId > 0)
            {
                bool? webHasPurchasedDocument = null;
                // Without this right, the web user's purchase of the document decides instead, and
                // that query result is kept.
                bool hasUndownloadPerm = _rightsService.DoesHavePermission(RightConstants.RestrictWebUserFromUndownloadedImages.ToString(), (int)tmpWebUser);
                if (!hasUndownloadPerm)
                {
                    webHasPurchasedDocument = _orderRepository.HasWebUserPurchasedDocument(webuserId, docId);
                    hasUndownloadPerm = Convert.ToBoolean(webHasPurchasedDocument);
                }

                if (hasUndownloadPerm && !showWatermark)
                {
                    // The purchase query runs here only if the earlier branch did not already run
                    // it.
                    if (webHasPurchasedDocument == null)
                    {
                        webHasPurchasedDocument = _orderRepository.HasWebUserPurchasedDocument(webuserId, docId);
                    }

                    if (webHasPurchasedDocument == true)
                    {
                        showWatermark = false;
                        // The preference decides the result: "true" gives a return of false. A
                        // value that fails to parse leaves false, so the method returns true.
                        // First throws if the setting key is absent.
                        bool.TryParse(Setting.Prefs.Where(x => x.SettingKey == "WatermarkFreeImageAfterPurchase").First().SettingValue, out showWatermark);
                    }


                }
            }
            return !showWatermark;
        }

        public bool HasWebUserPurchasedDocument(long webUserIdOfAnyMemberInTheAccount, long documentId)
        {
            return _orderRepository.HasWebUserPurchasedDocument(webUserIdOfAnyMemberInTheAccount, documentId);
        }

        /// <summary>
        /// This call never throws. Any failure is traced and becomes a TIFF carrying a message (the
        /// full exception text outside the web), so callers always receive displayable bytes.
        /// </summary>
        public byte[] GetSingleDocumentImagePage(Document doc, int imageSequence, int documentImageTypeAsInt, ImageRequestLocation location = ImageRequestLocation.InternalWeb, long userId = 0, long webuserId = 0, string noWaterMark = "", List<int> pageSet = null)
        {
            byte[] pageBytes = null;
            try
            {
                // Any exception from the inner call is caught below, so it never reaches the
                // caller.
                pageBytes = GetSingleDocumentImagePageOrginal(doc, imageSequence, documentImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet);
            }
            catch (Exception exception)
            {
                Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("GetSingleDocumentImagePage - Exception=" + exception);
                pageBytes = Tiff.CreateCustomMsgTiff(ImageErrorMessage(location, exception), true);
            }
            return pageBytes;
        }

        /// <summary>
        /// The text of an image error page: web users get a plain message, other callers the full
        /// exception text.
        /// </summary>
        private static string ImageErrorMessage(ImageRequestLocation location, Exception exception)
        {
            // Both web locations, including the default InternalWeb, get the plain message. Other
            // locations get the full exception text.
            return location == ImageRequestLocation.ExternalWeb || location == ImageRequestLocation.InternalWeb ? "The page could not be displayed." : exception.ToString();
        }
    }
}

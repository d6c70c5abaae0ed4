/*
 * Serves document images as TIFF bytes, checking rights for the connection's user before returning
 * anything. A caller first passes a LandmarkConnection to InitConnection, which stores it and
 * hands it to the repositories and the order service; the lookups then read UserID from it.
 * Image-id and clerk-file-number lookups resolve a Document, then fetch page bytes through
 * GetImageOfType or the order service, falling back to message TIFFs or null when access or data
 * is missing. GetImageListByClerkFileNumber returns the permitted image ids as text instead of
 * bytes.
 */
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Annotate;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;

namespace Landmark.Application.MainModule.WorkerService.InternalImage
{
    /// <summary>
    /// NonShared makes MEF build a separate instance for each import, so the stored connection
    /// belongs to that importer alone.
    /// </summary>
    [Export(typeof(IInternalImageService)), PartCreationPolicy(CreationPolicy.NonShared)]
    public class InternalImageService : IInternalImageService, IInitLandmarkConnection
    {
        /// <summary>
        /// Null until InitConnection runs; the lookups dereference it for UserID.
        /// </summary>
        private LandmarkConnection _connection;
        private IDocumentRepository _documentRepository;
        private IDocumentImageRepositoryEx _documentImageRepository;
        private IGlobalRepository _globalRepository;
        private ILogInfoRepository _logInfoRepository;
        private IOrderService _orderService;
        private IRightsManagementService _rightsService;

        /// <summary>
        /// MEF supplies the dependencies here, but the connection still has to be given through
        /// InitConnection before any lookup.
        /// </summary>
        [ImportingConstructor]
        public InternalImageService(
            IDocumentRepository documentRepository,
            IDocumentImageRepositoryEx documentImageRepository,
            IGlobalRepository globalRepository,
            ILogInfoRepository logInfoRepository,
            IOrderService orderService,
            IRightsManagementService rightsService)
        {
            _documentRepository = documentRepository;
            _documentImageRepository = documentImageRepository;
            _globalRepository = globalRepository;
            _logInfoRepository = logInfoRepository;
            _orderService = orderService;
            _rightsService = rightsService;
        }

        /// <summary>
        /// Must run before any lookup; the repositories and the order service get the same
        /// connection so their queries run under it.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _documentRepository.InitConnection(_connection);
            _documentImageRepository.InitConnection(_connection);
            _globalRepository.InitConnection(_connection);
            _logInfoRepository.InitConnection(_connection);
            _documentRepository.InitConnection(_connection);
            _orderService.InitConnection(_connection);
        }

        /// <summary>
        /// Turns the stored ImageType text into the enum that picks both the permission check and
        /// the page type requested; matching is against enum names and is case-sensitive.
        /// </summary>
        private DocumentImageType ParseDocumentImageType(string sImageType)
        {
            DocumentImageType i = DocumentImageType.Normal;
            Enum.TryParse(sImageType, out i);
            return i;
        }

        /// <summary>
        /// Only Original and TransferForm images need an extra right; every other type goes
        /// straight to the order service.
        /// </summary>
        private byte[] GetImageOfType(DocumentImageType imageType, Document d, DocumentImage di)
        {
            byte[] imgBytes = null;
            bool noPermission = false;
            switch (imageType)
            {
                case DocumentImageType.Original:
                    if (!_rightsService.DoesHavePermission(RightConstants.Document_ViewOriginalImages.ToString(), _connection.UserID))
                    {
                        noPermission = true;
                    }
                    break;
                case DocumentImageType.TransferForm:
                    if (!_rightsService.DoesHavePermission(RightConstants.Document_ViewTransferFormImages.ToString(), _connection.UserID))
                    {
                        noPermission = true;
                    }
                    break;
                default:
                    break;
            }

            if (noPermission)
            {
                // A readable TIFF with the message replaces the page, so the caller still gets an
                // image rather than an exception.
                imgBytes = Tiff.CreateCustomMsgTiff("User does not have access to this image", false);
            }
            else
            {
                // The enum's integer value selects the image type in the order service; a null
                // ImageSequence becomes 0.
                imgBytes = _orderService.GetSingleDocumentImagePage(d, di.ImageSequence.GetValueOrDefault(), (int)imageType, ImageRequestLocation.Normal, _connection.UserID, 0, "", null);
            }

            return imgBytes;
        }

        public byte[] GetBlobByPath(string filepath)
        {
            return null;
        }

        /// <summary>
        /// Goes from image id to owning document id, loads the document, finds the image within it,
        /// and delegates to GetImageOfType; throws when the id matches no image row or no document.
        /// </summary>
        public byte[] GetBlobByDocumentImageId(int documentImageId)
        {
            byte[] imgBytes = null;

            if (_rightsService.DoesHavePermission(RightConstants.Document_ViewImages.ToString(), _connection.UserID))
            {
                // FirstOrDefault on a long yields 0 when no row matches, which the check below
                // treats as not found.
                long docId = _documentImageRepository.GetFilteredElements(x => x.Id == documentImageId).Select(x => x.DocumentId).FirstOrDefault();
                if (docId > 0)
                {
                    var doc = _documentRepository.ById((int)docId);
                    if (doc != null)
                    {
                        var docImage = doc.DocumentImages.Where(x => x.Id == documentImageId).FirstOrDefault();
                        var imgType = ParseDocumentImageType(docImage.ImageType);
                        imgBytes = this.GetImageOfType(imgType, doc, docImage);
                    }
                    else
                    {
                        throw new Exception(String.Format("Unable to retrieve Document for DocumentImageId: {0}", documentImageId));
                    }
                }
                else
                {
                    throw new Exception(String.Format("Unable to retrieve DocumentId for DocumentImageId: {0}", documentImageId));
                }
            }
            else
            {
                imgBytes = Tiff.CreateCustomMsgTiff("User does not have access to this image!", false);
            }

            // Also catches an empty result from the order service, so this method returns a
            // non-empty byte array whenever it does not throw.
            if (imgBytes == null || imgBytes.Length == 0)
            {
                imgBytes = Tiff.CreateCustomMsgTiff("Image unavailable", false);
            }

            return imgBytes;
        }

        /// <summary>
        /// Returns null, never a message TIFF, when the number is empty, the right is missing, no
        /// document matches, or no pages were gathered.
        /// </summary>
        public byte[] GetBlobByClerkFileNumber(string clerkFileNumber)
        {
            byte[] retValue = null;

            if (!String.IsNullOrEmpty(clerkFileNumber))
            {
                if (_rightsService.DoesHavePermission(RightConstants.Document_ViewImages.ToString(), _connection.UserID))
                {
                    // Case-insensitive match; if several documents share the number, the first
                    // returned id is used.
                    long docId = _documentRepository.GetFilteredElements(x => String.Compare(x.ClerkFileNumber, clerkFileNumber, true) == 0).Select(x => x.Id).FirstOrDefault();
                    if (docId > 0)
                    {
                        var doc = _documentRepository.ById((int)docId);

                        List<byte[]> imgs = new List<byte[]>();

                        bool viewOriginalRight = _rightsService.DoesHavePermission(RightConstants.Document_ViewOriginalImages.ToString(), _connection.UserID);
                        bool viewTransferFormRight = _rightsService.DoesHavePermission(RightConstants.Document_ViewTransferFormImages.ToString(), _connection.UserID);
                        if (viewOriginalRight)
                        {
                            // Keeps normal images whose sequence has no original. Example:
                            // originals at sequences 1 and 3, normals at 1, 2, 3 leave normal 2,
                            // so the merged list is original 1, normal 2, original 3.
                            var originals = doc.NormalImages.Where(n => !doc.OriginalImages.Select(o => o.ImageSequence).Contains(n.ImageSequence)).ToList();
                            foreach (var img in doc.OriginalImages.Union(originals).OrderBy(x => x.ImageSequence).ToList())
                            {
                                imgs.Add(GetImageOfType(ParseDocumentImageType(img.ImageType), doc, img));
                            }
                        }
                        else
                        {
                            // Without the original-images right, the order service is asked for
                            // pages with 0 as the type argument.
                            imgs = _orderService.GetDocumentImagePages(doc, 0, ImageRequestLocation.Normal, _connection.UserID, 0, "", null).ToList();
                        }

                        if (viewTransferFormRight)
                        {
                            if (doc.TransferFormImages != null && doc.TransferFormImages.Count > 0)
                            {
                                var trImages = _orderService.GetDocumentImagePages(doc, (int)DocumentImageType.TransferForm, ImageRequestLocation.Normal, _connection.UserID, 0, "", null).ToList();
                                if (trImages != null && trImages.Count() > 0)
                                {
                                    // Transfer-form pages go after the others; Union keeps
                                    // first-list order and drops only entries that are the same
                                    // array instance.
                                    imgs = imgs.Union(trImages).ToList();
                                }
                            }
                        }

                        if (imgs != null && imgs.Count() > 0)
                        {
                            // The single-page TIFFs are combined in list order into one multi-page
                            // TIFF.
                            retValue = Tiff.FromSinglePagesToMultiPageALT(imgs, 0);
                        }

                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns the ids of the images the user may see as comma-separated text, or null when
        /// none remain.
        /// </summary>
        public string GetImageListByClerkFileNumber(string clerkFileNumber, string bookType)
        {
            string retValues = null;

            if (_rightsService.DoesHavePermission(RightConstants.Document_ViewImages.ToString(), _connection.UserID))
            {
                if (!String.IsNullOrEmpty(clerkFileNumber) && !String.IsNullOrEmpty(bookType))
                {
                    // Both ClerkFileNumber and BookType are compared case-insensitively.
                    long docId = _documentRepository.GetFilteredElements(x => String.Compare(x.ClerkFileNumber, clerkFileNumber, true) == 0 && String.Compare(x.BookType, bookType, true) == 0).Select(x => x.Id).FirstOrDefault();

                    if (docId > 0)
                    {
                        var imgs = _documentImageRepository.GetFilteredElements(x => x.DocumentId == docId);

                        // Each missing right adds a filter to the query, comparing ImageType
                        // against the enum name text.
                        if (!_rightsService.DoesHavePermission(RightConstants.Document_ViewOriginalImages.ToString(), _connection.UserID))
                        {
                            imgs = imgs.Where(x => x.ImageType != DocumentImageType.Original.ToString());
                        }

                        if (!_rightsService.DoesHavePermission(RightConstants.Document_ViewTransferFormImages.ToString(), _connection.UserID))
                        {
                            imgs = imgs.Where(x => x.ImageType != DocumentImageType.TransferForm.ToString());
                        }

                        // Ids 12, 15 and 17 produce "12,15,17"; the comma is added only once text
                        // already exists.
                        foreach (var imgId in imgs.Select(x => x.Id))
                        {
                            if (!String.IsNullOrEmpty(retValues))
                            {
                                retValues += ",";
                            }
                            retValues += imgId.ToString();
                        }

                    }
                    else
                    {
                        throw new Exception(String.Format("Unable to retrieve DocumentId for ClerkFileNumber: {0} and BookType: {1}!", clerkFileNumber, bookType));
                    }
                }
            }
            else
            {
                // Unlike the blob methods, a missing view right here throws instead of returning a
                // message or null.
                throw new Exception("User does not have access to images via the web!");
            }

            return retValues;
        }
    }
}

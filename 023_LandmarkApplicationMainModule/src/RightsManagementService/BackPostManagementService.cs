/*
 * Manages back-post batches: creating them, saving their items as documents with ordered page
 * images, loading them back as an item tree, and deleting, moving and completing them. Save picks
 * one of two paths by a setting. The first stages documents and images in the generic repositories
 * and commits them together, flushing early when memory runs high. The second writes each document
 * and image through the batch repository as it goes and then removes unused documents. Both paths
 * share _docsToDelete, filled when an item leaves its document and drained at the end of the save;
 * InitConnection must run first because both paths depend on the connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using FENRIZA.Domain.Core;
using System.IO;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost;
using Landmark.Domain.MainModule.Entities.Business;
using static Landmark.Domain.MainModule.Entities.Setting;
using Landmark.Application.MainModule.OrderManagementService;

namespace Landmark.Application.MainModule.RightsManagementService
{
    /// <summary>
    /// One instance keeps the cached settings, the connection and the pending-delete list across
    /// calls, so those values carry from one call to the next on the same instance.
    /// </summary>
    public class BackPostManagementService : IBackPostManagementService, IInitLandmarkConnection
    {

        #region Lazy Inits

        /// <summary>
        /// Backing field for Setting; it stays null until the first read of Setting.
        /// </summary>
        Retriever _retriever;
        /// <summary>
        /// The first read loads every setting row through _settingRepository and wraps them, and
        /// later reads reuse that Retriever, so settings changed after the first read are not seen
        /// by this instance.
        /// </summary>
        private Retriever Setting
        {
            get
            {
                if (_retriever == null)
                {
                    _retriever = new Retriever(_settingRepository.GetAll().ToList());
                }
                return _retriever;
            }
        }

        #endregion Lazy Inits

        #region INIT

        /// <summary>
        /// Hands the same connection to each repository and to the order service, and keeps it
        /// because Save2 and AddDocImg2 stamp _connection.UserID on new and modified rows; those
        /// paths need this to have run first.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _backPostBatchRepository.InitConnection(connection);
            _documentRepository.InitConnection(connection);
            _documentImageRepository.InitConnection(connection);
            _settingRepository.InitConnection(connection);
            _orderService.InitConnection(connection);
            _documentNameRepository.InitConnection(connection);
            _documentLegalRepository.InitConnection(connection);
            _documentReferenceRepository.InitConnection(connection);
            _documentFeeRepository.InitConnection(connection);
        }

        #endregion INIT

        #region Services/Repository

        private readonly IBackPostBatchRepository _backPostBatchRepository;
        private readonly IDocumentRepository _documentRepository;
        private readonly IDocumentNameRepository _documentNameRepository;
        private readonly IDocumentLegalRepository _documentLegalRepository;
        private readonly IDocumentReferenceRepository _documentReferenceRepository;
        private readonly IDocumentFeeRepository _documentFeeRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IDocumentImageRepositoryEx _documentImageRepository;
        private readonly IOrderService _orderService;
        /// <summary>
        /// Assigned only by InitConnection; its UserID becomes the create and modify user on rows
        /// written by the alternate save path.
        /// </summary>
        private LandmarkConnection _connection;
        /// <summary>
        /// Documents left behind when a child item is attached to another item's document;
        /// AddDocImg and AddDocImg2 add to it without duplicates by Id, and Save or Save2 deletes
        /// them.
        /// </summary>
        private List<Document> _docsToDelete = new List<Document>();

        /// <summary>
        /// Only the first five dependencies are null-checked; the four document child repositories
        /// are stored as given and are used when a document's names, legals, references and fees
        /// are removed.
        /// </summary>
        public BackPostManagementService(IBackPostBatchRepository backPostBatchRepository,
            IDocumentRepository documentRepository,
            ISettingRepository settingRepository,
            IDocumentImageRepositoryEx documentImageRepository,
            IOrderService orderService,
            IDocumentNameRepository documentNameRepository,
            IDocumentLegalRepository documentLegalRepository,
            IDocumentReferenceRepository documentReferenceRepository,
            IDocumentFeeRepository documentFeeRepository)
        {
            if (backPostBatchRepository == null) { throw new ArgumentNullException("backPostBatchRepository"); }
            if (documentRepository == null) { throw new ArgumentNullException("documentRepository"); }
            if (settingRepository == null) { throw new ArgumentNullException("settingRepository"); }
            if (documentImageRepository == null) { throw new ArgumentNullException("documentImageRepository"); }
            if (orderService == null) { throw new ArgumentNullException("orderService"); }
            _backPostBatchRepository = backPostBatchRepository;
            _documentRepository = documentRepository;
            _settingRepository = settingRepository;
            _documentImageRepository = documentImageRepository;
            _orderService = orderService;
            _documentNameRepository = documentNameRepository;
            _documentLegalRepository = documentLegalRepository;
            _documentReferenceRepository = documentReferenceRepository;
            _documentFeeRepository = documentFeeRepository;
        }

        #endregion Services/Repository

        #region BackPost Save/Move/Delete

        /// <summary>
        /// Commits immediately, so the returned batch is already persisted when the caller receives
        /// it.
        /// </summary>
        public BackPostBatch NewBatch()
        {
            var batch = _backPostBatchRepository.NewBatch();
            _backPostBatchRepository.UnitOfWork.CommitAndRefreshChanges();
            return batch;
        }

        public IEnumerable<BackPostItem> Save(IEnumerable<BackPostItem> items, long backPostId)
        {
            // For example, one item with UpdateBatchDescriptionOnly set and
            // BatchDescriptionForQuickUpdate "Spring scans" only sets that text as the batch
            // description and commits; no documents or images are touched and null is returned, so
            // the caller must not enumerate the result.
            if (items != null && items.Count() == 1 && items.ToList()[0].UpdateBatchDescriptionOnly)
            {
                // The long id is cast to int for the lookup, so it must fit in an int.
                var batch = _backPostBatchRepository.ById(((int)backPostId));
                batch.Description = items.ToList()[0].BatchDescriptionForQuickUpdate;
                _backPostBatchRepository.Modify(batch);
                _backPostBatchRepository.UnitOfWork.CommitAndRefreshChanges();
                return null;
            }
            else if(items != null && items.Count() == 1 && items.ToList()[0].UpdateBatchDescriptionOnly)
            {
                return SaveBookPageOnly(items, backPostId, null);
            }
            else
            {
                // Any other input goes through the full save with no progress bridge, so no status
                // messages are sent.
                return Save(items, backPostId, null);
            }
        }

        public IEnumerable<BackPostItem> Save(IEnumerable<BackPostItem> items, long backPostId, BackPostBridge bridge)
        {
            // The alternate-save setting sends the call to Save2; everything below is the staged
            // path, which commits through the generic repositories.
            if (Setting.UseBackPostAltSaveMethod)
            {
                return Save2(items, backPostId, bridge);
            }
            else
            {

                if (bridge != null)
                {
                    bridge.UpdateStatusMessage("Saving Batch...");
                }
                // items must be non-null on this path; the count only feeds the "n of m" progress
                // text.
                var itemCount = items.Count();
                var itemCounter = 0;

                //get props used later to save image
                var props = new DocumentImageSaveProps(Setting.Prefs);

                //update the image(file or blob) before saving the batch
                TraceLogging.LogInfo("BackPostBatchService.Save - Start BackPostBatchID = " + backPostId + " Item Count = " + items?.Count());

                // First pass: every item and child that has an image record but neither a path nor
                // bytes gets its bytes from the order service, so each image has content before
                // the save pass reassigns and writes it.
                foreach (var item in items)
                {
                    itemCounter++;
                    if (bridge != null)
                    {
                        bridge.UpdateStatusMessage(string.Format("Checking {0} of {1}...", itemCounter, itemCount));
                    }
                    if (item.DocumentImage != null && (item.DocumentImage.ImagePath.IsEmpty() && item.DocumentImage.ImageBytes == null))
                    {
                        item.DocumentImage.ImageBytes = _orderService.GetImage(item.DocumentImage);
                    }
                    //set the child images also
                    foreach (BackPostItem child in item.Children)
                    {
                        if (child.DocumentImage != null && (child.DocumentImage.ImagePath.IsEmpty() && child.DocumentImage.ImageBytes == null))
                        {
                            child.DocumentImage.ImageBytes = _orderService.GetImage(child.DocumentImage);
                        }
                    }
                }
                TraceLogging.LogInfo("BackPostBatchService.Save - After Image Check");

                // Holds the document id left on the previous item and drives the check that splits
                // consecutive items sharing one document.
                long lastItemsDocumentId = 0;
                itemCounter = 0;

                foreach (var item in items)
                {
                    itemCounter++;
                    if (bridge != null)
                    {
                        bridge.UpdateStatusMessage(string.Format("Saving {0} of {1}...", itemCounter, itemCount));
                    }
                    // If the previous item ended with DocumentId 7 and this item also reports 7,
                    // this item gets a new document, so the two become separate documents; an id
                    // of 0 never triggers the split.
                    if (item.Document == null || (lastItemsDocumentId == item.DocumentId && lastItemsDocumentId > 0))
                    {
                        item.Document = Document.CreateNew();
                        item.Document.BackPostBatchId = backPostId;
                        // The new document is committed at once so it has a real Id before
                        // AddDocImg copies doc.Id into the images' DocumentId.
                        _documentRepository.Add(item.Document);
                        _documentRepository.UnitOfWork.CommitAndRefreshChanges();
                    }
                    item.Document.BookNumber = item.Book;
                    // The page number joins the number and the letter, for example PageInt 12 and
                    // PageLetter "A" give "12A".
                    item.Document.PageNumber = item.PageInt + item.PageLetter;
                    AddDocImg(props, item, item.Document, 1, item.SaveFormat);
                    // The item's own image takes sequence 1 and its children follow in list order,
                    // so an item with two children gives sequences 1, 2 and 3.
                    var sequence = 2; //since one is used above start at 2
                    foreach (var child in item.Children)
                    {
                        if (child.DocumentImage != null)
                        {
                            // Each child's image keeps the child's own book and page rather than
                            // the parent's.
                            child.DocumentImage.BookNumber = child.Book;
                            child.DocumentImage.PageNumber = child.PageInt + child.PageLetter;
                        }
                        AddDocImg(props, child, item.Document, sequence++, item.SaveFormat);
                    }

                    if (item.Document.Id == 0) { _documentRepository.Add(item.Document); }
                    else { _documentRepository.Modify(item.Document); }
                    // The threshold is 1024³ × 1.5 = 1,610,612,736 bytes of working set; above it,
                    // documents and images are written out mid-loop so in-memory image bytes can
                    // be released before the loop continues.
                    if (Process.GetCurrentProcess().WorkingSet64 > 1024 * 1024 * 1024 * 1.5) //1.5 GB
                    {
                        TraceLogging.LogInfo("BackPostBatchService.Save - Flush Save Begin");
                        _documentRepository.UnitOfWork.CommitAndRefreshChanges();
                        // This writes the images of every item and child in the batch, not only
                        // those processed so far.
                        _orderService.BatchSaveImage(props, items.SelectMany(x => x.Children).Concat(items).Where(x => x.DocumentImage != null).Select(x => x.DocumentImage));
                        _documentImageRepository.UnitOfWork.CommitAndRefreshChanges();
                        //release the images that we no longer need
                        foreach (var docImage in items.Where(x => x.DocumentImage != null && x.DocumentImage.TempImageBytes != null && x.DocumentImage.TempImageBytes != null).Select(x => x.DocumentImage))
                        {
                            docImage.TempImageBytes = null;
                            if (!docImage.ImagePath.IsEmpty())
                            {
                                docImage.ImageBytes = null;
                            }
                        }
                        TraceLogging.LogInfo("BackPostBatchService.Save - Flush Save End");
                    }

                    // Records this item's document id for the split check on the next item.
                    if (item.Document != null)
                        lastItemsDocumentId = item.DocumentId;
                }

                if (bridge != null)
                {
                    bridge.UpdateStatusMessage("Finalizing Docs...");
                }
                //delete any docs that should be
                TraceLogging.LogInfo("BackPostBatchService.Save - Deleting Start");
                // _docsToDelete is a field and is emptied here once its documents are removed.
                // Anything queued by AddDocImg on this instance is deleted here.
                foreach (var doc in _docsToDelete)
                {
                    DeleteDocChildren(doc);
                    _documentRepository.Remove(doc);
                }
                _docsToDelete.Clear();
                TraceLogging.LogInfo("BackPostBatchService.Save - Deleting End");


                if (bridge != null)
                {
                    bridge.UpdateStatusMessage("Committing Save...");
                }
                TraceLogging.LogInfo("BackPostBatchService.Save - Finalize Start");
                // Documents are committed before the images are written and committed, so image
                // rows refer to documents that already exist.
                _documentRepository.UnitOfWork.CommitAndRefreshChanges();
                _orderService.BatchSaveImage(props, items.SelectMany(x => x.Children).Concat(items).Where(x => x.DocumentImage != null).Select(x => x.DocumentImage));
                _documentImageRepository.UnitOfWork.CommitAndRefreshChanges();

                //release the images that we no longer need
                TraceLogging.LogInfo("BackPostBatchService.Save - Finalize End");
                TraceLogging.LogInfo("BackPostBatchService.Save - Clear Images Start");
                // Same release rule as in the flush above: top-level images only, and ImageBytes
                // is kept unless a file path exists.
                foreach (var docImage in items.Where(x => x.DocumentImage != null && x.DocumentImage.TempImageBytes != null && x.DocumentImage.TempImageBytes != null).Select(x => x.DocumentImage))
                {
                    docImage.TempImageBytes = null;
                    if (!docImage.ImagePath.IsEmpty())
                    {
                        docImage.ImageBytes = null;
                    }
                }
                TraceLogging.LogInfo("BackPostBatchService.Save - Clear Images End");
                TraceLogging.LogInfo("BackPostBatchService.Save - End BackPostBatchID = " + backPostId);
                // Returns the same item objects, now carrying their new or reassigned documents
                // and images.
                return items;
            }
        }
        /// <summary>
        /// Pushes each item's current document and image to the batch repository as updates; it
        /// creates no rows, reassigns nothing and does not commit here.
        /// </summary>
        private IEnumerable<BackPostItem> SaveBookPageOnly(IEnumerable<BackPostItem> items, long backPostId, BackPostBridge bridge)
        {
            foreach (var item in items)
            {
                if (item.Document != null)
                {
                    _backPostBatchRepository.UpdateDocument(item.Document);
                }
                if (item.DocumentImage != null)
                {
                    _backPostBatchRepository.UpdateDocumentImage(item.DocumentImage);
                }
            }

            return items;
        }

        /// <summary>
        /// Alternate save path: each document and image is written through the batch repository
        /// during the loop with user and time stamps, there is no unit-of-work commit in this
        /// method, and image content is stored as each image is handled.
        /// </summary>
        public IEnumerable<BackPostItem> Save2(IEnumerable<BackPostItem> items, long backPostId, BackPostBridge bridge)
        {
            // A single item flagged UpdateBatchDescriptionOnly is only updated in place through
            // SaveBookPageOnly, and its items are returned rather than null.
            if (items != null && items.Count() == 1 && items.ToList()[0].UpdateBatchDescriptionOnly)
            {
                return SaveBookPageOnly(items, backPostId, bridge);
            }
            if (bridge != null)
            {
                bridge.UpdateStatusMessage("Saving Batch...");
            }
            var itemCount = items.Count();
            var itemCounter = 0;

            //get props used later to save image
            var props = new DocumentImageSaveProps(Setting.Prefs);

            TraceLogging.LogInfo("BackPostBatchService.Save2 - Start BackPostBatchID = " + backPostId + " Item Count = " + items?.Count());

            long lastItemsDocumentId = 0;
            itemCounter = 0;

            foreach (var item in items)
            {
                itemCounter++;
                if (bridge != null)
                {
                    bridge.UpdateStatusMessage(string.Format("Saving {0} of {1}...", itemCounter, itemCount));
                }
                // Same split rule as the staged path, but the new document gets create and modify
                // stamps from the connection user and the current local time, and it is added
                // without a commit.
                if (item.Document == null || (lastItemsDocumentId == item.DocumentId && lastItemsDocumentId > 0))
                {
                    item.Document = Document.CreateNew();
                    item.Document.BackPostBatchId = backPostId;
                    item.Document.CreateByUserId = _connection.UserID;
                    item.Document.CreateDate = DateTime.Now;
                    item.Document.ModifyByUserId = item.Document.CreateByUserId;
                    item.Document.ModifyDate = item.Document.CreateDate;
                    _backPostBatchRepository.AddDocument(item.Document);
                }
                item.Document.BookNumber = item.Book;
                item.Document.PageNumber = item.PageInt + item.PageLetter;
                AddDocImg2(props, item, item.Document, 1, item.SaveFormat);
                var sequence = 2; //since one is used above start at 2
                foreach (var child in item.Children)
                {
                    if (child.DocumentImage != null)
                    {
                        child.DocumentImage.BookNumber = child.Book;
                        child.DocumentImage.PageNumber = child.PageInt + child.PageLetter;
                    }
                    AddDocImg2(props, child, item.Document, sequence++, item.SaveFormat);
                }

                // After the images are attached, the document is added while its Id is still 0 and
                // updated otherwise.
                if (item.Document.Id == 0) { _backPostBatchRepository.AddDocument(item.Document); }
                else { _backPostBatchRepository.UpdateDocument(item.Document); }

                // Same 1,610,612,736-byte threshold, but nothing needs writing here because every
                // row was already sent, so the memory is only released.
                if (Process.GetCurrentProcess().WorkingSet64 > 1024 * 1024 * 1024 * 1.5) //1.5 GB
                {
                    TraceLogging.LogInfo("BackPostBatchService.Save2 - Flushing Memory Start");
                    //release the images that we no longer need
                    foreach (var docImage in items.Where(x => x.DocumentImage != null && x.DocumentImage.TempImageBytes != null && x.DocumentImage.TempImageBytes != null).Select(x => x.DocumentImage))
                    {
                        docImage.TempImageBytes = null;
                        if (!docImage.ImagePath.IsEmpty())
                        {
                            docImage.ImageBytes = null;
                        }
                    }
                    TraceLogging.LogInfo("BackPostBatchService.Save2 - Flushing Memory End");
                }

                if (item.Document != null)
                    lastItemsDocumentId = item.DocumentId;
            }

            if (bridge != null)
            {
                bridge.UpdateStatusMessage("Finalizing Docs...");
            }
            //delete any docs that should be
            TraceLogging.LogInfo("BackPostBatchService.Save2 - Deleting Images Start");
            // Documents abandoned by children that were attached to another item's document are
            // deleted through the batch repository, and the shared list is cleared for the next
            // save.
            foreach (var doc in _docsToDelete)
            {
                _backPostBatchRepository.DeleteDoc(doc);
            }
            _docsToDelete.Clear();
            TraceLogging.LogInfo("BackPostBatchService.Save2 - Deleting Images End");

            TraceLogging.LogInfo("BackPostBatchService.Save2 - Deleting UnsedDocs Start");
            // After the queued deletes, the batch repository is asked to remove the batch's
            // documents that it treats as unused.
            _backPostBatchRepository.DeleteUnsedDocs(backPostId);
            TraceLogging.LogInfo("BackPostBatchService.Save2 - Deleting UnsedDocs End");

            if (bridge != null)
            {
                bridge.UpdateStatusMessage("Committing Save...");
            }

            //release the images that we no longer need
            TraceLogging.LogInfo("BackPostBatchService.Save2 - Clear Images Start");
            // Final release with the same rule: top-level images only, and ImageBytes is dropped
            // only when a file path exists.
            foreach (var docImage in items.Where(x => x.DocumentImage != null && x.DocumentImage.TempImageBytes != null && x.DocumentImage.TempImageBytes != null).Select(x => x.DocumentImage))
            {
                docImage.TempImageBytes = null;
                if (!docImage.ImagePath.IsEmpty())
                {
                    docImage.ImageBytes = null;
                }
            }
            TraceLogging.LogInfo("BackPostBatchService.Save2 - Clear Images End");
            TraceLogging.LogInfo("BackPostBatchService.Save2 - End BackPostBatchID = " + backPostId);
            return items;
        }

        /// <summary>
        /// Removes the item's document after its names, legals, references and fees and clears the
        /// reference; nothing is committed here.
        /// </summary>
        private void DeleteOldDoc(BackPostItem item)
        {
            if (item.Document != null)
            {
                DeleteDocChildren(item.Document);
                _documentRepository.Remove(item.Document);
                item.Document = null;
            }
        }

        /// <summary>
        /// Puts an item's image on doc at the given sequence. An existing image is reloaded if
        /// needed, re-sequenced, pointed at doc.Id and marked modified. Otherwise a new Tif image
        /// is created on doc. Nothing is committed here; Save does that.
        /// </summary>
        private void AddDocImg(DocumentImageSaveProps props, BackPostItem item, Document doc, int sequence, SaveFormat saveFormat)
        {
            // Shared by both branches: a pending file at item.Path is read once and the path is
            // cleared so a later save does not read it again, while the original import path is
            // kept on the image.
            var updateImage = new Action(() =>
            {
                if (!string.IsNullOrWhiteSpace(item.Path))
                {
                    item.DocumentImage.OrigBackPostImportPath = item.OrigImportPath;
                    item.DocumentImage.SetImageBytes(File.ReadAllBytes(item.Path), props);
                    item.Path = null; //we don't need it any more as we are saving a new path
                }
                item.DocumentImage.ImageSequence = sequence;
            });

            if (item.DocumentImage != null)
            {
                updateImage();
                item.DocumentImage.DocumentId = doc.Id;
                _documentImageRepository.Modify(item.DocumentImage);
            }
            else
            {
                item.AddedImage = true;
                // New images are flagged through AddedImage and join doc.DocumentImages, so they
                // are saved with the document rather than through the image repository.
                item.DocumentImage = doc.CreateDocumentImage(DocumentImageType.Tif, sequence, saveFormat);
                updateImage();
                doc.DocumentImages.Add(item.DocumentImage);
            }
            // Runs for both branches, so existing and new images alike take the item's current
            // page.
            item.DocumentImage.PageNumber = item.PageInt + item.PageLetter;

            // A child whose image is now under a different document leaves its old document queued
            // for deletion, and its reference is cleared so it is not queued twice.
            if (item.Document != null && doc.Id != item.Document.Id)
            {
                if (!_docsToDelete.Any(t => t.Id == item.Document.Id))
                {
                    _docsToDelete.Add(item.Document);
                }
                item.Document = null;
            }
        }
        /// <summary>
        /// Same attach rules as AddDocImg, but each image row is written through the batch
        /// repository at once with user and time stamps, and the image content is stored in the
        /// same call.
        /// </summary>
        private void AddDocImg2(DocumentImageSaveProps props, BackPostItem item, Document doc, int sequence, SaveFormat saveFormat)
        {
            var updateImage = new Action(() =>
            {
                if (!string.IsNullOrWhiteSpace(item.Path))
                {
                    item.DocumentImage.OrigBackPostImportPath = item.OrigImportPath;
                    item.DocumentImage.SetImageBytes(File.ReadAllBytes(item.Path), props);
                    item.Path = null; //we don't need it any more as we are saving a new path
                }
                item.DocumentImage.ImageSequence = sequence;
            });

            if (item.DocumentImage != null)
            {
                updateImage();
                item.DocumentImage.DocumentId = doc.Id;
                item.DocumentImage.ModifyByUserId = _connection.UserID;
                item.DocumentImage.ModifyDate = DateTime.Now;
                item.DocumentImage.PageNumber = item.PageInt + item.PageLetter;
                _backPostBatchRepository.UpdateDocumentImage(item.DocumentImage);

                // Content is written only for images marked dirty. Images stored as blobs write
                // their bytes; others go through the order service when temp bytes exist, and the
                // row is updated again afterwards. The flag is then reset so an unchanged image is
                // not written on the next save.
                if (item.DocumentImage.IsImageDirty)
                {
                    if (item.DocumentImage.ShouldStoreAsBlob(props))
                    {
                        if (item.DocumentImage.ImageBytes != null)
                        {
                            _backPostBatchRepository.UpdateDocumentImageBytes(item.DocumentImage);
                        }
                    }
                    else if (item.DocumentImage.TempImageBytes != null)
                    {
                        _orderService.SaveImageToFileOrBlobWithoutCommitting(props, item.DocumentImage, true);
                        _backPostBatchRepository.UpdateDocumentImage(item.DocumentImage);
                    }
                    item.DocumentImage.IsImageDirty = false;
                }
            }
            else
            {
                item.AddedImage = true;
                // A new image is created as a Tif with the batch's save format, and its file is
                // read before the row is added so the row carries its content settings.
                item.DocumentImage = doc.CreateDocumentImage(DocumentImageType.Tif, sequence, saveFormat);
                updateImage();
                doc.DocumentImages.Add(item.DocumentImage);

                // Create and modify stamps start equal on a new image.
                item.DocumentImage.CreateByUserId = _connection.UserID;
                item.DocumentImage.CreateDate = DateTime.Now;
                item.DocumentImage.ModifyByUserId = item.DocumentImage.CreateByUserId;
                item.DocumentImage.ModifyDate = item.DocumentImage.CreateDate;
                item.DocumentImage.PageNumber = item.PageInt + item.PageLetter;

                // The row is added before the content is stored, so the blob-byte update and the
                // file save both target an existing row.
                _backPostBatchRepository.AddDocumentImage(item.DocumentImage);

                if (item.DocumentImage.ShouldStoreAsBlob(props))
                {
                    if (item.DocumentImage.ImageBytes != null)
                    {
                        _backPostBatchRepository.UpdateDocumentImageBytes(item.DocumentImage);
                    }
                }
                else if (item.DocumentImage.TempImageBytes != null)
                {
                    _orderService.SaveImageToFileOrBlobWithoutCommitting(props, item.DocumentImage, true);
                    _backPostBatchRepository.UpdateDocumentImage(item.DocumentImage);
                }
                item.DocumentImage.IsImageDirty = false;
            }

            // Same rule as AddDocImg: a child now under a different document queues its old
            // document once and drops the reference.
            if (item.Document != null && doc.Id != item.Document.Id)
            {
                if (!_docsToDelete.Any(t => t.Id == item.Document.Id))
                {
                    _docsToDelete.Add(item.Document);
                }
                item.Document = null;
            }
        }

        /// <summary>
        /// Removes a document's names, legals, references and fees. Each loop ends only when Remove
        /// takes index 0 out of the document's collection, so that behavior is required for these
        /// loops to finish. Nothing is committed here.
        /// </summary>
        private void DeleteDocChildren(Document doc)
        {
            while (doc.DocumentNames.Count > 0)
            {
                _documentNameRepository.Remove(doc.DocumentNames[0]);
            }
            while (doc.DocumentLegals.Count > 0)
            {
                _documentLegalRepository.Remove(doc.DocumentLegals[0]);
            }
            while (doc.DocumentReferences.Count > 0)
            {
                _documentReferenceRepository.Remove(doc.DocumentReferences[0]);
            }
            while (doc.DocumentFees.Count > 0)
            {
                _documentFeeRepository.Remove(doc.DocumentFees[0]);
            }
        }

        /// <summary>
        /// The batch repository does the whole move; no checks or commits are added here.
        /// </summary>
        public void Move(IEnumerable<BackPostItem> items, long backPostId)
        {
            _backPostBatchRepository.Move(items, backPostId);
        }

        /// <summary>
        /// A positive DeleteTheEntireBackPostBatchID deletes the whole batch and ignores the item's
        /// document and image. Otherwise the alternate-save setting chooses Delete2, or the staged
        /// path removes the image, removes the document only for a top-level item, and commits.
        /// </summary>
        public void Delete(BackPostItem item)
        {
            if (item.DeleteTheEntireBackPostBatchID > 0)
            {
                DeleteEntireBatch(item);
            }
            else
            {
                if(Setting.UseBackPostAltSaveMethod)
                {
                    Delete2(item);
                    return;
                }
                if (item.DocumentImage != null)
                {
                    _documentImageRepository.Remove(item.DocumentImage);
                    item.DocumentImage = null;
                }

                // A child item loses only its image here, so the document it shares with its
                // parent stays.
                if (item.Document != null && item.Parent == null) //only documents without parents will have a reference to the document
                {
                    DeleteDocChildren(item.Document);
                    _documentRepository.Remove(item.Document);
                    item.Document = null;
                }

                _documentRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Same rules as the staged delete, done through the batch repository with no commit in
        /// this method.
        /// </summary>
        public void Delete2(BackPostItem item)
        {
            if (item.DocumentImage != null)
            {
                _backPostBatchRepository.DeleteDocImg(item.DocumentImage);
                item.DocumentImage = null;
            }

            if (item.Document != null && item.Parent == null) //only documents without parents will have a reference to the document
            {
                _backPostBatchRepository.DeleteDoc(item.Document);
                item.Document = null;
            }
        }

        private void DeleteEntireBatch(BackPostItem item)
        {
            _backPostBatchRepository.DeleteBackPostBatch(item.DeleteTheEntireBackPostBatchID);
        }

        public IEnumerable<BackPostItem> GetBackPostItemsFromBatchId(long backPostId)
        {
            return GetBackPostItemsFromBatchId(backPostId, null);
        }

        /// <summary>
        /// Loads a batch as items: one per document, whose first normal image is the item's own
        /// page and whose other images become sorted children. Documents saved with an empty page
        /// number are converted so their book value becomes the page letter, and the batch is then
        /// saved again.
        /// </summary>
        public IEnumerable<BackPostItem> GetBackPostItemsFromBatchId(long backPostId, BackPostBridge bridge)
        {
            // Set when a document is converted from the old layout, so the whole list is saved
            // once before it is returned.
            var shouldReSave = false; //we have to make some changes try to save what we did so it will be correct next time + there are no errors
            if (bridge != null)
            {
                bridge.UpdateStatusMessage("Getting Batch...");
            }
            var docs = GetDocumentsForBackPostId(backPostId);

            IList<BackPostItem> list = new List<BackPostItem>(docs.Count());

            var docCount = docs.Count();
            var docCounter = 0L;
            // Orders by book, then by numeric page, where text that is not a plain number counts
            // as 0; for example "12" sorts as 12 but "12A" sorts as 0.
            foreach (var doc in docs.OrderBy(t => t.BookNumber).ThenBy(t => { int pgNumber = 0; int.TryParse(t.PageNumber, out pgNumber); return pgNumber; }))
            {
                docCounter++;
                if (bridge != null)
                {
                    bridge.UpdateStatusMessage(string.Format("Getting {0} of {1}...", docCounter, docCount));
                }
                var item = new BackPostItem();
                // For example, BookNumber "123" with an empty PageNumber gives an item with Book
                // "" and PageLetter "123", and the document becomes PageNumber "123" and
                // BookNumber "".
                if (doc.PageNumber.IsEmpty()) //this is used for backpost indexed under old system!
                {
                    item.Book = "";
                    item.PageLetter = doc.BookNumber;
                    doc.PageNumber = item.PageLetter;
                    doc.BookNumber = "";
                    shouldReSave = true;
                }
                else
                {
                    item.Book = doc.BookNumber;

                    if (doc.NormalImages.Count > 0)
                    {
                        item.PageLetter = doc.NormalImages[0].PageNumber_Alpha;
                        item.PageInt = doc.NormalImages[0].PageNumber_Number;
                    }
                }
                item.Document = doc;
                if (doc.NormalImages.Count > 0) //first image is the image that represents the doc,doc template
                    item.DocumentImage = doc.NormalImages[0];
                item.SaveFormat = doc.ImagesSaveFormat;

                var imageChild = new List<BackPostItem>();
                // Index 0 is skipped because it is already the item's own image; the others are
                // ordered by book, number and letter.
                foreach (var img in doc.NormalImages.Skip(1).OrderBy(t => t.BookNumber).ThenBy(t => t.PageNumber_Number).ThenBy(t => t.PageNumber_Alpha)) //0 is the front page
                {
                    var childItem = new BackPostItem();
                    childItem.DocumentImage = img;
                    childItem.Document = doc;
                    // Reached only when the page number is still empty after the item branch
                    // above, because that branch copies the book number into it.
                    if (doc.PageNumber.IsEmpty()) //this is used for backpost indexed under old system!
                    {
                        childItem.Book = "";
                        childItem.PageLetter = img.BookNumber;
                        doc.PageNumber = childItem.PageLetter;
                        doc.BookNumber = "";
                        shouldReSave = true;
                    }
                    else
                    {
                        childItem.Book = doc.BookNumber;
                        childItem.PageLetter = img.PageNumber_Alpha;
                        childItem.PageInt = img.PageNumber_Number;
                    }
                    imageChild.Add(childItem);
                }
                foreach (var child in imageChild.OrderBy(t => t.Book).ThenBy(t => t.PageInt).ThenBy(t => t.PageLetter))
                {
                    item.Children.Add(child);
                }
                list.Add(item);
            }
            if (shouldReSave)
            {
                // The re-save goes through the bridge overload, so the alternate-save setting can
                // send it to Save2, and it runs before the final sort.
                Save(list, backPostId, bridge);
            }
            // The final order is by book, then page number, then letter; this can differ from the
            // load order, which parsed the stored page text.
            list = list.OrderBy(t => t.Book).ThenBy(t => t.PageInt).ThenBy(t => t.PageLetter).ToList();
            return list;
        }

        private IEnumerable<Document> GetDocumentsForBackPostId(long backPostId)
        {
            // Only documents that have at least one image are returned, so a batch document
            // without images never becomes an item.
            return _documentRepository.ByFilter(x => x.BackPostBatchId.HasValue && x.BackPostBatchId.Value == backPostId && x.DocumentImages.Count > 0);
        }

        public IEnumerable<BackPostBatch> GetAllBackPostBatches()
        {
            return _backPostBatchRepository.GetAllWithoutDocs();
        }

        /// <summary>
        /// Returns null when no batch has that id.
        /// </summary>
        public BackPostBatch GetBackPostBatch(long backPostId)
        {
            return _backPostBatchRepository.ByFilter(x => x.Id == backPostId).FirstOrDefault();
        }

        public void Complete(long backPostId, DocumentType documentType)
        {
            Complete(backPostId, documentType, null);
        }

        /// <summary>
        /// Marks a batch complete: it applies the document type if one is given, sets every
        /// document's book type and indexing state, optionally updates the queue selection, hands
        /// the documents to the order service, and only then sets CompleteStatus and commits.
        /// </summary>
        public void Complete(long backPostId, DocumentType documentType, BackPostBridge bridge)
        {
            if (bridge != null)
            {
                bridge.UpdateStatusMessage("Completing Batch...");
            }
            var batch = _backPostBatchRepository.ById(((int)backPostId));
            if (documentType != null)
            {
                _backPostBatchRepository.UpdateDocTypeAndBookType(batch,documentType);
            }

            var docs = GetDocumentsForBackPostId(backPostId).ToList();
            // With a null documentType, or one without BookForBackPost, every document's BookType
            // becomes null instead of throwing.
            docs.ForEach(t => t.BookType = documentType?.BookForBackPost?.Code);

            // A null bridge counts as not local production, so the documents are set to
            // NotIndexed.
            var isLocalProduction = bridge != null && bridge.IndexingBackPostOption == IndexingBackPostOption.LocalProduction;
            if(isLocalProduction)
            {
                docs.ForEach(t => t.IndexingState = Document.IndexingStateEnum.Indexed);
            }
            else
            {
                docs.ForEach(t => t.IndexingState = Document.IndexingStateEnum.NotIndexed);
            }

            // This reads the option from settings, while isLocalProduction comes from the bridge;
            // the pair 3 and 14 is passed as from and to, and swapped for local production.
            if (Setting.IndexingBackPostOption == IndexingBackPostOption.Test)
            {
                int from = 3;
                int to = 14;
                if (isLocalProduction)
                {
                    from = 14;
                    to = 3;
                }
                _backPostBatchRepository.UpdateQueueSelection(backPostId, from, to);
            }

            // Documents go to the order service after their book type and indexing state are set,
            // and before the batch is marked complete.
            _orderService.ProcessDocsForQ(docs);

            batch.CompleteStatus = 1; //complete
            _backPostBatchRepository.Modify(batch);
            _backPostBatchRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Removes the batch and commits straight away.
        /// </summary>
        public void DeleteBatch(BackPostBatch item)
        {
            _backPostBatchRepository.Remove(item);
            _backPostBatchRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Stamps local time as the start time and commits; the id is cast to int for the lookup.
        /// </summary>
        public void UpdateBatchStartWorkTime(long backPostId)
        {
            var batch = _backPostBatchRepository.ById(((int)backPostId));
            batch.StartWorkTime = DateTime.Now;
            _backPostBatchRepository.Modify(batch);
            _backPostBatchRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        #endregion BackPost Save/Move/Delete
    }
}

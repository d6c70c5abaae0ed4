/*
 * Declares storage operations for BackPostBatch aggregates. These cover creating a batch, loading
 * batches without their documents, and moving BackPostItems to another back-post id. They also
 * cover adding, updating or deleting the Document and DocumentImage records of a batch. Image
 * bytes have their own update call, apart from UpdateDocumentImage. Queue selection is changed per
 * batch from an old queue value to a new one.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost;
using FENRIZA.Domain.Core;

namespace Landmark.Domain.MainModule
{
    public interface IBackPostBatchRepository : IRepository<BackPostBatch>
    {
        BackPostBatch NewBatch();
        IEnumerable<BackPostBatch> GetAllWithoutDocs();
        void UpdateDocTypeAndBookType(BackPostBatch batch, DocumentType docType);
        void Move(IEnumerable<BackPostItem> items, long backPostId);
        void AddDocument(Document doc);
        void UpdateDocument(Document doc);
        void AddDocumentImage(DocumentImage img);
        void UpdateDocumentImage(DocumentImage img);
        void DeleteDoc(Document doc);
        void DeleteDocImg(DocumentImage img);
        void UpdateDocumentImageBytes(DocumentImage img);
        void DeleteBackPostBatch(long batchId);
        void UpdateQueueSelection(long batchId, int queue, int oldQueue);
        void DeleteUnsedDocs(long backPostBatchID);
    }
}

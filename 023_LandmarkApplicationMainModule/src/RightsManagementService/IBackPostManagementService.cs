/*
 * Declares batch handling for back-post items. Items are saved into a batch, moved into one, read
 * back and deleted one by one, and a batch is completed against a DocumentType or deleted.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.RightsManagementService
{
    public interface IBackPostManagementService : IInitLandmarkConnection
    {
        BackPostBatch NewBatch();
        /// <summary>
        /// Save, GetBackPostItemsFromBatchId and Complete each have a second overload that also
        /// takes a BackPostBridge. The item methods address a batch only by its backPostId, never
        /// by the BackPostBatch object. Save returns a sequence of items rather than void.
        /// </summary>
        IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> Save(IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> items, long backPostId, BackPostBridge bridge);

        IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> Save(IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> items, long backPostId);

        void Move(IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> items, long backPostId);

        void Delete(Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem item);

        IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> GetBackPostItemsFromBatchId(long backPostId);

        IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> GetBackPostItemsFromBatchId(long backPostId, BackPostBridge bridge);

        IEnumerable<BackPostBatch> GetAllBackPostBatches();

        BackPostBatch GetBackPostBatch(long backPostId);

        void Complete(long backPostId, DocumentType documentType);
        void Complete(long backPostId, DocumentType documentType, BackPostBridge bridge);
        void DeleteBatch(BackPostBatch item);
        void UpdateBatchStartWorkTime(long backPostId);
    }
}

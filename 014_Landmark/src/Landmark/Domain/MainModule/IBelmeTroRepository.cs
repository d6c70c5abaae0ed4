/*
 * Declares two contracts for BelmeTro records. IBelmeTroCustomRespository stands alone and takes a
 * LandmarkConnection through InitConnection. It offers the top N entries and lookups by integer id
 * or cross-reference string. IBelmeTroRepository extends the generic IRepository. It fetches items
 * for BelmeTroing, marks one as processed against an order, and clears a queue hold or reads a
 * queue owner per order. It also maps between orders and cross-reference numbers, resolves a
 * provider repository by name, and reads GSCCCA logs through a search filter.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.BelmeTroProvider;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Domain.MainModule
{
    public interface IBelmeTroCustomRespository
    {
        void InitConnection(LandmarkConnection connection);
        IEnumerable<BelmeTro> GetTopBelmeTroings(int top);
        BelmeTro GetBelmeTroingById(int one);
        BelmeTro GetBelmeTroingByCrossRefString(string crossRefString);
    }
    public interface IBelmeTroRepository : IRepository<BelmeTro>
    {
        string GetRecordingStatus(string crossRefNum, int stampDelay);
        List<BelmeTro> GetForBelmeTroing();
        BelmeTro GetItemForBelmeTroing(long skipId);
        void UpdateBelmeTroAsProcessed(long belmeTroId, long orderId, BelmeTro belmeTro);
        BelmeTro GetBelmeTroForReturn(long crossRefId);
        IBelmeTroProviderRepository GetBelmeTroProvider(string provider);
        string GetBelmeTroCrossRefNumberForOrderId(long orderId);        
        bool BelmeTroExistsForCrossRef(string crossRef);
        long GetQueueOwnerID(long orderId);
        BelmeTro GetBelmeTroFromCrossRefNumber(string crossRef);
        string GetGSCCCAFilingFromCrossRef(string crossref);
        List<GSCCCALog> GetGSCCCALogs(GSCCCASearchFilter filter);
        void ClearBelmeTroQueueHold(long orderId);
    }
  
}

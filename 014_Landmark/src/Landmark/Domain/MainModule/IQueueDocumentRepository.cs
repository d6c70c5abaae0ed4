/*
 * Queue document contract that fetches queues and queue items for a user, queue type or request.
 * It also hands out a TransactionScope that the caller passes back to commit or roll back.
 */
using System.Collections.Generic;
using System.Transactions;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Document_Related;

namespace Landmark.Domain.MainModule
{
  public interface IQueueDocumentRepository
  {
    IEnumerable<Queue> GetAllQueuesForUser(long userID);
    /// <summary>
    /// Isolation level defaults to Serializable when omitted.
    /// </summary>
    TransactionScope BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.Serializable);
    void CommitTransaction(TransactionScope trans);
    void RollBackTransaction(TransactionScope trans);

    Queue GetDocumentByQueueId(long Id);
    /// <summary>
    /// An agent filter and three boolean switches shape which queue item is returned next.
    /// </summary>
    Queue GetNextQueueOrderForQueueType(QueueItemType queueType, long userId, long agentId, QueueAgentFilter agentFilter, bool redactBelmeTrosBeforbelmeTroing, bool useComplexity, bool usePriority);
    Queue GetNextQueueDocument(QueueDocumentRequest request);
  }
}

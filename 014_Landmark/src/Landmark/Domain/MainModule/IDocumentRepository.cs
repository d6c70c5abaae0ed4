/*
 * Extends the Document repository with loaders, each returning a Document for one use: order
 * history, sending to the assessor, auto-indexing updates, Reet, or MelvaLia export. Purge queries
 * take a cut-off DateTime and an id. Marriage-application reminder queries take an interval
 * string, an increment and a compare date, and return email addresses. Order history also has a
 * batch form that takes a list of ids.
 */
using System;
using System.Collections.Generic;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    public interface IDocumentRepository : IRepository<Document>
    {
        Document GetDocumentByIdWithImages(long id);
        IEnumerable<Document> GetMiscPurgeDocs(DateTime dt);
        Document GetMiscDocumentForPurge(DateTime dt, long id);
        Document GetMarriageApplicationForPurge(DateTime dt, long id);
        Document GetDocumentToSendToAssessor(long id);
        Document GetDocumentForOrderHistory(long id);
        List<Document> GetSearchDocumentsForOrderHistory(
            List<long> ids);
        Document GetDocumentForAutoIndexingUpdate(long id);
        Document GetDocumentForReet(long id);
        IEnumerable<string> GetEmailsForPendingMarriageApplicationSubmittalReminder(string dateInterval, int dateIncrement, DateTime compareDate);
        IEnumerable<string> GetEmailsForPendingMarriageApplicationCeremonyDateReminder(string dateInterval, int dateIncrement,
            DateTime compareDate);
        List<Document> GetReplicatedDocumentsForDocumentId(long id);
        /// <summary>
        /// The params includes array accepts any number of strings, and a call with none passes an
        /// empty array rather than null.
        /// </summary>
        Document GetDocumentByIdWithSpecificIncludes(long id, bool nolock, params string[] includes);
        Document ByIdWithNoLock(int id);
        Document GetDocumentForMelvaLiaExport(long id);
    }
}

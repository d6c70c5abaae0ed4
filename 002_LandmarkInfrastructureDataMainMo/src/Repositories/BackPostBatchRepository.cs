/*
 * Reads and writes back-post batches and the Document, DocumentImage, queue and related child rows
 * that belong to them. Reads go through the unit of work's entity sets and turn on tracking for
 * the batch and its documents. Most writes are built as SQL text and sent through ExecuteCommand
 * or ExecuteQuery, so they reach the database directly instead of going through tracked entities.
 * String values are escaped with SqlText before they are placed inside quoted literals. Delete
 * methods run their statements child tables first and parent rows last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Repository for back-post batches on the main module unit of work. Every method reads
    /// UnitOfWork as IMainModuleUnitOfWork; only the read methods check that the cast succeeded.
    /// </summary>
    public class BackPostBatchRepository : Repository<BackPostBatch>, IBackPostBatchRepository
    {
        public BackPostBatchRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null is returned as null, and string.Format then writes it as empty
        /// text, so the column gets ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Loads one batch together with its Documents collection. SingleOrDefault gives null when
        /// no row matches and throws when more than one does. Tracking is turned on for the batch
        /// and for each loaded document so that later edits to them are recorded.
        /// </summary>
        public BackPostBatch ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                var item = context.BackPostBatches.Include(x => x.Documents).SingleOrDefault(x => x.Id == id);
                if (item != null)
                {
                    item.StartTracking();
                    foreach (var doc in item.Documents) doc.StartTracking();
                }

                return item;
            }
            // Reached only when the unit of work is not an IMainModuleUnitOfWork.
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture,
                "Invalid Store Context", GetType().Name));
        }
        /// <summary>
        /// Runs ById inside a ReadUncommitted transaction scope, so the read is not blocked by rows
        /// that other transactions hold locked.
        /// </summary>
        public BackPostBatch ByIdWithNoLock(int id)
        {
            TransactionScope scope = BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // The flag stops the finally block from committing a scope that was just rolled
                // back. The exception is then rethrown unchanged.
                rolledBack = true;
                RollBackTransaction(scope);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(scope);
            }
        }

        /// <summary>
        /// Loads every batch with its documents into a list and turns on tracking for each batch
        /// and each document.
        /// </summary>
        public override IEnumerable<BackPostBatch> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                var items =  context.BackPostBatches.Include(x=>x.Documents).ToList();
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        item.StartTracking();
                        foreach (var doc in item.Documents) doc.StartTracking();
                    }
                }

                return items;
            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture,
                "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Applies the filter to the query that includes Documents, so only matching batches are
        /// loaded. A null filter throws ArgumentNullException before any query runs.
        /// </summary>
        public override IEnumerable<BackPostBatch> ByFilter(Expression<Func<BackPostBatch, bool>> filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);


            var context = UnitOfWork as IMainModuleUnitOfWork;
            List<BackPostBatch> results = new List<BackPostBatch>();
            if (context != null)
            {
                var items = context.BackPostBatches.Include(x => x.Documents);
                if (items != null)
                {
                    results = items.Where(filter).ToList();
                    foreach (var item in results)
                    {
                        item.StartTracking();
                        foreach (var doc in item.Documents) doc.StartTracking();
                    }
                }

                return results;
            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture,
                "Invalid Store Context", GetType().Name));
        }
        /// <summary>
        /// Creates a batch with Status 0 and registers it with the repository through Add. Its row
        /// is written only when the unit of work saves.
        /// </summary>
        public BackPostBatch NewBatch()
        {
            BackPostBatch batch = new BackPostBatch() { Status = 0 };
            Add(batch);
            return batch;
        }
        /// <summary>
        /// Returns the batch set without loading documents. The set itself is returned, not a
        /// copied list. When the LoadBackPostBatchCounts setting is on, each batch gets its
        /// DocCount from a separate count query, one per batch.
        /// </summary>
        public IEnumerable<BackPostBatch> GetAllWithoutDocs()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                var items = context.BackPostBatches;
                if (items != null)
                {
                    foreach (var item in items)
                        item.StartTracking();
                    if (context.Setting.LoadBackPostBatchCounts)
                    {
                        foreach (var item in items)
                            UpdateCount(item);
                    }
                }
                return items;
            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture,
                "Invalid Store Context", GetType().Name));
        }
        /// <summary>
        /// Counts the batch's Document rows with a nolock read and stores the first value returned
        /// in DocCount. Any failure is swallowed, which leaves DocCount at its previous value.
        /// </summary>
        private void UpdateCount(BackPostBatch item)
        {
            try
            {
                string sql = $"select count(*) from document with(nolock) where backpostbatchid={item.Id}";
                var x = UnitOfWork as IMainModuleUnitOfWork;
                var qry = x.ExecuteQuery<int>(sql);
                item.DocCount = qry.ToList()[0];
            }
            catch
            {
                //do nothing
            }
        }
        /// <summary>
        /// Sets the document type and book type on documents in the batch whose type is empty (null
        /// or 0) or is a type with ProgramControl 'nonindexed'. It also sets the book type on those
        /// documents' images and rebuilds the queue descriptions for the batch. Nothing happens if
        /// batch or docType is null.
        /// </summary>
        public void UpdateDocTypeAndBookType(BackPostBatch batch, DocumentType docType)
        {
            if (batch == null || docType == null)
                return;
            string sql = "Update Document set DocumentTypeID = " + docType.Id.ToString() +
                ", BookType='" + SqlText(docType.BookForBackPost.Code) + "' where BackPostBatchID = " + batch.Id.ToString();
            // Documents that already have an indexed type are left as they are.
            sql += " and (isnull(DocumentTypeID,0)=0 or DocumentTypeID in (select id from DocumentType where ProgramControl = 'nonindexed'))";
            var x = UnitOfWork as IMainModuleUnitOfWork;
            string docSql = sql;
            // The subquery picks documents by batch and by the same type condition. It runs before
            // the Document update, so it tests DocumentTypeID as it was before retyping.
            sql = "Update DocumentImage set BookType='" + SqlText(docType.BookForBackPost.Code) + "' where documentid in (select distinct id from document where backpostbatchid=" +
                batch.Id.ToString();
            sql += " and (isnull(DocumentTypeID,0)=0 or DocumentTypeID in (select id from DocumentType where ProgramControl = 'nonindexed'))";
            sql += ")";
            // The image statement is run first; the document statement built earlier is run
            // second, which keeps the order described above.
            x.ExecuteCommand(sql);
            x.ExecuteCommand(docSql);
            //update Queue description in case already indexed or in Queue screens ... [ can happen
            //for example if we move a document between book types or the doctype is associated in index screen with one BT
            //that is the opposite of the one associate to the BP screen
            sql = @"
                     update q
                        set q.Description = d.BookType + ' ' + d.BookNumber + ' / ' + d.PageNumber

                     from          [queue] q
                        inner join document d on d.id=q.DocumentId

                     where q.DocumentId in (select id from document where BackPostBatchId=" + batch.Id.ToString() + ")";
            x.ExecuteCommand(sql);

        }

        /// <summary>
        /// Points each item's document at the target batch, sending one update per item. An empty
        /// sequence sends nothing. The statements are not wrapped in a transaction here, so a
        /// failure part way leaves the earlier moves in place.
        /// </summary>
        public void Move(IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> items, long backPostId)
        {
            IMainModuleUnitOfWork context = UnitOfWork as IMainModuleUnitOfWork;
            string sql;
            foreach (var item in items)
            {
                sql = "Update Document set BackPostBatchId=" + backPostId.ToString() + " where id = " + item.DocumentId.ToString();
                context.ExecuteCommand(sql);
            }
        }
        /// <summary>
        /// Inserts a Document row and copies the new identity back into doc.Id. OUTPUT INSERTED.Id
        /// makes the insert return that identity as a one-row result, which is read as a long.
        /// </summary>
        public void AddDocument(Landmark.Domain.MainModule.Entities.Document doc)
        {
            // Both dates are the local time now, written as quoted text using the invariant
            // culture. Null numeric fields are written as 0, each BitField is written as the
            // literal 1 or 0, and null strings are written as ''.
            string sql = string.Format(CultureInfo.InvariantCulture, @"

                    insert into Document(CreateByUserId,CreateDate, ModifyByUserId,ModifyDate,
                                         BookNumber,PageNumber,NameCount,PageCount,Consideration1,Consideration2,
                                         SearchDocumentId,Status,Category,
                                         BitField1,BitField2,BitField3,BitField4,BitField5,BitField6,BitField7,BitField8,BitField9,BitField10,
                                         BackPostBatchId) 
                                  OUTPUT INSERTED.Id
                                  values({0},'{1}',{2},'{3}',
                                         '{4}','{5}',{6},{7},{8},{9},
                                         {10},'{11}',{12},
                                         {13},{14},{15},{16},{17},{18},{19},{20},{21},{22},
                                         {23})",
                doc.CreateByUserId, DateTime.Now, doc.ModifyByUserId, DateTime.Now,
                SqlText(doc.BookNumber), SqlText(doc.PageNumber), doc.NameCount.GetValueOrDefault(), doc.PageCount.GetValueOrDefault(), doc.Consideration1.GetValueOrDefault(), doc.Consideration2.GetValueOrDefault(),
                doc.SearchDocumentId.GetValueOrDefault(), doc.Status, doc.Category.GetValueOrDefault(),
                doc.BitField1.GetValueOrDefault() ? "1" : "0", doc.BitField2.GetValueOrDefault() ? "1" : "0", doc.BitField3.GetValueOrDefault() ? "1" : "0", doc.BitField4.GetValueOrDefault() ? "1" : "0", doc.BitField5.GetValueOrDefault() ? "1" : "0", doc.BitField6.GetValueOrDefault() ? "1" : "0", doc.BitField7.GetValueOrDefault() ? "1" : "0", doc.BitField8.GetValueOrDefault() ? "1" : "0", doc.BitField9.GetValueOrDefault() ? "1" : "0", doc.BitField10.GetValueOrDefault() ? "1" : "0",
                doc.BackPostBatchId.GetValueOrDefault());
            var context = UnitOfWork as IMainModuleUnitOfWork;
            var qry = context.ExecuteQuery<long>(sql);
            doc.Id = qry.ToList()[0];

        }
        /// <summary>
        /// Writes only BookNumber and PageNumber for the document; all other columns keep their
        /// stored values.
        /// </summary>
        public void UpdateDocument(Landmark.Domain.MainModule.Entities.Document doc)
        {
            string sql = string.Format("Update Document set BookNumber='{0}', PageNumber='{1}' where Id = {2}",
                SqlText(doc.BookNumber), SqlText(doc.PageNumber), doc.Id);
            var context = UnitOfWork as IMainModuleUnitOfWork;
            context.ExecuteCommand(sql);
        }
        /// <summary>
        /// Deletes one document and its dependent rows, children first. Fee disbursements are found
        /// through the document's fees, so they must be deleted before DocumentFee.
        /// </summary>
        public void DeleteDoc(Document doc)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            string sql = string.Format("Delete DocumentName where DocumentId = {0}", doc.Id);
            context.ExecuteCommand(sql);
            sql = string.Format("Delete DocumentLegal where DocumentId = {0}", doc.Id);
            context.ExecuteCommand(sql);
            sql = string.Format("Delete DocumentReference where DocumentId = {0}", doc.Id);
            context.ExecuteCommand(sql);
            sql = string.Format("Delete DocumentFeeDisbursement where DocumentFeeId in(select id from documentfee where documentid= {0})", doc.Id);
            context.ExecuteCommand(sql);
            sql = string.Format("Delete DocumentFee where DocumentId = {0}", doc.Id);
            context.ExecuteCommand(sql);
            // Images are deleted only when the document's DeleteAllImagesCalledFromBPIndexQueue
            // flag is set. Otherwise its DocumentImage rows are not touched by this method.
            if (doc.DeleteAllImagesCalledFromBPIndexQueue)
            {
                sql = string.Format("Delete DocumentImage where DocumentId = {0}", doc.Id);
                context.ExecuteCommand(sql);
            }
            sql = string.Format("Delete [queue] where DocumentId = {0}", doc.Id);
            context.ExecuteCommand(sql);
            sql = string.Format("Delete Document where Id = {0}", doc.Id);
            context.ExecuteCommand(sql);

        }
        public void DeleteDocImg(DocumentImage img)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            string sql = string.Format("Delete DocumentImage where Id = {0}", img.Id);
            context.ExecuteCommand(sql);
        }
        /// <summary>
        /// Deletes a whole batch. Every child table is cleared for all documents in the batch,
        /// using the same child-first order as DeleteDoc, and images are always removed. The
        /// documents and then the batch row are deleted last.
        /// </summary>
        public void DeleteBackPostBatch(long batchId)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            string sql = "Delete DocumentName where DocumentId in (select id from document where backpostbatchid = " + batchId.ToString() + ")";
            context.ExecuteCommand(sql);
            sql = "Delete DocumentLegal where DocumentId in (select id from document where backpostbatchid = " + batchId.ToString() + ")";
            context.ExecuteCommand(sql);
            sql = "Delete DocumentReference where DocumentId in (select id from document where backpostbatchid = " + batchId.ToString() + ")";
            context.ExecuteCommand(sql);
            // Disbursements reference fees, so this statement runs before the DocumentFee delete
            // that follows.
            sql = "Delete DocumentFeeDisbursement where DocumentFeeId in(select id from documentfee where  DocumentId in (select id from document where backpostbatchid = " + batchId.ToString() + "))";
            context.ExecuteCommand(sql);
            sql = "Delete DocumentFee where DocumentId in (select id from document where backpostbatchid = " + batchId.ToString() + ")";
            context.ExecuteCommand(sql);
            sql = "Delete DocumentImage where DocumentId in (select id from document where backpostbatchid = " + batchId.ToString() + ")";
            context.ExecuteCommand(sql);
            sql = "Delete [queue] where DocumentId in (select id from document where backpostbatchid = " + batchId.ToString() + ")";
            context.ExecuteCommand(sql);
            sql = "Delete Document where backpostbatchid = " + batchId.ToString();
            context.ExecuteCommand(sql);
            sql = "Delete backpostbatch where id = " + batchId.ToString();
            context.ExecuteCommand(sql);

        }

        /// <summary>
        /// Inserts a DocumentImage row and stores the identity that OUTPUT INSERTED.Id returns in
        /// img.Id. Text fields are escaped, and all but ImageType are trimmed with NullSafeTrim.
        /// Null numbers become 0, and Redacted and PreservePath are written as 1 or 0.
        /// </summary>
        public void AddDocumentImage(DocumentImage img)
        {
            string sql = string.Format(CultureInfo.InvariantCulture, @"

                    insert into DocumentImage(CreateByUserId,CreateDate, ModifyByUserId,ModifyDate,
                                         SaveFormat,DocumentId,ImageType,ImageSequence,ImageSequenceDisplay,Redacted,
                                         ClerkFileNumber,BookNumber,PageNumber,BookType,
                                         ImageShare,ImagePath,ImageExtension,PreservePath)
                                  OUTPUT INSERTED.Id       
                                  Values({0},'{1}',{2},'{3}',
                                         {4},{5},'{6}',{7},'{8}',{9},
                                         '{10}','{11}','{12}','{13}',
                                         '{14}','{15}','{16}',{17} )",
                                         img.CreateByUserId, DateTime.Now, img.ModifyByUserId, DateTime.Now,
                                         img.SaveFormat.GetValueOrDefault(), img.DocumentId, SqlText(img.ImageType), img.ImageSequence.GetValueOrDefault(), SqlText(img.ImageSequenceDisplay.NullSafeTrim()), img.Redacted.GetValueOrDefault() ? "1" : "0",
                                         SqlText(img.ClerkFileNumber.NullSafeTrim()), SqlText(img.BookNumber.NullSafeTrim()), SqlText(img.PageNumber.NullSafeTrim()), SqlText(img.BookType.NullSafeTrim()),
                                         SqlText(img.ImageShare.NullSafeTrim()), SqlText(img.ImagePath.NullSafeTrim()), SqlText(img.ImageExtension.NullSafeTrim()), img.PreservePath.GetValueOrDefault() ? "1" : "0");
            var context = UnitOfWork as IMainModuleUnitOfWork;
            var qry = context.ExecuteQuery<long>(sql);
            img.Id = qry.ToList()[0];

        }
        /// <summary>
        /// Overwrites every listed column of the image row, DocumentID included, from the entity.
        /// Null strings are written as '' rather than NULL.
        /// </summary>
        public void UpdateDocumentImage(Landmark.Domain.MainModule.Entities.DocumentImage img)
        {
            string sql = string.Format(@"Update DocumentImage set SaveFormat={0}, DocumentID={1}, ImageType='{2}', ImageSequence={3}, ImageSequenceDisplay='{4}', Redacted={5},
                                        ClerkFileNumber='{6}', BookNumber='{7}', PageNumber='{8}', BookType='{9}',
                                        ImageShare='{10}', ImagePath='{11}', ImageExtension='{12}', PreservePath={13} where Id = {14}",
                img.SaveFormat.GetValueOrDefault(), img.DocumentId, SqlText(img.ImageType.NullSafeTrim()), img.ImageSequence.GetValueOrDefault(), SqlText(img.ImageSequenceDisplay.NullSafeTrim()), img.Redacted.GetValueOrDefault()?"1":"0",
                SqlText(img.ClerkFileNumber.NullSafeTrim()), SqlText(img.BookNumber.NullSafeTrim()), SqlText(img.PageNumber.NullSafeTrim()), SqlText(img.BookType.NullSafeTrim()),
                SqlText(img.ImageShare.NullSafeTrim()), SqlText(img.ImagePath.NullSafeTrim()), SqlText(img.ImageExtension.NullSafeTrim()), img.PreservePath.GetValueOrDefault()?"1":"0", img.Id);
            var context = UnitOfWork as IMainModuleUnitOfWork;
            context.ExecuteCommand(sql);
        }
        /// <summary>
        /// Places HexImage's text unquoted as the ImageBytes value and clears ImageShare and
        /// ImagePath to empty strings.
        /// </summary>
        public void UpdateDocumentImageBytes(Landmark.Domain.MainModule.Entities.DocumentImage img)
        {
            string sql = string.Format("Update DocumentImage set ImageBytes={0}, ImageShare='', ImagePath=''  where Id = {1}",
                img.HexImage(), img.Id);
            var context = UnitOfWork as IMainModuleUnitOfWork;
            context.ExecuteCommand(sql);

        }
        /// <summary>
        /// Moves queue rows of the batch's documents from type oldQueue to type queue. For example,
        /// oldQueue 2 and queue 3 retype only rows that are currently 2. Rows of any other type are
        /// left alone.
        /// </summary>
        public void UpdateQueueSelection(long batchId, int queue, int oldQueue)
        {
            string sql = string.Format("Update [queue] set Queuetype = {0} where Queuetype={1} and  documentid in (select id from document where backpostbatchid = {2})",
                queue,oldQueue, batchId);
            var context = UnitOfWork as IMainModuleUnitOfWork;
            context.ExecuteCommand(sql);
        }
        /// <summary>
        /// Deletes documents in the batch that have no DocumentImage row, together with their child
        /// rows. The left join with di.DocumentId is null selects exactly those documents.
        /// </summary>
        public void DeleteUnsedDocs(long backPostBatchID)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            // Each statement evaluates the same subquery again. No statement in this method adds
            // or removes images, so each statement selects the same documents.
            string sql = string.Format("Delete DocumentName where DocumentId in (select d.id  from document d left outer join documentimage di on di.documentid=d.id where d.BackPostBatchId={0} and di.DocumentId is null)", backPostBatchID);
            context.ExecuteCommand(sql);
            sql = string.Format("Delete DocumentLegal where DocumentId in (select d.id  from document d left outer join documentimage di on di.documentid=d.id where d.BackPostBatchId={0} and di.DocumentId is null)", backPostBatchID);
            context.ExecuteCommand(sql);
            sql = string.Format("Delete DocumentReference where DocumentId in (select d.id  from document d left outer join documentimage di on di.documentid=d.id where d.BackPostBatchId={0} and di.DocumentId is null)", backPostBatchID);
            context.ExecuteCommand(sql);
            // Disbursements are removed through the fees before the fees themselves are removed.
            sql = string.Format("Delete DocumentFeeDisbursement where DocumentFeeId in(select id from documentfee where documentid in (select d.id  from document d left outer join documentimage di on di.documentid=d.id where d.BackPostBatchId={0} and di.DocumentId is null))", backPostBatchID);
            context.ExecuteCommand(sql);
            sql = string.Format("Delete DocumentFee where DocumentId in (select d.id  from document d left outer join documentimage di on di.documentid=d.id where d.BackPostBatchId={0} and di.DocumentId is null)", backPostBatchID);
            context.ExecuteCommand(sql);
            sql = string.Format("Delete [queue] where DocumentId in (select d.id  from document d left outer join documentimage di on di.documentid=d.id where d.BackPostBatchId={0} and di.DocumentId is null)", backPostBatchID);
            context.ExecuteCommand(sql);
            // The document rows go last, after every table that refers to them has been cleared.
            sql = string.Format("Delete Document where Id in (select d.id  from document d left outer join documentimage di on di.documentid=d.id where d.BackPostBatchId={0} and di.DocumentId is null)", backPostBatchID);
            context.ExecuteCommand(sql);

        }
    }
}

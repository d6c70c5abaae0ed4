/*
 * Finds the next document due for a redaction step and builds the provider adapter that will
 * handle it. Each document lookup runs a stored procedure through the unit of work to get a single
 * id, then loads that document with the related data the step needs. An id of zero or less means
 * nothing is due and yields null. The provider factory resolves an adapter class in this assembly
 * by naming convention, and on failure returns an error-carrying stub rather than null.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Domain.Core.Specification;
using FENRIZA.Infrastructure.CrossCutting.Logging;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using Landmark.Domain.MainModule.Entities.Spec;

using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Reflection;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.Redaction
{
    public class RedactionRepository : IRedactionRepository
    {
        private LandmarkConnection _connection;

        private readonly IMainModuleUnitOfWork _CurrentUoW;
        private readonly ITraceManager _TraceManager = null;
        /// <summary>
        /// Both dependencies are required; a null for either throws ArgumentNullException before
        /// anything is stored.
        /// </summary>
        public RedactionRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
        {
            if (unitOfWork == null)
                throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
            if (traceManager == null)
                throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;
            _TraceManager.TraceInfo("Construct RecentOrderRepository");
        }

        public Landmark.Domain.MainModule.IRedactionProviderRepository GetRedactionProvider(String provider)
        {
            try
            {
                String completeAssemblyName = Assembly.GetExecutingAssembly().ToString();
                // The type name is built by convention, so a provider of "CSI" resolves to
                // CSIRedactionRepository and "QuameRen" to QuameRenRedactionRepository. The match
                // is case-sensitive, and the class needs a public parameterless constructor.
                // Unwrap turns the returned ObjectHandle into the instance.
                var providerObject = Activator.CreateInstance(completeAssemblyName, "Landmark.Infrastructure.Data.MainModule.Repositories.Redaction." + provider + "RedactionRepository").Unwrap();
                return (Landmark.Domain.MainModule.IRedactionProviderRepository)providerObject;
            }
            catch (Exception ex)
            {
                // Logging failures are swallowed so that the fallback below is still returned.
                try { TraceLogging.LogInfo("%%%Failed To Create Redaction Provider:" + provider + " - " + ex.ToString()); } catch { }
                // Any failure, such as an unknown name or a class not implementing the provider
                // interface, yields a stub whose operations throw with this message, so callers
                // never get null.
                return new UnknownRedactionRepository("Failed To Create Redaction Provider:" + provider + " - " + ex.ToString());
            }
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        private Document GetDocumentForRedaction(DateTime startDate, DateTime today, long toSkip, int delay, int redactStatus, RedactionMilestone milestone, DateTime? endDate, Boolean transferForm)
        {
            // A null end date is sent as DBNull so the procedure receives SQL NULL; a parameter
            // whose value is null counts as not supplied.
            SqlParameter endDateSqp = endDate.HasValue ? new SqlParameter("@enddate", endDate.Value) : new SqlParameter("@enddate", System.DBNull.Value);

            // FirstOrDefault turns an empty result into 0, which the check below treats as no
            // document due.
            long documentId = _CurrentUoW.ExecuteQuery<long>("Redact_GetDocument @startdate, @today, @toskip, @delay, @redactstatus, @milestone, @enddate, @transferform",
                new SqlParameter("@startdate", startDate),
                new SqlParameter("@today", today),
                new SqlParameter("@toskip", toSkip),
                new SqlParameter("@delay", delay),
                new SqlParameter("@redactstatus", redactStatus),
                new SqlParameter("@milestone", (int)milestone),
                endDateSqp,
                new SqlParameter("@transferform", transferForm)).FirstOrDefault();

            if (documentId > 0)
            {
                Expression<Func<Document, Redact>> redactPtr;
                // Only the redact record for the requested form is eagerly loaded, alongside
                // order, type and images.
                if(transferForm)
                    redactPtr = x => x.TransferFormRedact;
                else
                    redactPtr = x => x.Redact;

                Document d = _CurrentUoW.Documents.Include(redactPtr).Include(x => x.Order).Include(x => x.DocumentType).Include(x => x.DocumentImages)
                    .Where(x => x.Id == documentId).FirstOrDefault();

                if (d != null)
                {
                    // Tracking is switched on for the document, each of its images and whichever
                    // redact records are present; a null image list and null redact records are
                    // skipped.
                    d.StartTracking();
                    if (d.DocumentImages != null)
                    {
                        d.DocumentImages.ToList().ForEach(y => { y.StartTracking(); });
                    }
                    if (d.Redact != null)
                        d.Redact.StartTracking();
                    if (d.TransferFormRedact != null)
                        d.TransferFormRedact.StartTracking();
                }

                return d;
            }
            else
            {
                return null;
            }
        }

        public Document GetDocumentToSendToRedact(DateTime startDate, DateTime today, long toSkip, RedactionMilestone milestone, int delay, DateTime? endDate, Boolean transferForm)
        {
            // The delay is passed negated, so a delay of 3 reaches the procedure as -3; only
            // unstarted documents qualify.
            return GetDocumentForRedaction(startDate, today, toSkip, -1 * delay, (int)RedactStatusType.Unstarted, milestone, endDate, transferForm);
        }

        public Document GetDocumentToReceiveFromRedact(DateTime startDate, DateTime today, long toSkip, RedactionMilestone milestone, Boolean transferForm)
        {
            // Receiving uses a fixed -25 instead of a caller delay, looks only at submitted
            // documents and passes no end date.
            return GetDocumentForRedaction(startDate, today, toSkip, -25, (int)RedactStatusType.Submitted, milestone, null, transferForm);
        }

        /// <summary>
        /// Same as the general send lookup with transferForm forced to true.
        /// </summary>
        public Document GetTransferFormDocumentToSendToRedact(DateTime startDate, DateTime today, long toSkip, RedactionMilestone milestone, int delay, DateTime? endDate)
        {
            return GetDocumentForRedaction(startDate, today, toSkip, -1 * delay, (int)RedactStatusType.Unstarted, milestone, endDate, true);
        }

        public Document GetTransferFormDocumentToReceiveFromRedact(DateTime startDate, DateTime today, long toSkip, RedactionMilestone milestone)
        {
            return GetDocumentForRedaction(startDate, today, toSkip, -25, (int)RedactStatusType.Submitted, milestone, null, true);
        }

        public Document GetDocumentToSkipRedaction(DateTime startDate, DateTime? endDate)
        {
            SqlParameter endDateSqp = endDate.HasValue ? new SqlParameter("@enddate", endDate.Value) : new SqlParameter("@enddate", System.DBNull.Value);

            long documentId = _CurrentUoW.ExecuteQuery<long>("Redact_GetDocumentToSkipRedaction @startdate, @enddate",
                new SqlParameter("@startdate", startDate),
                endDateSqp).FirstOrDefault();

            if (documentId <= 0)
                return null;

            // Only the document type is loaded here and tracking is not started, unlike the send
            // and receive lookups.
            return _CurrentUoW.Documents.Include(x => x.DocumentType).Where(x => x.Id == documentId).FirstOrDefault();
        }

        public Document GetDocumentToSendTruthData(DateTime startDate)
        {
            long documentId = _CurrentUoW.ExecuteQuery<long>("Redact_GetDocumentToSendTruthData @startdate",
                new SqlParameter("@startdate", startDate)).FirstOrDefault();

            if (documentId <= 0)
                return null;

            return _CurrentUoW.Documents.Include(x => x.DocumentType).Where(x => x.Id == documentId).FirstOrDefault();
        }
    }
}

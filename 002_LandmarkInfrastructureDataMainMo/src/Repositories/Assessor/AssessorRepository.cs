/*
 * Finds the assessor provider for a name and hands out the documents queued for the assessor.
 * GetAssessorProvider builds a class name from the provider string and creates it by reflection.
 * If that fails, it returns an UnknownAssessorRepository that carries the error.
 * GetDocumentToSendToAssessor takes the lowest-id verified, unsent document whose type is flagged
 * for the assessor. It loads that document's related collections and starts change tracking on
 * them. UpdateSendToAssessorDate then stamps the document, so the next call returns the following
 * one.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Landmark.Application.Services.Assessor.KCAssessor;
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.Assessor
{
    public class AssessorRepository : IAssessorRepository
    {
        private LandmarkConnection _connection;
        private readonly IMainModuleUnitOfWork _CurrentUoW;

        private readonly ITraceManager _TraceManager = null;

        /// <summary>
        /// Both dependencies are required; a null argument throws before anything is stored or
        /// traced.
        /// </summary>
        public AssessorRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
        {
            // Validate parameters
            if (unitOfWork == null)
                throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
            if (traceManager == null)
                throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;

            _TraceManager.TraceInfo("Construct AssessorRepository");
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        public IAssessorProviderRepository GetAssessorProvider(string provider)
        {
            try
            {
                var assemblyName = System.Reflection.Assembly.GetExecutingAssembly().ToString();
                // For provider "KC" the type name becomes
                // "Landmark.Infrastructure.Data.MainModule.Repositories.Assessor.KCAssessorRepository".
                // The class must be in this assembly and have a public parameterless constructor.
                var assessorProvider = System.Activator.CreateInstance(assemblyName, "Landmark.Infrastructure.Data.MainModule.Repositories.Assessor."+provider + "AssessorRepository").Unwrap();
                return (IAssessorProviderRepository)assessorProvider;
            }
            catch (Exception ex)
            {
                // Logging runs inside its own try, so a failing logger cannot stop the fallback
                // repository from being returned.
                try
                {
                    TraceLogging.LogInfo("%%%Failed To Create Assessor Provider:" + provider + " - " + ex.ToString());
                }
                catch
                {

                }
                // Instead of throwing here, the caller gets an object whose Submit throws with
                // this message.
                return new UnknownAssessorRepository("Failed To Create Assessor Provider:"+provider+" - "+ex.ToString());
            }

        }

        public Document GetDocumentToSendToAssessor(long id)
        {
            long Id = GetNextDocumentIdToSendToAssessor();
            // With an empty queue the query returns no rows, and FirstOrDefault on long gives 0,
            // so 0 means nothing to send.
            if (Id == 0)
                return null;

            var unitOfWork = _CurrentUoW;
            if (unitOfWork == null)
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));

            var doc = unitOfWork
                .Documents
                .Include(x=>x.DocumentType)
                .Include(x=>x.DocumentImages)
                .Include(x => x.DocumentNames)
                .Include(x => x.DocumentFees)
                .FirstOrDefault(x => x.Id == Id);
            if (doc != null)
            {
                // Tracking is started on the document, its type, its images and its names; the
                // fees are loaded but not tracked here.
                doc.StartTracking();
                doc.DocumentType.StartTracking();
                doc.DocumentImages.ToList().ForEach(x => x.StartTracking());
                doc.DocumentNames.ToList().ForEach(x => x.StartTracking());

            }

            return doc;

        }

        private long GetNextDocumentIdToSendToAssessor()
        {
            // Ordering by id sends the oldest qualifying document first. A document drops out of
            // this set once SentToAssessorDate is filled in.
            string Query = @"

                                select top 1 d.id

                                from            Document      d with (nolock)
                                     inner join DocumentType dt with (nolock)  on  d.DocumentTypeId = dt.id  AND dt.SendToAssessor = 1

                                where
                                       d.VerifyDate is not null  
                                  and  d.SentToAssessorDate is null  
                                                               
                                order by d.id";

            var id = this._CurrentUoW.ExecuteQuery<long>(Query).FirstOrDefault();

            return id;

        }

        public void UpdateSendToAssessorDate(long id)
        {
            // GetDate() stamps the database server's clock, not the application's.
            string Query = @"Update Document set SentToAssessorDate=GetDate() Where id = " + id;

            var dt = this._CurrentUoW.ExecuteCommand(Query);

        }
    }
}

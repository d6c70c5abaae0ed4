/*
 * Declares presentation-layer contracts: a generic create, read, update and delete contract for
 * change-tracked entity classes, and one aggregate interface that inherits the application
 * module's service contracts, so a single implementation exposes all of them plus a version query.
 */
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.FeeManagementService;
using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.RoleManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Application.MainModule.WorkerService.Scheduler;
using FENRIZA.Domain.Core.Entities;
using System.Collections.Generic;

namespace Landmark.ServiceAgents
{
    /// <summary>
    /// The constraint admits only reference types implementing IObjectWithChangeTracker.
    /// </summary>
    public interface ILandmarkPresentationGlobalServices<TEntity>
        where TEntity : class, IObjectWithChangeTracker
    {
        #region Entity Mathods
        List<TEntity> GetAllEntities();

        /// <summary>
        /// The contract does not say what comes back when no entity has the given id.
        /// </summary>
        TEntity GetById(long Id);

        /// <summary>
        /// Both this and AddEntity return a TEntity, and the contract does not say whether it is
        /// the instance passed in.
        /// </summary>
        TEntity ChangeEntity(TEntity entity);

        TEntity AddEntity(TEntity entity);

        void DeleteEntity(TEntity entity);
        #endregion
    }

    /// <summary>
    /// Inherits 22 interfaces, so an implementer must supply every inherited member, and adding a
    /// base interface here affects every implementer.
    /// </summary>
    public interface ILandmarkPresentationServices : IMainApplicationService, IBookTypeManagementService, IInitLandmarkConnection
     , IDocumentTypeManagementService
     , IAbbreviationApplicationService
     , IQueryManagementservice
     , IFeeManagementService
     , IRoleManagementService
     , ISearchService
     , IOrderService
     , IRightsManagementService
     , IExportService
     , IGlobalService
     , IWorkerService
     , IAuditApplicationService
     , IBelmeTroService
     , IRedactionService
     , IDocumentInfoService
     , IAlphaIndexService
     , IBackPostManagementService
     , IAssessorService
     , ISchedulerService
    {
        /// <summary>
        /// The only member declared directly here; every other member is inherited.
        /// </summary>
        string GetVersion();
    }
}
